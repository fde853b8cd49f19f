/*
 * Runs one player's turn in a board game where a die roll moves a puck along Grid_sc.gridlist and
 * some cells send it to other cells. S_player_sc calls HandleTouch, HandleStriking, HandleMovement
 * and HandleColliding each frame according to plyer.playerProgress, and each handler moves that
 * shared state on: strike to striking, then movement (or waiting when a roll overshoots), then
 * colliding, then waiting. previousCount is the 1-based target cell and nextcount the 1-based cell
 * being walked to next, so both index gridlist minus one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class S_MyPlayer : MonoBehaviour {

	public GameObject myPuck;
	public GameObject dice;
	public Grid_generate Grid_sc;
	public S_player_sc plyer;
	public int nextcount = 1;
	public bool move = true;
	bool rotate;
	Vector3 diceangle;
	public int count, previousCount;
	public bool isPlayer;
	public bool player_start,isPlayable;
	public S_UI_Manager UI ;

	/// <summary>
	/// Human players (isPlayer) must click a collider tagged "Dice", while other players roll on
	/// the first call. Sound plays only when Getsound() returns 0. A roll starts the spin, picks
	/// the value through newangle (which already advances previousCount), and switches to striking
	/// so this method is not called again. It then starts dicestop to finish the roll.
	/// </summary>
	public void HandleTouch () {

		if (isPlayer == true) {
			if (Input.GetMouseButtonDown (0)) {
        UI.musicbtn.SetActive(false);
        UI.soundbtn.SetActive(false);

				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				RaycastHit[] hit;
				hit = Physics.RaycastAll (ray);
				for (int i = 0; i < hit.Length; i++) {
					if (hit[i].collider != null && hit[i].transform.gameObject.tag.Equals("Dice")) {
						if(prefrence_sc.Getsound()==0){
            if (UI.audioSource.isPlaying) {
							UI.audioSource.Stop ();
							UI.audioSource.PlayOneShot(UI.impact[1],0.5f);
						} else {
							UI.audioSource.PlayOneShot(UI.impact[1],0.5f);
						}
					}
						rotate = true;
						newangle ();
						plyer.playerProgress = S_player_sc.playerHandle.striking;
                        StartCoroutine(dicestop());
						// Stops at the first Dice hit so one click rolls once, even when the ray
						// hits several colliders.
						break;
					}
				}
			}
		} else {
			if(prefrence_sc.Getsound()==0){
   if (UI.audioSource.isPlaying) {
				UI.audioSource.Stop ();
				UI.audioSource.PlayOneShot(UI.impact[1],0.5f);
			} else {
				UI.audioSource.PlayOneShot(UI.impact[1],0.5f);
				}
			}
			rotate = true;
			newangle ();
			plyer.playerProgress = S_player_sc.playerHandle.striking;
            StartCoroutine(dicestop());
		}
	}
	/// <summary>
	/// Gives the die a new random orientation every frame until dicestop clears rotate after one
	/// second.
	/// </summary>
	public void HandleStriking () {
		if (rotate) {

			dice.transform.rotation = Random.rotation;
		}
	}

	/// <summary>
	/// Walks one cell at a time at 3 units per second. When the puck reaches cell nextcount, move
	/// is cleared and next() adds one after 0.1 s. Example: the puck sits on cell 5 with nextcount
	/// 6 and rolls 3, so previousCount is 8 and it walks 6, 7, 8.
	/// </summary>
	public void HandleMovement () {
		if (myPuck.transform.position != Grid_sc.gridlist[previousCount - 1].transform.position && move == true) {
			if(prefrence_sc.Getsound()==0 && !UI.audioSource.isPlaying){
		UI.audioSource.PlayOneShot(UI.impact[2],1f);
			}
				myPuck.transform.position = Vector3.MoveTowards(myPuck.transform.position, Grid_sc.gridlist[nextcount - 1].transform.position, Time.deltaTime * 3f);
				if (myPuck.transform.position == Grid_sc.gridlist[nextcount - 1].transform.position) {
					move = false;
					StartCoroutine (next ());
				}

		}
		// Reaching the target hands control to HandleColliding while next() is still pending, so
		// nextcount ends one past the landing cell.
		if (myPuck.transform.position == Grid_sc.gridlist[previousCount - 1].transform.position) {
			plyer.playerProgress = S_player_sc.playerHandle.colliding;

		}
	}
	/// <summary>
	/// move stays false during the pause, which keeps the branch above from starting another
	/// coroutine on the same cell.
	/// </summary>
	IEnumerator next () {
		yield return new WaitForSeconds (.1f);
		nextcount++;
		move = true;

	}


	/// <summary>
	/// Compares the puck with fixed gridlist indexes, which are 0-based, so index 3 is cell 4 and
	/// sends the puck to cell 35. Upward jumps play impact[3] and downward ones impact[4]. Both
	/// counters are set to the destination, and the puck then slides straight there instead of
	/// walking cell by cell.
	/// </summary>
	public void HandleColliding () {
   if (myPuck.transform.position == Grid_sc.gridlist[3].transform.position) {
			if(prefrence_sc.Getsound()==0)
				UI.audioSource.PlayOneShot(UI.impact[3],0.5f);
			previousCount = 35;
			nextcount = 35;
		}
		else if (myPuck.transform.position == Grid_sc.gridlist[22].transform.position) {
			if(prefrence_sc.Getsound()==0)
				UI.audioSource.PlayOneShot(UI.impact[3],0.5f);
			previousCount = 43;
			nextcount = 43;

		}
		else if (myPuck.transform.position == Grid_sc.gridlist[31].transform.position) {
			if(prefrence_sc.Getsound()==0)
				UI.audioSource.PlayOneShot(UI.impact[3],0.5f);
			previousCount = 67;
			nextcount = 67;

		}
		else if (myPuck.transform.position == Grid_sc.gridlist[40].transform.position) {
			if(prefrence_sc.Getsound()==0)
				UI.audioSource.PlayOneShot(UI.impact[3],0.5f);
			previousCount = 62;
			nextcount = 62;

		}
		else if (myPuck.transform.position == Grid_sc.gridlist[70].transform.position) {
			if(prefrence_sc.Getsound()==0)
				UI.audioSource.PlayOneShot(UI.impact[3],0.5f);
			previousCount = 91;
			nextcount = 91;

		}
		else if (myPuck.transform.position == Grid_sc.gridlist[75].transform.position) {
			if(prefrence_sc.Getsound()==0)
				UI.audioSource.PlayOneShot(UI.impact[3],0.5f);
			previousCount = 95;
			nextcount = 95;

		}

		else if (myPuck.transform.position == Grid_sc.gridlist[91].transform.position) {
			if(prefrence_sc.Getsound()==0)
				UI.audioSource.PlayOneShot(UI.impact[4],0.5f);
			previousCount = 54;
			nextcount = 54;

		}
		else if (myPuck.transform.position == Grid_sc.gridlist[98].transform.position) {
			if(prefrence_sc.Getsound()==0)
				UI.audioSource.PlayOneShot(UI.impact[4],0.5f);
			previousCount = 12;
			nextcount = 12;

		}
		else if (myPuck.transform.position == Grid_sc.gridlist[25].transform.position) {
			if(prefrence_sc.Getsound()==0)
				UI.audioSource.PlayOneShot(UI.impact[4],0.5f);
			previousCount = 10;
			nextcount = 10;

		}
		else if (myPuck.transform.position == Grid_sc.gridlist[30].transform.position) {
			if(prefrence_sc.Getsound()==0)
				UI.audioSource.PlayOneShot(UI.impact[4],0.5f);
			previousCount = 7;
			nextcount = 7;

		}
		else if (myPuck.transform.position == Grid_sc.gridlist[35].transform.position) {
			if(prefrence_sc.Getsound()==0)
				UI.audioSource.PlayOneShot(UI.impact[4],0.5f);
			previousCount = 2;
			nextcount = 2;

		}
		else if (myPuck.transform.position == Grid_sc.gridlist[58].transform.position) {
			if(prefrence_sc.Getsound()==0)
				UI.audioSource.PlayOneShot(UI.impact[4],0.5f);
			previousCount = 20;
			nextcount = 20;

		}
		else if (myPuck.transform.position == Grid_sc.gridlist[71].transform.position) {
			if(prefrence_sc.Getsound()==0)
				UI.audioSource.PlayOneShot(UI.impact[4],0.5f);
			previousCount = 33;
			nextcount = 33;

		}
		else if (myPuck.transform.position == Grid_sc.gridlist[78].transform.position) {
			if(prefrence_sc.Getsound()==0)
				UI.audioSource.PlayOneShot(UI.impact[4],0.5f);
			previousCount = 45;
			nextcount = 45;

		}

		// With no jump, previousCount is the current cell and this line is a no-op, so the check
		// below passes at once.
		myPuck.transform.position = Vector3.MoveTowards(myPuck.transform.position, Grid_sc.gridlist[previousCount - 1].transform.position, Time.deltaTime * 3f);

		if (myPuck.transform.position == Grid_sc.gridlist[previousCount - 1].transform.position) {
			// Landing exactly on cell 100 wins, because dicestop never lets previousCount go above
			// 100.
			if (previousCount == 100) {
				UI.winPlayer();
			}
			plyer.playerProgress = S_player_sc.playerHandle.waiting;
		}
	}



	/// <summary>
	/// Random.Range with int bounds (1, 7) returns 1 to 6. diceangle holds the Euler angles that
	/// show that face, and count keeps the value for dicestop.
	/// </summary>
	void newangle () {
		var number = Random.Range (1, 7);
		switch (number) {
      case 1:
        diceangle.x = 180;
        diceangle.y = 0;
        diceangle.z = 0;
				count = 1;
        break;
      case 2:
        diceangle.x = 0;
        diceangle.y = 0;
        diceangle.z = 0;
				count = 2;
        break;

      case 3:
        diceangle.x = 90;
        diceangle.y = 90;
        diceangle.z = 0;
				count = 3;
        break;

      case 4:
        diceangle.x = 90;
        diceangle.y = 0;
        diceangle.z = 0;
				count = 4;
        break;

      case 5:
        diceangle.x = 0;
        diceangle.y = 270;
        diceangle.z = 0;
				count = 5;
        break;

      case 6:
        diceangle.x = 270;
        diceangle.y = 0;
        diceangle.z = 0;
				count = 6;
        break;
		case 7:
        diceangle.x = 0;
        diceangle.y = 0;
        diceangle.z = 0;
				count = 2;
        break;
    }
		// The target advances as soon as the roll is chosen, before the die stops, so dicestop can
		// check the total.
		previousCount+= count;

	}

  /// <summary>
  /// Spins for one second, then shows the chosen face, then waits 0.7 s more. A target past 100
  /// undoes the roll and passes the turn: for example, 97 plus 5 is 102, which goes back to 97.
  /// </summary>
  IEnumerator dicestop () {
	yield return new WaitForSeconds (1f); //1 second delay
		rotate = false;
	dice.transform.eulerAngles = diceangle;
	yield return new WaitForSeconds (.7f);
    if (previousCount > 100)
    {
      previousCount -= count;
      plyer.playerProgress = S_player_sc.playerHandle.waiting;
    }
    else
    {
      plyer.playerProgress = S_player_sc.playerHandle.movement;
    }
}

}
