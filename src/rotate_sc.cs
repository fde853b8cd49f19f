/*
 * Pulses the object's scale every frame between 0.8 and 1.2 times maxScale along a sine of an
 * angle that advances 5 degrees per frame, so the speed depends on frame rate.
 */
using UnityEngine;

public class rotate_sc : MonoBehaviour
{
	float angle;
	public float maxScale = 1f;

	// Update is called once per frame
	void Update ()
	{
		angle += 5;
		if (angle > 180) {
			angle %= 180;
		}
		var scale = Mathf.Sin (angle * Mathf.Deg2Rad) * 0.4f; 
		transform.localScale = new Vector3 ((scale + .8f) * maxScale, (scale + .8f) * maxScale, (scale + .8f) * maxScale);

	}
}
