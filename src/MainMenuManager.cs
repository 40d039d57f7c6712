/*
 * Runs the menu scene. Buttons pass a name to MainMenu, which switches entries of Menupanel and
 * GunSelection on and off. Back steps through the same panels in reverse and is also reached
 * through Escape. Scores, unlocked levels, gun upgrades and the sound, music and blood settings
 * live in PlayerPrefs. Start restores panels after a finished level, writes first-run defaults and
 * fills the upgrade sliders. Update refreshes the score label, saves the toggle states and spins
 * the gun image. LevelSelected is static, so it outlives this scene, and GameManager reads it to
 * pick the objective, the player and the level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Menupanel as used here: 0 is the top menu, 1 holds the GunSelection screens, 2 leads to 3 or 4
/// through buttons "1" and "2", 5 is the prompt whose "Yes" quits and "No" hides it, 6 is shown
/// while a level loads, and 7 is the settings overlay.
/// </summary>
public class MainMenuManager : MonoBehaviour 
{
    //panel gameobjects
    [SerializeField]
    private GameObject[] Menupanel;
    //Check which level selected
    public static int LevelSelected; 

    /// <summary>
    /// Two pages of level buttons; "Next" and "Previous" swap them only when the other page is
    /// active.
    /// </summary>
    [SerializeField]
    private GameObject[] LevelSelectedpanel;

    /// <summary>
    /// Its state is written to the "Sound" key and to audioSource.enabled on every frame.
    /// </summary>
    [SerializeField]
    private Toggle Toggleaudio;
    private bool Toggleaudiod;
    /// <summary>
    /// Drives the "Music" key and the music source each frame.
    /// </summary>
    [SerializeField]
    private Toggle ToggleMusic;

    /// <summary>
    /// Drives the "Blood" key, which CivillianHit reads before spawning blood.
    /// </summary>
    [SerializeField]
    private Toggle Toggleblood;
    [SerializeField]
    private AudioClip click;
    /// <summary>
    /// Fetched in Start before DefaultSoundSetting, which enables it.
    /// </summary>
    private AudioSource audioSource;
    [SerializeField]
    private AudioSource music;

    /// <summary>
    /// 0 is the gun overview, 1 the upgrade screen and 2 the screen opened by "Gun". 3 and 4 mark
    /// which of the two guns is chosen.
    /// </summary>
    [SerializeField]
    private GameObject[] GunSelection;
    /// <summary>
    /// 0 to 2 are zoom, range and stability for gun 1; 4 to 6 are the same for gun 2.
    /// </summary>
    [SerializeField]
    private Slider[] gunslider;
    [SerializeField]
    private Text Scoretext;
    /// <summary>
    /// 1 or 2; it picks which sliders and keys an upgrade changes and is reset to 1 each time Start
    /// runs.
    /// </summary>
    public static int GunSelected;

    /// <summary>
    /// 0 is shown for gun 1, 1 for gun 2.
    /// </summary>
    [SerializeField]
    private Sprite[] gunimage;
    [SerializeField]
    private Image gunimg;

    /// <summary>
    /// Grows while isloading is set, as the one-second delay before loadscen runs.
    /// </summary>
    [SerializeField]
    private Slider loadingslider;

    /// <summary>
    /// Set by LevelSelection and cleared by loadscen.
    /// </summary>
    private bool isloading;

    /// <summary>
    /// Starts at -1, so the first Update refreshes the label for any non-negative score.
    /// </summary>
    private int shownscore =-1;

	// Use this for initialization
	void Start ()
    {
        // GameManager leaves timeScale at 0 after a pause, win or fail, and the value carries over
        // scene loads.
        Time.timeScale = 1;

        // GameManager.Nextlevel sets isnext, so the level list for the band just played opens
        // instead of the top menu.
        if (GameManager.isnext)
        {
            // Levels below 10 open panel 3 on its default page.
            if (LevelSelected < 10)
            {
                Menupanel[3].SetActive(true);
                Menupanel[0].SetActive(false);
            }
            else if (LevelSelected >= 10 && LevelSelected < 20)
            {
                Menupanel[3].SetActive(true);
                // Children 0 and 1 of panel 3 are its pages. For example, after level 15 the
                // second page shows.
                Menupanel[3].transform.GetChild(0).gameObject.SetActive(false);
                Menupanel[3].transform.GetChild(1).gameObject.SetActive(true);
                Menupanel[0].SetActive(false);
            }
            else if (LevelSelected >= 20 && LevelSelected <= 30)
            {
                // Levels 20 to 30 use panel 4.
                Menupanel[4].SetActive(true);
                Menupanel[0].SetActive(false);
            }
        }
        // Cleared so a later return to this scene opens the top menu.
        GameManager.isnext = false;
        GunSelected = 1;

        Scoretext.text = PlayerPrefs.GetInt("Score").ToString();

        // Must come before DefaultSoundSetting, which sets audioSource.enabled.
        audioSource = GetComponent<AudioSource>();

        DefaultSoundSetting();

        // Missing keys read as 0, so gun 1 starts with empty sliders.
        gunslider[0].value =PlayerPrefs.GetFloat("zoomslider");
        gunslider[1].value =PlayerPrefs.GetFloat("rangeslider");
        gunslider[2].value =PlayerPrefs.GetFloat("stabilityslider");

        // Gun 2 shows a head start over its stored value. With no purchases, zoom shows 0.33 and
        // range shows 0.20.
        gunslider[4].value = PlayerPrefs.GetFloat("zoomslider1") + 0.33f;
        gunslider[5].value = PlayerPrefs.GetFloat("rangeslider1") + 0.20f;
        gunslider[6].value = PlayerPrefs.GetFloat("stabilityslider1") + 0.20f;
	}

    void Update()
    {
        // Reading the key every frame makes purchases show at once.
        if (PlayerPrefs.GetInt("Score") != shownscore)
        {
            Scoretext.text = PlayerPrefs.GetInt("Score").ToString();
            shownscore = PlayerPrefs.GetInt("Score");
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Back();
        }

        // Runs every frame, so a toggle change is saved without any further event.
        CheckTooglevalue();

        if (isloading)
        {
            // Adds 1 per second, so about 1 is reached when loadscen fires after 1 second.
            loadingslider.value += Time.deltaTime * 1f;
        }
        Vector3 tmprotation = gunimg.transform.eulerAngles;
        // Spins the gun image 25 degrees per second about y.
        tmprotation.y += Time.deltaTime * 25f;
        gunimg.transform.eulerAngles = tmprotation;
    }

    /// <summary>
    /// This function is used to back the main menu
    /// </summary>
    public void Back()
    {
        // The click plays before the branch test. Only the first matching branch runs, so the top
        // menu is checked first.
        audioSource.PlayOneShot(click);
        //back the main memu
        if (Menupanel[0].activeSelf && !Menupanel[5].activeSelf && !Menupanel[7].activeSelf)
        {
            // From the bare top menu, Back opens the quit prompt instead of leaving.
            Menupanel[5].SetActive(true);
            // A missing "removeads" key reads as 0, so the interstitial shows by default.
            if (PlayerPrefs.GetInt("removeads") == 0)
            {
                AdsManager.Instance.ShowInterstitial();
            }
        }
        else if (Menupanel[0].activeSelf && Menupanel[5].activeSelf)
        {
            Menupanel[5].SetActive(false);
        }
        else if (Menupanel[0].activeSelf && Menupanel[7].activeSelf)
        {
            Menupanel[7].SetActive(false);
        }

        //back from the gun
        else if (Menupanel[1].activeSelf)
        {
            // From the upgrade or gun screen, Back returns to the overview; from the overview it
            // goes back to the top menu.
            if (GunSelection[1].activeSelf)
            {
                GunSelection[0].SetActive(true);
                GunSelection[1].SetActive(false);
                GunSelection[2].SetActive(false);
            }
            else if (GunSelection[2].activeSelf)
            {
                GunSelection[0].SetActive(true);
                GunSelection[1].SetActive(false);
                GunSelection[2].SetActive(false);
                if (PlayerPrefs.GetInt("removeads") == 0)
                {
                }
            }
            else if (GunSelection[0].activeSelf)
            {
                Menupanel[0].SetActive(true);
                Menupanel[1].SetActive(false);
            }
        }
 
        else if (Menupanel[2].activeSelf)
        {
            Menupanel[1].SetActive(true);
            // Shows the score again after "Mission" hid it.
            Scoretext.gameObject.SetActive(true);
            Menupanel[2].SetActive(false);
        }
   
        else if (Menupanel[3].activeSelf)
        {
            // Panels 3 and 4 both return to panel 2.
            Menupanel[2].SetActive(true);
            Menupanel[3].SetActive(false);
        }
    
        else if (Menupanel[4].activeSelf)
        {
            Menupanel[2].SetActive(true);
            Menupanel[4].SetActive(false);
        }
    }
 
    /// <summary>
    /// This function is used to check the toggle value.
    /// </summary>
    private void CheckTooglevalue()
    {
        //check the audio toggle
        if (Toggleaudio.isOn)
        {
            // Each frame the toggle decides both the source state and the saved value.
            audioSource.enabled = true;
            PlayerPrefs.SetInt("Sound", 1);
        }
        else if (!Toggleaudio.isOn)
        {
            audioSource.enabled = false;
            PlayerPrefs.SetInt("Sound", 0);
        }

        //check the music toggle
        if (ToggleMusic.isOn)
        {
            music.enabled = true;
            PlayerPrefs.SetInt("Music", 1);
        }
        else if (!ToggleMusic.isOn)
        {
            music.enabled = false;
            PlayerPrefs.SetInt("Music", 0);
        }

        
        //check the blood option is on/off
        if (Toggleblood.isOn)
        {
            PlayerPrefs.SetInt("Blood", 1);
        }
        else if (!Toggleblood.isOn)
        {
            PlayerPrefs.SetInt("Blood", 0);
        }

    }

    private void DefaultSoundSetting()
    {
        // First-run defaults are written before the reads below, so those reads see 1.
        // LevelsUnlocked at 1 leaves only level 1 open to LevelSelection.
        if (!PlayerPrefs.HasKey("LevelsUnlocked"))
        {
            PlayerPrefs.SetInt("LevelsUnlocked", 1);
        }
        if (!PlayerPrefs.HasKey("Sound"))
        {
            audioSource.enabled = true;
            PlayerPrefs.SetInt("Sound", 1);
        }
        if (!PlayerPrefs.HasKey("Music"))
        {
            PlayerPrefs.SetInt("Music", 1);
        }
        if (!PlayerPrefs.HasKey("Blood"))
        {
            PlayerPrefs.SetInt("Blood", 1);
        }

        // Syncs the toggles from the saved keys, so CheckTooglevalue does not overwrite them on
        // the next frame.
        if (PlayerPrefs.GetInt("Sound", 0) == 1)
        {
            audioSource.enabled = true;
            Toggleaudio.isOn = true;
        }
        else if (PlayerPrefs.GetInt("Sound", 0) == 0)
        {
            // Keeps audioSource enabled even when sound is 0; CheckTooglevalue disables it on the
            // next frame.
            audioSource.enabled = true;
            Toggleaudio.isOn = false;
        }

        if (PlayerPrefs.GetInt("Music", 0) == 1)
        {
            music.enabled = true;
            ToggleMusic.isOn = true;
        }
        else if (PlayerPrefs.GetInt("Music", 0) == 0)
        {
            music.enabled = false;
            ToggleMusic.isOn = false;
        }

        if (PlayerPrefs.GetInt("Blood", 0) == 1)
        {
            Toggleblood.isOn = true;
        }
        else if (PlayerPrefs.GetInt("Blood", 0) == 0)
        {
            Toggleblood.isOn = false;
        }
    }

    /// <summary>
    /// Thsi function is used for activating the level pabel
    /// </summary>
    /// <param name="btnname"> Use to set the button name</param>
    public void MainMenu(string btnname)
    {
        // Dispatches on the button's name string; an unknown name does nothing.
        if (btnname == "Play")
        {
            // Closes the settings overlay before leaving the top menu.
            if (Menupanel[7].activeSelf)
            {
                Menupanel[7].SetActive(false);
            }
            Menupanel[0].SetActive(false);
            Menupanel[1].SetActive(true);
            audioSource.PlayOneShot(click);

        }
        else if (btnname == "Sound")
        {
        }
        else if (btnname == "More")
        {
            audioSource.PlayOneShot(click);
        }
        else if (btnname == "Exit")
        {
            audioSource.PlayOneShot(click);
            // Application.Quit has no effect in the Unity editor.
            Application.Quit();
        }
        else if (btnname == "Rateus")
        {
            audioSource.PlayOneShot(click);
        }
        else if (btnname == "Yes")
        {
            audioSource.PlayOneShot(click);
            Application.Quit();
        }
        else if (btnname == "No")
        {
            audioSource.PlayOneShot(click);
            Menupanel[5].SetActive(false);
        }
        else if (btnname == "Next")
        {
            if (LevelSelectedpanel[0].activeSelf)
            {
                audioSource.PlayOneShot(click);
                LevelSelectedpanel[1].SetActive(true);
                LevelSelectedpanel[0].SetActive(false);
            }
        }
        else if (btnname == "Previous")
        {
            if (LevelSelectedpanel[1].activeSelf)
            {
                audioSource.PlayOneShot(click);
                LevelSelectedpanel[0].SetActive(true);
                LevelSelectedpanel[1].SetActive(false);
            }
        }

        else if (btnname == "Mission")
        {
            audioSource.PlayOneShot(click);
            Menupanel[1].SetActive(false);
            Menupanel[2].SetActive(true);
            // Back reshows the score when leaving this screen.
            Scoretext.gameObject.SetActive(false);
            if (PlayerPrefs.GetInt("removeads") == 0)
            {
            }
        }
        else if (btnname == "1")
        {
            audioSource.PlayOneShot(click);
            Menupanel[3].SetActive(true);
            Menupanel[2].SetActive(false);
        }
        else if (btnname == "2")
        {
            audioSource.PlayOneShot(click);
            Menupanel[4].SetActive(true);
            Menupanel[2].SetActive(false);
        }
        else if (btnname == "Setting")
        {
            // The same button opens and closes the overlay.
            if (!Menupanel[7].activeSelf)
            {
                audioSource.PlayOneShot(click);
                Menupanel[7].SetActive(true);
            }
            else
            {
                audioSource.PlayOneShot(click);
                Menupanel[7].SetActive(false);
            }
        }
        else if (btnname == "Back")
        {
            Back();
        }
        else if (btnname == "Upgrade")
        {
            audioSource.PlayOneShot(click);
            GunSelection[0].SetActive(false);
            GunSelection[1].SetActive(true);
            GunSelection[2].SetActive(false);
        }
        else if (btnname == "Zoom")
        {
            // Each upgrade costs 200 score and raises both the slider and its key, keeping them in
            // step for Start. For gun 1 zoom with the slider able to reach 1, three buys take it
            // from 0 to 0.99 for 600 score, and the < 0.99f test then refuses a fourth.
            if (GunSelected == 1)
            {
                if (PlayerPrefs.GetInt("Score", 0) >= 200 && gunslider[0].value < 0.99f)
                {
                    audioSource.PlayOneShot(click);
                    gunslider[0].value += 0.33f;
                    PlayerPrefs.SetFloat("zoomslider", PlayerPrefs.GetFloat("zoomslider", 0) + 0.33f);
                    PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score", 0) - 200);
                }
            }
            else if (GunSelected == 2)
            {
                if (PlayerPrefs.GetInt("Score", 0) >= 200 && gunslider[4].value < 0.99f)
                {
                    audioSource.PlayOneShot(click);
                    gunslider[4].value += 0.33f;
                    PlayerPrefs.SetFloat("zoomslider1", PlayerPrefs.GetFloat("zoomslider1", 0) + 0.33f);
                    PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score", 0) - 200);
                }
            }
        }
        else if (btnname == "Range")
        {
            if (GunSelected == 1)
            {
                if (PlayerPrefs.GetInt("Score", 0) >= 200 && gunslider[1].value < 0.99f)
                {
                    audioSource.PlayOneShot(click);
                    gunslider[1].value += 0.33f;
                    PlayerPrefs.SetFloat("rangeslider", PlayerPrefs.GetFloat("rangeslider", 0) + 0.33f);
                    PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score", 0) - 200);
                }
            }
            else if (GunSelected == 2)
            {
                if (PlayerPrefs.GetInt("Score", 0) >= 200 && gunslider[5].value < 0.99f)
                {
                    audioSource.PlayOneShot(click);
                    // Gun 2 range moves in 0.40 steps. From its 0.20 offset, two buys take it to
                    // 1.00.
                    gunslider[5].value += 0.40f;
                    PlayerPrefs.SetFloat("rangeslider1", PlayerPrefs.GetFloat("rangeslider1", 0) + 0.40f);
                    PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score", 0) - 200);
                }
            }
        }
        else if (btnname == "Stability")
        {
            if (GunSelected == 1)
            {

                if ((PlayerPrefs.GetInt("Score", 0) >= 200 && gunslider[2].value < 0.99f))
                {
                    audioSource.PlayOneShot(click);
                    gunslider[2].value += 0.33f;
                    PlayerPrefs.SetFloat("stabilityslider", PlayerPrefs.GetFloat("stabilityslider", 0) + 0.33f);
                    PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score", 0) - 200);
                }
            }
            else if (GunSelected == 2)
            {

                if ((PlayerPrefs.GetInt("Score", 0) >= 200 && gunslider[6].value < 0.99f))
                {
                    audioSource.PlayOneShot(click);
                    gunslider[6].value += 0.33f;
                    PlayerPrefs.SetFloat("stabilityslider1", PlayerPrefs.GetFloat("stabilityslider1", 0) + 0.33f);
                    PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score", 0) - 200);
                }
            }
        }
        else if (btnname == "Gun")
        {
            audioSource.PlayOneShot(click);
            GunSelection[0].SetActive(false);
            GunSelection[1].SetActive(false);
            GunSelection[2].SetActive(true);
        }
        else if (btnname == "Link1")
        {
            audioSource.PlayOneShot(click);
        }
        else if (btnname == "Link2")
        {
            audioSource.PlayOneShot(click);
        }
        //weapon selection button
        else if (btnname == "Barret")
        {
            // Guarded, so choosing the current gun again plays no click.
            if (GunSelected != 1)
            {
                audioSource.PlayOneShot(click);
                GunSelected = 1;
                gunimg.sprite = gunimage[0];
                GunSelection[3].SetActive(true);
                GunSelection[4].SetActive(false);
            }
        }
        else if (btnname == "Blast")
        {
            if (GunSelected != 2)
            {
                audioSource.PlayOneShot(click);
                GunSelected = 2;
                gunimg.sprite = gunimage[1];
                GunSelection[4].SetActive(true);
                GunSelection[3].SetActive(false);
            }
        }
    }

    /// <summary>
    /// invoke called to this function
    /// </summary>
    private void loadscen()
    {
        // LoadScene takes effect on a later frame, so isloading is cleared to stop the slider
        // meanwhile.
        SceneManager.LoadScene(2);
        isloading = false;
    }

    /// <summary>
    /// This function is used for checking the click in either level is unlocked/locked.
    /// and then loading levels selected
    /// </summary>
    /// <param name="levelnumber">Onject index of the click</param>
    public void LevelSelection(int levelnumber)
    {
        //check the levels unlocked
        if (PlayerPrefs.GetInt("LevelsUnlocked") >= levelnumber)
        {
            // Numbers above LevelsUnlocked are ignored. For example, with 3 unlocked, levels 1 to
            // 3 load and 4 does nothing.
            audioSource.PlayOneShot(click);
            isloading = true;
            Menupanel[6].SetActive(true);
            //set level selected
            LevelSelected = levelnumber;
            if (PlayerPrefs.GetInt("removeads") == 0)
            {
                // LevelSelected is set before the delayed load, so the next scene reads the chosen
                // level.
                AdsManager.Instance.ShowInterstitial();
            }
            //load the level after delaying
            Invoke("loadscen", 1f);

        }
    }
}
