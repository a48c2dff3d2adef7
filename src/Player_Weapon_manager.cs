/*
 * Holds arrays of player and weapon objects and restores the saved choice for each from
 * PlayerPrefs. LoadPlayer and Loadweapon follow the same steps: deactivate every entry, read a
 * saved number, then activate one entry. Saved numbers are treated as one-based, and 0 also maps
 * to the first entry.
 */
using UnityEngine;

public class Player_Weapon_manager : MonoBehaviour {

    public GameObject[] Player;
    public GameObject[] weapon;
    private int Current_player_num;
    private int Current_weapon_num;

    // Use this for initialization
    void Start () {
	
	}


    public void Next_player()
    {
    }

    public void Prev_player()
    {
    }


    public void Next_weapon()
    {
    }

    public void Prev_weapon()
    {
    }

    private void LoadPlayer()
    {
        for (int i = 0; i < Player.Length; i++)
        {
            Player[i].SetActive(false);
        }
        Current_player_num = PlayerPrefs.GetInt("Player_num");
        if (Current_player_num == 0)
        {
            Player[0].SetActive(true);
        }
        else
        {
            // A saved "Player_num" of 3 activates Player[2], while both 0 and 1 activate
            // Player[0]. The saved value must not exceed Player.Length.
            Player[Current_player_num - 1].SetActive(true);
        }
    }
    private void Loadweapon()
    {
        for (int i = 0; i < weapon.Length; i++)
        {
            weapon[i].SetActive(false);
        }
        Current_weapon_num= PlayerPrefs.GetInt("weapon_num");
        if (Current_weapon_num == 0)
        {
            weapon[0].SetActive(true);
        }
        else
        {
            // Same mapping as for players: a saved value n activates weapon[n - 1].
            weapon[Current_weapon_num - 1].SetActive(true);
        }
    }



}
