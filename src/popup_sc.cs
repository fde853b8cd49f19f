using UnityEngine;

/// <summary>
/// Grows the object from zero to maxScale once, with a small overshoot.
/// </summary>
public class popup_sc : MonoBehaviour
{
	public float maxScale;
	float angle;
	// Use this for initialization
	void Start ()
	{
		transform.localScale = new Vector3 (0, 0, 0);
	}

	// Update is called once per frame
	void Update ()
	{
		// Sin of 0..90 degrees rises 0..1, so scale goes 0.8x to 1.2x; at 7 degrees a frame this
		// takes 13 frames and stops on about 1.2x.
		if (angle < 90) {
			angle += 7;
			var scale = Mathf.Sin (angle * Mathf.Deg2Rad) * 0.4f;
			transform.localScale = new Vector3 ((scale + 0.8f) * maxScale, (scale + 0.8f) * maxScale, (scale + 0.8f) * maxScale);
         }
	}
}
