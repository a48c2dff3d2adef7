/*
 * Gives the object a random local rotation at start. Each axis angle of 0 to 360 degrees is
 * multiplied by rotation, so the default forward randomises only z.
 */
using UnityEngine;

public class SC_RandomDirection : MonoBehaviour
{
    Vector3 direction;

	public Vector3 rotation = Vector3.forward;

	void Start () 
	{
        direction.x = Random.Range(0f, 360f);
		direction.y = Random.Range(0f, 360f);
		direction.z = Random.Range(0f, 360f);

		direction.Scale(rotation);

		transform.localEulerAngles = direction;
	}


}
