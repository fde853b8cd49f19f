/*
 * Per-piece behaviour, with Update choosing one of three modes. When isIn is set, the piece
 * shrinks toward winPos and is destroyed there. When isReset is set, it walks backward along grid
 * child 0 to its home position. Otherwise, while selectable and while previousCount plus count
 * fits within endHome, it pulses in scale and uses its box collider, and at rest it uses its
 * circle collider. reset() restores the flags captured in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class puck : MonoBehaviour {
	public bool isAlive = true, isOpen, isAnimated, isOpenState, multidicenocheck;
	public float maxScale = 1f;
	public int previousCount;
	public int startIndex;
    public int endIndex;
	public int endHome;
	public int nextcount;
	public int remainingNo;
	bool canMove = true;
	public bool isHome;
	public bool player_start;
	public bool roundcomplete;
	BoxCollider2D boxCollider;
	public CircleCollider2D circleCollider;
  public new string tag;
	public bool checkOverlap;
  Vector3 previousPos ; 
	public bool isReset;
	public MyPlayer player;
	private bool initialIsHome;
	private bool initialPlayerStart;
	private bool initialRoundcomplete;
    public bool isIn;
    public Vector3 winPos;
	public int count;
	/// <summary>
	/// Restores the counters and the flags captured in Start and decrements player.openPuckCount.
	/// Moving the piece back is left to the isReset branch of Update.
	/// </summary>
	public void reset () {
		if (boxCollider != null) {
			boxCollider.enabled = false;
			circleCollider.enabled = true;
		}
		player.openPuckCount--;
		previousCount = startIndex;
		remainingNo = 0;
		isHome = initialIsHome;
		player_start = initialPlayerStart;
		roundcomplete = initialRoundcomplete;
		canMove = true;
	}


	// Use this for initialization
	void Start () {
        // The initial flags are stored here so reset() can restore them.
        boxCollider = GetComponent<BoxCollider2D>();
        circleCollider = GetComponent<CircleCollider2D>();
        if (boxCollider != null)
        {
          boxCollider.enabled = false;
          circleCollider.enabled = true;
        }
        previousCount = startIndex;
    nextcount = previousCount;
		previousPos = this.transform.position;
        initialIsHome = isHome;
        initialPlayerStart = player_start;
        initialRoundcomplete = roundcomplete;
	}
	/// <summary>
	/// Counts down one track cell and wraps from below 0 to 51, so the track holds children 0 to
	/// 51.
	/// </summary>
	IEnumerator NextMove () {
		yield return new WaitForSeconds (0.02f);
		nextcount--;
		if (nextcount < 0) {
			nextcount = 51;
		}
		canMove = true;
	}
	float angle;
	void Update () {
  // Returns early, so no other mode runs once the piece is heading to winPos.
  if(isIn){
            transform.position = Vector3.MoveTowards (transform.position, winPos, Time.deltaTime * 30);
            transform.localScale = Vector3.MoveTowards (transform.localScale, Vector3.one*0.5f, Time.deltaTime * 10);
            if (transform.position == winPos)
            {
                Destroy(this.gameObject);
            }
            return;
        }
        if (isReset) {
			// At the start cell, the piece heads straight for previousPos and stops stepping.
			if (nextcount == startIndex) {
				transform.position = Vector3.MoveTowards (transform.position, previousPos, Time.deltaTime * 30);
				canMove = false;
			}
			// Steps backward one cell each time a cell is reached, wrapping 0 to 51, until it is
			// on the startIndex cell.
			if ((transform.position != player.grid.transform.GetChild (0).transform.GetChild (startIndex).transform.position) && canMove) {
				transform.position = Vector3.MoveTowards (transform.position, player.grid.transform.GetChild (0).transform.GetChild (nextcount).transform.position, Time.deltaTime * 30);

				if (transform.position == player.grid.transform.GetChild (0).transform.GetChild (nextcount).transform.position) {
					nextcount--;
					if (nextcount < 0) {
						nextcount = 51;
					}
				}

			}
			isOpen = false;
			// The reset ends only when the piece is exactly back on the position captured in
			// Start.
			if (transform.position == previousPos) {
				isReset = false;
			}
		} else {
			if ((isOpen && isAnimated) || isOpenState) {
				// Pulses only when the move fits. Example: previousCount 50, count 4 and endHome
				// 56 gives 54, so it pulses. The box collider is used while pulsing and the circle
				// otherwise, and the null checks allow pieces with no BoxCollider2D.
				if ((previousCount + count) <= endHome) {
					if (boxCollider != null && boxCollider.enabled == false) {
						boxCollider.enabled = true;
					}
					if (boxCollider != null && circleCollider.enabled == true) {
						circleCollider.enabled = false;
					}
					// angle runs 0 to 175, so the sine runs 0 to 1 and the scale 0.8 to 1.2 times
					// maxScale. The z value of -0.2 lifts the piece off the board plane at 0.
					angle += 5;
					angle %= 180;
					var scale = Mathf.Sin (angle * Mathf.Deg2Rad) * 0.4f;

					transform.position = new Vector3 (transform.position.x, transform.position.y, -0.2f);
					transform.localScale = new Vector3 ((scale + 0.8f) * maxScale, (scale + 0.8f) * maxScale, (scale + 0.8f) * maxScale);
				} else {
					angle = 0;
					if (transform.position.z != 0f) {
						transform.position = new Vector3 (transform.position.x, transform.position.y, 0f);
					}
					transform.localScale = new Vector3 (maxScale, maxScale, maxScale);
					if (boxCollider != null && boxCollider.enabled == true) {
						boxCollider.enabled = false;
					}
					if (boxCollider != null && circleCollider.enabled == false) {
						circleCollider.enabled = true;
					}
				}
			} else {
				angle = 0;
				if (transform.position.z != 0f) {
					transform.position = new Vector3 (transform.position.x, transform.position.y, 0f);
				}
				transform.localScale = new Vector3 (maxScale, maxScale, maxScale);
				if (boxCollider != null && boxCollider.enabled == true) {
					boxCollider.enabled = false;
				}if (boxCollider != null && circleCollider.enabled == false) {
					circleCollider.enabled = true;
				}
			}
		}
	}
}
