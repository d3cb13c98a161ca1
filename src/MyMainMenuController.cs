/*
 * Drives the main menu screen: it seeds default sound and music levels in PlayerPrefs, mirrors
 * them onto two fill-bar images and the audio sources, and handles the back key and the UI button
 * callbacks. The PlayerPrefs keys "sound" and "music" are the shared state: every button reads
 * "sound" for its click volume, and the volume buttons write both keys back for later scenes and
 * launches. The music bar shows three times the stored music volume. Panels are plain GameObjects
 * shown and hidden with SetActive.
 */
using UnityEngine;
using UnityEngine.UI;
using HutongGames.PlayMaker;


public class MyMainMenuController : MonoBehaviour
{

    public GameObject quitdialog,Setting,helpImg,Menu;
    bool quitOpen;
    public Button soundButton;

    public Sprite S_on;
    public Sprite S_off;
    public AudioClip click;
    public Image soundBar;
    public Image musicBar;
    public AudioSource[] Soundaudio;

    public GameObject soundObject;

    static bool adck = false;

    void Awake()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        
        // Defaults are written only when a key is absent, so later launches keep whatever the
        // volume buttons saved.
        if (!PlayerPrefs.HasKey("sound")) {
            PlayerPrefs.SetFloat("sound", 0.6F);
        }
		
        if (!PlayerPrefs.HasKey("music"))
            PlayerPrefs.SetFloat("music", 0.3F);
        print(PlayerPrefs.GetFloat("sound"));
        print(PlayerPrefs.GetFloat("music"));

        soundBar.fillAmount = PlayerPrefs.GetFloat("sound");
        // Music is stored at one third of the bar's fill, so the default 0.3 fills the bar to 0.9.
        musicBar.fillAmount = PlayerPrefs.GetFloat("music") * 3;

        soundObject.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("music");

        // Every entry in Soundaudio takes the sound-effects level, while the music source on
        // soundObject takes the music key.
        for (int i = 0; i < Soundaudio.Length; i++) {
            Soundaudio[i].GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("sound");
        }

    }

    public void Setting_close()
    {
        Setting.SetActive(false);
    }

    void Start()
    {
        quitOpen = false;
        musicBar.fillAmount = PlayerPrefs.GetFloat("music") * 3;
        soundObject.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("music");
        // Requests the top banner each time this menu starts.
        AdsManager.Instance.ShowBannerAtTop();
    }

    void Update()
    {
        // Escape is the Android back key; each press first calls AdsManager for an ad and plays a
        // click, then decides what to close.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            AdsManager.Instance.ShowAppLovin();
            AudioSource.PlayClipAtPoint(click, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
            // Open settings or help panels take priority: back hides both and leaves the quit
            // dialog alone, and only with both hidden does back toggle the quit dialog.
            if (Setting.activeSelf || helpImg.activeSelf)
            {
                Setting.SetActive(false);
                helpImg.SetActive(false);
            }
            else
            {
                // quitOpen mirrors the dialog's visibility, so Dissmissquit must reset it or the
                // next back press would hide an already hidden dialog.
                quitOpen = !quitOpen;
                if (quitOpen)
                {
                    quitdialog.SetActive(true);
                }
                else
                {
                    quitdialog.SetActive(false);
                }
            }
        }
    }

    public void exitHelp(){
        AudioSource.PlayClipAtPoint(click, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
        if (helpImg.activeSelf)
            helpImg.SetActive(false);

    }

    public void play()
    {
        AudioSource.PlayClipAtPoint(click, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));

        // Scenes loaded by name must be in the build settings.
        Application.LoadLevel("Scene_Store");


    }
    /// <summary>
    /// Lets a button pass any scene name set in the inspector; unlike most handlers here it plays
    /// no click.
    /// </summary>
    public void SceneToLoad(string s)
    {

        Application.LoadLevel(s);



    }
    public void Dissmissquit()  //Dismiss the Exit App Game Over Pannel
    {
        AudioSource.PlayClipAtPoint(click, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
        quitOpen = false;
        quitdialog.SetActive(false);

    }
    public void QuitApp(){
        AudioSource.PlayClipAtPoint(click, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
        Application.Quit();
    }
    public void more()
    {
        AudioSource.PlayClipAtPoint(click, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Developer");
    }
    public void share()
    {
        // Here the click plays after the share call, the reverse of the other handlers.
        SocialNetworks.ShareURL("Awesome Game!! Check This Out :Jet Fighter Air Attack", "https://play.google.com/store/apps/details?id=com.jet.fighter.air.attack");
        AudioSource.PlayClipAtPoint(click, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
    }
    public void back()
    {
        AudioSource.PlayClipAtPoint(click, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
        // Returns from settings to the main panel.
        Menu.SetActive(true);
        Setting.SetActive(false);
    }
    public void Rate()
    {
        // Opens the store page without a click sound.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.real.fighter.simulator");
    }




    public void settings()
    {
        AudioSource.PlayClipAtPoint(click, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));

        Setting.SetActive(true);
    }

    public void help()
    {
        AudioSource.PlayClipAtPoint(click, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
        helpImg.SetActive(true);
    }
		

    public void soundIncrease()
    {
        print("SoundIncrease");
        AudioSource.PlayClipAtPoint(click, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
        // The guard tests the value before adding, so each press adds 0.071, roughly fourteen
        // steps across the bar; from the default 0.6 one press gives 0.671, which is saved and
        // pushed to every Soundaudio source.
        if (soundBar.fillAmount <= 1)
            soundBar.fillAmount += 0.071F;
        PlayerPrefs.SetFloat("sound", soundBar.fillAmount);
        for (int i = 0; i < Soundaudio.Length; i++) {
            Soundaudio[i].GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("sound");
        }

    }
    public void soundDecrease()
    {
        print("Decrease");
        // The click plays at the level before the change.
        AudioSource.PlayClipAtPoint(click, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
        if (soundBar.fillAmount >= 0)
            soundBar.fillAmount -= 0.071F;
        PlayerPrefs.SetFloat("sound", soundBar.fillAmount);
        for (int i = 0; i < Soundaudio.Length; i++) {
            Soundaudio[i].GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("sound");
        }

    }

    public void MusicIncrease()
    {
        AudioSource.PlayClipAtPoint(click, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
        if (musicBar.fillAmount <= 1)
            musicBar.fillAmount += 0.071F;
        // A third of the bar is saved, so from the default bar of 0.9 one press gives 0.971 and
        // saves about 0.324, applied to the music source at once.
        PlayerPrefs.SetFloat("music", musicBar.fillAmount / 3);
        soundObject.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("music");
       

    }
    public void MusicDecrease()
    {
        AudioSource.PlayClipAtPoint(click, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
        if (musicBar.fillAmount >= 0)
            musicBar.fillAmount -= 0.071F;
        // From a bar of 0.9 one press gives 0.829 and saves about 0.276.
        PlayerPrefs.SetFloat("music", musicBar.fillAmount / 3);
        soundObject.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("music");
       
    }








}
