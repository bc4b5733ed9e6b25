/*
 * Drives the main menu. Start loads the music and sound flags from PlayerPrefs, with both
 * defaulting to on, and UI callbacks toggle and save them. Each frame, Update syncs the toggle
 * icons, follows landscape orientation and shows the authors or settings panel according to two
 * toggled flags. Escape quits the application, and StartGame loads scene index 2.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using SmartLocalization;


using Random = UnityEngine.Random;

public class MainMenu : MonoBehaviour {

    public GameObject AutorsPanel;

    public GameObject SettingsPanel;

    private bool autors;

    private bool settings;

    private LanguageManager thisLanguageManager;


    public GameObject ExitGamePanel;

    public Sprite mussic_on;
    public Sprite mussic_off;

    public Sprite sound_on;
    public Sprite sound_off;

    private bool mus;

    private bool sound;

    /// <summary>
    /// Flips the flag and stores it as 1 or 0 under "sound"; the icon changes on the next Update.
    /// </summary>
    public void Sounds()
    {
        sound = !sound;

        if (sound)
        {
            PlayerPrefs.SetInt("sound", 1);
        }
        else
        {
            PlayerPrefs.SetInt("sound", 0);
        }
    }

    public void Musics()
    {
        mus = !mus;

        if (mus)
        {
            PlayerPrefs.SetInt("music", 1);
        }
        else
        {
            PlayerPrefs.SetInt("music", 0);
        }
    }

    void Awake()
    {
    }

    // Use this for initialization
    void Start () {
        Debug.Log("Start");

        // The language is set to "en" every time the menu starts.
        thisLanguageManager = LanguageManager.Instance;
        thisLanguageManager.ChangeLanguage("en");

        // A missing key counts as on and is written so later reads find it; any stored value other
        // than 1 means off.
        if (!PlayerPrefs.HasKey("music"))
        {
            PlayerPrefs.SetInt("music", 1);
            mus = true;
        }
        else 
        {
            int isMusic = PlayerPrefs.GetInt("music");

            if (isMusic == 1)
            {
                mus = true;
            }
            else
            {
                mus = false;
            }
        }

        if (!PlayerPrefs.HasKey("sound"))
        {
            PlayerPrefs.SetInt("sound", 1);
            sound = true;
        }
        else
        {
            int isSound = PlayerPrefs.GetInt("sound");

            if(isSound==1)
            {
                sound = true;
            }
            else
            {
                sound = false;
            }
        }
    }

    public void ResumeGame()
    {
        ExitGamePanel.SetActive(false);
    }

    public void ExitGame()
    {
        Application.Quit();
    }

    // Update is called once per frame
    void Update () {

        DeviceOrientation adaptToOrientation = Input.deviceOrientation;

        // Only the two landscape device orientations change the screen; portrait, face-up and
        // other readings leave the current orientation as it is.
        if (adaptToOrientation == DeviceOrientation.LandscapeLeft)
           Screen.orientation = ScreenOrientation.LandscapeLeft;
        else if (adaptToOrientation == DeviceOrientation.LandscapeRight)
            Screen.orientation = ScreenOrientation.LandscapeRight;

        // The icon objects are looked up by tag every frame, so a missing "Musics" or "Sound"
        // object just skips its update.
        if (mus && GameObject.FindWithTag("Musics")!=null)
        {
            GameObject.FindWithTag("Musics").GetComponent<Image>().sprite = mussic_on;
        }
        
        if (!mus && GameObject.FindWithTag("Musics") != null)
        {
            GameObject.FindWithTag("Musics").GetComponent<Image>().sprite = mussic_off;
        }

        if (sound && GameObject.FindWithTag("Sound") != null)
        {
            GameObject.FindWithTag("Sound").GetComponent<Image>().sprite = sound_on;
        }

        if (!sound && GameObject.FindWithTag("Sound") != null)
        {
            GameObject.FindWithTag("Sound").GetComponent<Image>().sprite = sound_off;
        }

        if (Input.GetKeyDown(KeyCode.Escape))
            {
                Application.Quit();
            }


            // The two flags are independent, so when both are true settings wins: the authors
            // panel is shown first, then hidden again when settings is shown.
            if (autors)
            {
                SettingsPanel.SetActive(false);
                AutorsPanel.SetActive(true);
            }
            else
            {
                AutorsPanel.SetActive(false);
            }

            if (settings)
            {
                AutorsPanel.SetActive(false);
                SettingsPanel.SetActive(true);
            }
            else
            {
                SettingsPanel.SetActive(false);
            }
        }



  public  void StartGame()
    {
        Debug.Log("startGame");
        Application.LoadLevel(2);
    }
   /// <summary>
   /// Each call toggles visibility; the panels themselves change in the next Update.
   /// </summary>
   public void AutorsWindow()
    {
        autors = !autors;
    }
    public void SettingsWindow()
    {
        settings = !settings;
    }

}
