/*
 * Runs the level-select screen. Start hides the lock overlays of unlocked levels, restores time
 * scale in case gameplay left it paused, and shows a Unity ad. selectLevel checks the choice
 * against the unlocked count in PlayerPrefs, setting activeLevel and showing the select button
 * only if it passes. toGamePlay then loads the gameplay scene. onSuccess applies purchase results
 * by writing PlayerPrefs and refreshing the overlays.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Sdkbox;


public class LevelSelection : MonoBehaviour 
{
	public AudioSource btnSound;
	public GameObject[] locks;
	public GameObject loading;
	public GameObject levelLockedPanel;
	public GameObject storePanel;
	public GameObject selectBtn;


	void Start()
	{
		checkLevelsAreLocked ();
		Time.timeScale = 1;
		selectBtn.SetActive (false);
		Analytics.LogScreen("LevelSelection");
		TsAdsManager.ShowUnityAd ();


	}

	public void checkLevelsAreLocked()
	{
		// locks[i] belongs to level i + 1. With an unlocked value of 3, indices 0 to 2 are hidden,
		// so levels 1 to 3 appear open.
		for (int i = 0; i < locks.Length; i++) {
			Debug.Log ("i: " + i);
			if (i < PlayerPrefs.GetInt (GameConstants.unlockedLevels, 1)) {

				locks [i].SetActive (false);
			} else {

			}
		}
	}

	void Update()
	{

	}
		
	public void toggleLockPanel(bool val)
	{
		if (val) {
			levelLockedPanel.SetActive (true);
		} else {
			levelLockedPanel.SetActive (false);

		}
	}

	public void toggleStorePanel(bool val)
	{
		if (val) {
			storePanel.SetActive (true);
		} else {
			storePanel.SetActive (false);
		}
	}

	public void toGamePlay(){
		btnSound.Play ();
		loading.SetActive (true);
		SceneManager.LoadScene("GamePlay");
	}
	public void toVehicleSelection(){
		btnSound.Play ();
		SceneManager.LoadScene("VehicleSelection");
	}
	public void toMainMenu(){
		btnSound.Play ();
		SceneManager.LoadScene("MainMenu");
	}

	public bool checkIfLocked( int leveltoCheck)
	{
		// Levels are numbered from 1. With 3 unlocked, level 3 passes, while level 4 opens the
		// locked panel and returns false. A missing key counts as 1, so level 1 is open.
		if (leveltoCheck > PlayerPrefs.GetInt (GameConstants.unlockedLevels, 1)) {
			toggleLockPanel (true);
			selectBtn.SetActive (false);
			return false;
		} else {
			selectBtn.SetActive (true);
			return true;
		}
	}

	public void selectLevel(int num){
		btnSound.Play ();
		if (checkIfLocked (num)) {
			// For a locked choice, activeLevel keeps its previous value.
			GameConstants.activeLevel = num;
		}

	}

	public void onSuccess(Product product)
	{
		Debug.Log ("onSuccess: " + product.name);
		// The product id picks the action. Each case saves PlayerPrefs. Unlock cases write 10 and
		// then rerun checkLevelsAreLocked so the overlays update immediately.
		switch (product.id) {
        case "android.test.purchased":
            PlayerPrefs.SetInt(GameConstants.removeAds, 1);
            PlayerPrefs.SetInt(GameConstants.unlockedLevels, 10);
            PlayerPrefs.Save();
            checkLevelsAreLocked();
            toggleStorePanel(false);
            toggleLockPanel(false);
            TsAdsManager.HideAdmob();
            Analytics.LogEvent("InAppPurchase", "testPurchased", 1);
            break;
        case "calvavex.pcd.removeads":
			PlayerPrefs.SetInt (GameConstants.removeAds, 1);
			PlayerPrefs.Save ();
			TsAdsManager.HideAdmob ();
			toggleStorePanel (false);
			toggleLockPanel (false);
			Debug.Log ("removeAd Complete: ");
			Analytics.LogEvent ("InAppPurchase", "removeAds", 1);
			break;

		case "calvavex.pcd.unlockselection":
			PlayerPrefs.Save ();
			toggleStorePanel (false);
			toggleLockPanel (false);
			Debug.Log ("unlock Slection Complete: ");
			Analytics.LogEvent ("InAppPurchase", "UnlockSelection", 1);
			break;

		case "calvavex.pcd.unlocklevels":
			PlayerPrefs.SetInt (GameConstants.unlockedLevels, 10);
			PlayerPrefs.Save ();
			checkLevelsAreLocked ();
			toggleStorePanel (false);
			toggleLockPanel (false);
			Debug.Log ("unlock levels Complete: ");
			Analytics.LogEvent ("InAppPurchase", "unlockLevels", 1);
			break;

		case "calvavex.pcd.unlockall":
			PlayerPrefs.SetInt (GameConstants.removeAds, 1);
			PlayerPrefs.SetInt (GameConstants.unlockedLevels, 10);
			PlayerPrefs.Save ();
			TsAdsManager.HideAdmob ();
			checkLevelsAreLocked ();
			toggleStorePanel (false);
			toggleLockPanel (false);
			Debug.Log ("unlock ALll Complete: ");
			Analytics.LogEvent ("InAppPurchase", "unlockAll", 1);
			break;

		default:
			PlayerPrefs.SetInt (GameConstants.removeAds, 1);
			PlayerPrefs.Save ();
			Debug.Log ("default removeAds");
			break;

		}
	}





}
