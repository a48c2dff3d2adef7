using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


/// <summary>
/// Garage screen; carNumber is 1-based (1..3) and shared statically with other scripts.
/// </summary>
public class CarSelection : MonoBehaviour {
    public float smooth;
    public static string player_car;
    public static int carNumber;
   
    public Text TotalCoin;
    public Text insufficient;

    /// <summary>
    /// Indexed by carNumber, so slot 0 is unused; 1 means owned. Overwritten from PlayerPrefs by
    /// loadGameData.
    /// </summary>
    int[] iconOnOff = { 0, 1, 1, 1 };


    public Image[] lockIcon;

    /// <summary>
    /// Also indexed by carNumber; slot 0 is unused, and car 1 costs 0.
    /// </summary>
    int[] price = { 0, 0, 5000, 10000 };
    public enum playerTypes { mesh, image};
    public playerTypes playertype = playerTypes.image;
    /// <summary>
    /// Rows are cars (carNumber - 1), columns are Acceleration, Speed, Brakes, Fuel bar widths.
    /// </summary>
    public int[,] specsSize = 
    { { -50, -60, -80, -60 }, { -40, -50, -70, -30 }, { -35, -30, -50, -10 } };
    
    //0Acceleration                     1 Speed                                         2 Brakes                    3 Fuel

    public Sprite[] performanceSprite;
    public Image performanceImage;
    public Button buy;
    public Button garage;

    public GameObject[] CostText;
    public GameObject[] BuyText;

    public GameObject[] players;
    Vector3 newPosition;

    Button prevButton;
    Button nextButton;
    Button carButton3;
    int totalCoins;


    public Sprite[] car;
    public Image car_;
    public GameObject storePanel;
    public Image[] specs;
    public Transform[] camPostion;
    void Awake()
    {
        
        


    }
    /// <summary>
    /// UpdateCoin must run before a buy, because Buy_bttn compares against the cached totalCoins.
    /// </summary>
    void Start () {
        UpdateCoin();
        loadGameData();
        prevButton=  GameObject.Find("Prev").GetComponent<Button>();
        nextButton=  GameObject.Find("Next").GetComponent<Button>();

        // Always opens on car 1 and never restores the last driven car.
        carNumber = 1;
        
        checkLockIcon();

        // soundOnOff 0 means sound on; unpause audio that may have been paused elsewhere.
        if (PlayerPrefs.GetInt("soundOnOff") == 0)
        {
            if (AudioListener.pause)
            {
                AudioListener.pause = false;
            }
        }
    }
    public void UpdateCoin()
    {
        totalCoins = PlayerPrefs.GetInt("SCORE");
        TotalCoin.text = "" + totalCoins;
    }
    void Update () {
        changeStat();
    }
    void loadGameData()
    {
        // A missing key reads as 0, so a car stays locked until it is bought.
        int car1 = PlayerPrefs.GetInt("car1");
        int car2 = PlayerPrefs.GetInt("car2");
        int car3 = PlayerPrefs.GetInt("car3");

        iconOnOff[1] = car1;
        iconOnOff[2] = car2;
        iconOnOff[3] = car3;
    }
    void changeStat()
    {
        // Moves each bar a fraction deltaTime of the way to its target per call, so it only eases
        // when called every frame; with deltaTime 0.02 a bar at -50 heading to -40 becomes -49.8.
        float size0 = Mathf.Lerp(specs[0].rectTransform.sizeDelta.x, specsSize[carNumber - 1, 0], 1 * Time.deltaTime);
        float size1 = Mathf.Lerp(specs[1].rectTransform.sizeDelta.x, specsSize[carNumber - 1, 1], 1 * Time.deltaTime);
        float size2 = Mathf.Lerp(specs[2].rectTransform.sizeDelta.x, specsSize[carNumber - 1, 2], 1 * Time.deltaTime);
        float size3 = Mathf.Lerp(specs[3].rectTransform.sizeDelta.x, specsSize[carNumber - 1, 3], 1 * Time.deltaTime);

        specs[0].rectTransform.sizeDelta = new Vector2(size0, specs[0].rectTransform.sizeDelta.y);
        specs[1].rectTransform.sizeDelta = new Vector2(size1, specs[1].rectTransform.sizeDelta.y);
        specs[2].rectTransform.sizeDelta = new Vector2(size2, specs[2].rectTransform.sizeDelta.y);
        specs[3].rectTransform.sizeDelta = new Vector2(size3, specs[3].rectTransform.sizeDelta.y);

    }
    
    public void left_bttn()
    {
        // Clamp to 1..3; players is 0-based, hence carNumber-1.
        if (carNumber > 1)
        {
            carNumber--;
            Camera.main.GetComponent<Flying_Camera>().setMount(players[carNumber-1].transform);
            checkLockIcon();
        }
    }
    public void right_bttn()
    {
        if (carNumber < 3)
        {
            carNumber++;
            Camera.main.GetComponent<Flying_Camera>().setMount(players[carNumber-1].transform);
            checkLockIcon();
        }
    }
    public void store()
    {
       
    }
    public void busselection(int busNumber)
    {
        carNumber = busNumber;

        checkLockIcon();
    }
    
    public void Drive_bttn()
    {
        // Saves "car" only for an owned car; otherwise the earlier saved choice stays, yet level
        // selection still starts.
        if (carNumber == 1 && (iconOnOff[CarSelection.carNumber] == 1))
        {
            PlayerPrefs.SetInt("car", 1);
        }
        else if (carNumber == 2 && (iconOnOff[CarSelection.carNumber] == 1))
        {
            PlayerPrefs.SetInt("car", 2);
        }
        else if (carNumber == 3 && (iconOnOff[CarSelection.carNumber] == 1))
        {
            PlayerPrefs.SetInt("car", 3);
        }

        Debug.Log(carNumber);
     
        LevelSelection loader = (LevelSelection)FindObjectOfType(typeof(LevelSelection));
        loader.ResetGame();
    }
    public void Buy_bttn()
    {
        
        // Equal coins are enough; coins cannot go negative. Short funds open the store panel
        // instead.
        if (totalCoins >= price[carNumber])
        {
            int coinAfterSpending = (totalCoins - price[carNumber]);
            totalCoins = coinAfterSpending;
            PlayerPrefs.SetInt("SCORE", coinAfterSpending);

            if (carNumber == 1)
            {
                PlayerPrefs.SetInt("car1", 1);
            }
            if (carNumber == 2)
            {
                PlayerPrefs.SetInt("car2", 1);
            }
            if (carNumber == 3)
            {
                PlayerPrefs.SetInt("car3", 1);
            }

            // Rereads the car1..car3 keys just saved, so the lock state and buttons update at
            // once.
            checkLockIcon();

            TotalCoin.text = "" + coinAfterSpending;

           
        }
        else
        {
            storePanel.SetActive(true);
        }

    }
    public void Select_bttn()
    {
        
    }
    public void Back_bttn()
    {
       
    }
    public void checkLockIcon()
    {

        // Prev is disabled at the first car and Next at the last, matching the 1..3 bounds in
        // left_bttn and right_bttn.
        if (carNumber ==1)
            prevButton.interactable = false;
        else
            prevButton.interactable = true;

        if (carNumber == 3)
            nextButton.interactable = false;
        else
            nextButton.interactable = true;

        if(playertype == playerTypes.image)
        {
            car_.overrideSprite = car[carNumber-1];
        }
        

        // Any car change hides the store panel opened by a failed purchase.
        storePanel.SetActive(false);

        loadGameData();

        // Owned cars hide the price and show the garage button; locked ones show the price and the
        // buy option.
        if (iconOnOff[carNumber] == 1)
        {
            lockIcon[0].enabled = false;
            buy.interactable = false;
            garage.gameObject.SetActive(true);

            BuyText[0].transform.parent.transform.gameObject.SetActive(false);
            CostText[0].transform.parent.transform.gameObject.SetActive(false);
        }
        else
        {
            CostText[0].transform.parent.transform.gameObject.SetActive(true);
            CostText[0].GetComponent<Text>().text = "" + price[carNumber];
            lockIcon[0].enabled = true;
            buy.interactable = true;
            garage.gameObject.SetActive(false);
            BuyText[0].transform.parent.transform.gameObject.SetActive(true);
        }
    }
    public void storeBttn()
    {
    }
    public void ResetGame()
    {
       Start();
    }
}
