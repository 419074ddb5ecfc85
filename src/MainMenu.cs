using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Drives the menu scene: panel switching, the sound toggle, unlocking level buttons and a timed
/// load into the gameplay scene.
/// </summary>
public class MainMenu : MonoBehaviour
{

    public GameObject playpanel;
    public GameObject levelpanel;
    public GameObject loadingpanel;
    public GameObject quitpanel;
    public GameObject soundon;
    public GameObject soundoff;
    public Button[] lvlbtn;
    public Slider Loadingbar;
    /// <summary>
    /// Set by OnLevelSelection; while it is true, Update fills Loadingbar.
    /// </summary>
    bool isloading;
    /// <summary>
    /// Press counter for Soundbutton, cycling 0, 1, 2 and back to 0; it starts at 0 on each scene
    /// load, so the first press always mutes.
    /// </summary>
    int vol;

    // Use this for initialization
    void Start()
    {
        isloading = false;
        Loadingbar.value = 0;

        // The sound preference is rewritten only when the volume is exactly 0 or 1; any other
        // volume leaves it unchanged.
        if (AudioListener.volume == 0)
        {
            PlayerPrefs.SetInt("sound", 0);
        }
        else if (AudioListener.volume == 1)
        {
            PlayerPrefs.SetInt("sound", 1);
        }
       
        // Lock only rises, up to the last selected level, so it keeps the highest level reached.
        if (PlayerPrefs.GetInt("Lock") < PlayerPrefs.GetInt("Levelnumber"))
        {
            PlayerPrefs.SetInt("Lock", PlayerPrefs.GetInt("Levelnumber"));
        }


        if (PlayerPrefs.GetInt("UNLOCKLEVELS") == 1)
        {
            // Unlock-all enables the first 19 buttons, so lvlbtn needs at least 19 entries.
            for (int i = 0; i < 19; i++)
            {
                lvlbtn[i].interactable = true;
            }
        }
        else
        {
            // Enables buttons 0 through Lock minus 2; for example, Lock 5 enables lvlbtn[0] to
            // lvlbtn[3].
            for (int i = 0; i < PlayerPrefs.GetInt("Lock") - 1; i++)
            {
                lvlbtn[i].interactable = true;
            }
        }

        // When this flag is set, the menu opens straight to the level list; clearing it sends
        // later loads back to the play panel.
        if (Player.isnextclick)
        {
            levelpanel.SetActive(true);
            playpanel.SetActive(false);
            Player.isnextclick = false;
        }
    }
    private void Update()
    {
        if (isloading)
        {
            // Adds a third of each frame's seconds, so the bar reaches 1 after about 3 seconds,
            // matching the delay in Wait.
            Loadingbar.value += Time.deltaTime / 3;
        }
    }

    public void Soundbutton()
    {
        vol++;
        if (vol == 1)
        {
            soundon.SetActive(true);
            soundoff.SetActive(false);
            AudioListener.volume = 0;
            PlayerPrefs.SetInt("sound", 0);
        }
        if (vol == 2)
        {
            soundoff.SetActive(true);
            soundon.SetActive(false);
            AudioListener.volume = 1;
            PlayerPrefs.SetInt("sound", 1);
            vol = 0;
        }
    }
    public void OnPlay()
    {
        playpanel.SetActive(false);
        levelpanel.SetActive(true);
    }

    public void OnLevelBack()
    {
        levelpanel.SetActive(false);
        playpanel.SetActive(true);
    }

    public void OnQuiteButton()
    {
        playpanel.SetActive(false);
        quitpanel.SetActive(true);
    }

    public void OnYesbutton()
    {
        Application.Quit();
    }

    public void OnNoButton()
    {
        quitpanel.SetActive(false);
        playpanel.SetActive(true);
    }

    public void OnRateus()
    {
     
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.prisonescape");

    }
    public void OnMoreButton()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
    }

    public void Adbtn()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.horsechase");
    }

    public void OnLevelSelection(int number)
    {
        PlayerPrefs.SetInt("Levelnumber", number);
        loadingpanel.SetActive(true);
        isloading = true;
        // The coroutine is started by its name, so the method must stay named Wait.
        StartCoroutine("Wait");
    }

    IEnumerator Wait()
    {
        // The interstitial and the scene load run only after this 3-second delay, while the bar
        // fills.
        yield return new WaitForSeconds(3);
        GoogleMobileAdsDemoScript.instance.ShowInterstitial();
        Application.LoadLevel("GamePlay");
    }
}
