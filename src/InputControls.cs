/*
 * Turns on-screen button presses into shared control state on Constants and drives the speed
 * readout. The handlers set or clear press flags. Update ramps the analog inputs from those flags
 * every frame, and in modes other than 2, 3 and 4 it also refreshes the speed text and the
 * tachometer needle. Start needs an object tagged Player that carries BikeControl and Rigidbody,
 * because several handlers use them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class InputControls : MonoBehaviour
{
	public void Start()
	{
		target = GameObject.FindGameObjectWithTag("Player");
		bikeScript = target.GetComponent<BikeControl>();
		myRigidbody = target.GetComponent<Rigidbody>();
		// Clears the shared press flags so that no button reads as held when the scene starts.
		Constants.accelPress = false;
		Constants.brakePress = false;
		Constants.rightSteer = false;
		Constants.leftSteer = false;
	}

	private void Update()
	{
		if (Constants.CurrentMode != 3 && Constants.CurrentMode != 2 && Constants.CurrentMode != 4)
		{
			if (restTime != 0f)
			{
				restTime = Mathf.MoveTowards(restTime, 0f, Time.deltaTime);
			}
			speedText.text = Convert.ToInt32(Constants.speed).ToString();
			thisAngle = Constants.speed;
			// The needle angle is the speed clamped to ±180; for example, a speed of 200 leaves
			// the needle at -180 about z.
			thisAngle = Mathf.Clamp(thisAngle, -180f, 180f);
			tachometerNeedle.transform.localRotation = Quaternion.Euler(0f, 0f, -thisAngle);
		}
		UpdateControl();
	}

	private void UpdateControl()
	{
		if (Constants.accelPress)
		{
			// Acceleration climbs to 1 over half a second while held but drops straight to 0 on
			// release; braking does the same toward -1.
			Constants.accelInput = Mathf.MoveTowards(Constants.accelInput, 1f, Time.deltaTime * 2f);
		}
		else
		{
			Constants.accelInput = 0f;
		}
		if (Constants.brakePress)
		{
			Constants.reverseInput = Mathf.MoveTowards(Constants.reverseInput, -1f, Time.deltaTime * 2f);
		}
		else
		{
			Constants.reverseInput = 0f;
		}
		if (Constants.leftSteer)
		{
			Constants.steeringInput = Mathf.MoveTowards(Constants.steeringInput, -1f, Time.deltaTime * 2f);
		}
		if (Constants.rightSteer)
		{
			Constants.steeringInput = Mathf.MoveTowards(Constants.steeringInput, 1f, Time.deltaTime * 2f);
		}
		// With neither side held, steering recentres fifteen times faster, going from 1 to 0 in
		// about 1/30 s. With both held, the two moves cancel within a frame.
		if (!Constants.rightSteer && !Constants.leftSteer)
		{
			Constants.steeringInput = Mathf.MoveTowards(Constants.steeringInput, 0f, Time.deltaTime * 30f);
		}
	}

	public void PoliceLightSwitch()
	{
		if (!target.gameObject.GetComponent<PoliceLights>())
		{
			return;
		}
		// PLValue alternates between 1 and 0 on each call, turning the lights on and then off.
		PLValue++;
		if (PLValue > 1)
		{
			PLValue = 0;
		}
		if (PLValue == 1)
		{
			target.gameObject.GetComponent<PoliceLights>().activeLight = true;
		}
		if (PLValue == 0)
		{
			target.gameObject.GetComponent<PoliceLights>().activeLight = false;
		}
	}

	public void BikeAccelForward()
	{
		Constants.accelPress = true;
	}
    
	public void BikeAccelBackward()
	{
		Constants.brakePress = true;
		// In mode 3 with player 0 or 2, a press at x-velocity 3.5 or less is cancelled at once. At
		// 5 or more, the brake releases after 0.9 s. In between, it stays held until release.
		if (Constants.CurrentMode == 3)
		{
			if (Constants.activePlayer == 0 || Constants.activePlayer == 2)
			{
				var target = GameObject.FindGameObjectWithTag("Player");
				playerVelocity = target.GetComponent<Rigidbody>().velocity;

				velocityX = playerVelocity.x;
				if (velocityX <= 3.5f)
				{
					Debug.LogError("false");
					Constants.brakePress = false;
				}
				else if (velocityX >= 5.0f) {
					Debug.LogError("false invoke");
					Invoke("Brake", .9f);
				}
			}
		}
	}
	void Brake() {
		Constants.brakePress = false;
	}
	public void BikeAccelFwdStop()
	{
		Constants.accelPress = false;
	}

	public void BikeAccelBackStop()
	{
		Constants.brakePress = false;
	}

	public void BikeSteerLeft()
	{
		Constants.leftSteer = true;
	}

	public void BikeSteerRight()
	{
		Constants.rightSteer = true;
	}

	public void BikeSteerStop()
	{
		Constants.leftSteer = false;
		Constants.rightSteer = false;
	}

	public void BikeRightPress()
	{
		Constants.right = true;
	}

	public void BikeLeftPress()
	{
		Constants.left = true;
	}

	public void BikeLeftRightStop()
	{
		Constants.left = false;
		Constants.right = false;
	}

	public void BikeHandBrake(bool HBrakeing)
	{
		bikeScript.brake = HBrakeing;
	}

	public void ChangeCamera()
	{
		GameObject.FindGameObjectWithTag("MainCamera").SendMessage("CameraSwitch");
	}

	public void BikeNosPress()
	{
		bikeScript.shift = true;
		Debug.LogError("Running");
    }

	public void BikeNosRelease()
	{
		bikeScript.shift = false;
	}

	public void Jump()
	{
		if (Constants.Grounded)
		{
			var target = GameObject.FindGameObjectWithTag("Player");
			// Pushes the player along this control object's own up axis, and only while Constants
			// reports it grounded.
			target.GetComponent<Rigidbody>().AddForce(transform.up * 1780000);
		}
	}

	public void RestBike()
	{
		// Lifts the bike and stands it upright, keeping only its heading; restTime then blocks
		// another reset until Update counts it back to 0.
		if (restTime == 0f)
		{
			myRigidbody.AddForce(Vector3.up * 500000f);
			myRigidbody.MoveRotation(Quaternion.Euler(0f, target.transform.eulerAngles.y, 0f));
			restTime = 2f;
		}
	}

	public void ShowBikeUI()
	{
		thisAngle = Constants.speed;
		thisAngle = Mathf.Clamp(thisAngle, -180f, 180f);
		tachometerNeedle.transform.localRotation = Quaternion.Euler(0f, 0f, -thisAngle);
	}

	[HideInInspector]
	public int Switch;
	private GameObject target;
	private int gearst;
	private float restTime;
	private Rigidbody myRigidbody;
	public Text speedText;
	public GameObject tachometerNeedle;
	private BikeControl bikeScript;
	private RCC_UIController RccUI_Controller;
	public float accelstopspeed;
	private Vector3 playerVelocity;
	private float velocityX;
	private int PLValue;
	private float thisAngle = -150f;
}
