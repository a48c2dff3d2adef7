// Stand-in for the torch asset (an asset-store package), not its code: the light's intensity, up to
// its maximum. Nothing is lit.
using UnityEngine;

public class Torchelight : MonoBehaviour
{
    public float IntensityLight = 1f;
    public float MaxLightIntensity = 1f;
}
