/*
 * Spawns a row or an arc of coin prefabs from this object's transform when the scene starts.
 * Straight rows go under a new sibling parent. If anim is set, their animators start one by one
 * 0.2 s apart before this object deactivates. Arcs are parented to this object and left as they
 * are.
 */
using UnityEngine;
using System.Collections;

public class CoidInstance : MonoBehaviour {
	
	public GameObject coinPrefab;
	public int totalCoin;
	public float distance ;
	GameObject coinClone;
	GameObject[] coinChilds;
	public bool anim = false;
	public int angle=20;
	public float radius=2;
	public bool curve = false;
	int offsetAngle = 0;
	int currentCoint = 0;
	// Use this for initialization
	void Start () {
		if (curve) {
			LoadCoinInCurve();		
		}
		else {
	LoadCoinStrait ();		
		}
	}

	/// <summary>
	/// Enables one coin animator every 0.2 s in array order; each run starts the next until the
	/// last coin, then disables this object.
	/// </summary>
	IEnumerator animationDelay() {
		yield return new WaitForSeconds (0.2f);
		coinChilds [currentCoint].transform.GetChild (0).gameObject.GetComponent<Animator> ().enabled = true;
		currentCoint++;
		if ( currentCoint < coinChilds.Length){
			StartCoroutine (animationDelay());
		}
		else {
			this.gameObject.SetActive (false);
		}
	}
	
	
	void LoadCoinInCurve () {
		Vector3 center = transform.position;
		for (int i=0; i < totalCoin; i++){
			GameObject coinClone;
			// Coin i sits i*angle degrees round the circle, offset by this object's yaw: with
			// angle 20 and yaw 90, coin 2 is at 130 degrees.
			int a =  i * angle + Mathf.FloorToInt (transform.eulerAngles.y);
			Vector3 coinPosition = PointOnCircle(center, radius, a);
			coinClone = Instantiate (coinPrefab, coinPosition, Quaternion.identity) as GameObject;
			coinClone.transform.LookAt(transform);
			coinClone.transform.eulerAngles = new Vector3 (coinClone.transform.eulerAngles.x,coinClone.transform.eulerAngles.y+90,coinClone.transform.eulerAngles.z);
			coinClone.transform.parent = transform;
		}

	}


	/// <summary>
	/// Angle 0 gives a point radius units along +z from center and 90 gives +x; the height stays at
	/// center's.
	/// </summary>
	Vector3 PointOnCircle ( Vector3 center ,   float _radius,   int a  )   {
		 Vector3 pos;
		pos.x = center.x + _radius * Mathf.Sin(a * Mathf.Deg2Rad);
		pos.y = center.y;
		pos.z = center.z + _radius * Mathf.Cos(a * Mathf.Deg2Rad);
		return pos;
	}

	void LoadCoinStrait () {
		coinChilds = new GameObject[totalCoin];
		// Coins hang from a new sibling, so they stay when this object is disabled; this
		// object needs a parent.
		GameObject coinParent = new GameObject();
		coinParent.transform.parent = transform.parent.transform;
		coinParent.transform.position=transform.position;
		for (int j=0;j < totalCoin; j++){
			coinClone = Instantiate(coinPrefab,coinPrefab.transform.localPosition,Quaternion.identity)as GameObject;
			// Coins step along world z by distance, so distance 1.5 gives offsets 0, 1.5, 3 and
			// 4.5 for four coins. The parent's rotation is applied afterwards, so the row turns
			// about the first coin.
			coinClone.transform.position=new Vector3(transform.position.x,transform.position.y,transform.position.z+distance*j);
			coinClone.SetActive(true);
			if(anim){
				coinClone.transform.GetChild(0).gameObject.GetComponent<Animator> ().enabled=false;
			}
			coinChilds[j]=coinClone;
			coinClone.transform.parent=coinParent.transform;
		}
		coinParent.transform.localRotation = transform.localRotation;
		if(anim){
			// This object stays active until the staggered animations finish, since deactivating
			// it would stop the coroutine.
			StartCoroutine (animationDelay());
		}
		else {
			this.gameObject.SetActive (false);
		}
	}



}
