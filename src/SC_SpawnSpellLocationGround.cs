/*
 * Spawns the spell prefab at a raycast hit's x and z, keeping the prefab's own height, and parents
 * it to this object while keeping that world position.
 */
using UnityEngine;

public class SC_SpawnSpellLocationGround : MonoBehaviour {

	
	[Header ("Prefabs")]
    public GameObject 	   	spellPrefab;

	// Instantiate spell
    public void SpawnSpell(RaycastHit hit)
    {
	    Vector3 spellPosition = new Vector3(hit.point.x, spellPrefab.transform.position.y, hit.point.z);
		GameObject spell = Instantiate (spellPrefab) as GameObject;
		spell.transform.position = spellPosition;
		spell.transform.parent = transform;
	}
}
