/*
 * Drives the in-game pause menu, the game-over dialog and the mission-complete summary. Three
 * static flags are shared: p marks the game as paused, and Gameover and MissionComplete block
 * pausing and unpausing once either dialog is up. Pausing shows the ads and the menu at once but
 * freezes time only after a 0.4 s delay, and unpause acts only once time is fully stopped.
 * Missioncomplete works out the level's earnings against the cash captured in Awake and saves the
 * new total.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pause : MonoBehaviour {

	public static   bool p;
	public static bool Gameover;
	public static bool MissionComplete;

	public  GameObject TopBar;
	public  GameObject PauseMenu;
	public  GameObject GameOverDialog;
	public  GameObject MissionCompdialog;


	public AudioClip click;

	public Text PauseTip;
	public Text gameOverTip;
	public string[] Tips;

	public Text PreviousCashText;
	public Text DestructionCashText;
	public Text AmmoUsedText;
	public Text MissionRewardText;
	public Text TotalCashText;

	public int PreviousCash;
	public int DestructionCash;
	public int AmmoUsedCash;
	public int MissionRewardCash;
	public int TotalCash;


	void Awake()
	{
		// Captured before play starts, so Missioncomplete can count any rise in saved cash as
		// destruction earnings.
		PreviousCash = PlayerPrefs.GetInt ("cash", 0);
		AdsManager.Instance.HideBanner ();

		// A stored sound setting of 0 mutes all audio; a missing key counts as 1.
		if (PlayerPrefs.GetInt ("sound", 1) == 0)
		{
			AudioListener.volume = 0;
		}
	}

	void Start () {

		// Static flags survive scene loads, so they are reset for each new level.
		p = false;
		Gameover = false;
		MissionComplete = false;

		// Replaces any tips set in the Inspector with these six.
		Tips = new string[6];

		Tips [0] = "TIP : Calliberate for better control";
		Tips [1] = "TIP : Use Guided missiles when required";
		Tips [2] = "TIP : Upgrade heli for deadly missions";
		Tips [3] = "TIP : Use ammo efficiently";
		Tips [4] = "TIP : Be aware of missile turrets.";
		Tips [5] = "TIP : Destroy turrets from safe distance";
			
	}
	
	void Update () {


		if( Input.GetKeyDown(KeyCode.Escape) )
		{
			if(p == true)
			{
				unpause();
			}
			else if(p==false)
			{
				pause();
			}
		}



	}
		
	/// <summary>
	/// The banner and interstitial ads show even when a dialog blocks pausing; the menu and the
	/// freeze happen only when neither Gameover nor MissionComplete is set.
	/// </summary>
	public void pause()
	{
		AdsManager.Instance.ShowBannerAtTop ();
		Invoke ("ads", 0.3f);
		if (PlayerPrefs.GetInt ("sound", 1) == 1) {			

			AudioSource.PlayClipAtPoint (click, new Vector3 (0, 0, 0));}

		if (Gameover == false && MissionComplete == false) {			

			// Timing freezes time 0.4 s later, and until then unpause does nothing because it
			// requires a time scale of exactly 0.
			Invoke ("Timing", 0.4f);
			p=true;

			// when we are disabling whole object its child objects script do not run , Hence call them to deactivate
			 (GameObject.FindGameObjectWithTag ("Player").GetComponent<RadarSystem> ()).enabled=false;
			AudioListener.pause = true;
			PauseMenu.SetActive (true);
			TopBar.SetActive (false);

			PauseTip.text = Tips [Random.Range (0, Tips.Length)];

		}	


	}


	public void Timing()
	{
		Time.timeScale =  0.0f;
	}

	public void ads()
	{
		Heyzap.HZInterstitialAd.Show();
	}



	public void unpause()
	{

		// A call within 0.4 s of pause leaves the menu open, because time is not yet frozen.
		if (Gameover == false && MissionComplete == false && Time.timeScale==0.0f) {
			

			AdsManager.Instance.HideBanner ();
			Time.timeScale = 1;

			// when we are disabling whole object its child objects script do not run , Hence call them to deactivate
			(GameObject.FindGameObjectWithTag ("Player").GetComponent<RadarSystem> ()).enabled=true;
	

			AudioListener.pause = false;	

		p=false;

		PauseMenu.SetActive (false);
		TopBar.SetActive (true);}
	
	}




	public void Resume()
	{

		if (PlayerPrefs.GetInt ("sound", 1) == 1) {
		AudioSource.PlayClipAtPoint (click, new Vector3 (0, 0, 0));}
		unpause();
	}


	public void Menu()
	{
		if (PlayerPrefs.GetInt ("sound", 1) == 1) {
		AudioSource.PlayClipAtPoint (click, new Vector3 (0, 0, 0));}


		// Runs unpause first so that, when the game is paused, the time scale returns to 1 before
		// the menu scene loads.
		unpause ();
		Application.LoadLevel ("storeScene2");


	}

	public void Restart()
	{


		if (PlayerPrefs.GetInt ("sound", 1) == 1) {
		AudioSource.PlayClipAtPoint (click, new Vector3 (0, 0, 0));}

		unpause ();
		Application.LoadLevel (Application.loadedLevel);
	}



	/// <summary>
	/// Advances along GamePlay1, scene2, scene3 and GamePlay3; from any other scene it does
	/// nothing.
	/// </summary>
	public void next(){

		if (Application.loadedLevelName == "GamePlay1") {
			Application.LoadLevel ("scene2");
		} else if (Application.loadedLevelName == "scene2") {
			Application.LoadLevel ("scene3");
		} 
		else if (Application.loadedLevelName == "scene3") {
			Application.LoadLevel ("GamePlay3");
		}


	}


	public void GameOver()
	{

		TopBar.SetActive (false);
		GameOverDialog.SetActive (true);
		Gameover = true;
		gameOverTip.text = Tips [Random.Range (0, Tips.Length)];
		Invoke ("ads", 0.3f);

		AdsManager.Instance.ShowBannerAtTop ();

	}

	public void Missioncomplete()
	{


		AdsManager.Instance.ShowBannerAtTop ();
		Invoke ("ads", 0.3f);

		TopBar.SetActive (false);
		MissionCompdialog.SetActive (true);
		MissionComplete = true;


		PreviousCashText.text = PreviousCash.ToString () + " $";
		// For example, 2000 cash at Awake and 5000 now gives 3000 in destruction earnings; with an
		// 800 ammo cost and a 7000 reward, the total is 2000 + 3000 - 800 + 7000 = 11200.
		DestructionCash = PlayerPrefs.GetInt ("cash", 0) - PreviousCash;
		DestructionCashText.text = DestructionCash.ToString () + " $";

		AmmoUsedCash = GameObject.FindGameObjectWithTag ("Player").GetComponent<AmmoUsedCost> ().AmmoUsedPrice;
		AmmoUsedText.text = AmmoUsedCash.ToString () + " $";

		// Integer Random.Range excludes its upper bound, so the reward runs from 6000 to 7999.
		MissionRewardCash = Random.Range (6000, 8000);
		MissionRewardText.text = MissionRewardCash.ToString () + " $";

		TotalCash = PreviousCash + DestructionCash - AmmoUsedCash + MissionRewardCash;

		// A negative total is saved as 0, but the label below still shows the raw total.
		if (TotalCash <= 0) {
			PlayerPrefs.SetInt ("cash", 0);
		} else {
			PlayerPrefs.SetInt ("cash", TotalCash);
		}
	
		TotalCashText.text = TotalCash.ToString () + " $";
		
		// Marks the game as paused, so Escape calls unpause, which the MissionComplete flag then
		// blocks.
		p=true;

	}

}
