using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Menu side of the snakes and ladders scene: the setting buttons, the sounds S_MyPlayer plays
/// (impact 1 dice, 2 step, 3 ladder, 4 snake) and the win popup.
/// </summary>
public class S_UI_Manager : MonoBehaviour
{
	public GameObject musicbtn;
	public GameObject soundbtn;
	public AudioSource audioSource;
	public AudioClip[] impact;
	public S_player_sc plyer;
	public GameObject winpopup;
	public Text wintext;

	/// <summary>
	/// Called by the seat that landed on square 100: no more turns, and the popup names that seat
	/// by its tag, as the turn label does.
	/// </summary>
	public void winPlayer ()
	{
		plyer.enabled = false;
		wintext.text = plyer.Players[plyer.passindex].tag + " wins";
		winpopup.SetActive(true);
	}
}
