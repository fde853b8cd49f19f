/*
 * Turn controller that calls the active S_MyPlayer handler each frame, chosen by the shared
 * playerProgress state that those handlers advance. When the state reaches waiting, the turn moves
 * to the next index modulo four. A seat that is not playable is given the turn still in waiting,
 * so it is passed over on the next frame. Playable seats get their avatar shown and the "turntext"
 * label updated.
 */
using UnityEngine;

public class S_player_sc : MonoBehaviour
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
  public S_MyPlayer[] Players;
  public int passindex;
  public GameObject[] playersAvatar;
  /// <summary>
  /// Players and playersAvatar must hold at least four entries, because turns wrap modulo this.
  /// </summary>
  int MaxPlayer = 4;
  /// <summary>
  /// Makes the first setPlayerVisibility call hide avatar 1 before it shows the starting one.
  /// </summary>
  int prev = 1;
  public int startingPlayer;
  // Use this for initialization
  void Start ()
  {
    setPlayerVisibility(startingPlayer);
    playerTurn = (playertype)startingPlayer;
    playerProgress = playerHandle.strike;

    grid.transform.Find("turntext").GetComponent<TextMesh>().text = Players[startingPlayer].tag +" turn";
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
      case playerHandle.movement:
        Players[index].HandleMovement();
        break;
      case playerHandle.colliding:
        Players[index].HandleColliding();
        break;
      case playerHandle.waiting:
        // Example: index 3 wraps to 0.
        int i = index + 1;
        i %= MaxPlayer;
        if (Players[i].isPlayable == false)
        {
          playerTurn = (playertype)i;
          playerProgress = playerHandle.waiting;
        }
        else
        {
          playerTurn = (playertype)i;
          setPlayerVisibility(i);
          grid.transform.Find("turntext").GetComponent<TextMesh>().text = Players[i].tag +" turn";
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
      /// <summary>
      /// Hides the avatar shown last, then shows the new one and remembers it.
      /// </summary>
      public void setPlayerVisibility (int index) {
          if (prev != -1) {
			playersAvatar[prev].gameObject.SetActive(false);

          }
          prev = index;
		playersAvatar[index].gameObject.SetActive(true);

      }
}
