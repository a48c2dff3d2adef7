/*
 * Moves the object along its own forward axis at moveSpeed units per second once FireProjectile is
 * called; the stored target does not steer it here.
 */
using UnityEngine;

public class SC_Projectile : MonoBehaviour 
{
	[Header ("Config")]
	public bool    		isMoving;
	[HideInInspector]
	public Transform 	target;

	public float   		moveSpeed 		 = 5f;

	private void Update ()
	{
		if (isMoving) 
		{
			transform.position += transform.forward * moveSpeed * Time.deltaTime;
		}

	}

	public void FireProjectile (Transform target) 
	{
		this.target = target;
		isMoving = true;
	}
}
