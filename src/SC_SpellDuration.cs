/*
 * Destroys its object spellDuration seconds after it starts.
 */
using UnityEngine;

public class SC_SpellDuration : MonoBehaviour {

	[Header ("Config")]
	public float spellDuration;

	void Start () 
	{
		Destroy(gameObject, spellDuration);
	}

}
