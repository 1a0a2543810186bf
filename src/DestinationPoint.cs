/*
 * A trigger zone that drives level flow according to its own tag. A "last" point freezes the
 * player, fades the camera and calls Complete after 1.3 s. A "Start" point freezes the player,
 * fades, and after 1.3 s hides the main canvas and objHide. It then fades again after 5.5 s, and 1
 * s later restores the canvas and activates nextDestination. Each point deactivates itself when
 * used. The Invoke strings must match the method names exactly.
 */
using UnityEngine;

public class DestinationPoint : MonoBehaviour
{
	public GamePlayManager gpm;
	public GameObject nextDestination;
	public GameObject objHide;
	bool updateCheck;
	bool oneTimeCheck;


	void Start()
	{
	}

	public void OnTriggerEnter(Collider other)
	{
		Debug.Log ("DestinationPoint:OnTriggerEnter:other is: "+other.gameObject.tag);
	
		if (gameObject.tag == "last" && other.gameObject.tag == "Player") {
			// Setting the player's parent rigidbody to kinematic stops physics from moving the
			// vehicle while the screen fades.
			other.gameObject.GetComponentInParent<Rigidbody>().isKinematic = true;
			gpm.fadeIn (1.5f);
			Invoke ("Complete", 1.3f);
			gameObject.SetActive (false);

		}

		if (gameObject.tag == "Start" && other.gameObject.tag == "Player") {
			other.gameObject.GetComponentInParent<Rigidbody>().isKinematic = true;
			gpm.fadeIn (1.5f);
			Invoke ("startStretcherScene", 1.3f);
			gameObject.SetActive (false);
		}

		if (gameObject.tag == "Enemy" && other.gameObject.tag == "Player") {
		}
	}

	public void OnTriggerExit(Collider other)
	{
	}






	public void OnCollisionEnter(Collision other)
	{
		Debug.Log ("OnCollisionEnter: "+other.gameObject.name);
		if (gameObject.tag == "Player" && other.gameObject.tag == "Enemy") {
		}
	}






	public void startFade()
	{
		gpm.fadeIn (1.5f);
		Invoke ("returnToGame", 1f);
	}

	public void startStretcherScene()
	{
		gpm.mainCanvas.SetActive (false);
		objHide.SetActive (false);
		Invoke ("startFade", 5.5f);
	}

	public void returnToGame()
	{
		Debug.Log ("returnToGame");

		gpm.mainCanvas.SetActive (true);
		nextDestination.SetActive (true);
		if (GameConstants.activeLevel==1){
		}
	}
	public void Complete2()
	{
		gpm.mainCanvas.SetActive (true);
		gpm.mainCam.SetActive (true);
		Invoke ("Complete2", 9f);
	}
	public void Complete()
	{
		print ("DP Complete");
		// oneTimeCheck makes completion run once, so a repeated Complete call cannot advance the
		// level twice through LevelComplete and nextLevel.
		if (!oneTimeCheck) {
			gpm.mainCanvas.SetActive (true);
			gpm.LevelComplete ();
			oneTimeCheck = true;

		}

	}



	public void Fail()
	{
		gpm.GameOver ();
	}



}
