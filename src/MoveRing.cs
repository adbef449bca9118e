using UnityEngine;

public class MoveRing : MonoBehaviour
{

    int speed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Spins about the negative Z axis at 60 degrees per second.
        transform.Rotate(Vector3.back * Time.deltaTime * 60);
    }
}
