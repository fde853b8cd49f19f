/*
 * Turn controller for MyPlayer seats, using the same polling cycle plus a thinking state. Before
 * passing the turn it clears the seat's per-turn overlap counters and the selected puck's
 * checkOverlap flag. It then moves the shared dice to dicePos for the next playable seat and
 * highlights that seat's avatar. Seats that are not playable are passed over one frame at a time,
 * with the state kept at waiting.
 */
using UnityEngine;

public class player_sc : MonoBehaviour
{
	enum playertype
	{
		yellow,
		blue,
		red,
		green
	};
	playertype playerTurn;
	public enum playerHandle
	{
		strike,
		striking,
    thinking,
    colliding,
    movement,
    waiting  
  };
  public playerHandle playerProgress;
  public GameObject grid;
  public MyPlayer[] Players;
  public UI_Manager ui_sc;
  public int passindex;
  public Vector3[] dicePos;
  public GameObject [] playersAvatar;
  public GameObject dice;
  int MaxPlayer = 4;
  public int startingPlayer;
  int prev = 1;

  // Use this for initialization

  void Start ()
  {  
    // Runs before playerTurn is set so the dice and highlight sit on the starting seat from the
    // first frame.
    setPlayerVisibility(startingPlayer);
    playerTurn = (playertype)startingPlayer;
    playerProgress = playerHandle.strike;
  }
  void Handle_player(int index) {
    passindex = index;
    switch (playerProgress) {
      case playerHandle.strike:
        Players[index].HandleTouch();
        break;
      case playerHandle.striking:
        Players[index].HandleStriking();
        break;
      case playerHandle.thinking:
        Players[index].thinking();
        break;
      case playerHandle.movement:
        Players[index].HandleMovement();
        break;
      case playerHandle.colliding:
        Players[index].handleColliding();
        break;
      case playerHandle.waiting:
        // Clears the per-turn counters so the next turn of this seat starts from zero.
        Players[index].isAvailable =0;
        Players[index].overlapcount =0;
        // selectedPuck may be null when no puck was chosen this turn.
        if(Players[index].selectedPuck != null ){
          Players[index].selectedPuck.GetComponent<puck>().checkOverlap =false ; 
        }
        int i = index + 1;
        i %= MaxPlayer;
        if (Players[i].isPlayable == false) {
          playerTurn = (playertype)i;
          playerProgress = playerHandle.waiting;
        }
        else {
          playerTurn = (playertype)i;
          setPlayerVisibility(i);
          playerProgress = playerHandle.strike;
        }
        break;
      }
  }
	// Update is called once per frame
	void Update () {
  switch (playerTurn) {
      case playertype.yellow:
        Handle_player(0);
       break;
      case playertype.blue:
        Handle_player(1);
        break;

      case playertype.red:
        Handle_player(2);
        break;

      case playertype.green:
        Handle_player(3);
        break;
    }
  }
  public void setPlayerVisibility(int index) {
    dice.transform.position = dicePos[index];
      if (prev != -1)
      {
          playersAvatar[prev].transform.GetChild(0).GetComponent<SpriteRenderer>().color = Color.gray;
          playersAvatar[prev].transform.GetChild(0).GetComponent<rotate_sc>().enabled = false;
          playersAvatar[prev].transform.GetChild(1).gameObject.SetActive(false);
          playersAvatar[prev].transform.GetChild(3).gameObject.SetActive(false);
      }
      prev = index; 
      playersAvatar[index].transform.GetChild(0).GetComponent<SpriteRenderer>().color = Color.white;
      playersAvatar[prev].transform.GetChild(0).GetComponent<rotate_sc>().enabled = true;
      playersAvatar[index].transform.GetChild(1).gameObject.SetActive(true);
      playersAvatar[index].transform.GetChild(3).gameObject.SetActive(true);
    }
}
