using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


//thios class used to control the menus, settings of the game and the score etc...
//script added to the manager gameobject
public class GameManager : MonoBehaviour 
{
    /// <summary>
    /// check if the level finish or not.
    /// </summary>
    public static bool islevelWin = false;
    //check the game pause or not
    private bool ispause;
    // this array is used to hide objects when game pause
    [SerializeField]
    private GameObject[] hideobject;
    //panel of the game includes resume,next,main menu etc..
    [SerializeField]
    private GameObject[] panel;
    //check game is over or not.
    public static bool islevelfailed;
    //check game is start or not
    public static bool isgamestart;
    //control freak input controll
    [SerializeField]
    private GameObject controlfreak;
    //player controler gameobject
    [SerializeField]
    private GameObject[] player;
    //gameobject list of levels
    [SerializeField]
    private GameObject[] Levels;
    //Timer text to show the time on ui
    [SerializeField]
    private Text m_timerLabel;
    //used to calculate the timer
    private float m_miliseconds, m_seconds, m_mins, m_totalmiliseconds;
    //number of headshot
    public static int HeadShot;
    //use to add final score in play prefs 
    private int Levelamount;
    //panel text
    [SerializeField]
    private Text[] paneltext;
    //click sound on button event
    [SerializeField]
    private AudioClip click;
    //used to cache audio source
    private AudioSource audioSource;
    //used to cache Gun gameobject
    private GameObject[] guns;
    //boolen used to check if the level is finish or not
    public static bool isnext;
    //string message used to show the objecive message on the ui
    public string[] objectivemessage;
    //text used to show the objective
    [SerializeField]
    private Text objective;
    //text inside the gameobject will not remove when game paused
    [SerializeField]
    private GameObject alltext;

    /// <summary>
    /// Timed levels start with one minute on the clock, which is 6000 hundredths in
    /// m_totalmiliseconds.
    /// </summary>
    private float m_startingMinutes = 1f;

	// Use this for initialization
    private void Awake()
    {
        // Resets the physics step and time scale because pausing and the end panels leave
        // Time.timeScale at 0 when the scene is reloaded.
        Time.fixedDeltaTime = 0.02f;
        Time.timeScale = 1;
        //check if the level is level with timer setting
        if (MainMenuManager.LevelSelected >= 21)
        {
            //timer initilization 
            Init(m_startingMinutes);
        }
        //show hide win panel
        panel[2].SetActive(false);
        //show hide game panel
        alltext.SetActive(false);
        //set value for game start
        isgamestart = false;
        //game level not finish
        isnext = false;
        //set score for the level
        Levelamount = 200;
        //set headshot zero
        HeadShot = 0;
        //level not win yet
        islevelWin = false;
        //level not failed yet
        islevelfailed = false;
        //get audio source
        audioSource = GetComponent<AudioSource>();
        //show player on start
        ShowPlayerOnStart();
    }
	/// <summary>
	/// Sound preference 1 enables every object tagged Gun and the manager audio, and 0 disables
	/// them; any other stored value leaves them as they are.
	/// </summary>
	void Start () 
    {
        //get all the gun gameobject
        guns = GameObject.FindGameObjectsWithTag("Gun");
        //check the correspoing player prefs value
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            //turn on gun audio source
            foreach (GameObject gun in guns)
            {
                // Every object tagged Gun must carry an AudioSource or this line throws.
                gun.GetComponent<AudioSource>().enabled = true;
            }
            //turn on audio source
            audioSource.enabled = true;
        }
        //check the correspoing player prefs value
        else if (PlayerPrefs.GetInt("Sound") == 0)
        {
            //turn off gun audio source
            foreach (GameObject gun in guns)
            {
                gun.GetComponent<AudioSource>().enabled = false;
            }
            //turn off audio source
            audioSource.enabled = false;
        }
	}

    /// <summary>
    /// This function is used to show the poper gameobject when game start
    /// </summary>
    private void ShowPlayerOnStart()
    {
        //check corresponding level selected value
        if (MainMenuManager.LevelSelected <= 10)
        {
            //set objective message
            objective.text = objectivemessage[MainMenuManager.LevelSelected - 1].ToString();
            //turn on player controller
            player[MainMenuManager.LevelSelected - 1].SetActive(true);
        }
        //check corresponding level selected value
        else if (MainMenuManager.LevelSelected > 10 && MainMenuManager.LevelSelected < 21)
        {
            // Levels 11 to 20 reuse the same player and message slots as levels 1 to 10, so index
            // 0 serves level 11.
            objective.text = objectivemessage[MainMenuManager.LevelSelected - 11].ToString();
            player[MainMenuManager.LevelSelected - 11].SetActive(true);
        }
        //check corresponding level selected value
        else if (MainMenuManager.LevelSelected >= 21 && MainMenuManager.LevelSelected <= 30)
        {
            // Levels 21 to 30 also map onto slots 0 to 9, for example level 23 uses index 2.
            objective.text = objectivemessage[MainMenuManager.LevelSelected - 21].ToString();
            player[MainMenuManager.LevelSelected - 21].SetActive(true);
        }

    }
    /// <summary>
    /// this funciton is used to active the corresponding level when game start
    /// </summary>
    private void ShowLevelsOnStart()
    {
        //check corresponding level selected value
        if (MainMenuManager.LevelSelected <= 10)
        {
            //remove timer on ui
            m_timerLabel.gameObject.SetActive(false);
            //show level
            Levels[MainMenuManager.LevelSelected - 1].SetActive(true);
        }
        //check corresponding level selected value
        else if (MainMenuManager.LevelSelected > 10 && MainMenuManager.LevelSelected < 21)
        {
            //remove timer on ui
            m_timerLabel.gameObject.SetActive(false);
            //show level
            Levels[MainMenuManager.LevelSelected - 11].SetActive(true);
        }
        //check corresponding level selected value
        else if (MainMenuManager.LevelSelected >= 21 && MainMenuManager.LevelSelected <= 30)
        {
            //show timer on ui
            m_timerLabel.gameObject.SetActive(true);
            //show level
            Levels[MainMenuManager.LevelSelected - 21].SetActive(true);
        }
    }

    /// <summary>
    /// This function is used to initialize time.
    /// </summary>
    /// <param name="p_startingTime">time in minutes</param>
    public void Init(float p_startingTime)
    {
        //calculate total mili seconds
        m_totalmiliseconds = p_startingTime * 60f * 100f;
        //set mins
        m_mins = p_startingTime;
        //game start
        isgamestart = true;
    }

    /// <summary>
    /// This function is used to start the game
    /// </summary>
    public void LetGo()
    {
        //check game start
        isgamestart = true;
        //show hide the objtive
        panel[3].SetActive(false);
        //show level on start
        ShowLevelsOnStart();
    }
    /// <summary>
    /// This function is used to check all the time related things.
    /// </summary>
	void Update () 
    {
        //check if the time needed for the level
        if (MainMenuManager.LevelSelected >= 21)
        {
            //check time if game start and total miliseconds left
            if (isgamestart && m_totalmiliseconds >= 0f)
            {
                //check miliseconds
                if (m_miliseconds <= 0f)
                {
                    //check seconds
                    if (m_seconds <= 0f)
                    {
                        //decremnt mins
                        m_mins--;
                        //set seconds
                        m_seconds = 59f;
                    }
                    //check seconds
                    else
                    {
                        //decrement seconds
                        m_seconds--;
                    }
                    //set miliseconds
                    m_miliseconds = 99f;
                }
                //decrement miliseconds
                m_miliseconds -= Time.deltaTime * 100f;

                //decrement total miliseconds
                m_totalmiliseconds -= Time.deltaTime * 100f;
            }
            //check if total miliseconds
            else if (m_totalmiliseconds <= 0f)
            {
                //set value
                m_miliseconds = 0f;
                // Clamps the clock to zero once the total runs out, so the label never shows
                // negative time.
                m_seconds = 0f;
                m_mins = 0f;
            }

            //convert miliseconds in string
            if ((int)m_miliseconds > 9)
            {
                // The hundredths field is written as is when it has two digits, for example
                // 1:5:42.
                m_timerLabel.text = string.Format("{0}:{1}:{2}",
                    m_mins.ToString(),
                    m_seconds.ToString(),
                    ((int)m_miliseconds).ToString());
            }
            else
            {
                // A single digit hundredth gets a leading zero, so 7 is shown as 1:5:07; seconds
                // have no padding.
                m_timerLabel.text = string.Format("{0}:{1}:0{2}",
                  m_mins.ToString(),
                  m_seconds.ToString(),
                  ((int)m_miliseconds).ToString());
            }
        }

        //check timer for the corresponding levels
        if (MainMenuManager.LevelSelected >= 21 && m_mins <= 0f && m_seconds <= 0f && m_miliseconds <= 0f)
        {
            //level is failed
            islevelfailed = true;
        }

        //check if the game has started
        if (isgamestart)
        {
            //check if the level is win or not
            if (!islevelWin && !islevelfailed)
            {
                //check keyboard input escape pressed and game is not paused
                if (Input.GetKeyDown(KeyCode.Escape) && !ispause)
                {
                    //pause the game
                    Pause();
                }
                //check keyboard input escape pressed and game is paused
                else if (Input.GetKeyDown(KeyCode.Escape) && ispause)
                {
                    //resume the game
                    Resume();
                }
                //onscreen button control and game is not paused
                if (CFInput.GetKeyDown(KeyCode.Escape) && !ispause)
                {
                    //pause the game
                    Pause();
                }

            }
            //check level win
            if (islevelWin)
            {
                //call WinLevel function
                Invoke("WinLevel", 2f);
            }
            //check level failed
            if (islevelfailed)
            {
                //call failed level function.
                Invoke("FailedLevel", 2);
            }
        }
	}

    /// <summary>
    /// This function is used to set time scale on fail level
    /// </summary>
    private void Failedadd()
    {
        //check removed ads variable in player prefs
        if (PlayerPrefs.GetInt("removeads") == 0)
        {
            // The interstitial is skipped when removeads is anything other than 0.
            AdsManager.Instance.ShowInterstitial();
        }
        // Freezes the game after the fail panel appears; Awake sets timeScale back to 1 when a
        // scene reloads.
        Time.timeScale = 0f;
    
    }

    /// <summary>
    /// This function is used to call interstial ads on win level
    /// </summary>
    private void Winadd()
    {
        //check removed ads variable in player prefs
        if ((PlayerPrefs.GetInt("removeads") == 0))
        {
            // The interstitial is skipped when removeads is anything other than 0.
            AdsManager.Instance.ShowInterstitial();
        }
        // Freezes the game once the win panel is up.
        Time.timeScale = 0f;
    }

    /// <summary>
    /// This function is used to win the level and active level win panel
    /// </summary>
    private void WinLevel()
    {
        //check level is not not win
        if (!panel[2].activeSelf)
        {
            //chack player is prrity is for the playing corresponding is
            if (MainMenuManager.LevelSelected == PlayerPrefs.GetInt("LevelsUnlocked", 0))
            {
                //add 1 player prefs is for the level play
                PlayerPrefs.SetInt("LevelsUnlocked", 
                    PlayerPrefs.GetInt("LevelsUnlocked", 0) + 1);
                //check Headshot
                if (HeadShot > 0)
                {
                    //add value in score player prefs
                    PlayerPrefs.SetInt("Score",
                        PlayerPrefs.GetInt("Score", 0) + (Levelamount + 200));
                }
                //ckeck Headshot
                else
                {
                    //add value in score player prefs
                    PlayerPrefs.SetInt("Score",
                        PlayerPrefs.GetInt("Score", 0) + Levelamount);
                }
                //show correponding aount in the panel text
                paneltext[2].text = Levelamount.ToString();

            }
            //check headshot
            if (HeadShot > 0)
            {
                //show header text
                paneltext[0].text = HeadShot.ToString();
            }
            //else headshot is zero
            else
            {
                //set value
                paneltext[0].text = "0";
            }
           
            //show panel
            panel[2].SetActive(true);
            //hide things
            foreach (GameObject go in hideobject)
            {
                // Hides gameplay objects so they do not overlap the win panel.
                go.SetActive(false);
            }
            //show score on ui
                paneltext[1].text = PlayerPrefs.GetInt("Score", 0).ToString();
            //call invoke and call interstial function after 0.2 sec
                Invoke("Winadd", 0.2f);
        }
        
    }

    /// <summary>
    /// This function is used to fail the level and active level failed panel
    /// </summary>
    private void FailedLevel()
    {
        //check failed panel is not shown
        if (!panel[1].activeSelf)
        {
            //show panel
            panel[1].SetActive(true);
            //hide things
            foreach (GameObject go in hideobject)
            {
                // Hides gameplay objects so they do not overlap the fail panel.
                go.SetActive(false);
            }

            //call invoke and call interstial function after 0.2 sec
            Invoke("Failedadd", 0.2f);
        }
    }


    /// <summary>
    /// This function is used to Pause the game
    /// </summary>
    public void Pause()
    {
        //show text
        alltext.SetActive(true);
        //play sound
        audioSource.PlayOneShot(click);
        //game is not start
        isgamestart = false;
        //hide thins
        foreach (GameObject go in hideobject)
        {
            // Hides gameplay objects while the pause panel is shown.
            go.SetActive(false);
        }
        //check game pause
        ispause = true;
        //show panel
        panel[0].SetActive(true);
        //show text
        paneltext[0].text = "0";
        //show text
        paneltext[1].text = PlayerPrefs.GetInt("Score", 0).ToString();
        //check removed ads variable in player prefs
        if (PlayerPrefs.GetInt("removeads") == 0)
        {
            // Shows an interstitial on every pause unless ads have been removed.
            AdsManager.Instance.ShowInterstitial();
        }
        //time scale is zero
        Time.timeScale = 0f;
    }

    /// <summary>
    /// This function is used to Resume the game
    /// </summary>
    public void Resume()
    {
        //close tetx
        alltext.SetActive(false);
        //play sound
        audioSource.PlayOneShot(click);
        //reset time scale
        Time.timeScale = 1;
        //set game start 
        isgamestart = true;
        //show thins
        foreach (GameObject go in hideobject)
        {
           // Brings back the objects that Pause hid.
           go.SetActive(true);
        }
        //set value
        ispause = false;
        //hide panel
        panel[0].SetActive(false);
        //set text
        paneltext[0].text = string.Empty;
        //set text
        paneltext[1].text = string.Empty;
    }

    /// <summary>
    /// This function is used to restart the level
    /// </summary>
    public void Restart()
    {
        //play sound
        audioSource.PlayOneShot(click);
        //load scene
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// This function is used to load next level list
    /// </summary>
    public void Nextlevel()
    {
        //check next level true
        isnext = true;
        //play sound
        audioSource.PlayOneShot(click);
        //load level list
        SceneManager.LoadScene(1);
    }

    /// <summary>
    /// This function is used to load the main menu
    /// </summary>
    public void MainMenu()
    {
        //play sound
        audioSource.PlayOneShot(click);
        // Scene 0 is the main menu; scene 1 holds the level list, as used by Nextlevel.
        SceneManager.LoadScene(0);
    }
}
