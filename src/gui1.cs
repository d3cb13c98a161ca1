/*
 * Runs the in-mission HUD and decides how a flight scene ends. Start resets the shared static
 * flags, the time scale and the guided-missile ammo. Each frame, Update and LateUpdate look up
 * scene objects by tag to refresh the cash, ammo, altitude and launcher indicators and to test for
 * completion or failure. UI buttons call the pause, unpause, replay, next, menu and guided-fire
 * methods. The private ended flag and the static MComp, MFail and p flags gate the completion,
 * failure and pause paths. Several results are deferred with Invoke so that sounds and ads start
 * before Time.timeScale drops to zero.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;


public class gui1 : MonoBehaviour {

    public bool isManu;
	public GameObject MC;// refs to mission complete button
	public GameObject MF;// refs to mission failed button 

	public GameObject text; 
	public GameObject loading_panel;
	public Image Loading_bar;
	AsyncOperation asyncvar;
  /// <summary>
  /// While true, Update keeps loading_panel visible and grows Loading_bar by 1/waittime per second
  /// of scaled time.
  /// </summary>
  public bool loadbar;

    public Text speedText;
    public Text AltitudeText;

   public GameObject Altmeter;
   public GameObject Speedmeter;

   public Image Lmissile;
   public Image Rmissile;
	
	/// <summary>
	/// Set by pause and cleared by unpause. LateUpdate's failure check and the Escape handler both
	/// read it. Start clears it because static values survive scene loads.
	/// </summary>
	public static bool p;
	public GameObject PauseMenu;
	public GameObject gamePlay;
	public GameObject TopBar;
	private bool ended;

	/// <summary>
	/// Start clears both on each scene load. LateUpdate sets them when a mission ends, and pause
	/// refuses to open while either is true.
	/// </summary>
	public static bool MFail;
	public static bool MComp;


   public WeaponLauncher GuidedMissile;
	public Button GuidedFire;
    public Button GuidedFireFiller; 
    public GameObject GMissileBundle;

	/// <summary>
	/// True only while the guided-missile overlay opened by showGMissile is up. closeGMissileBundle
	/// clears it.
	/// </summary>
	public static bool isGuided;

    public GameObject MissileBundle;
   public GameObject BoostBundle;

    /// <summary>
    /// Added to the saved guidedmissile count in Start. For example, a saved 2 plus 3 here starts
    /// the scene with 5.
    /// </summary>
    public int guidedMissileNum;

   public Animator Filler;
    /// <summary>
    /// FireGMissile accepts a press only after 1.5 s have passed since the last accepted one. Start
    /// seeds this with Time.time, so the first shot also waits 1.5 s after the scene starts.
    /// </summary>
    private float lastFireTime;
   
   /// <summary>
   /// oneRemainingCued makes the "one target remaining" cue fire at most once per scene.
   /// </summary>
   private bool chk,oneRemainingCued=false;
   /// <summary>
   /// Set only by timeStop, about 0.35 s after pause (0.1 s to mediation plus 0.25 s). Escape
   /// unpauses only when both p and this are true, so a back press inside that window does nothing.
   /// </summary>
   private bool timeStopped=false;
   public GameObject finalCam;
   public GameObject Crshr;
   public GameObject Player;

   public Image PlayerHealth;
   private float StartHealth;

    public Text txtCash;
    public Text guided_missile_no;
    public GameObject findGuided ;
   
   public AudioClip ButtonClick;

	public GameObject soundCameraClick ;
	  
	  public GameObject maincamera ;
	  
	public GameObject loadingPanel;
	public Image loading_barImage;
	private bool completionAdShown;
	/// <summary>
	/// With the default 9, the loading bar goes from empty to full in about nine seconds. That
	/// matches the 9 s delay ExitMenu gives openScene before loading the menu.
	/// </summary>
	public float waittime=9;

	/// <summary>
	/// Assigned in Start rather than Awake, so it stays null until this component's Start has run.
	/// </summary>
	public static gui1 instance = null;
	
	/// <summary>
	/// completionAdShown guards against showing the completion ad twice, since several paths
	/// schedule this call.
	/// </summary>
	void MC_Ads()
	{
		if(completionAdShown==false)
		{
		AdsManager.Instance.ShowUnityAdmobApplovin();
			
		}
		completionAdShown=true;
	}

	void Awake()
	{
	}

	void HideBanner1()
	{
		AdsManager.Instance.HideBanner();
	}
	
	void Start()
	{		
		instance=this;

		// Static, so it is cleared here to stop a value left over from the previous scene carrying
		// into this one.
		isGuided=false;

		if(PlayerPrefs.GetInt("remove_ads")==0)
		{
		}

       // When isManu is true, the banner is left as it is.
       if (!isManu)
       {
           HideBanner1();
            Invoke("HideBanner1", 0.5f);
       }
		
		// Overwrites any inspector value. The result is null if nothing carries the Crosshair tag.
		Crshr=GameObject.FindGameObjectWithTag("Crosshair");
	  
	   Player=GameObject.FindGameObjectWithTag("Player");

		// Time scale and static flags persist across scene loads. Pause and the end screens leave
		// the time scale at 0, so it is restored to 1 before play starts.
		Time.timeScale=1;
		MComp=false;
		MFail =false;
		p=false;
		lastFireTime=Time.time;

		
		// Needs an object tagged guided that has a WeaponLauncher. Without one this line throws
		// and the rest of Start is skipped.
		GuidedMissile=GameObject.FindGameObjectWithTag("guided").gameObject.GetComponent<WeaponLauncher>();
		
		GuidedMissile.Ammo=PlayerPrefs.GetInt("guidedmissile")+guidedMissileNum;
		print(GuidedMissile.Ammo);

		// With no ammo, the guided fire button is drawn at half alpha. closeGMissileBundle
		// restores full alpha once ammo returns.
		if(GuidedMissile.Ammo==0)
		{
			GuidedFire.image.color=new Vector4(GuidedFire.image.color.r,GuidedFire.image.color.g,GuidedFire.image.color.b,.5f);
		}
		

		// Plays the filler animation once; disFiller turns the bool off one second later.
		Filler.SetBool("fill",true);
		Invoke("disFiller",1f);


        if(Player)
            StartHealth = Player.gameObject.GetComponent<DamageManager>().HP;

	}
	
	public void Watch_Rewarded()
   {
       // delay_ starts before the ad. It closes the guided-missile overlay about 63 frames later,
       // whatever the ad does, and closing reloads Ammo from the saved guidedmissile count.
       StartCoroutine("delay_");
		AdsManager.Instance.showUnityRewarded_Elseapplovin();
	}

	
	void Update()
	{
		if(loadbar==true)
		{
			loading_panel.SetActive(true);
			Loading_bar.fillAmount+=(1.0f /waittime)* Time.deltaTime;
		}

      // Re-finds the tagged launcher each frame while the player exists. Once the player is gone,
      // the last reference is kept.
      if(Player && GuidedMissile)
      GuidedMissile = GameObject.FindGameObjectWithTag("guided").GetComponent<WeaponLauncher>();

        

		// Cash is read from PlayerPrefs every frame, so purchases made elsewhere appear at once.
		// It shows 0 when the key is absent.
		txtCash.text=PlayerPrefs.GetInt("cash",0).ToString();
		
		guided_missile_no.text = GuidedMissile.Ammo.ToString();
	}


   void LateUpdate()
   {

        if (GuidedMissile.Ammo == 0)
        {
            GuidedFireFiller.image.enabled = false;

        }
       else
       {
           GuidedFireFiller.image.enabled = true;
           
       }

       // The cue plays only in Scene_5 and Scene4, and only when exactly one EnemyJet is left. It
       // plays 2.1 s later, and oneRemainingCued stops it from being scheduled again.
       if((Application.loadedLevelName=="Scene_5" || Application.loadedLevelName=="Scene4") && oneRemainingCued==false)
       {
         if(GameObject.FindGameObjectsWithTag("EnemyJet").Length==1)
        {
            Invoke("OneRemaining",2.1f);
           oneRemainingCued=true;
       }
       }

       // Scene4d completes by landing: JetController.Landed must be set, sp must be below 10, and
       // no EnemyBase may remain.
       if(Application.loadedLevelName=="Scene4d" && JetController.Landed && Player.GetComponent<JetController>().sp<10)
       {
           // ended makes completion or failure latch once; the open popups block it so it cannot
           // trigger under a purchase or fail screen.
           if(GameObject.FindGameObjectWithTag("EnemyBase")==null && MF.activeInHierarchy==false && ended==false && MissileBundle.activeInHierarchy==false && GMissileBundle.activeInHierarchy==false)
           {
			   MComp=true;
			   // If an object tagged MissionComplete exists, dialg runs after a delay. Otherwise
			   // MC shows at once and the ad follows 0.5 s later.
			   if(GameObject.FindWithTag("MissionComplete")!=null)
			   {
				   TopBar.SetActive(false);
				   Invoke("dialg",1);
			   }
			   else
			   {
				MC.SetActive(true);
				Invoke("MC_Ads",0.5f);
				
			   }
			   ended=true;

               if (Application.loadedLevelName == "Scene1d")
               {
                   if (PlayerPrefs.GetInt("UnLockedLevel", 1) < 2)
                       PlayerPrefs.SetInt("UnLockedLevel", 2);

                   PlayerPrefs.SetFloat("star1", gameObject.GetComponent<Timer>().RemainingTime / gameObject.GetComponent<Timer>().gameTime);
               }
               else if (Application.loadedLevelName == "Scene2d")
               {
                   if (PlayerPrefs.GetInt("UnLockedLevel", 1) < 3)
                       PlayerPrefs.SetInt("UnLockedLevel", 3);

                   PlayerPrefs.SetFloat("star2", gameObject.GetComponent<Timer>().RemainingTime / gameObject.GetComponent<Timer>().gameTime);
               }
               else if (Application.loadedLevelName == "Scene3d")
               {
                   if (PlayerPrefs.GetInt("UnLockedLevel", 1) < 4)
                       PlayerPrefs.SetInt("UnLockedLevel", 4);

                   PlayerPrefs.SetFloat("star3", gameObject.GetComponent<Timer>().RemainingTime / gameObject.GetComponent<Timer>().gameTime);
               }
               else if (Application.loadedLevelName == "Scene4d")
               {
                   // Only ever raises the unlock level. A stored 7 stays 7.
                   if (PlayerPrefs.GetInt("UnLockedLevel", 1) < 5)
                       PlayerPrefs.SetInt("UnLockedLevel", 5);

                   // Stores the Timer's RemainingTime divided by its gameTime under a per-level
                   // star key.
                   PlayerPrefs.SetFloat("star4", gameObject.GetComponent<Timer>().RemainingTime / gameObject.GetComponent<Timer>().gameTime);
               }
               else if (Application.loadedLevelName == "Scene5d")
               {
                   if (PlayerPrefs.GetInt("UnLockedLevel", 1) < 6)
                       PlayerPrefs.SetInt("UnLockedLevel", 6);

                   PlayerPrefs.SetFloat("star5", gameObject.GetComponent<Timer>().RemainingTime / gameObject.GetComponent<Timer>().gameTime);
               }
               else if (Application.loadedLevelName == "Scene6d")
               {
                   
               }

           }
       }
       else if(GameObject.FindGameObjectWithTag("EnemyJet")==null && MF.activeInHierarchy==false && ended==false && MissileBundle.activeInHierarchy==false && GMissileBundle.activeInHierarchy==false)
		{
			
			// Taken whenever the landing test above fails, including in Scene4d before landing. In
			// that case, having no EnemyJet left ends the mission.
			MComp=true;
			
			if(GameObject.FindWithTag("MissionComplete")!=null)
			{
				// The delay here is 4 s, against 1 s on the landing path.
				Invoke("dialg",4f);
			}
			else
			{
				MC.SetActive(true);
				Invoke("MC_Ads",0.5f);
			}
			ended=true;

			if (Application.loadedLevelName == "Scene_1")
			{
				PlayerPrefs.SetInt("SavedLevel", 3);
				PlayerPrefs.Save();
				// If this is the last scene in the build list, the menu loads straight away. The
				// delayed dialg or MC_Ads calls then go with this component when the scene
				// unloads.
				if (Application.loadedLevel + 1 == Application.levelCount) 
				{
					Application.LoadLevel("Scene_3Menu");
				}
				Debug.Log("Loaded Level is "+Application.loadedLevel.ToString());
			}
			else if (Application.loadedLevelName == "Scene_2")
			{
				PlayerPrefs.SetInt("SavedLevel",4);
				PlayerPrefs.Save();
				if (Application.loadedLevel + 1 == Application.levelCount) 
				{
					Application.LoadLevel("Scene_3Menu");
				}
				Debug.Log("......Loaded Level is "+Application.loadedLevel.ToString());
			}
            else if (Application.loadedLevelName == "Scene_3")
            {
                PlayerPrefs.SetInt("SavedLevel", 5);
                PlayerPrefs.Save();
                if (Application.loadedLevel + 1 == Application.levelCount) 
				{
					Application.LoadLevel("Scene_3Menu");
				}
				Debug.Log(".......Loaded Level is "+Application.loadedLevel.ToString());
			}
			else if (Application.loadedLevelName == "Scene_4")
			{
				PlayerPrefs.SetInt("SavedLevel",6);
				if (Application.loadedLevel + 1 == Application.levelCount) 
				{
					Application.LoadLevel("Scene_3Menu");
				}
				Debug.Log("......Loaded Level is "+Application.loadedLevel.ToString());
			}
			else if (Application.loadedLevelName == "Scene_5")
			{
				PlayerPrefs.SetInt("SavedLevel",Application.loadedLevel);
				if (Application.loadedLevel + 1 == Application.levelCount) 
				{
					Application.LoadLevel("Scene_3Menu");
				}
				Debug.Log("......Loaded Level is "+Application.loadedLevel.ToString());
			}
			else if (Application.loadedLevelName == "Scene6d")
			{
				
			}
		}

		// Failure comes from the Timer running out, MFail being set, or no object tagged Player
		// remaining.
		if(gameObject.GetComponent<Timer>().RemainingTime <=0 || MFail || GameObject.FindGameObjectWithTag ("Player") ==null)
		{ 
			// Blocked while the completion screen or a purchase overlay is up, after the mission
			// has ended, or while paused.
			if(MC.activeInHierarchy==false && ended==false && MissileBundle.activeInHierarchy==false && GMissileBundle.activeInHierarchy==false && p==false)
			{
				MFail=true;
				// MFsound runs one second later, which lets the moment play out before time
				// freezes.
				Invoke("MFsound",1);
				ended=true;
			}
		}
		
		if(gameObject.GetComponent<CameraSwitch>().c==false)
		{
			
           
			Altmeter.SetActive(true);
			Speedmeter.SetActive(true);


           if(GameObject.FindGameObjectWithTag("Player")!=null)
           {
               // The player's height is cast to int, which truncates toward zero. For example, y =
               // 152.7 shows " 152ft" and y = -3.5 shows " -3ft".
               AltitudeText.text = " "+ ((int)GameObject.FindGameObjectWithTag("Player").transform.position.y).ToString() +"ft";
           }
           
           if(Player!=null)
           {
               speedText.text =((int)Player.GetComponent<JetController>().sp).ToString()+"KN";
           }
		}
		else
		{
           
			Altmeter.SetActive(false);
			Speedmeter.SetActive(false);
		}

       

        if (GameObject.FindGameObjectWithTag("Player") != null)
        {
            // A currentOuter of 0 marks Rmissile red and 1 marks Lmissile red. Any other value
            // leaves both colours unchanged.
            if (GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<WeaponLauncher>().currentOuter == 0)
            {
                Rmissile.color = Color.red;
                Lmissile.color = Color.white;
            }
            else if (GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<WeaponLauncher>().currentOuter == 1)
            {
                Lmissile.color = Color.red;
                Rmissile.color = Color.white;
            }
        }

		// Back key closes the topmost overlay, or else toggles pause.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(GMissileBundle.activeInHierarchy==true)
			{
				closeGMissileBundle();
			}

			else if(loadingPanel.activeInHierarchy==true)
			{
				// Escape while the exit loading panel is up skips the rest of the wait and loads
				// the menu at once.
				Application.LoadLevel("Scene_3Menu");				
			}
			else if(MissileBundle.activeInHierarchy==true)
			{
				print("close22");
				gameObject.GetComponent<FireController1>().closeMissileBundle();
			}
			else if(p==true && timeStopped==true)
			{
				unpause();
				timeStopped = false;
			}
			else if(p==false)
			{
				gameObject.GetComponent<CameraSwitch>().c=false;
				pause();
			}
		}
	}

	/// <summary>
	/// Waits in scaled time, so a time scale of 0 holds the load back. ExitMenu sets it to 1 first.
	/// </summary>
	IEnumerator openScene(string name,float delay)
	{
		print("Opening Scene");
		yield return new WaitForSeconds(delay);
		Application.LoadLevel("Scene_3Menu");
	}

    IEnumerator ShowAd(string name, float delay)
    {
        print("Showing Ad");
        yield return new WaitForSeconds(delay);
        // remove_ads is checked when the delay ends, not when the coroutine starts.
        if(PlayerPrefs.GetInt("remove_ads") == 0)
        {
            Heyzap.HZInterstitialAd.Show();
        }
    }

    IEnumerator ShowLoadingBarBeforeScene()
    {
        yield return new WaitForSeconds(1.0f);
        loadbar = true;
    }

	void MFsound()
	{
		GameObject.FindGameObjectWithTag("cva").GetComponent<CommandSounds>().MissionFailed();
         AdsManager.Instance.ShowBannerAtTop();
        AdsManager.Instance.ShowHeyzappAmob();
		// The sound and ad calls come before time freezes, and MF appears last, on a stopped
		// scene.
		Time.timeScale =0;
		
		MF.SetActive(true);
	}

	/// <summary>
	/// The time scale persists across loads, so it is set to 1 before reloading or the new scene
	/// would start frozen.
	/// </summary>
	public void replay()
	{
		AudioSource.PlayClipAtPoint(ButtonClick, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
		Time.timeScale =1f;
		Application.LoadLevel(Application.loadedLevel);
	}

	public void Menu()
	{
		AudioSource.PlayClipAtPoint(ButtonClick, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
		Time.timeScale =1f;
		Application.LoadLevel("Scene_3Menu");
    
	}
    /// <summary>
    /// Timeline in scaled time: the bar starts filling now, the ad fires at 3 s and the menu loads
    /// at 9 s. When called from the pause menu, p is still true, which stops LateUpdate's failure
    /// check from firing once the player is deactivated.
    /// </summary>
    public void ExitMenu()
    {
        AudioSource.PlayClipAtPoint(ButtonClick, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
        Time.timeScale =1f;

		loadbar=true;
		loadingPanel.SetActive(true);
		StartCoroutine(ShowLoadingBarBeforeScene());
        GameObject.FindGameObjectWithTag("Player").SetActive(false);
        PauseMenu.SetActive(false);
        StartCoroutine(ShowAd("Scene_3Menu", 3));
        StartCoroutine(openScene("Scene_3Menu" , 9f));
    }

    public void testsound()
    {
        AudioSource.PlayClipAtPoint(ButtonClick, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
    }
    
    public void ShowLoadingBarBeforeScene1()
    {
        loadbar = true;
    }
	/// <summary>
	/// Loads the next build index. If this scene is last in the build list, Scene_3Menu is
	/// requested as well.
	/// </summary>
	public void next()
	{
		AudioSource.PlayClipAtPoint(ButtonClick, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
		
		
		Time.timeScale=1;
        ShowLoadingBarBeforeScene1();
		Application.LoadLevel(Application.loadedLevel+1);
		if(Application.loadedLevel+1==Application.levelCount)
		{
			Application.LoadLevel("Scene_3Menu");
		}
	}

	/// <summary>
	/// Both roll buttons only set animator bools; RoleStop clears both.
	/// </summary>
	public void leftRole()
	{
		GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<Animator>().SetBool("MultirolingN",true);
	}

	public void RightRole()
	{
		GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<Animator>().SetBool("Multiroling",true);
	}

   void OneRemaining()
	{ 
		GameObject.FindGameObjectWithTag("cva").GetComponent<CommandSounds>().OneTargetRemaining();
	}

	public void RoleStop()
	{
		GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<Animator>().SetBool("Multiroling",false);
		GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<Animator>().SetBool("MultirolingN",false);
	}

	/// <summary>
	/// Refuses while the mission is over or any popup or purchase overlay is open. Time is not
	/// frozen here but about 0.35 s later, through mediation and timeStop.
	/// </summary>
	public void pause()
	{
		AudioSource.PlayClipAtPoint(ButtonClick, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
		if(MComp==false && MFail == false && MF.activeInHierarchy==false && MC.activeInHierarchy==false && MissileBundle.activeInHierarchy==false && GMissileBundle.activeInHierarchy==false )
		{
			p=true;
			TopBar.SetActive(false);
			PauseMenu.SetActive(true);
            Invoke("mediation",0.1f);
		}
	}

    void mediation()
    {
		Debug.LogError("KitniDafa");
        AdsManager.Instance.ShowBannerAtTop(); 
        AdsManager.Instance.ShowUnityHeyzappApplovin();
        Invoke("timeStop",.25f);
    }

    void Exitmediation()
    {
		loadbar=true;
        StartCoroutine(ShowLoadingBarBeforeScene());
        StartCoroutine(ShowAd("Scene_3Menu", 3));
        StartCoroutine(openScene("Scene_3Menu", 9f));
    }

    void timeStop()
    {
        Time.timeScale = 0;
        timeStopped = true;
    }

	/// <summary>
	/// The same popup guard as pause applies. The accelerometer is recalibrated so the resting tilt
	/// is measured again on resume.
	/// </summary>
	public void unpause()
	{
		AudioSource.PlayClipAtPoint(ButtonClick, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
		if(MF.activeInHierarchy==false && MC.activeInHierarchy==false && MissileBundle.activeInHierarchy==false && GMissileBundle.activeInHierarchy==false)
		{
			TopBar.SetActive(true);
			PauseMenu.SetActive(false);
			Time.timeScale =1;
			p=false;
			AccelerometerCalibrator.Calliberate();
            if (PlayerPrefs.GetInt("remove_ads") == 0)
            {
                AdsManager.Instance.HideBanner();
            }	
        }
	}
	
	
	void FillAgain()
	{
		GuidedFire.image.fillAmount=1;
	} 

	/// <summary>
	/// Shows the completion result: banner and interstitial unless ads were removed, the completion
	/// voice, MC with its one-time ad, then time frozen.
	/// </summary>
	void dialg()
	{
		if(PlayerPrefs.GetInt("remove_ads")==0)
		{
            AdsManager.Instance.ShowBannerAtTop();
            AdsManager.Instance.ShowInterstitial();
		}
		GameObject.FindGameObjectWithTag("cva").GetComponent<CommandSounds>().MissionComplete();
		MC.SetActive(true);
		MC_Ads();
		finalCam.SetActive(false);
		Time.timeScale=0;
	}


   /// <summary>
   /// Slows time to one millionth rather than stopping it while the purchase overlay is open.
   /// </summary>
   void showGMissile()
   {
       GMissileBundle.SetActive(true);
       Time.timeScale =0.000001f;
       isGuided=true;
	  
   }

    /// <summary>
    /// i goes 0, 8, … 496, which is 63 passes of a zero-second wait. That is about 63 frames before
    /// the overlay closes.
    /// </summary>
    private IEnumerator delay_()
    {
        float i = 0;
        while (i < 500)
        {
            i+=8;
            yield return new WaitForSeconds(0);
        }

        closeGMissileBundle();
    }
	
	/// <summary>
	/// A press counts only after the 1.5 s cooldown. With ammo it fires. With none, it opens the
	/// purchase overlay unless the mission is already decided. Either way lastFireTime is renewed.
	/// </summary>
	public void FireGMissile()
	{
		if(Time.time > lastFireTime + 1.5f)
        {
            if (GuidedMissile.Ammo > 0)
            {
				GuidedMissile.Shoot();

				// The saved count is lowered only while it is positive. Shots taken from the scene
				// bonus leave it at 0 rather than going negative.
				if(PlayerPrefs.GetInt("guidedmissile")>0)
				PlayerPrefs.SetInt("guidedmissile",PlayerPrefs.GetInt("guidedmissile")-1);	
				
				
				Filler.SetBool("fill",true);
		        Invoke("disFiller",.4f);
            }

            else if (!MFail && !MComp)
            {
                showGMissile();
            }

            if(GuidedMissile.Ammo == 0)
            {
                GuidedFire.image.color = new Vector4(GuidedFire.image.color.r, GuidedFire.image.color.g, GuidedFire.image.color.b, .5f);
               
            }

           

			lastFireTime = Time.time;
		}
	}

	public void SceneToload(string name)
    {
        AudioSource.PlayClipAtPoint(ButtonClick, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
        Application.LoadLevel(name);
    }
	
	/// <summary>
	/// Restores normal time and reloads Ammo from the saved guidedmissile count alone. The button
	/// returns to full alpha only when that count is above 0.
	/// </summary>
	public void closeGMissileBundle()
	{
		Time.timeScale=1f;
        isGuided = false;
        GuidedMissile.Ammo = PlayerPrefs.GetInt("guidedmissile");
        if (GuidedMissile.Ammo > 0)
        {
            GuidedFire.image.color = new Vector4(GuidedFire.image.color.r, GuidedFire.image.color.g, GuidedFire.image.color.b, 1f);
            Filler.SetBool("fill", true);
            Invoke("disFiller", .4f);
        }
       
        GMissileBundle.SetActive(false);
	}
	
	void disFiller()
	{
		Filler.SetBool("fill",false);
	}


}
