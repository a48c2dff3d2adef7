using UnityEngine;

public class MainMenu : MonoBehaviour {
    [HideInInspector]
    public int mainPlayer;
    [HideInInspector]
    public int mainWeapon;
    /// <summary>
    /// Writes defaults only when the flag is missing, so later launches keep the player's changed
    /// settings.
    /// </summary>
    void Start () {
        //create a variable to be saved in playerPrefs
        string isLoginOnce = PlayerPrefs.GetString("_isLoginOnce"); 

        // if "_isLoginOnce" doesnt exist create the variables
        if(isLoginOnce != "True")
        {
            PlayerPrefs.SetString("_isLoginOnce", "True");
            PlayerPrefs.SetFloat("Sfx", 0.5f);
            PlayerPrefs.SetFloat("VolumeLevel", 0.5f);

            PlayerPrefs.SetInt("mainPlayer", 0);
            PlayerPrefs.SetInt("mainWeapon", 0);

            PlayerPrefs.SetString("AD", "True");
            PlayerPrefs.SetInt("soundOnOff", 0);


        }

    }

    public void _play()
    {
        bl_SceneLoader loader = (bl_SceneLoader)FindObjectOfType(typeof(bl_SceneLoader));
        loader.LoadLevel("LevelSelection");
        // Level selection reads TotalLevel to cap unlocked buttons; it is set on each play, so 20
        // always wins.
        PlayerPrefs.SetInt("TotalLevel",20);
    }
    // Reset Game for testing
    public void ResetGame()
    {
        // Clears every saved key, coins and unlocked cars too, then runs Start again so the
        // first-launch defaults are written back.
        PlayerPrefs.DeleteAll();

        Start();
    }
}
