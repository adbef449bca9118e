// Stand-in for the ListPositionCtrl circular-list package: its items sit in fixed slots (the places
// they start in); nextContent moves every item one slot along, the last to the first slot.
using UnityEngine;

public class ListPositionCtrl : MonoBehaviour
{
    public static ListPositionCtrl Instance;

    public GameObject[] listItems;
    Vector3[] slots;
    int shift;

    /// <summary>Set once setSlidingEffect was called.</summary>
    public bool settled { get; private set; }

    void Awake()
    {
        Instance = this;
        slots = new Vector3[listItems.Length];
        for (int i = 0; i < listItems.Length; i++)
            slots[i] = listItems[i].transform.localPosition;
    }

    public void nextContent()
    {
        shift = (shift + 1) % listItems.Length;
        for (int i = 0; i < listItems.Length; i++)
            listItems[i].transform.localPosition = slots[(i + shift) % listItems.Length];
    }

    public void setSlidingEffect() { settled = true; }
}
