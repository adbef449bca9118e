using UnityEngine;

/// <summary>
/// Keeps the main camera behind and above the Player-tagged object until the camera is stopped.
/// </summary>
public class SmooothFollow : MonoBehaviour
{
    public static SmooothFollow Instance;

    public float nearDistance = 10f;
    public float farDistance = 20f;
    public float height = 5f;
    private float distance;

    void Awake()
    {
        Instance = this;
        distance = nearDistance;
    }

    void LateUpdate()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (Constants.stopcamera || player == null)
        {
            return;
        }
        transform.position = player.transform.position - player.transform.forward * distance + Vector3.up * height;
    }

    /// <summary>
    /// GameManager.LateRespawn clears the flag again, so the camera follows the new rider.
    /// </summary>
    public void StopCamera()
    {
        Constants.stopcamera = true;
    }

    /// <summary>
    /// Receives InputControls.ChangeCamera: switches between the near and the far view.
    /// </summary>
    public void CameraSwitch()
    {
        distance = distance == nearDistance ? farDistance : nearDistance;
    }
}
