using UnityEngine;

public class mycontrols : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Reuses the parking-complete flag to mark a 2D level as won, once and only if not lost.
    /// </summary>
    public void GameComplete2d()
	{
		if (!Constants.isParkingComplete && !Constants.isGameOver)
		{
            Constants.isParkingComplete = true;
            Invoke("LoadClearMenu", 0.5f);
		}
	}

 
    public void GameOver()
    {

		// The flag check makes repeated calls open only one fail menu, and none once won.
		if (!Constants.isGameOver && !Constants.isParkingComplete)
		{
            Constants.isGameOver = true;
            Invoke("LoadFailMenu", 0.5f);
		}



    }


    void LoadFailMenu()
    {
        Instantiate(Resources.Load("Menu/LevelFailedMenu"));

    }

    void LoadClearMenu()
    {
        Instantiate(Resources.Load("Menu/LevelClearMenu"));

    }



}
