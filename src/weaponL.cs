/*
 * Keeps one entry of weaponList active and reports on it. enableCurrectWeapon stores the index and
 * shows only that entry. changeParent returns that entry's transform, and returnTrail fetches the
 * MeleeWeaponTrail from the serialized trail object, which SwordFX does in its Start.
 */
using UnityEngine;

public class weaponL : MonoBehaviour {
    [SerializeField] GameObject weaponTrail;
    [SerializeField] GameObject[] weaponList;
    public int currentW;

 
    public void enableCurrectWeapon(int currentWeapon)
    {
        currentW = currentWeapon;
        for (int i = 0; i < weaponList.Length; i++)
        {
            if(i == currentWeapon)
            {
                weaponList[i].gameObject.SetActive(true);
            }
            else
            {
                weaponList[i].gameObject.SetActive(false);
            }
        }
    }

    public Transform changeParent()
    {
        // Uses the index from the last enableCurrectWeapon call, or 0 if it was never called.
        return weaponList[currentW].transform;
    }

    public MeleeWeaponTrail returnTrail()
    {
        return weaponTrail.GetComponent<MeleeWeaponTrail>();
    }
}
