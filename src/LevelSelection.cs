using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// Level grid. The first button is always playable; the following ones unlock up to the saved level
/// index of the selected player.
/// </summary>
public class LevelSelection : MonoBehaviour {

    public GameObject btnContainer;
    int LevelNumber;
    [SerializeField]
    GameObject msg;

    public Sprite[] ExtraTexture;
    public static int LevelCompleted;
    public float minSwipeDistY;
    public float minSwipeDistX;

    Vector2 startPos;
    int player_Num;
    int _currentSelectedLevel;
    Vector2 anchoredPosition;
    RectTransform rectObject;
    AsyncOperation async;
    void Start()
    {
        rectObject = GetComponent<RectTransform>();
        // Keeps the first button's y; only x is recomputed for the others below.
        anchoredPosition = btnContainer.gameObject.transform.GetChild(0).GetComponent<RectTransform>().anchoredPosition;
        
        levelLoaded = false;

        LevelNumber =0;

        player_Num = PlayerPrefs.GetInt("mainPlayer");
        Debug.Log(player_Num);
        // Lock everything but the first button before unlocking by progress, so stale states from
        // a reset are cleared.
        for (int i = 1; i < (btnContainer.transform.childCount); i++)
        {
            btnContainer.gameObject.transform.GetChild(i).GetComponent<Button>().interactable = false;
        }

        // The saved key is picked per player number, e.g. player 2 reads Player2Level.
        if (player_Num == 0)
        {
            // Unlocks indices 0..saved progress inclusive, capped by TotalLevel; a TotalLevel of 0
            // unlocks nothing beyond index 0.
            for (int i = 0; i <= PlayerPrefs.GetInt("Player0Level"); i++)
            {
                if (PlayerPrefs.GetInt("TotalLevel") > i)
                {
                    btnContainer.gameObject.transform.GetChild(i).GetComponent<Button>().interactable = true;
                }

            }
        } else if (player_Num == 1)
        {
            for (int i = 0; i <= PlayerPrefs.GetInt("Player1Level"); i++)
            {
                if (PlayerPrefs.GetInt("TotalLevel") > i)
                {
                    btnContainer.gameObject.transform.GetChild(i).GetComponent<Button>().interactable = true;
                }

            }
        } else if (player_Num == 2)
        {
            for (int i = 0; i <= PlayerPrefs.GetInt("Player2Level"); i++)
            {
                if (PlayerPrefs.GetInt("TotalLevel") > i)
                {
                    btnContainer.gameObject.transform.GetChild(i).GetComponent<Button>().interactable = true;
                }

            }
        } else if (player_Num == 3)
        {
            for (int i = 0; i <= PlayerPrefs.GetInt("Player3Level"); i++)
            {
                if (PlayerPrefs.GetInt("TotalLevel") > i)
                {
                    btnContainer.gameObject.transform.GetChild(i).GetComponent<Button>().interactable = true;
                }

            }
        } else
        {
            for (int i = 0; i <= PlayerPrefs.GetInt("LevelCompleted"); i++)
            {
                if (PlayerPrefs.GetInt("TotalLevel") > i)
                {
                    btnContainer.gameObject.transform.GetChild(i).GetComponent<Button>().interactable = true;
                }

            }
        }


        for (int i = 0; i < btnContainer.gameObject.transform.childCount; i++)
        {
			if(i!=0)
			{
			  // Fixed horizontal spacing: button 1 sits at x 463.33, button 2 at 771.66.
			  anchoredPosition.x =308.33f * i + 155;
                btnContainer.gameObject.transform.GetChild(i).GetComponent<RectTransform>().anchoredPosition = anchoredPosition;
			}
			
            // Labels are 1-based while child indices are 0-based.
            btnContainer.gameObject.transform.GetChild(i).transform.GetChild(0).GetComponent<Text>().text = string.Empty + (i + 1);

        }


        if (PlayerPrefs.GetInt("soundOnOff") == 0)
        {
            if (AudioListener.pause)
            {
                AudioListener.pause = false;
            }
        }

        levelBttn();
    }

    private void levelBttn(int level = 0)
    {
      
        
    }
   
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            
        }
        if (Input.touchCount > 0)
        {
            Touch touch = Input.touches[0];

            switch (touch.phase)
            {
                case TouchPhase.Began:

                    startPos = touch.position;
                    break;
                // Only the horizontal distance counts; vertical movement is ignored, and
                // minSwipeDistY is unused here.
                case TouchPhase.Ended:
                    float swipeDistHorizontal = (new Vector3(touch.position.x, 0, 0) - new Vector3(startPos.x, 0, 0)).magnitude;
                    
                    if (swipeDistHorizontal > minSwipeDistX)
                    {
                        float swipeValue = Mathf.Sign(touch.position.x - startPos.x);
                        if (swipeValue > 0)//right swipe
                            right_bttn();
                        else if (swipeValue < 0)//left swipe
                            left_bttn();

                    }
                    break;

            }
        }

        
    }
    bool levelLoaded = false;
    public void levelLoad(BaseEventData eventData)
    {
        
        if (eventData.selectedObject == null)
            return;

         // The button name must start with a number before any '_' (e.g. "3_btn" gives 3), or
         // int.Parse throws.
         string gameobjectname = eventData.selectedObject.name;
         string[] StringSplit = gameobjectname.Split(new char[] { '_' });
         int value = int.Parse(StringSplit[0]);

        _currentSelectedLevel = value;

        PlayerPrefs.SetInt("CurrentLevel", _currentSelectedLevel);

        confirmMsg();
    }

    private void confirmMsg()
    {
        // Every level start resets this player's health to full.
        PlayerPrefs.SetFloat("Player"+player_Num+"Health", 100);

        StartCoroutine(waitForPanelOff());
    }
    public void ResetLevel()
    {
        PlayerPrefs.SetInt(player_Num + "Level" + _currentSelectedLevel, 0);
        PlayerPrefs.SetFloat("Player" + player_Num + "Health", 100);
        StartCoroutine(waitForPanelOff());
    }
    public void continueLevel()
    {
        StartCoroutine(waitForPanelOff());
    }

    IEnumerator waitForPanelOff()
    {
        // Every entry path loads the same scene; the level choice reaches it only through the
        // saved CurrentLevel.
        levelLoaded = true;
        bl_SceneLoader loader = (bl_SceneLoader)FindObjectOfType(typeof(bl_SceneLoader));
        loader.LoadLevel("Level1");
        yield return new WaitForSeconds(1.0f);
    }
    void changeStat()
    {

    }
    public void left_bttn()
    {
      
        if (LevelNumber > 0)
        {
            Debug.Log("left_bttn");
        }

    }
    public void right_bttn()
    {


        if (LevelNumber < 10)
        {
            Debug.Log("right_bttn");
        }

    }
    public void LevelSelection_Back()
    {
        Debug.Log("Load Velect Selection Screen");
    }
   
    // Reset Game for testing
    public void ResetGame()
    {
        Start();
    }
    public void LoadMainMenu()
    {
        bl_SceneLoader loader = (bl_SceneLoader)FindObjectOfType(typeof(bl_SceneLoader));
        loader.LoadLevel("MainMenu");
    }
}
