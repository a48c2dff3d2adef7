/*
 * Pulses uniform scale as midScale times ratio to the power sin(time*rate), so midScale 1 and
 * ratio 2 swing between 0.5 and 2.
 */
using UnityEngine;

public class SC_Siny : MonoBehaviour
{

	public float rate;
	public float midScale;
	public float ratio;
	Vector3 scale;

	void Update()
	{		
		float scaleFactor = midScale * Mathf.Pow(ratio, Mathf.Sin(Time.time * rate));
		scale = scaleFactor * Vector3.one;

		transform.localScale = scale;
	}
}
