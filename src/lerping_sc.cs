using UnityEngine;

public class lerping_sc : MonoBehaviour {

	public float speed;
	public Vector3 InitialPosition;
	// Use this for initialization
	void Start () {
		InitialPosition.x = transform.position.x;
		InitialPosition.y = transform.position.y;
	}

	// Update is called once per frame
	void Update () {
		// Moves toward half the screen width in pixels, read as a world x position; speed is a
		// fixed step each frame.
		transform.position = Vector3.MoveTowards (transform.position, new Vector2 (Screen.width / 2, transform.position.y), speed);
	}
}
