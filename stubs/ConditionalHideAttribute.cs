// Stand-in for the ConditionalHide inspector attribute: it only hides a field in the engine's editor.
using UnityEngine;

public class ConditionalHideAttribute : PropertyAttribute
{
    public ConditionalHideAttribute(string conditionalSourceField, bool hideInInspector) { }
}
