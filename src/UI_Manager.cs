/*
 * Controls the in-level HUD panels and keeps score, health and level progress in PlayerPrefs.
 * Awake publishes this instance as manager. Start schedules delayStart 0.2 seconds later, which
 * reads the current level, shows the starting panels, reads the fighting-position counts, points
 * the mini map at the car and starts polling health. SetActiveItem is the one panel switch.
 * EnemyDown and checkHealth end a level through LevelComplete or LevelFailed, and both check
 * GamePlay.GameStart, so any later call returns early while it stays false.
 */
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UI_Manager : MonoBehaviour
{

    /// <summary>
    /// The instance set here is the one PlayerC and PlayerCar reach through UI_Manager.manager.
    /// </summary>
    static public UI_Manager manager;
    #region variable
    public GameObject[] gameUI;

    public enum TimeType
    {
        timeIncrease,
        timeDecrease
    }

    public Text scoreTxt;

    public Text EnemyTxt;

    public Text HealthTxt;

    [SerializeField]
    AudioSource LevelSound;

    [SerializeField]
    AudioClip[] levelSoundClip;

    /// <summary>
    /// Indices into gameUI for the panels SetActiveItem should show.
    /// </summary>
    int[] panelsToShow;

    int totalScore;
    int LevelScore;

    int totalFightingPos;
    int fighterAtFP;

    int currentFPos;
    int currentFAlive;


    float TotalTime;

    timer _timer;

    GamePlay _gamePlay;
    LevelData _levelData;
    ButtonHandler _buttonHandler;
    AD Ad;

    int totalEnmey;
    [HideInInspector]
    public vThirdPersonController cc;

    public TimeType typeType;
  
    #endregion


    void Awake()
    {
        manager = this;

    }



    // Use this for initialization
    void Start()
    {

        _buttonHandler = GetComponent<ButtonHandler>();

        // _gamePlay, _levelData and cc stay unassigned until delayStart runs.
        Invoke("delayStart", 0.2f);
        Ad = (AD)GetComponent(typeof(AD));
        Ad.RequestInterstitial();
    }

    void delayStart()
    {
       
        _gamePlay = GetComponent<GamePlay>();
        _levelData = GetComponent<LevelData>();


        _gamePlay.currentLevel = PlayerPrefs.GetInt("CurrentLevel");
        // The key is the player number, then "Level", then the level number, so player 2 on level
        // 3 reads "2Level3". EnemyDown repeats both of these reads.
        _gamePlay.currentPostion = PlayerPrefs.GetInt((_gamePlay.currentPlayerN) + "Level" + _gamePlay.currentLevel);
        Debug.Log((_gamePlay.currentPlayerN) + " " + (_gamePlay.currentLevel - 1));

        // On level 1 only, panel 6 is shown as well.
        if (_gamePlay.currentLevel == 1)
        {
            panelsToShow = new int[] { 0, 1, 5,6 };
        }
        else
        {
            panelsToShow = new int[] { 0, 1, 5 };
        }

        SetActiveItem(panelsToShow);

        // _EnemyPosition is indexed from zero by level, so level 1 reads entry 0, and currentLevel
        // must be at least 1. Dimension 0 gives the number of fighting positions and dimension 1
        // gives the number of fighters at each position.
        totalFightingPos = _levelData._EnemyPosition[_gamePlay.currentLevel - 1].GetLength(0);
        fighterAtFP = _levelData._EnemyPosition[_gamePlay.currentLevel - 1].GetLength(1);


        UpdateScore();
        cc = _gamePlay.MainPlayer.GetComponent<vThirdPersonController>();


        // The mini map follows the car at first; switchMiniMapTarget later points it at
        // MainPlayer.
        gameUI[5].transform.GetChild(0).GetComponent<bl_MiniMap>().m_Target = _gamePlay.MainCar;
        // Health is first checked after 2 seconds and then every second.
        InvokeRepeating("checkHealth", 2f, 1f);
        setMainPlayerHealth();
    }


    public void SetActiveItem(int[] obj)
    {


        // Every panel that is not null is hidden first. Panel 0 is never deactivated: its
        // CanvasGroup is made invisible and ignores input instead.
        for (int i = 0; i < gameUI.Length; i++)
        {
            if (gameUI[i])
            {
                if (i != 0)
                {
                    gameUI[i].SetActive(false);
                }
                else
                {
                    gameUI[i].GetComponent<CanvasGroup>().alpha = 0;
                    gameUI[i].GetComponent<CanvasGroup>().interactable = false;
                    gameUI[i].GetComponent<CanvasGroup>().blocksRaycasts = false;
                }

            }
        }
        // The requested panels are then shown. Each entry must be a valid index that points to a
        // panel that is not null.
        for (int i = 0; i < obj.Length; i++)
        {

            if (obj[i] == 0)
            {
                gameUI[obj[i]].GetComponent<CanvasGroup>().alpha = 1;
                gameUI[obj[i]].GetComponent<CanvasGroup>().interactable = true;
                gameUI[obj[i]].GetComponent<CanvasGroup>().blocksRaycasts = true;
            }
            else
            {
                gameUI[obj[i]].SetActive(true);
            }

        }

    }

    public void IntroState()
    {
        panelsToShow = new int[] { 0, 1, 5 };
        SetActiveItem(panelsToShow);
    }



    public void LevelFailed()
    {
        // Whichever of the two end methods runs first clears GameStart, so the level ends only
        // once.
        if (!GamePlay.GameStart) return;
        GamePlay.GameStart = false;
        gameUI[2].GetComponent<LevelState>().updateLevelState(2);
        panelsToShow = new int[] { 2 };
        SetActiveItem(panelsToShow);
        GameObject.Find("score_txt").GetComponent<Text>().text = totalScore.ToString();
        Ad.ShowInterstitial();
    }



    public void LevelComplete()
    {
        if (!GamePlay.GameStart) return;
        GamePlay.GameStart = false;
        


        int playerLevel = PlayerPrefs.GetInt("Player" + _gamePlay.currentPlayerN + "Level");
        // Saved progress moves forward only when the player finishes the highest unlocked level.
        // With 4 saved, finishing level 5 saves 5, replaying level 3 leaves 4, and nothing goes
        // past 20.
        if (playerLevel == (_gamePlay.currentLevel - 1) && playerLevel < 20)
        {
            PlayerPrefs.SetInt("Player" + _gamePlay.currentPlayerN + "Level", (playerLevel + 1));
            
        }

        // LevelState gets 0 after level 20, 1 after any other completed level, and 2 from
        // LevelFailed.
        if (_gamePlay.currentLevel == 20)
        {
            gameUI[2].GetComponent<LevelState>().updateLevelState(0);
        }
        else
        {
            gameUI[2].GetComponent<LevelState>().updateLevelState(1);
        }


        panelsToShow = new int[] { 2 };
        SetActiveItem(panelsToShow);
        GameObject.Find("score_txt").GetComponent<Text>().text = totalScore.ToString();
        Ad.ShowInterstitial();
        // Saves health of 100 for this player so the next level starts at full health.
        ResetCurrentLevel();
    }

    public void GetPoints()
    {
        int points;
        // Random.Range with int arguments leaves out the maximum, so each kill gives 20 to 49
        // points.
        points = Random.Range(20, 50);
        totalScore += points;

        LevelScore += points;
        UpdateScore();
    }



    public void UpdateScore()
    {
        // Shows the points not yet saved plus the saved "SCORE" total.
        scoreTxt.text = "SCORE " + (LevelScore+ PlayerPrefs.GetInt("SCORE"));
    }

    void SaveScore()
    {
        // LevelScore is moved into the saved total and then set to zero, so UpdateScore does not
        // count it twice. totalScore keeps growing on its own for the result panel.
        PlayerPrefs.SetInt("SCORE", LevelScore + PlayerPrefs.GetInt("SCORE"));
        LevelScore = 0;
    }

    public void EnemyTextUpdate(int remainingEnemy)
    {
        EnemyTxt.text = "ENEMy " + remainingEnemy;
    }


    public void Timeup()
    {
        panelsToShow = new int[] { 6 };
        SetActiveItem(panelsToShow);
    }

    public void updateEnemyLength(int i)
    {
        EnemyTxt.text = i + "";
    }


    void checkHealth()
    {
        HealthTxt.text = cc.currentHealth + "";
        // At zero health the level fails, the saved health is reset to 100 for the next attempt,
        // and polling stops so the failure happens only once.
        if (cc.currentHealth <= 0)
        {

            LevelFailed();
            PlayerPrefs.SetFloat("Player" + _gamePlay.currentPlayerN + "Health", 100);
            CancelInvoke("checkHealth");
        }
    }


    public void EnemyDown()
    {
        _gamePlay.currentLevel = PlayerPrefs.GetInt("CurrentLevel");
        _gamePlay.currentPostion = PlayerPrefs.GetInt((_gamePlay.currentPlayerN) + "Level" + _gamePlay.currentLevel);
        // One enemy is counted off per call, and the level completes when the count reaches
        // exactly 0. GetPoints then SaveScore stores each kill's points right away.
        _gamePlay.EnemyN--;

        updateEnemyLength(_gamePlay.EnemyN);
        Debug.Log(_gamePlay.EnemyN);
        GetPoints();
        SaveScore();
        if (_gamePlay.EnemyN == 0)
        {
            LevelComplete();
        }
    }



    void ShowEnemyDownMsg()
    {
        // Setting timeScale to 0 freezes physics and anything timed by scaled time until it is
        // changed back.
        Time.timeScale = 0;
        panelsToShow = new int[] { 3 };
        SetActiveItem(panelsToShow);
        _buttonHandler.EnmeyAiDisableNavMesh();
        ChangeSound();

    }


    public void ShowFightStartMsg()
    {
        Time.timeScale = 0;
        panelsToShow = new int[] { 4 };
        SetActiveItem(panelsToShow);
        _buttonHandler.EnmeyAiDisableNavMesh();
        ChangeSound();
    }
    public void setMainPlayerHealth()
    {
        // Health carries over between levels through this per-player key, which ResetCurrentLevel
        // and checkHealth set to 100.
        cc.currentHealth = (PlayerPrefs.GetFloat("Player" + _gamePlay.currentPlayerN + "Health"));
    }

    void ResetCurrentLevel()
    {
        PlayerPrefs.SetFloat("Player" + _gamePlay.currentPlayerN + "Health", 100);

    }


    public void switchMiniMapTarget()
    {
        gameUI[5].transform.GetChild(0).GetComponent<bl_MiniMap>().m_Target = _gamePlay.MainPlayer;
    }

    void ChangeSound()
    {

        // Switches between the two clips and restarts playback; any clip other than clip 0 is
        // replaced by clip 0.
        if (LevelSound.clip == levelSoundClip[0])
        {
            LevelSound.clip = levelSoundClip[1];
            LevelSound.Play();

        }
        else
        {
            LevelSound.clip = levelSoundClip[0];
            LevelSound.Play();
        }

    }


}
