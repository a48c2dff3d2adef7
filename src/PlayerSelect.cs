/*
 * Runs the fighter selection screen. The arrow buttons step currentPlayer through 0 to 3, and
 * checkLockIcon shows only the matching child of playerList and sets up the lock, price, buy and
 * select controls. State lives in PlayerPrefs: "Player" plus an index marks a fighter as unlocked,
 * "SCORE" holds the coins, and "mainPlayer" holds the chosen index, which is also copied into
 * MainMenu. Buy_bttn spends coins and then calls checkLockIcon again, so the screen shows the new
 * state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerSelect : MonoBehaviour
{


    [SerializeField]
    private GameObject playerList;
    /// <summary>
    /// Starts at 0 and is kept in the range 0 to 3 by the arrow buttons, because it indexes
    /// iconOnOff and price, which each have four entries.
    /// </summary>
    private int currentPlayer;
    /// <summary>
    /// 1 means unlocked. loadGameData only reloads indices from 1, so the first fighter always
    /// stays unlocked.
    /// </summary>
    int[] iconOnOff = new int[] { 1, 1, 1, 1 };
    MainMenu mainMenu;

    /// <summary>
    /// Coin cost for each fighter index; index 0 costs nothing.
    /// </summary>
    int[] price = new int[] { 0, 2000, 5000, 10000 };
    int totalCoins;


    [SerializeField]
    Text TotalCoin;
    [SerializeField]
    Text CostText;
    [SerializeField]
    Text BuyText;
    [SerializeField]
    GameObject msg;
    [SerializeField]
    Image lockIcon;

    [SerializeField]
    Button buy;
    [SerializeField]
    Button selectBttn;

    /// <summary>
    /// Earliest Time.time at which the next arrow press is accepted. A press at 3.2 s sets this to
    /// 4.2, so a press at 3.9 s returns without doing anything.
    /// </summary>
    float nextPressButtonTime = 0.0f;
    float buttonPressDelay = 1f;

    // Use this for initialization
    void Start()
    {

        mainMenu = GetComponent<MainMenu>();
        UpdateCoin();
        checkLockIcon();


    }

    public void left_bttn()
    {
        if (Time.time < nextPressButtonTime)
        {
            return;
        }

        nextPressButtonTime = buttonPressDelay + Time.time;

        if (currentPlayer > 0)
        {
            currentPlayer--;
            checkLockIcon();
        }

    }

    public void right_bttn()
    {

        if (Time.time < nextPressButtonTime)
        {
            return;
        }

        nextPressButtonTime = buttonPressDelay + Time.time;
        if (currentPlayer < 3)
        {
            currentPlayer++;
            checkLockIcon();
        }
    }




    public void checkLockIcon()
    {

        // The child order of playerList is taken to match the fighter index.
        for (int i = 0; i < playerList.transform.childCount; i++)
        {
            if (currentPlayer == i)
            {
                playerList.transform.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                playerList.transform.GetChild(i).gameObject.SetActive(false);
            }

        }

        // Unlock flags are reloaded on every call, so a purchase shows up at once. GetInt returns
        // 0 for a missing key, so a fighter that was never bought shows as locked.
        loadGameData();
        msg.SetActive(false);

        // For an unlocked fighter, the buy and cost controls are hidden and chectSlectBttn decides
        // whether the select button appears.
        if (iconOnOff[currentPlayer] == 1)
        {
            lockIcon.enabled = false;
            buy.interactable = false;
            BuyText.transform.parent.transform.gameObject.SetActive(false);
            CostText.transform.parent.transform.gameObject.SetActive(false);
            chectSlectBttn();

        }
        else
        {
            CostText.transform.parent.transform.gameObject.SetActive(true);
            // For index 2 this shows "5000".
            CostText.GetComponent<Text>().text = price[currentPlayer] + "";
            lockIcon.enabled = true;
            buy.interactable = true;
            BuyText.transform.parent.transform.gameObject.SetActive(true);
            selectBttn.gameObject.SetActive(false);
        }
    }


    public void UpdateCoin()
    {
        totalCoins = PlayerPrefs.GetInt("SCORE");
        TotalCoin.text = totalCoins + "";

    }

    void loadGameData()
    {
        for (int i = 1; i < playerList.transform.childCount; i++)
        {

            iconOnOff[i] = PlayerPrefs.GetInt("Player" + i);
        }
    }

    public void Buy_bttn()
    {

        UpdateCoin();
        // With 6000 coins, buying fighter 2 saves 1000 to "SCORE". With 4000 coins, the message
        // panel appears instead and nothing is saved.
        if (totalCoins >= price[currentPlayer])
        {
            int remaingCoins = totalCoins - price[currentPlayer];
            PlayerPrefs.SetInt("SCORE", remaingCoins);
            UpdateCoin();
            // The unlock is saved before checkLockIcon reloads the flags, so the fighter appears
            // unlocked right away.
            PlayerPrefs.SetInt("Player" + currentPlayer, 1);
            checkLockIcon();
        }
        else
        {
            msg.SetActive(true);
        }

    }

    public void SelectSword()
    {
        // The select button is hidden because the fighter on screen is now the chosen one, which
        // matches what chectSlectBttn does.
        selectBttn.gameObject.SetActive(false);
        PlayerPrefs.SetInt("mainPlayer", currentPlayer);
        mainMenu.mainPlayer = currentPlayer;

        Debug.Log(currentPlayer);
    }

    void chectSlectBttn()
    {

        // GetInt returns 0 when "mainPlayer" was never saved, so fighter 0 counts as chosen by
        // default.
        if (PlayerPrefs.GetInt("mainPlayer") == currentPlayer)

        {
            selectBttn.gameObject.SetActive(false);
        }
        else
        {

            selectBttn.gameObject.SetActive(true);
        }
    }





}
