/*
 * Static wrappers over PlayerPrefs for a token string and for sound and music settings, with every
 * setter saving to disk at once.
 */
using UnityEngine;

public class prefrence_sc
{
	public static void setfbtoken (string fbtoken)
	{
		PlayerPrefs.SetString ("fbtoken", fbtoken);
		PlayerPrefs.Save ();
	}
	public static string getfbtoken ()
	{
		return PlayerPrefs.GetString ("fbtoken");
	}
    
		public static void Setsound (int soundtoken)
    {
      PlayerPrefs.SetInt ("soundtoken",soundtoken);
		PlayerPrefs.Save ();
    }
		/// <summary>
		/// PlayerPrefs.GetInt returns 0 for a missing key, so callers that treat 0 as sound-on play
		/// sound by default.
		/// </summary>
		public static int Getsound ()
    {
      return PlayerPrefs.GetInt ("soundtoken");
    }
		public static void SetMusic (int musictoken)
    {
      PlayerPrefs.SetInt ("musictoken",musictoken);
		PlayerPrefs.Save ();
    }
		public static int GetMusic ()
    {
      return PlayerPrefs.GetInt ("musictoken");
    }

}
