/*
 * Eases the camera toward a mount transform each frame, covering a tenth of the remaining gap per
 * frame by default, so a 10 unit gap becomes 9 and then 8.1. The UINumber preference picks mount 1
 * or 2 at start; other values keep the mount set in the inspector.
 */
using UnityEngine;

public class Flying_Camera : MonoBehaviour {
	public Transform currentMount ;
	public int currentTarget;
	public Transform[] alltarget;
	public float speedFactor = 0.1f;
	// Use this for initialization
	void Start () {
	currentTarget = PlayerPrefs.GetInt("UINumber");
		if (currentTarget == 1) {
			currentMount = alltarget[1];
		}
		else if (currentTarget == 2) {
			currentMount = alltarget[2];
		}
	}
	
	
	void Update () {
		transform.position = Vector3.Lerp (transform.position , currentMount.position, speedFactor);
		transform.rotation = Quaternion.Slerp (transform.rotation , currentMount.rotation, speedFactor);
	}
	
	public void setMount (Transform newMount){
		Debug.Log (newMount.name);
		currentMount = newMount;
	}
}
