using UnityEngine;

public class MoveCylinder : MonoBehaviour
{
    int speed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Spins about the local Y axis at 30 degrees per second, frame-rate independent.
        transform.Rotate(Vector3.up * Time.deltaTime * 30);
    }
}
