// Stand-in for the weapon-trail library (an asset-store library), not its code: only the members
// the scripts call. Nothing is drawn, so the trail's points are not kept.
using UnityEngine;

public class MeleeWeaponTrail : MonoBehaviour
{
    public bool Emit = true;
}

public class WeaponTrail : MonoBehaviour
{
    public float time = 0.3f;
    public void Itterate(float itterateTime) { }
    public void UpdateTrail(float currentTime, float deltaTime) { }
    public void ClearTrail() { }
}
