using UnityEngine;

/// <summary>
/// On the level's door; GameManager.ReSpawn puts it back as moveplank.ResetPos does the plank.
/// </summary>
public class triggerRotation : MonoBehaviour
{
    public void ResetPosDoor()
    {
        Destroy(GetComponent<iTween>());
        transform.eulerAngles = new Vector3(0, 0, 0);
    }
}
