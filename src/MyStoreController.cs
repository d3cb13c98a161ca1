/*
 * Runs the jet selection store. An index i picks one entry in the parallel jets and panels arrays,
 * and the paging handlers move it. Update and helicheker then keep the entry at i shown and switch
 * between the play and buy buttons. Ownership flags and cash live in PlayerPrefs. Buy deducts a
 * per-index price, or opens the purchase bundle, which nearly freezes time until
 * ClosePurchaseBundle runs. Play saves i under "helinum", and Start reads it back to reopen on the
 * same jet. panels needs at least as many entries as jets, because both are indexed by i and i is
 * bounded by jets.Length.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MyStoreController : MonoBehaviour {


	/// <summary>
	/// Set while the purchase bundle is open and cleared when it closes; it is static, so it can be
	/// read without a reference to this controller.
	/// </summary>
	public static bool isCash;


	public GameObject[]helis;

	public GameObject[]panels;

	public GameObject[]jets;


	/// <summary>
	/// Current selection index into jets and panels; every paging method keeps it between 0 and
	/// jets.Length - 1.
	/// </summary>
	private int i;


	/// <summary>
	/// Set by next and previous when they schedule a swap, and cleared by the swap method once it
	/// runs.
	/// </summary>
	private bool swapPending;

	public  Text dollartext;

	public  GameObject play;

	public  GameObject buy;

	public  GameObject price;


	 bool boost;

	 bool boostin;

	 int speed;
	public  AudioClip ButtonClick;

	public Text JetName;
	public Text JetDes;
	public Text jetPrice;
	public GameObject PurchaseBundle;
	public GameObject NextButton;
	public GameObject PreviousButton;

	public static MyStoreController instance=null;
	/// <summary>
	/// Direction of the last btnNext or btnBack tap; Update uses it to decide whether the entry
	/// below or above i is the one to hide.
	/// </summary>
	private bool pagedNext=true;
	
	void Awake(){}


	void Start()

	{
		instance=this;
		// Static fields keep their values across scene loads, so the flag is cleared on every
		// entry to the store.
		isCash = false;
		// Music volume comes from the saved "music" preference, which reads as 0 when it was never
		// stored.
		Camera. main.GetComponent<AudioSource> ().volume=PlayerPrefs.GetFloat("music");
		if(PlayerPrefs.GetInt("remove_ads")==0){
		AdsManager.Instance.ShowBannerAtTop();
		}
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Reopens on the jet saved by Play, or on 0 when nothing is saved; the saved value must be
		// a valid index into jets and panels.
		i=PlayerPrefs.GetInt("helinum",0);
		jets[i].SetActive(true);
		panels[i].SetActive(true);
		helicheker();
	}

	/// <summary>
	/// Starts the delay_ countdown, which later closes the purchase bundle, and then asks the ads
	/// manager for a rewarded ad.
	/// </summary>
	public void show_rewarded(){
		StartCoroutine ("delay_");
		AdsManager.Instance.showUnityRewarded_Elseapplovin ();
	}


	void Update()
	{


		// Refreshes the cash label every frame, so any change to the saved cash shows on the next
		// frame.
		dollartext.text = PlayerPrefs.GetInt ("cash",0).ToString ();

		if( Input.GetKeyDown(KeyCode.Escape) )
		{
			Application.LoadLevel("Scene_3Menu");
		}
	// After a forward step the entry below i is hidden; for example, when btnNext moves i from 2
	// to 3, index 3 is shown and index 2 is hidden.
	if(pagedNext==true)
	{


		panels[i].SetActive(true);
		jets[i].SetActive(true);
		if(i>0){
		panels[i-1].SetActive(false);
		jets[i-1].SetActive(false);

		}
			}
		else{
				// After Back the jet above is hidden; the wrapping previous and next can leave i at
				// the last index, which has none above.
				panels[i].SetActive(true);
				jets[i].SetActive(true);
				if(i+1<jets.Length){
				panels[i+1].SetActive(false);
				jets[i+1].SetActive(false);
				}
			}

	}

	/// <summary>
	/// Steps forward without wrapping: at the last index i stays where it is and only the buttons
	/// are refreshed.
	/// </summary>
	public void btnNext(){  
		AudioSource.PlayClipAtPoint (ButtonClick, Camera.main.transform.position, PlayerPrefs.GetFloat ("sound"));
		pagedNext = true;
		if(i+1<jets.Length)
		{
			i=i+1;
		}
		helicheker();
	}



	
	/// <summary>
	/// Steps back without wrapping, so at 0 nothing moves; setting pagedNext to false makes Update
	/// hide the entry above i.
	/// </summary>
	public void btnBack(){
		
		AudioSource.PlayClipAtPoint (ButtonClick, Camera.main.transform.position, PlayerPrefs.GetFloat ("sound"));
		pagedNext = false;

		if(i>0)
		{
			i=i-1;
		}
		helicheker();
	}




	/// <summary>
	/// Wrapping forward step: after 0.1 s, next2 moves i to i+1, or next3 jumps from the last index
	/// back to 0, and helicheker refreshes the buttons after the same delay.
	/// </summary>
	public void next()
	{
		// swapPending blocks repeat taps while the delayed swap is pending.
		if(swapPending==false ){



			AudioSource.PlayClipAtPoint (ButtonClick, Camera.main.transform.position, PlayerPrefs.GetFloat ("sound"));
			boost=true;
			if(i<jets.Length-1)
				{
			Invoke("next2", 0.1f);
				}
			else
				{
			Invoke("next3", 0.1f);
				}
			Invoke("helicheker", 0.1f);
			swapPending=true;
		}
	}


	void next2()
	{

				// The current entry is hidden before the increment so the old jet does not stay
				// visible; next schedules this method only while i is below the last index, so i+1
				// stays in range.
				jets[i].SetActive(false);
				panels[i].SetActive(false);
			i=i+1;

		jets[i].SetActive(true);
		panels[i].SetActive(true);
		swapPending=false;



		}


		/// <summary>
		/// Wraps from the last entry to index 0; with 11 jets, for example, i goes from 10 to 0.
		/// </summary>
		void next3()
		{
			
			jets[i].SetActive(false);
			panels[i].SetActive(false);
			i=0;
			jets[i].SetActive(true);
			panels[i].SetActive(true);
			swapPending=false;
		}



	/// <summary>
	/// Mirror of next: previous2 steps down when i &gt; 0, otherwise previous3 wraps to the last
	/// index.
	/// </summary>
	public void previous()
	{

		if(swapPending==false ){

		AudioSource.PlayClipAtPoint (ButtonClick, Camera.main.transform.position, PlayerPrefs.GetFloat ("sound"));
			if(i>0)
				Invoke("previous2", 0.1f);
			else
				Invoke("previous3", 0.1f);
			Invoke("helicheker", 0.1f);
			swapPending=true;
		}
	}
	void previous2()
	{
		jets[i].SetActive(false);
		panels[i].SetActive(false);
		i=i-1;
		jets[i].SetActive(true);
		panels[i].SetActive(true);
		swapPending=false;
		
	}
	void previous3()
	{
		jets[i].SetActive(false);
		panels[i].SetActive(false);
		// Wraps from index 0 to jets.Length - 1.
		i=jets.Length-1;
		jets[i].SetActive(true);
		panels[i].SetActive(true);
		swapPending=false;
	}


	/// <summary>
	/// Shows the entry at i and picks the button. Index 0 always gets play. Every other index gets
	/// play only when its saved ownership key equals 1, and buy otherwise. Indices 9 and 10 set
	/// only the buttons, and an index above 10 updates only the cash label.
	/// </summary>
	void helicheker()
		{

		dollartext.text = PlayerPrefs.GetInt ("cash",0).ToString ();


		if( i == 0)
		{
			panels[0].SetActive(true);
			jets[0].SetActive(true);

			buy.SetActive(false);
			play.SetActive(true);
		}
		else if(i == 1)
		{
			panels[1].SetActive(true);
			jets[1].SetActive(true);




			// Ownership keys default to 0, so a jet that was never bought shows buy.
			if(PlayerPrefs.GetInt("f16",0) == 1 )
			{
				play.SetActive(true);
				buy.SetActive(false);
			}
			else
			{
				play.SetActive(false);
				buy.SetActive(true);
			}

		}
		else if(i == 2)
		{
			panels[2].SetActive(true);
			jets[2].SetActive(true);




			if(PlayerPrefs.GetInt("rafale",0) == 1 )
			{
				play.SetActive(true);
				buy.SetActive(false);
			}
			else
			{
				play.SetActive(false);
				buy.SetActive(true);
			}
		}
		else if(i == 3 )
		{
			panels[3].SetActive(true);
			jets[3].SetActive(true);

			if(PlayerPrefs.GetInt("mirage",0) == 1 )
			{
				play.SetActive(true);
				buy.SetActive(false);

			}
			else
			{
				play.SetActive(false);
				buy.SetActive(true);
			}


		}

		else if(i == 4)
		{
			panels[4].SetActive(true);
			jets[4].SetActive(true);


			if(PlayerPrefs.GetInt("f15",0) == 1 )
			{
				play.SetActive(true);
				buy.SetActive(false);
			}
			else
			{
				play.SetActive(false);
				buy.SetActive(true);
			}
		}

		else if(i == 5)
		{
			panels[5].SetActive(true);
			jets[5].SetActive(true);


			if(PlayerPrefs.GetInt("f35",0) == 1 )
			{
				play.SetActive(true);
				buy.SetActive(false);
			}
			else
			{
				play.SetActive(false);
				buy.SetActive(true);
			}
			
		}

		else if(i == 6)
		{
			panels[6].SetActive(true);
			jets[6].SetActive(true);


			if(PlayerPrefs.GetInt("f22",0) == 1 )
			{
				play.SetActive(true);
				buy.SetActive(false);
			}
			else
			{
				play.SetActive(false);
				buy.SetActive(true);
			}

		}


		else if(i == 7)
		{
			panels[7].SetActive(true);
			jets[7].SetActive(true);
			

			if(PlayerPrefs.GetInt("mig21",0) == 1 )
			{
				play.SetActive(true);
				buy.SetActive(false);
			}
			else
			{
				play.SetActive(false);
				buy.SetActive(true);
			}
		}





		else if(i == 8)
		{
			panels[8].SetActive(true);
			jets[8].SetActive(true);

			if(PlayerPrefs.GetInt("mig25",0) == 1 )
			{
				play.SetActive(true);
				buy.SetActive(false);
			}
			else
			{
				play.SetActive(false);
				buy.SetActive(true);
			}
		}

			else if(i == 9)
			{


				if(PlayerPrefs.GetInt("mig29",0) == 1 )
				{
					play.SetActive(true);
					buy.SetActive(false);
				}
				else
				{
					play.SetActive(false);
					buy.SetActive(true);
				}
		}

			else if(i == 10)
			{
				
				
				if(PlayerPrefs.GetInt("su35",0) == 1 )
				{
					play.SetActive(true);
					buy.SetActive(false);
				}
				else
				{
					play.SetActive(false);
					buy.SetActive(true);
				}
			}
		}
	
	

	/// <summary>
	/// Each paid index has a fixed price and ownership key. With enough cash, Buy sets the key to
	/// 1, deducts the price and refreshes the buttons; otherwise it opens the purchase bundle.
	/// Index 0 has no branch, so a tap there only plays the click. For example, 6000 cash at index
	/// 1 buys the jet and leaves 500.
	/// </summary>
	public void Buy()
	{
		AudioSource.PlayClipAtPoint (ButtonClick, Camera.main.transform.position, PlayerPrefs.GetFloat ("sound"));
		if(i == 1)
		{
			if( PlayerPrefs.GetInt("cash",0) >= 5500 )
			{

				PlayerPrefs.SetInt("f16",1);
				transaction(5500);
				helicheker();


			}
			else
	{
		ShowPurchaseBundle();
			}


		}
		else if(i == 2)
		{
			if(PlayerPrefs.GetInt("cash",0) >= 9000 )
			{
				PlayerPrefs.SetInt("rafale",1);
				transaction(9000);
				helicheker();
			}
			else
			{
				ShowPurchaseBundle();
			}
			
		}
		else if(i == 3)
		{
			if(PlayerPrefs.GetInt("cash",0) >= 12500 )
			{
				PlayerPrefs.SetInt("mirage",1);
				transaction(12500);
				helicheker();
			}
			else
			{
				ShowPurchaseBundle();
			}
			
		}


		else if( i == 4 )
		{
			if(PlayerPrefs.GetInt("cash",0) >= 16000 )
			{
				PlayerPrefs.SetInt("f15",1);
				transaction(16000);
				helicheker();
			}
			else
			{
				ShowPurchaseBundle();
			}

		}

		else if( i == 5 )
		{
			if(PlayerPrefs.GetInt("cash",0) >= 24000 )
			{
				PlayerPrefs.SetInt("f35",1);
				transaction(24000);
				helicheker();

			}
			else
			{
				ShowPurchaseBundle();
			}

		}



		else if( i == 6)
		{
			if(PlayerPrefs.GetInt("cash",0) >= 42000 )
			{
				PlayerPrefs.SetInt("f22",1);
				transaction(42000);
				helicheker();

			}
			else
			{
				ShowPurchaseBundle();
			}
				
		}


		else if( i == 7)
		{
			if(PlayerPrefs.GetInt("cash",0) >= 65000 )
			{
				PlayerPrefs.SetInt("mig21",1);
				transaction(65000);
				helicheker();
				
			}
			else
			{
				ShowPurchaseBundle();
			}

		}


		else if( i == 8)
		{
			if(PlayerPrefs.GetInt("cash",0) >= 88000 )
			{
				PlayerPrefs.SetInt("mig25",1);
				transaction(88000);
				helicheker();


				

				// Buying at index 8 also adds 4 boosts to the stored count, which reads as 0 when
				// the key is absent.
				PlayerPrefs.SetInt("boosts",PlayerPrefs.GetInt("boosts")+4);
			}
			else
			{
				ShowPurchaseBundle();
			}

		}



		else if( i == 9)
		{
			
			if(PlayerPrefs.GetInt("cash",0) >= 105000 )
			{
				PlayerPrefs.SetInt("mig29",1);
				transaction(105000);
				helicheker();
				
			}
			else
			{
				ShowPurchaseBundle();
			}
			
		}


		else if( i == 10)
		{
			
			if(PlayerPrefs.GetInt("cash",0) >= 125000 )
			{
				PlayerPrefs.SetInt("su35",1);
				transaction(125000);
				helicheker();
				
			}
			else
			{
				ShowPurchaseBundle();
			}
			
		}
		
	}
	



	/// <summary>
	/// Every caller first checks the balance against the price, so the saved cash stays at or above
	/// 0.
	/// </summary>
	void transaction(int amount)
	{
		PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash",0)- amount);
		dollartext.text = PlayerPrefs.GetInt ("cash",0).ToString ();
	}

	/// <summary>
	/// Adds 5000 to the saved cash and writes it to storage at once; for example, 1200 becomes
	/// 6200.
	/// </summary>
	public void reward_cash(){


		PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash",0)+5000);
		PlayerPrefs.Save ();
		dollartext.text = PlayerPrefs.GetInt ("cash",0).ToString ();

	}

	void disboolin()
	{
		boostin=false;
	}





	public void ShowPurchaseBundle()
	{
		// Hides the paging, play and buy buttons while the bundle is open, and sets the time scale
		// to a tiny positive value rather than 0.
		isCash = true;
		NextButton.SetActive (false);
		PreviousButton.SetActive (false);
		play.SetActive (false);
		buy.SetActive (false);

		PurchaseBundle.SetActive (true);
		Time.timeScale = 0.000001f;
	}

	/// <summary>
	/// Restores paging and normal time. play is turned on before helicheker runs, and helicheker
	/// then swaps it for buy on an unowned jet, so this order of calls matters.
	/// </summary>
	public void ClosePurchaseBundle()
	{
		isCash = false;
		NextButton.SetActive (true);
		PreviousButton.SetActive (true);
		play.SetActive (true);

		dollartext.transform.parent.gameObject.SetActive (true);
		helicheker ();
		PurchaseBundle.SetActive (false);
		Time.timeScale = 1f;
	}



	IEnumerator delay_(){

		// This local i shadows the selection field. It rises by 8 until it reaches 500, so the
		// loop yields 63 times on WaitForSeconds(0) before the bundle closes.
		float i = 0;
		while(i < 500 ){
			i += 8;
			yield return new WaitForSeconds (0);}
		ClosePurchaseBundle();
	}


	public void SceneToLoad(string nam)
	{
		Application.LoadLevel(nam);
	}

	
	/// <summary>
	/// Saves the selection under "helinum" before loading the levels scene, and Start reads it back
	/// on the next visit.
	/// </summary>
	public void Play(string nam)
	{
		PlayerPrefs.SetInt ("helinum", i);
		print ("i value is "+i);
		print ("...playerprefs value of i is " + PlayerPrefs.GetInt ("helinum"));
		Application.LoadLevel("Scene_Levels");


		AudioSource.PlayClipAtPoint (ButtonClick, Camera.main.transform.position, PlayerPrefs.GetFloat ("sound"));
	}
}
