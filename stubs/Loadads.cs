// Stand-in for the app's ad service, not the ads themselves: GameOver logs that an interstitial
// ad would show.
using UnityEngine;

public class Loadads
{
    public static void GameOver()
    {
        Debug.Log("Loadads.GameOver: an interstitial ad would show");
    }
}
