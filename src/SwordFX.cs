/*
 * Manages sword trail effects. Start takes the melee trail from the weaponL on the same object,
 * and DisableFx stops that trail from emitting. ClearFx empties the serialized WeaponTrail, and
 * RunAnimations advances it in small fixed sub-steps.
 */
using UnityEngine;

public class SwordFX : MonoBehaviour {
    [SerializeField] GameObject[] FX;
    Transform currentWeapon;

    weaponL _weaponList;

    [SerializeField]
    WeaponTrail _weaponTrail;
    private float tempT = 0f;
  
    protected float m = 0f;

    MeleeWeaponTrail _meleeWeaponTrail;

    int score;
    protected float timeScale = 1f;
    protected float t = 0.033f;
    protected float j = 0.033f;

    public bool gatherDeltaTimeAutomatically = true;
    protected float animationIncrement = 0.003f;
    // Use this for initialization
    void Start () {
        _weaponList = GetComponent<weaponL>();
        _meleeWeaponTrail = _weaponList.returnTrail();

    }
	
    public void Fx()
    {
        
        int temp = Random.Range(0, 2);
        if (temp == 1)
        {
         
        }  
    }
    void DisableFx()

    {
        _meleeWeaponTrail.Emit = false;
    }
    
    void ClearFx()
    {
        _weaponTrail.ClearTrail();
    }
    void RunAnimations()
    {
        if (t > 0)
        {
            // tempT grows by animationIncrement (0.003) until it reaches t, which is 0.033 by
            // default. That takes about eleven steps per call, and each Itterate is stamped
            // between Time.time - t and Time.time. If the trail time is not positive, the trail is
            // cleared instead.
            while (tempT < t)
            {
                tempT += animationIncrement;
                if (_weaponTrail.time > 0)
                {
                    _weaponTrail.Itterate(Time.time - t + tempT);
                }
                else
                {
                    _weaponTrail.ClearTrail();
                }
            }
            // Whatever overshoot is left past t is carried into the next call instead of being
            // lost.
            tempT -= t;
            if (_weaponTrail.time > 0)
            {
                _weaponTrail.UpdateTrail(Time.time, t);
            }
        }
    }
}
