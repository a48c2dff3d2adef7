using UnityEngine;

/// <summary>
/// On-screen car controls; GamePlay hands it the spawned car's input.
/// </summary>
public class MobileInput : MonoBehaviour {

	public EVP.VehicleStandardInput vehicleInput;
}
