/*
 * Blinks two lights. Number 1 turns them off, Number 2 sets them to 1.5, and a 0.2 s coroutine
 * switches to the other state.
 */
using System.Collections;
using UnityEngine;

public class LightsOn : MonoBehaviour
{
	private void Start()
	{
		Number = 1f;
		light1.GetComponent<Light>().intensity = 0f;
		light2.GetComponent<Light>().intensity = 0f;
	}

	private void Update()
	{
		if (Number == 1f)
		{
			light1.GetComponent<Light>().intensity = 0f;
			light2.GetComponent<Light>().intensity = 0f;
			StartCoroutine(waitforon());
		}
		if (Number == 2f)
		{
			light1.GetComponent<Light>().intensity = 1.5f;
			light2.GetComponent<Light>().intensity = 1.5f;
			StartCoroutine(waitforoff());
		}
	}

	private IEnumerator waitforon()
	{
		yield return new WaitForSeconds(0.2f);
		Number = 2f;
	}

	private IEnumerator waitforoff()
	{
		yield return new WaitForSeconds(0.2f);
		Number = 1f;
	}

	public GameObject light1;
	public GameObject light2;
	/// <summary>
	/// Only the values 1 and 2 are acted on.
	/// </summary>
	public float Number = 1f;
}
