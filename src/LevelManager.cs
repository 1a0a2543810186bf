/*
 * When the scene starts, activates the level root for GameConstants.activeLevel, mapping level n
 * to levels[n-1]. Levels 11 to 15 also set isHeliActive and swap the player from the car rig to
 * the helicopter rig, using GamePlayManager's references. The levels array therefore needs at
 * least 15 entries.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {
	public GamePlayManager gpm;
	public GameObject[] levels;
	public GameObject[] riders;
	public GameObject[] exitters;

	// Use this for initialization
	void Start () {
		loadLevel ();
	}
	
	
	public void loadLevel()
	{
		// Levels 1 to 10 keep the car rig as it was set up in the scene. Any value outside 1 to 15
		// activates no level at all.
		switch (GameConstants.activeLevel) {
		case 1:
			levels [0].SetActive (true);
			break;
		case 2:
			levels [1].SetActive (true);
			break;
		case 3:
			levels [2].SetActive (true);
			break;
		case 4:
			levels [3].SetActive (true);
			break;
		case 5:
			levels [4].SetActive (true);
			break;
		case 6:
			levels [5].SetActive (true);
			break;
		case 7:
			levels [6].SetActive (true);
			break;
		case 8:
			levels [7].SetActive (true);
			break;
		case 9:
			levels [8].SetActive (true);
			break;
		case 10:
			levels [9].SetActive (true);
			break;

		case 11:
			levels [10].SetActive (true);
            GameConstants.isHeliActive = true;
            // The car goes off before the helicopter comes on, leaving only the helicopter's
            // camera and controls active.
            toggleAmbulance(false);
            toggleHelicopter(true);

            break;
		case 12:
			levels [11].SetActive (true);
                        GameConstants.isHeliActive = true;
                        toggleAmbulance(false);
                        toggleHelicopter(true);
			break;
		case 13:
			levels [12].SetActive (true);
                        GameConstants.isHeliActive = true;
                        toggleAmbulance(false);
                        toggleHelicopter(true);
			break;
		case 14:
			levels [13].SetActive (true);
			GameConstants.isHeliActive = true;
            toggleAmbulance(false);
            toggleHelicopter(true);
			break;

		case 15:
			levels [14].SetActive (true);
                        GameConstants.isHeliActive = true;
                        toggleAmbulance(false);
                        toggleHelicopter(true);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Switches the car, its controls and the main camera together, so the vehicle, its input and
	/// its view stay in step.
	/// </summary>
	public void toggleAmbulance(bool val)
	{
        Invoke("test", 1);
		if (val) {
			gpm.playerCar.SetActive (true);
			gpm.carControls.SetActive (true);
			gpm.mainCam.SetActive (true);

		} else {

			gpm.playerCar.SetActive (false);
			gpm.carControls.SetActive (false);
			gpm.mainCam.SetActive (false);
						

		}
	}

    public void toggleHelicopter(bool val)

    {
    

        if (val)
        {
            gpm.playerHeli.SetActive(true);
            gpm.heliControls.SetActive(true);
            gpm.heliCam.SetActive(true);
            Invoke("test", 2);
        }
        else

        {

            gpm.playerHeli.SetActive(false);
            gpm.heliControls.SetActive(false);
            gpm.heliCam.SetActive(false);


        }
    }




}
