/*
 * Handles the player vehicle's contacts during a level. Coins add score and credit, vehicle
 * triggers ask GameManager to swap vehicles, and checkpoints recolour and record the position.
 * Parking lots, sea, water and hurdles end the level through delayed Invoke chains that lead to a
 * clear or fail menu prefab. The shared Constants flags isParkingComplete and isGameOver are set
 * at the first outcome so that later contacts cannot also win or lose. GearCheck turns
 * Constants.bikespeed into a gear, and SpeedCheck or SpedCheck fill that value from a Rigidbody.
 */
using UnityEngine;
using UnityEngine.UI;


public class MyCarControl : MonoBehaviour
{
    public static MyCarControl Instance;
	
    Transform position;
    public float respawnCounter;
    GameObject Boat;
    GameObject Bike;
    GameObject spark;
    GameObject[] parkingLots;
    GameObject Player;
    Text Scoretext;

    public GameObject WaterSplash;
    BikeControl bikeScript;
	public float respawnWait = 3;
    Vector3 sideScrollSpeed;

    GameObject coinEffect;

	AudioSource coinSound;


	void Awake ()
	{
		Instance = this;
	}
  
	// Use this for initialization
	void Start ()
	{

		Scoretext =  GameObject.FindGameObjectWithTag("ScoreText").GetComponent<Text>();
        coinEffect = Resources.Load("wind") as GameObject;
        Bike = Resources.Load("Bike/Motorcycle")as GameObject;
        Boat = Resources.Load("Bike/Boat") as GameObject;
        spark = Resources.Load("Spark")as GameObject;
        Constants.totalParkings = 0;
        bikeScript = GetComponent<BikeControl>();

        Player = GameObject.FindGameObjectWithTag("Player");
		
        
	}
  

    /// <summary>
    /// Bands use strict bounds, so a speed of exactly 20, 35, 65 or 90, or 1 or below, leaves the
    /// gear unchanged. For example, 50 gives gear 3.
    /// </summary>
    void GearCheck()
    {

        if (this.gameObject.name.Contains("Motorbike") || this.gameObject.name.Contains("Boat") || this.gameObject.name.Contains("Surfer") ||this.gameObject.name.Contains("body"))
        {
            if (Constants.bikespeed > 1 && Constants.bikespeed < 20)
            {
                GetComponent<BikeControl>().currentGear = 1;
            }
            else if (Constants.bikespeed > 20 && Constants.bikespeed < 35)
            {
                GetComponent<BikeControl>().currentGear = 2;
            }
            else if (Constants.bikespeed > 35 && Constants.bikespeed < 65)
            {
                GetComponent<BikeControl>().currentGear = 3;
            }
            else if (Constants.bikespeed > 65 && Constants.bikespeed < 90)
            {
                GetComponent<BikeControl>().currentGear = 4;
            }
            else if (Constants.bikespeed > 90)
            {
                GetComponent<BikeControl>().currentGear = 5;
            }
     
        }
    }
    
    void Update ()
	{
      
	 }

    /// <summary>
    /// Scales rigidbody speed by 2.7, so 10 units/s becomes 27, which GearCheck puts in gear 2.
    /// </summary>
    void SpeedCheck()
    {
        if (this.gameObject.name.Contains("Motorbike") || this.gameObject.name.Contains("Boat")||this.gameObject.name.Contains("Surfer"))
        {

            Constants.bikespeed = GetComponent<Rigidbody>().velocity.magnitude * 2.7f;
        }
    }
    /// <summary>
    /// Same scaling, but read from the first object tagged "BikeBody" instead of this object.
    /// </summary>
    void SpedCheck()
    {

        GameObject bikeBody = GameObject.FindGameObjectWithTag("BikeBody");
        Constants.bikespeed = bikeBody.GetComponent<Rigidbody>().velocity.magnitude * 2.7f;
     }

    void OnTriggerEnter(Collider collider)
    {
        // Each coin adds 100 to both the score and the stored credit, spawns the effect at the
        // coin and destroys the coin. Mode 4 plays the sound held in Constants, and other modes
        // play the sound on the object tagged "coinSound".
        if (collider.gameObject.tag == "Coin" || collider.gameObject.tag == "coin")
        {
            Constants.Score += 100;
            Scoretext.text = "$" + Constants.Score;
            PlayerPrefsManager.AddCredit(100);

            Instantiate(coinEffect, collider.gameObject.transform.position, transform.rotation);
            Destroy(collider.gameObject);
            if (Constants.CurrentMode == 4 )
			{

                Constants.coinsound.Play();
			}
            else
            {
                GameObject.FindGameObjectWithTag("coinSound").GetComponent<AudioSource>().Play();
            }
        }

        if (collider.gameObject.name.Contains("ParkingLot") && Constants.isParkingComplete == false && Constants.isGameOver == false)
        {
            // The flag is set now, not in ParkingComplete, so hazards touched during the 0.1 s
            // delay no longer cause a game over.
            Constants.isParkingComplete = true;
            Invoke("ParkingComplete", 0.1f);
        }

        if (collider.gameObject.tag == "Sea" && Constants.isParkingComplete == false && Constants.isGameOver == false)
        {

            // In modes 0–2 the sea ends the level; mode 4 splashes, stops the camera and respawns
            // the rider without a game over.
            if (Constants.CurrentMode != 4 && Constants.CurrentMode != 3)
            {
                Constants.stopcamera = true;
				GameObject.FindGameObjectWithTag("MainCamera").SendMessage("StopCamera");
				Constants.isGameOver = true;
                Constants.gameOverReason = 1;
                Instantiate(WaterSplash, transform.position, Quaternion.identity);
                Invoke("GameOver", .5f);
            }


			if (Constants.CurrentMode == 4)
			{

				print("water");

				Constants.stopcamera = true;
				GameObject.FindGameObjectWithTag("MainCamera").SendMessage("StopCamera");
				Instantiate(WaterSplash, transform.position, Quaternion.identity);
				// seaonce lets only the first sea contact send ReSpawn; this code never sets it
				// back to true.
				if (Constants.seaonce)
				{
					Constants.seaonce = false;
					GameObject.FindGameObjectWithTag("GameManager").SendMessage("ReSpawn");
				}
			}


			// Mode 3 stops the camera through SmooothFollow.Instance instead of a message to the
			// main camera, then ends the level as in modes 0 to 2.
			if (Constants.CurrentMode == 3)
			{

                Constants.stopcamera = true;
                SmooothFollow.Instance.StopCamera();
				Constants.isGameOver = true;
				Constants.gameOverReason = 1;
				Instantiate(WaterSplash, transform.position, Quaternion.identity);
				Invoke("GameOver", .5f);
			}

		}
        //CHecking For water.
        if (collider.gameObject.tag == "water" && Constants.isParkingComplete == false && Constants.isGameOver == false)
        {
            GameObject.FindGameObjectWithTag("MainCamera").SendMessage("StopCamera");
            Constants.isGameOver = true;
            Constants.gameOverReason = 1;
            Invoke("GameOver", .5f);
        }



        if (collider.gameObject.tag == "planktrigger")
        {

            // Rotates the first object tagged "plank", whichever trigger was touched.
            GameObject plank = GameObject.FindGameObjectWithTag("plank");
            plank.GetComponent<moveplank>().RotateThis();

   
        }


        if (collider.gameObject.tag == "Checkpoint")
        {
			Transform child = collider.transform.GetChild(0);
			Transform grandchild = child.GetChild(0);
			// Renderer.material returns this renderer's own material instance, so only this
			// checkpoint's marker turns green.
			Material mymaterial = grandchild.GetComponent<Renderer>().material;
			mymaterial.color = Color.green;
           
            Constants.checkpointtaken = true;
            Constants.biketransform = gameObject.transform.position;


  
            
        }


		// The trigger is destroyed first so it fires once. The argument to SwapVehical differs per
		// trigger: 3 here, 1 and 2 below. Modes 0, 1 and 3 then refresh the character and
		// performance. Mode 3 also rechecks the HUD and picks the follow camera for players 0 and
		// 2 and smooth follow otherwise.
		if (collider.gameObject.tag == "CarTrigger")
		{
			Destroy(collider.gameObject);
            GameObject.FindGameObjectWithTag("GameManager").SendMessage("SwapVehical", 3);
            if (Constants.CurrentMode == 0 || Constants.CurrentMode == 1 || Constants.CurrentMode == 3)
            {
                GameManager.Instance.ChangeChrachter();
                GameManager.Instance.UpdateBikePerformance();
			}

            if (Constants.CurrentMode == 3)
			{
                GameObject.FindGameObjectWithTag("GameManager").SendMessage("HudmenuCheck") ;
                if (Constants.activePlayer == 0 || Constants.activePlayer == 2 )
				{
                    GameManager.Instance.OnFollowtarget();
				}

				else
				{
					GameManager.Instance.OnSmoothFollow();

				}
			}
		}

		if (collider.gameObject.tag == "Bike1Trigger")
		{

			Destroy(collider.gameObject);
            GameObject.FindGameObjectWithTag("GameManager").SendMessage("SwapVehical", 1);
            if (Constants.CurrentMode == 0 || Constants.CurrentMode == 1 || Constants.CurrentMode == 3)
			{
				GameManager.Instance.ChangeChrachter();
				GameManager.Instance.UpdateBikePerformance();
			}
            if (Constants.CurrentMode == 3)
            {
                GameObject.FindGameObjectWithTag("GameManager").SendMessage("HudmenuCheck") ;

                if (Constants.activePlayer == 0 || Constants.activePlayer == 2)
				{
					GameManager.Instance.OnFollowtarget();
				}

				else
				{
					GameManager.Instance.OnSmoothFollow();

				}
			}
		}

		if (collider.gameObject.tag == "Bike2Trigger")
		{

			Destroy(collider.gameObject);
            GameObject.FindGameObjectWithTag("GameManager").SendMessage("SwapVehical", 2);
            if (Constants.CurrentMode == 0 || Constants.CurrentMode == 1 || Constants.CurrentMode == 3)
            {
                GameManager.Instance.ChangeChrachter();

                GameManager.Instance.UpdateBikePerformance();
            }
            if (Constants.CurrentMode == 3)
            {
                GameObject.FindGameObjectWithTag("GameManager").SendMessage("HudmenuCheck");
                if (Constants.activePlayer == 0 || Constants.activePlayer == 2)
				{
					GameManager.Instance.OnFollowtarget();
				}

				else
				{
					GameManager.Instance.OnSmoothFollow();

				}
			}
		}
	}

    void OnCollisionEnter(Collision collision)
        {
            // Hurdles end the level after 0.05 s, faster than the 0.5 s used for sea and water.
            if (collision.gameObject.tag == "Hurdle" && Constants.isParkingComplete == false && Constants.isGameOver == false)
            {
                GameObject.FindGameObjectWithTag("MainCamera").SendMessage("StopCamera");
                Constants.gameOverReason = 1;
                Constants.isGameOver = true;
                Invoke("GameOver", 0.05f);
            }
        }
 
        /// <summary>
        /// Freezes physics and opens the clear menu 0.3 s later, about 0.4 s after the parking
        /// trigger.
        /// </summary>
        public void ParkingComplete()
        {

		if (Constants.activePlayer == 1) // disable rodbot rigidbody if gameover. both rigidbody cannnt be deacivted together. its for reseting
		{
			GetComponentInChildren<Rigidbody>().isKinematic = true;
		}
		else
		{
            GetComponent<Rigidbody>().isKinematic = true;
		}



			Invoke("LevelClear", 0.3f);

            Constants.isParkingComplete = true;
        }
 
        public void GameOver()
        {
            // The fail menu opens 0.3 s after this call, so a sea contact shows it about 0.8 s
            // after the splash.
            Invoke("LoadFailMenu", 0.3f);

		if (Constants.activePlayer == 1) // disable rodbot rigidbody if gameover. both rigidbody cannnt be deacivted together. its for reseting
		{
			GetComponentInChildren<Rigidbody>().isKinematic = true;
		}
		else
		{
			GetComponent<Rigidbody>().isKinematic = true;
		}

		Constants.isGameOver = true;

        }


    /// <summary>
    /// Hides the HUD through GameManager before instantiating the menu prefab from Resources/Menu;
    /// LevelClear does the same with the clear menu.
    /// </summary>
    void LoadFailMenu()
    {
        GameObject.FindGameObjectWithTag("GameManager").gameObject.SendMessage("HideHudMenu");

        Instantiate(Resources.Load("Menu/LevelFailedMenu"));

    }

    void LevelClear()
    {
        GameObject.FindGameObjectWithTag("GameManager").gameObject.SendMessage("HideHudMenu");
        Instantiate(Resources.Load("Menu/LevelClearMenu"));

    }
}
