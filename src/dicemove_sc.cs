/*
 * Rolls a die on a mouse click. For one second the object spins to a new random rotation every
 * frame, and then it snaps to a fixed orientation chosen for a random face. That face's number is
 * left in count. Awake publishes the component through a static field so other code can read it.
 */
using UnityEngine;
using System.Collections;

public class dicemove_sc : MonoBehaviour {

	bool rotate;
	private Vector3 diceangle;
	public int count;

	/// <summary>
	/// Only the most recently awakened instance is kept here.
	/// </summary>
	public static dicemove_sc instance_dice_sc;

	// Use this for initialization
	void Awake ()
	{
		instance_dice_sc = this;
	}

	IEnumerator dicestop()
	{
		yield return new WaitForSeconds (1f);
		rotate = false;
		transform.eulerAngles = diceangle;
		Debug.Log (transform.eulerAngles);
	}

	void dicerotate()
	{
		// The !rotate check ignores clicks during a spin, so a second roll cannot start before
		// dicestop ends the first.
		if (Input.GetMouseButtonDown (0) && !rotate) {
			rotate = true;
			newangle ();
			StartCoroutine (dicestop ());
				
		}
	}

	void newangle()
	{

		// The integer Range excludes its upper bound, giving faces 1 to 6. Each face maps to fixed
		// Euler angles; face 4, for example, is 180 degrees about x.
		switch (Random.Range (1, 7)) {
		case 1:
			diceangle.x = 0;
			diceangle.y = 0;
			diceangle.z = 0;
			count = 1;
			break;
		case 2:
			diceangle.x = 90;
			diceangle.y = 90;
			diceangle.z = 0;
			count = 2;
			break;

		case 3:
			diceangle.x = 0;
			diceangle.y = 270;
			diceangle.z = 0;
			count = 3;
			break;

		case 4:
			diceangle.x = 180;
			diceangle.y = 0;
			diceangle.z = 0;
			count = 4;
			break;

		case 5:
			diceangle.x = 90;
			diceangle.y = 0;
			diceangle.z = 0;
			count = 5;
			break;

		case 6:
			diceangle.x = 270;
			diceangle.y = 0;
			diceangle.z = 0;
			count = 6;
			break;

		}


	}
	// Update is called once per frame
	void Update () {
		 


		if (rotate) {
			// Each spinning frame overwrites the rotation, and dicestop replaces it with diceangle
			// once the second has passed.
			transform.rotation = Random.rotation;
		}

		 

		dicerotate ();

	}
}
