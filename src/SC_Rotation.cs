/*
 * Turns the object by speed degrees each physics step while isRotating is set; at the default 50
 * steps a second, up spins 50 degrees a second.
 */
using UnityEngine;

public class SC_Rotation : MonoBehaviour
{

	public Vector3 speed = Vector3.up;

	public bool isRotating = true;

    void FixedUpdate()
	{
		if (isRotating)
		{
			transform.Rotate(speed);
		}
		else
		{
			transform.Rotate(new Vector3(0f,0f,0f));
		}
	}

}
