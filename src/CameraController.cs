/*
 * Switches between two cameras, the first of which follows the player's car; GamePlay points it at
 * the car and swaps cameras when the player leaves the car.
 */
using UnityEngine;
using EVP;
public class CameraController : MonoBehaviour {
	
	[SerializeField]
	private GameObject[] gameCamera;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void swapCamera () {
		if (gameCamera[0].activeSelf) {
			gameCamera[0].SetActive(false);
			gameCamera[1].SetActive(true);		
		}
		else {
			gameCamera[0].SetActive(true);
			gameCamera[1].SetActive(false);	
		}
	}

	public void carCamTarget (Transform t) {
		gameCamera[0].GetComponent<VehicleCameraController>().target = t;
		}
}
