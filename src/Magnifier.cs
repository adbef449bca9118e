/*
 * Scales and fades a UI element by its horizontal screen position: largest and most opaque at the
 * centre, smaller toward either edge, and clamped to the min and max factors.
 */
using UnityEngine;
using UnityEngine.UI;

public class Magnifier : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		if (cam.WorldToScreenPoint(transform.position).x >= Screen.width / 2)
		{
			// In the right half, percentage runs from 0 at the centre to 100 at the edge. For
			// example, x=750 on a 1000-px screen gives 50, so scale is 1.8-0.9=0.9, which is then
			// clamped to 1.
			percentage = cam.WorldToScreenPoint(transform.position).x * 100f / (Screen.width / 2) - 100f;
			scale = maxScaleFactor - percentage / 100f * maxScaleFactor;
			transparency = maxTransparencyFactor - percentage / 100f * maxTransparencyFactor;
		}
		else if (cam.WorldToScreenPoint(transform.position).x < Screen.width / 2)
		{
			// In the left half, percentage rises from 0 at the edge to 100 at the centre, and
			// scale and transparency grow with it.
			percentage = cam.WorldToScreenPoint(transform.position).x * 100f / (Screen.width / 2);
			scale = percentage / 100f * maxScaleFactor;
			transparency = percentage / 100f * maxTransparencyFactor;
		}
		scale = Mathf.Clamp(scale, minScaleFactor, maxScaleFactor);
		transparency = Mathf.Clamp(transparency, minTransparencyFactor, maxTransparencyFactor);
		if (CenterScaling)
		{
			transform.localScale = new Vector3(scale, scale, scale);
		}
		if (TransparencyEffect)
		{
			GetComponent<Image>().color = new Color(1f, 1f, 1f, transparency);
		}
	}

	public Camera cam;
	private float percentage;
	public bool CenterScaling;
	public float maxScaleFactor = 1.8f;
	public float minScaleFactor = 1f;
	private float scale;
	public bool TransparencyEffect = true;
	public float maxTransparencyFactor = 1f;
	public float minTransparencyFactor = 0.2f;
	private float transparency;
}
