// Stand-in for the weapon-trail library (an asset-store library), not its code: only the members
// the scripts call. Nothing is drawn; the trail keeps its points for time seconds.
using System.Collections.Generic;
using UnityEngine;

public class MeleeWeaponTrail : MonoBehaviour
{
    public bool Emit = true;
}

public class WeaponTrail : MonoBehaviour
{
    public float time = 0.3f;
    readonly List<(Vector3 point, float at)> points = new List<(Vector3, float)>();

    /// <summary>Adds the weapon's point at the given time.</summary>
    public void Itterate(float itterateTime) => points.Add((transform.position, itterateTime));

    /// <summary>Drops the points older than time seconds.</summary>
    public void UpdateTrail(float currentTime, float deltaTime) => points.RemoveAll(p => p.at < currentTime - time);

    public void ClearTrail() => points.Clear();
}
