using UnityEngine;

public class moveplank : MonoBehaviour
{
    public float points;
    public float time;
    public float speed;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void RotateThis()
	{
        // Rotates by points on Z after time seconds; with speed set, iTween uses it instead of a
        // duration.
        iTween.RotateBy(this.gameObject, iTween.Hash("z", points , "looptype","none", "delay", time ,"speed",speed));
    }
    /// <summary>
    /// Removing the iTween component stops any running rotation before the angle is reset to zero.
    /// </summary>
    public void ResetPos()
    {

        Destroy(GetComponent<iTween>());
        transform.eulerAngles = new Vector3(0, 0, 0);
    }


}
