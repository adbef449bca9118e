/*
 * After timeDelay seconds, moves CubeTrans3 by the relative offset (x, y, z) over speed seconds in
 * an endless yoyo loop, and fades its material toward full transparency partway through each pass.
 */
using Holoville.HOTween;
using UnityEngine;

public class Hammer : MonoBehaviour
{

	private void Start()
	{
		HOTween.Init(true, true, true);
		Invoke("JerkMovement", timeDelay);
	}

	private void JerkMovement()
	{
		Color color = CubeTrans3.GetComponent<Renderer>().material.color;
		color.a = 0f;
		Sequence sequence = new Sequence(new SequenceParms().Loops(-1, LoopType.Yoyo));
		sequence.Append(HOTween.To(CubeTrans3, speed, new TweenParms().Prop("position", new Vector3(x, y, z), true)));
		// The fade starts at speed * timeMultiplier and lasts as long; for example, speed 2 and
		// multiplier 0.5 fade from 1 s to 2 s.
		sequence.Insert(sequence.duration * timeMultiplier, HOTween.To(CubeTrans3.GetComponent<Renderer>().material, sequence.duration * timeMultiplier, new TweenParms().Prop("color", color)));
		sequence.Play();
	}

	public Transform CubeTrans3;
	public float speed;
	public float timeMultiplier;
	public float timeDelay;
	public int x;
	public int y;
	public int z;
}
