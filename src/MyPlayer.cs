using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One seat in the race game: rolls the dice, picks a puck that can move, walks it square by square
/// along grid child 0, then brings it in or captures, and hands on the turn. Grid child 0 holds the
/// track, squares 0 to 51, and after it the home columns, six squares a colour, each ending on its
/// pucks' endHome.
/// </summary>
public class MyPlayer : MonoBehaviour {

	public GameObject[] pucks;
	public GameObject grid;
	public player_sc plyer;
	public GameObject selectedPuck;
	public new Text name;
	public bool isPlayer, isPlayable;
	public int count, isAvailable, overlapcount, openPuckCount;
	bool rotate, move = true;
	Vector3 diceangle;
	/// <summary>
	/// The dice's angles for the faces 1 to 6, as S_MyPlayer sets them.
	/// </summary>
	static readonly Vector3[] faces = {
		new Vector3 (180, 0, 0), new Vector3 (0, 0, 0), new Vector3 (90, 90, 0),
		new Vector3 (90, 0, 0), new Vector3 (0, 270, 0), new Vector3 (270, 0, 0)
	};

	void PlaySound (int clip, float volume) {
		if (prefrence_sc.Getsound () == 0) {
			plyer.ui_sc.audioSource.PlayOneShot (plyer.ui_sc.impact[clip], volume);
		}
	}

	/// <summary>
	/// A computer rolls at once; a person's dice pulses until it is tapped (3D collider, tag Dice).
	/// </summary>
	public void HandleTouch () {
		if (isPlayer) {
			plyer.dice.GetComponent<dice> ().isOpenState = true;
			if (!Input.GetMouseButtonDown (0)) {
				return;
			}
			plyer.ui_sc.musicbtn.SetActive (false);
			plyer.ui_sc.soundbtn.SetActive (false);
			bool onDice = false;
			foreach (RaycastHit hit in Physics.RaycastAll (Camera.main.ScreenPointToRay (Input.mousePosition))) {
				onDice |= hit.collider != null && hit.transform.gameObject.tag.Equals ("Dice");
			}
			if (!onDice) {
				return;
			}
			plyer.dice.GetComponent<dice> ().isOpenState = false;
		}
		PlaySound (1, 0.5f);
		count = Random.Range (1, 7);
		diceangle = faces[count - 1];
		rotate = true;
		plyer.playerProgress = player_sc.playerHandle.striking;
		StartCoroutine (dicestop ());
	}

	public void HandleStriking () {
		if (rotate) {
			plyer.dice.transform.rotation = Random.rotation;
		}
	}

	IEnumerator dicestop () {
		yield return new WaitForSeconds (1f);
		rotate = false;
		plyer.dice.transform.eulerAngles = diceangle;
		yield return new WaitForSeconds (.7f);
		plyer.playerProgress = player_sc.playerHandle.thinking;
	}

	/// <summary>
	/// A puck in the base moves only on a 6; one out moves when the count keeps it within endHome,
	/// the rule puck pulses by.
	/// </summary>
	List<puck> Movable () {
		var movable = new List<puck> ();
		foreach (GameObject g in pucks) {
			if (g == null) {
				continue;
			}
			puck p = g.GetComponent<puck> ();
			if (!p.isIn && !p.isReset && (p.isOpen ? p.previousCount + count <= p.endHome : count == 6)) {
				movable.Add (p);
			}
		}
		return movable;
	}

	/// <summary>
	/// The first call of a turn counts the movable pucks in isAvailable and passes the turn when
	/// there are none. A computer takes the first of them; a person's pulse until one is tapped.
	/// </summary>
	public void thinking () {
		List<puck> movable = Movable ();
		if (isAvailable == 0) {
			isAvailable = movable.Count;
			if (isAvailable == 0) {
				plyer.playerProgress = player_sc.playerHandle.waiting;
				return;
			}
			if (isPlayer) {
				foreach (puck p in movable) {
					p.count = count;
					p.isAnimated = p.isOpen;
					p.isOpenState = !p.isOpen;
				}
			}
		}
		puck chosen = isPlayer ? null : movable[0];
		if (isPlayer && Input.GetMouseButtonDown (0)) {
			foreach (Collider2D c in Physics2D.OverlapPointAll (Camera.main.ScreenToWorldPoint (Input.mousePosition))) {
				if (movable.Contains (c.GetComponent<puck> ())) {
					chosen = c.GetComponent<puck> ();
				}
			}
		}
		if (chosen == null) {
			return;
		}
		foreach (puck p in movable) {
			p.isAnimated = p.isOpenState = false;
		}
		selectedPuck = chosen.gameObject;
		// A 6 brings a puck out onto its startIndex square, where previousCount already points.
		if (chosen.isOpen) {
			chosen.remainingNo = count;
		} else {
			chosen.isOpen = true;
			chosen.remainingNo = 0;
			openPuckCount++;
		}
		move = true;
		plyer.playerProgress = player_sc.playerHandle.movement;
	}

	/// <summary>
	/// Walks selectedPuck to its next square, pausing on each; at its endIndex a puck turns into its
	/// home column.
	/// </summary>
	public void HandleMovement () {
		puck p = selectedPuck.GetComponent<puck> ();
		if (!move) {
			return;
		}
		Vector3 target = grid.transform.GetChild (0).GetChild (p.previousCount).position;
		if (selectedPuck.transform.position != target) {
			if (!plyer.ui_sc.audioSource.isPlaying) {
				PlaySound (2, 1f);
			}
			selectedPuck.transform.position = Vector3.MoveTowards (selectedPuck.transform.position, target, Time.deltaTime * 5f);
		} else if (p.remainingNo > 0) {
			p.previousCount = p.previousCount == p.endIndex ? p.endHome - 5 : p.previousCount >= 52 ? p.previousCount + 1 : (p.previousCount + 1) % 52;
			p.remainingNo--;
			move = false;
			StartCoroutine (next ());
		} else {
			plyer.playerProgress = player_sc.playerHandle.colliding;
		}
	}

	IEnumerator next () {
		yield return new WaitForSeconds (.1f);
		move = true;
	}

	/// <summary>
	/// Checked once a landing: a puck on endHome is in, and other seats' pucks on a track square
	/// other than the four start squares are captured; either gives another roll, as a 6 does. A
	/// seat whose fourth puck is in has won and leaves the turn order.
	/// </summary>
	public void handleColliding () {
		puck p = selectedPuck.GetComponent<puck> ();
		bool again = count == 6;
		if (!p.checkOverlap) {
			p.checkOverlap = true;
			if (p.previousCount == p.endHome) {
				p.isIn = true;
				again = true;
				PlaySound (3, 0.5f);
				int inCount = 0;
				foreach (GameObject g in pucks) {
					if (g == null || g.GetComponent<puck> ().isIn) {
						inCount++;
					}
				}
				if (inCount == pucks.Length) {
					isPlayable = false;
					name.text += " won";
					again = false;
				}
			}
			foreach (MyPlayer other in plyer.Players) {
				foreach (GameObject g in other.pucks) {
					if (g == null) {
						continue;
					}
					puck q = g.GetComponent<puck> ();
					if (q == p || !q.isOpen || q.isIn || q.previousCount != p.previousCount) {
						continue;
					}
					// The start squares 0, 13, 26 and 39 are safe; home squares are a seat's own.
					if (other != this && p.previousCount < 52 && p.previousCount % 13 != 0) {
						q.nextcount = q.previousCount;
						q.isReset = true;
						q.reset ();
						again = true;
						PlaySound (4, 0.5f);
					} else {
						overlapcount++;
					}
				}
			}
		}
		if (again) {
			isAvailable = 0;
			overlapcount = 0;
			p.checkOverlap = false;
			plyer.playerProgress = player_sc.playerHandle.strike;
		} else {
			plyer.playerProgress = player_sc.playerHandle.waiting;
		}
	}
}
