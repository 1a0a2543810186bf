using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Sdkbox;
using UnityEngine.Advertisements;


public class GamePlayManager : MonoBehaviour {

	public GameObject playerCar;
    public GameObject mainCam;
    public GameObject carControls;
    public GameObject playerHeli;
    public GameObject heliCam;
    public GameObject heliControls;
    public GameObject clientCam;
    public GameObject arrow;
    public GameObject heliArrow;
    public GameObject mainCanvas;
	public GameObject handbrake;
	public GameObject siren;
	public GameObject pausePanel;
	public GameObject levelFailPanel;
	public GameObject levelCompletePanel;
	public GameObject rateUsPanel;
	public GameObject confirmPanel;
	public LevelManager lm;
	public DialogScript dialogScript;
    public GameObject nextBtn;
    public GameObject changeControlsBtn;
    public Sprite steeringBtn;
    public Sprite ButtonBtn;
    bool sirenCheck;
    RewardedVideo rewardBasedVideoAd;
    public Text rewardText;
    bool steeringCheck = false;

    void Start()
	{
		GameConstants.isLevelComplete = false;
		GameConstants.isLevelFail = false;
		GameConstants.firstObjectiveCleared=false;
		GameConstants.secondObjectiveCleared=false;
        if (GameConstants.activeLevel == 15)
        {
            nextBtn.SetActive(false);
        }
        rewardBasedVideoAd = FindObjectOfType(typeof(RewardedVideo)) as RewardedVideo;
        Invoke("RequestRewardedVideo", 1);
#if UNITY_IOS
        Advertisement.Initialize(GameConstants.UnityIOSAdID);
#else
        Advertisement.Initialize(GameConstants.UnityAndroidAdID);
#endif
        Analytics.LogScreen ("GamePlay");
        Analytics.LogLevelStart (GameConstants.activeLevel);

		toggleSiren ();

    }

    public void changeControls()
    {
        if (steeringCheck)
        {
            playerCar.GetComponent<RCCCarControllerV2>().steeringWheelControl = true;
            steeringCheck = false;
            changeControlsBtn.GetComponent<Image>().sprite = ButtonBtn;
        }
        else
        {
            playerCar.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
            steeringCheck = true;
            changeControlsBtn.GetComponent<Image>().sprite = steeringBtn;
        }
    }

	public void toggleConfirmPanel(bool val)
	{
		if (val) {
			levelFailPanel.SetActive(false);
			confirmPanel.SetActive(true);
		} else {
			confirmPanel.SetActive(false);
			levelFailPanel.SetActive(true);
		}

	}

	void OnApplicationQuit()
	{
		logGameTime ();
	}

	public void logGameTime()
	{
		float min=Time.time/60;
		print ("min: "+min);
		if (min>5) {
			Analytics.LogEvent ("GamePlay", "MinutesPlayed:GreaterThanFive", min);
		} else if (min>4) {
			Analytics.LogEvent ("GamePlay", "MinutesPlayed:GreaterThanFour", min);
		} else if (min>3) {
			Analytics.LogEvent ("GamePlay", "MinutesPlayed:GreaterThanThree", min);
		} else if (min>2) {
			Analytics.LogEvent ("GamePlay", "MinutesPlayed:GreaterThanTwo", min);
		} else if (min>1) {
			Analytics.LogEvent ("GamePlay", "MinutesPlayed:GreaterThanOne", min);
		} else if (min>0) {
			Analytics.LogEvent ("GamePlay", "MinutesPlayed:GreaterThanZero", min);
		}

	}

    void RequestRewardedVideo()
    {
        rewardBasedVideoAd.RequestRewardBasedVideo();
    }

    public void showAdmobRewardedVideo()
    {
        rewardBasedVideoAd.showAdmobRewardedVideo();
    }

    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            rewardText.text = "No Reward At the Moment";
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                Analytics.LogEvent("RewardedVideo", "UnitySkipLevel", GameConstants.activeLevel);
                nextLevel();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                rewardText.text = "No Reward At the Moment Or No Internet!";
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                rewardText.text = "No Reward At the Moment Or No Internet!";
                break;
        }
    }

    

  

    // Update is called once per frame
    void Update () {
		handbrake.SetActive (false);
	}						

	public void toggleSiren(){

		if (sirenCheck) {
			siren.SetActive (true);
			sirenCheck = false;
		} else {
			siren.SetActive (false);
			sirenCheck = true;
		}
	}

	public void pauseGame(){
		Time.timeScale = 0;
		pausePanel.SetActive (true);
	}

	public void resumeGame(){
		Time.timeScale = 1;
		pausePanel.SetActive (false);
	}

	public void toMainMenu(){
		TsAdsManager.ShowAdmobInterstitial ();
		TsAdsManager.InitializeAdmobInterstitial ();
		Time.timeScale = 1;
		SceneManager.LoadScene("MainMenu");
	}

	public void restartGame(){
		Time.timeScale = 1;
		TsAdsManager.ShowAdmobInterstitial ();
		GameConstants.activeLevel--;
		SceneManager.LoadScene("GamePlay");
	}

	public void restartGameFail( ){
		Time.timeScale = 1;
		TsAdsManager.ShowAdmobInterstitial ();
		SceneManager.LoadScene("GamePlay");
	}

	public void nextLevel(){
		Time.timeScale = 1;
		if (GameConstants.activeLevel >= PlayerPrefs.GetInt (GameConstants.unlockedLevels, 0)) {
			GameConstants.activeLevel++;
			PlayerPrefs.SetInt (GameConstants.unlockedLevels, GameConstants.activeLevel);
			PlayerPrefs.Save ();
		} else {
			GameConstants.activeLevel++;
		}
	}

	public void toggleRateUs(bool val)
	{
		if (val) {
			if (GameConstants.rateUsCount == 3) {
				if (PlayerPrefs.GetInt (GameConstants.rateUs) != 1) {
					rateUsPanel.SetActive (val);
					GameConstants.rateUsCount = 1;
				}
			} else {
				GameConstants.rateUsCount++;
			}

		} else {
			rateUsPanel.SetActive (val);
		}


	}
	public void rateUs(){
		Application.OpenURL(GameConstants.rateUsLink);
		PlayerPrefs.SetInt (GameConstants.rateUs,  1);
		PlayerPrefs.Save ();
	}


	public void gotoNextLevel(){
		SceneManager.LoadScene("GamePlay");
	}

	public void GameOver(){
		TsAdsManager.ShowChartboost ();
		Analytics.LogLevelFail (GameConstants.activeLevel);
		levelFailPanel.SetActive (true);
		Debug.Log ("Game Over");
	}

	public void LevelComplete(){
		TsAdsManager.ShowChartboost ();
		Analytics.LogLevelComplete (GameConstants.activeLevel);
		nextLevel ();
		levelCompletePanel.SetActive (true);
		toggleRateUs (true);
		Debug.Log ("Level Complete");
	}

	public void fadeIn(float time)
	{
		iTween.CameraFadeAdd();
		iTween.CameraFadeTo (iTween.Hash ("amount",1f,"time",time));
		Invoke ("fadeOut", 2);
	}

	public void fadeOut()
	{
		iTween.CameraFadeAdd();
		iTween.CameraFadeTo (iTween.Hash ("amount",0f,"time",1.5));
	}


}
