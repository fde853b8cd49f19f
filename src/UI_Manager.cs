/*
 * Drives the menu flow of the game scene: a chain of panels (game selection, main screen, player
 * count, colour choice) leads to the board held by GM, and currentState records which panel is
 * showing so OnBackClick can step one panel back. A player count from onPlayerNo and a mode from
 * playWithAI or playOffline decide how onSelectColor fills the four seats of player_sc, after
 * which GM is switched on and time runs at normal speed. Sound and music settings persist through
 * prefrence_sc, where 0 means on, and the button handlers play impact[0] only while sound is on.
 * The rate, more-games and share buttons briefly unpause time so a coroutine can open an external
 * page or an Android share request, then pause again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class UI_Manager : MonoBehaviour
{
    /// <summary>
    /// Holds the player_sc component that onSelectColor configures; it stays inactive from Start
    /// until a game begins.
    /// </summary>
    public GameObject GM;

    public GameObject MainScreen;
    public GameObject playScreen;

    public GameObject colorChoose;
    public GameObject playerChoose;
    public GameObject loading;
    public GameObject exit_popup;
    public GameObject quitpanel;
    public GameObject fbpage;

    public GameObject Ludogridmanager;
    public GameObject BG;

    public GameObject userprofile;
    public GameObject selectgame;
    /// <summary>
    /// One entry per seat; index j is treated as the same seat as Players[j] and playersAvatar[j],
    /// and offline picks hide the chosen entry so it can't be taken twice.
    /// </summary>
    public GameObject[] colors;
   
    public Text colorText;
    public new Text name;
    public Image profilepicture;

    /// <summary>
    /// Set by playWithAI or playOffline and read by onSelectColor to choose between filling seats
    /// with bots or with local players.
    /// </summary>
    public bool isWithAI;
    /// <summary>
    /// Player count from onPlayerNo; 2, 3 and any other value lead to different seat layouts in
    /// onSelectColor.
    /// </summary>
    private int MaxPlayer;
    /// <summary>
    /// Number of seats taken so far in an offline game of more than two players; onPlayerNo resets
    /// it to zero.
    /// </summary>
    private int count=0;
    /// <summary>
    /// Only element 0 is played, as the click sound.
    /// </summary>
    public AudioClip[] impact;
    public AudioSource audioSource;
    public AudioSource bgmusic;

   /// <summary>
   /// Points at whichever panel is showing; OnBackClick compares it by reference against the panel
   /// fields, so it must hold one of them for Back to do anything.
   /// </summary>
   public GameObject currentState;

    public GameObject soundbtn;
    public GameObject musicbtn;
    public GameObject p3btn, p2btn, p4btn,aibtn,offlinebtn;
    /// <summary>
    /// Index 0 is the "on" sprite and index 1 the "off" sprite, matching a preference value of 0 or
    /// 1.
    /// </summary>
    public Sprite[] soundsprite;
    public Sprite[] musicsprite;
    public Sprite[] bgimage;
    string fbtoken;
    string subject = "Ludo classic star";
    string body = "https://play.google.com/store/apps/details?id=com.example.ludomaniastar&hl=en";
    /// <summary>
    /// fbLogin only clears this on its first call; later calls go through fbclick.
    /// </summary>
    public bool first = true;

    /// <summary>
    /// A music preference of 0 means on, so background music starts before Start sets up the
    /// panels.
    /// </summary>
    void Awake()
    {
        if(prefrence_sc.GetMusic()==0)
        {
            bgmusic.Play();
        }
    }

    void InitCallback()
    {
    }

    /// <summary>
    /// Jumps from the login page straight to the main screen and sets currentState to match, so
    /// Back then returns to the game selection.
    /// </summary>
    void fbclick()
    {
                currentState = MainScreen;
                loading.SetActive(false);
                fbpage.SetActive(false);
                MainScreen.SetActive(true);
                playerChoose.SetActive(false);
            }

    public void fbLogin()
    {
            if(first)
            {
            first = false;
        }
            else
            {
            fbclick();
        }
    }
    private void OnHideUnity(bool isGameShown)
    {
        if (!isGameShown)
        {
            // Pause the game - we will need to hide
            Time.timeScale = 0;
        }
        else
        {
            // Resume the game - we're getting focus again
            Time.timeScale = 1;
        }
    }
    /// <summary>
    /// Opens on the game selection panel with the board object inactive. Time is set to double
    /// speed here and goes back to 1 only when a game starts, the quit panel is closed or an
    /// external-link button runs.
    /// </summary>
    public void Start()
    {
       
        Time.timeScale = 2f;
        currentState = selectgame;
        selectgame.SetActive(true);
        GM.SetActive(false);        
        playScreen.SetActive(true);
        colorChoose.SetActive(false);
    }
    /// <summary>
    /// PlayClick and Guest both lead to the main screen; Guest also hides the login page.
    /// </summary>
    public void PlayClick()
    {
        if (prefrence_sc.Getsound() == 0)
        {
            audioSource.PlayOneShot(impact[0], 0.5f);
        }
        selectgame.SetActive(false);
        currentState = MainScreen;
        MainScreen.SetActive(true);     

    }
    /// <summary>
    /// Both load by build index, so they depend on the scene order in the build settings (0 and 1).
    /// </summary>
    public void LudoClick()
    {
        SceneManager.LoadScene(0);
    }
    public void Snakeclick()
    {
        SceneManager.LoadScene(1);

    }
    public void Guest()
    {
        if (prefrence_sc.Getsound() == 0)
        {
            audioSource.PlayOneShot(impact[0], 0.5f);
        }
            currentState = MainScreen;
            fbpage.SetActive(false);
            MainScreen.SetActive(true);
    }

    /// <summary>
    /// Time is unpaused first because WaitForSeconds counts scaled time; with timeScale at 0 the
    /// coroutine would never resume and the page would never open. After the page opens, time is
    /// set to 0, leaving the game paused on return.
    /// </summary>
    public void OnRateButtonClick()
    {
        Time.timeScale = 1;
        if (prefrence_sc.Getsound() == 0)
        {
            audioSource.PlayOneShot(impact[0], 0.5f);

        }
      
        StartCoroutine(rate());

        IEnumerator rate()
        {
            yield return new WaitForSeconds(0.1f);
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.ludomaniastar&hl=en");
            Time.timeScale = 0;

        }
    }

    /// <summary>
    /// Follows the same unpause, short wait, open and pause sequence as OnRateButtonClick.
    /// </summary>
    public void OnMoreGameClick()
    {
        Time.timeScale = 1;
        if (prefrence_sc.Getsound() == 0)
        {
            audioSource.PlayOneShot(impact[0], 0.5f);

        }

        StartCoroutine(moregames());

        IEnumerator moregames()
        {
            yield return new WaitForSeconds(0.1f);
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.breakfastrestaurant");
            Time.timeScale = 0;
        }

    }

    /// <summary>
    /// Uses the same timing as OnRateButtonClick, but sends a plain-text share request through
    /// Android instead of opening a page.
    /// </summary>
    public void OnShareClick()
    {
        Time.timeScale = 1;
        if (prefrence_sc.Getsound() == 0)
        {
            audioSource.PlayOneShot(impact[0], 0.5f);

        }


        StartCoroutine(share());

        IEnumerator share()
        {
            yield return new WaitForSeconds(0.1f);

            // Builds an ACTION_SEND intent carrying subject and body as EXTRA_SUBJECT and
            // EXTRA_TEXT, then starts it from the current Unity activity so the system can hand it
            // to a receiving app.
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
            intentObject.Call<AndroidJavaObject>("setType", "text/plain");
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("startActivity", intentObject);
            Time.timeScale = 0;
        }
    }


    public void FacebookInvite()
    {
    }


    /// <summary>
    /// Each press toggles the sound and music buttons independently. Before a button is shown, its
    /// sprite is refreshed from the saved preference so that it reflects the stored value.
    /// </summary>
    public void OnClicksetting()
    {
        if (prefrence_sc.Getsound() == 0)
        {
            audioSource.PlayOneShot(impact[0], 0.5f);

        }

        if (!soundbtn.activeSelf)
        {
            if (prefrence_sc.Getsound() == 0)
            {
                soundbtn.GetComponent<Image>().sprite = soundsprite[0];
            }
            else
            {
                soundbtn.GetComponent<Image>().sprite = soundsprite[1];
            }
            soundbtn.SetActive(true);
        }
        else soundbtn.SetActive(false);

        if (!musicbtn.activeSelf)
        {
            if (prefrence_sc.GetMusic() == 0)
            {
                musicbtn.GetComponent<Image>().sprite = musicsprite[0];
            }
            else
            {
                musicbtn.GetComponent<Image>().sprite = musicsprite[1];
            }
            musicbtn.SetActive(true);
        }
        else musicbtn.SetActive(false);

    }
    /// <summary>
    /// The click sound plays before sound is switched off, so turning sound off still gives one
    /// last click, while turning it on is silent.
    /// </summary>
    public void OnClickSound()
    {
        if (prefrence_sc.Getsound() == 0)
        {
            audioSource.PlayOneShot(impact[0], 0.5f);
            soundbtn.GetComponent<Image>().sprite = soundsprite[1];
            prefrence_sc.Setsound(1);

        }
        else
        {
            soundbtn.GetComponent<Image>().sprite = soundsprite[0];
            prefrence_sc.Setsound(0);

        }

    }

    /// <summary>
    /// The click sound follows the sound preference, not the music one. Stop and Play are guarded
    /// by isPlaying, so a toggle never restarts a track that is already playing.
    /// </summary>
    public void OnClickmusic()
    {
        if (prefrence_sc.Getsound() == 0)
        {
            audioSource.PlayOneShot(impact[0], 0.5f);

        }

        if (prefrence_sc.GetMusic() == 0)
        {
           
            if(bgmusic.isPlaying)
            {
                bgmusic.Stop();

            }
            musicbtn.GetComponent<Image>().sprite = musicsprite[1];
            prefrence_sc.SetMusic(1);

        }
        else
        {
            musicbtn.GetComponent<Image>().sprite = musicsprite[0];
            if (!bgmusic.isPlaying)
            {
                bgmusic.Play();
            }
            prefrence_sc.SetMusic(0);

        }
    }

    /// <summary>
    /// Marks an AI game, closes the settings buttons and moves to the player-count panel. Unlike
    /// playOffline, it leaves the visibility of p3btn unchanged.
    /// </summary>
    public void playWithAI()
    {
        if (prefrence_sc.Getsound() == 0)
        {
            audioSource.PlayOneShot(impact[0], 0.5f);
        }
        musicbtn.SetActive(false);
        soundbtn.SetActive(false);
        isWithAI = true;
        
        MainScreen.SetActive(false);
        playerChoose.SetActive(true);
        currentState = playerChoose;
    }
    public void playOffline()
    {
        if (prefrence_sc.Getsound() == 0)
        {
            audioSource.PlayOneShot(impact[0], 0.5f);
        }
        musicbtn.SetActive(false);
        soundbtn.SetActive(false);
        isWithAI = false;
       
        MainScreen.SetActive(false);
        playerChoose.SetActive(true);
       
        currentState = playerChoose;
        p3btn.SetActive(true);
    }

    /// <summary>
    /// index is the number of players and is stored in MaxPlayer; count is reset so a fresh round
    /// of colour picks starts at player 1.
    /// </summary>
    public void onPlayerNo(int index)
    {
        if (prefrence_sc.Getsound() == 0)
        {
            audioSource.PlayOneShot(impact[0], 0.5f);
        }
        musicbtn.SetActive(false);
        soundbtn.SetActive(false);
        MaxPlayer = index;
        count = 0;
        playerChoose.SetActive(false);
        colorChoose.SetActive(true);
        currentState = colorChoose;
        colorText.text = "Choose player 1 pick color";
    }

    /// <summary>
    /// index is the seat picked through its colour, 0 to 3; the modulo 4 arithmetic below walks
    /// round the four seats starting from it.
    /// </summary>
    public void onSelectColor(int index)
    {
        if (prefrence_sc.Getsound() == 0)
        {
            audioSource.PlayOneShot(impact[0], 0.5f);

        }
        musicbtn.SetActive(false);
        soundbtn.SetActive(false);
        if (isWithAI)
        {
            // In a two-player AI game the bot takes the opposite seat; for example, index 1 gives
            // (1 + 2) % 4 = 3.
            if (MaxPlayer == 2)
            {
                GM.GetComponent<player_sc>().Players[index].isPlayer = true;
                GM.GetComponent<player_sc>().Players[index].isPlayable = true;
                GM.GetComponent<player_sc>().Players[index].gameObject.SetActive(true);
                GM.GetComponent<player_sc>().playersAvatar[index].SetActive(true);
                // When the stored token equals fbtoken, the human seat shows the profile name and
                // picture and the profile panel is hidden; otherwise the seat is labelled User.
                if (prefrence_sc.getfbtoken().Equals(fbtoken))
                {
                    GM.GetComponent<player_sc>().Players[index].name.text = name.text;
                    GM.GetComponent<player_sc>().playersAvatar[index].gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = profilepicture.sprite;
                    userprofile.SetActive(false);
                }
                else
                {
                    GM.GetComponent<player_sc>().Players[index].name.text = "User";
                }
                int computerIndex = (index + 2) % 4;
                GM.GetComponent<player_sc>().Players[computerIndex].isPlayer = false;
                GM.GetComponent<player_sc>().Players[computerIndex].isPlayable = true;
                GM.GetComponent<player_sc>().Players[computerIndex].gameObject.SetActive(true);
                GM.GetComponent<player_sc>().playersAvatar[computerIndex].SetActive(true);
                GM.GetComponent<player_sc>().Players[computerIndex].name.text = "BOT";
                // The human seat always moves first, and GM is switched on only after every seat
                // has been written.
                GM.GetComponent<player_sc>().startingPlayer = index;
                GM.SetActive(true);
                Time.timeScale = 1;
                colorChoose.SetActive(false);
                playScreen.SetActive(true);
            }
            else if (MaxPlayer == 3)
            {
                GM.GetComponent<player_sc>().Players[index].isPlayer = true;
                GM.GetComponent<player_sc>().Players[index].isPlayable = true;
                GM.GetComponent<player_sc>().Players[index].gameObject.SetActive(true);
                GM.GetComponent<player_sc>().playersAvatar[index].SetActive(true);
                if (prefrence_sc.getfbtoken().Equals(fbtoken))
                {
                    GM.GetComponent<player_sc>().Players[index].name.text =  name.text;
                    GM.GetComponent<player_sc>().playersAvatar[index].gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = profilepicture.sprite;
                    userprofile.SetActive(false);
                }
                else
                {
                    GM.GetComponent<player_sc>().Players[index].name.text = "User";
                }

            
                int computerIndex = (index + 1) % 4;
                GM.GetComponent<player_sc>().Players[computerIndex].isPlayer = false;
                GM.GetComponent<player_sc>().Players[computerIndex].isPlayable = true;
                GM.GetComponent<player_sc>().Players[computerIndex].gameObject.SetActive(true);
                GM.GetComponent<player_sc>().playersAvatar[computerIndex].SetActive(true);
                GM.GetComponent<player_sc>().Players[computerIndex].name.text = "com2";
                int computerIndex2 = (index + 2) % 4;
                GM.GetComponent<player_sc>().Players[computerIndex2].isPlayer = false;
                GM.GetComponent<player_sc>().Players[computerIndex2].isPlayable = true;
                GM.GetComponent<player_sc>().Players[computerIndex2].gameObject.SetActive(true);
                GM.GetComponent<player_sc>().playersAvatar[computerIndex2].SetActive(true);
                GM.GetComponent<player_sc>().Players[computerIndex2].name.text = "com3";
                GM.GetComponent<player_sc>().startingPlayer = index;
                GM.SetActive(true);
                Time.timeScale = 1;
                colorChoose.SetActive(false);
                playScreen.SetActive(true);
            }
            else
            {
                GM.GetComponent<player_sc>().Players[index].isPlayer = true;
                GM.GetComponent<player_sc>().Players[index].isPlayable = true;
                GM.GetComponent<player_sc>().Players[index].gameObject.SetActive(true);
                GM.GetComponent<player_sc>().playersAvatar[index].SetActive(true);
                if (prefrence_sc.getfbtoken().Equals(fbtoken))
                {
                    GM.GetComponent<player_sc>().Players[index].name.text = name.text;
                    GM.GetComponent<player_sc>().playersAvatar[index].gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = profilepicture.sprite;
                    userprofile.SetActive(false);
                }
                else
                {
                    GM.GetComponent<player_sc>().Players[index].name.text = "User";
                }

                int computerIndex = (index + 1) % 4;
                GM.GetComponent<player_sc>().Players[computerIndex].isPlayer = false;
                GM.GetComponent<player_sc>().Players[computerIndex].isPlayable = true;
                GM.GetComponent<player_sc>().Players[computerIndex].gameObject.SetActive(true);
                GM.GetComponent<player_sc>().playersAvatar[computerIndex].SetActive(true);
                GM.GetComponent<player_sc>().Players[computerIndex].name.text = "Computer1";
                int computerIndex2 = (index + 2) % 4;
                GM.GetComponent<player_sc>().Players[computerIndex2].isPlayer = false;
                GM.GetComponent<player_sc>().Players[computerIndex2].isPlayable = true;
                GM.GetComponent<player_sc>().Players[computerIndex2].gameObject.SetActive(true);
                GM.GetComponent<player_sc>().playersAvatar[computerIndex2].SetActive(true);
                GM.GetComponent<player_sc>().Players[computerIndex2].name.text = "Computer2";
                int computerIndex3 = (index + 3) % 4;
                GM.GetComponent<player_sc>().Players[computerIndex3].isPlayer = false;
                GM.GetComponent<player_sc>().Players[computerIndex3].isPlayable = true;
                GM.GetComponent<player_sc>().Players[computerIndex3].gameObject.SetActive(true);
                GM.GetComponent<player_sc>().playersAvatar[computerIndex3].SetActive(true);
                GM.GetComponent<player_sc>().Players[computerIndex3].name.text = "Computer3";
                GM.GetComponent<player_sc>().startingPlayer = index;
                GM.SetActive(true);
                Time.timeScale = 1;
                colorChoose.SetActive(false);
                playScreen.SetActive(true);
            }
            // Called once, whichever AI layout was built.
            Loadads.GameOver();
        }
        else
        {
            // An offline two-player game needs a single pick: the second local player is placed
            // opposite, so index 0 puts Player 2 at seat 2.
            if (MaxPlayer == 2)
            {
            
                GM.GetComponent<player_sc>().Players[index].isPlayer = true;
                GM.GetComponent<player_sc>().Players[index].isPlayable = true;
                GM.GetComponent<player_sc>().Players[index].gameObject.SetActive(true);
                GM.GetComponent<player_sc>().playersAvatar[index].SetActive(true);
                GM.GetComponent<player_sc>().Players[index].name.text = "Player 1";
                int nextPlayerIndex = (index + 2) % 4;
                GM.GetComponent<player_sc>().Players[nextPlayerIndex].isPlayer = true;
                GM.GetComponent<player_sc>().Players[nextPlayerIndex].isPlayable =true;
                GM.GetComponent<player_sc>().Players[nextPlayerIndex].gameObject.SetActive(true);
                GM.GetComponent<player_sc>().playersAvatar[nextPlayerIndex].SetActive(true);
                GM.GetComponent<player_sc>().Players[nextPlayerIndex].name.text = "Player 2";
                GM.GetComponent<player_sc>().startingPlayer = index;
                GM.SetActive(true);
                Time.timeScale = 1;
                colorChoose.SetActive(false);
                playScreen.SetActive(true);
                Loadads.GameOver();
            }
            else
            { 

            GM.GetComponent<player_sc>().Players[index].isPlayer = true;
            GM.GetComponent<player_sc>().Players[index].isPlayable = true;
            GM.GetComponent<player_sc>().Players[index].gameObject.SetActive(true);
            GM.GetComponent<player_sc>().playersAvatar[index].SetActive(true);
            colors[index].SetActive(false);
            count++;
            GM.GetComponent<player_sc>().Players[index].name.text = "Player " + count;

            colorText.text = "Choose Player " + (count + 1)+" puck color";
            // With MaxPlayer 3, the third pick makes count 3, so the game starts with the last
            // picker as starting player and all colours are shown again.
            if (count >= MaxPlayer)
            {
                GM.GetComponent<player_sc>().startingPlayer = index;
                GM.SetActive(true);
                Time.timeScale = 1;
                colorChoose.SetActive(false);
                playScreen.SetActive(true);
                for (int j = 0; j < colors.Length; j++)
                {
                    colors[j].SetActive(true);
                }
                Loadads.GameOver();
            }
            
            }
        }
        // Reached after every pick; the state moves on only once the game has started.
        if (!colorChoose.activeSelf)
            currentState = playScreen;
    }

    /// <summary>
    /// Steps back one panel according to currentState; the menu branches first move the affected
    /// buttons back to their lerping_sc InitialPosition.
    /// </summary>
    public void OnBackClick()
    {
        if (prefrence_sc.Getsound() == 0)
        {
            audioSource.PlayOneShot(impact[0], 0.5f);

        }
        musicbtn.SetActive(false);
        soundbtn.SetActive(false);
        // On the first panel Back does not navigate; it raises the exit popup, and Exit_yes or
        // Exit_no handles the answer.
        if (currentState == selectgame)
        {
            Loadads.GameOver();
            exit_popup.SetActive(true);

        }
        else if (currentState == MainScreen)
        {

            offlinebtn.transform.position = offlinebtn.GetComponent<lerping_sc>().InitialPosition;
            aibtn.transform.position = aibtn.GetComponent<lerping_sc>().InitialPosition;
			currentState = selectgame;
			selectgame.SetActive(true);

            MainScreen.SetActive(false);

        }
        else if (currentState == playerChoose)
        {
            offlinebtn.transform.position = offlinebtn.GetComponent<lerping_sc>().InitialPosition;
            aibtn.transform.position = aibtn.GetComponent<lerping_sc>().InitialPosition;
            p2btn.transform.position = p2btn.GetComponent<lerping_sc>().InitialPosition;
            p3btn.transform.position = p3btn.GetComponent<lerping_sc>().InitialPosition;
            p4btn.transform.position = p4btn.GetComponent<lerping_sc>().InitialPosition;
            currentState = MainScreen;
            playerChoose.SetActive(false);

            MainScreen.SetActive(true);

        }
        else if (currentState == colorChoose)
        {
            p2btn.transform.position = p2btn.GetComponent<lerping_sc>().InitialPosition;
            p3btn.transform.position = p3btn.GetComponent<lerping_sc>().InitialPosition;
            p4btn.transform.position = p4btn.GetComponent<lerping_sc>().InitialPosition;
            currentState = playerChoose;
            playerChoose.SetActive(true);
            colorChoose.SetActive(false);
            // Local picks made so far are undone, so the seats and colours start empty again.
            for (int j = 0; j < colors.Length; j++)
            {
                // An inactive colour marks a seat taken by an offline pick; AI picks never hide
                // colours, so only offline seats are cleared here.
                if (!colors[j].activeSelf)
                {
                    GM.GetComponent<player_sc>().Players[j].isPlayable = false;
                    GM.GetComponent<player_sc>().Players[j].gameObject.SetActive(false);
                    GM.GetComponent<player_sc>().playersAvatar[j].SetActive(false);
                }
                colors[j].SetActive(true);
            }

        }
        else if (currentState == playScreen)
        {
            // During play Back leaves the match at once by reloading the menu scene; time is set
            // to 0 after the load request.
            GameleftYes();
            Time.timeScale = 0;
        }
    }
    /// <summary>
    /// Reloads the scene named LudoManiaStar, which discards all board state set up by
    /// onSelectColor.
    /// </summary>
    public void GameleftYes()
    {
        if (prefrence_sc.Getsound() == 0)
        {
            audioSource.PlayOneShot(impact[0], 0.5f);

        }
        SceneManager.LoadScene("LudoManiaStar");

    }

    /// <summary>
    /// Closes the quit panel and sets time back to 1.
    /// </summary>
    public void GameleftNo()
    {
        if (prefrence_sc.Getsound() == 0)
        {
            audioSource.PlayOneShot(impact[0], 0.5f);

        }
        quitpanel.SetActive(false);
        Time.timeScale = 1;
    }

    /// <summary>
    /// Application.Quit has no effect in the editor, so the log line is the only sign there that
    /// the button ran.
    /// </summary>
    public void Exit_yes()
    {
        if (prefrence_sc.Getsound() == 0)
        {
            audioSource.PlayOneShot(impact[0], 0.5f);

        }
        Application.Quit();
        Debug.Log("exit");
    }
    /// <summary>
    /// Dismisses the exit popup raised by Back on the game selection panel, leaving currentState
    /// unchanged.
    /// </summary>
    public void Exit_no()
    {
        if (prefrence_sc.Getsound() == 0)
        {
            audioSource.PlayOneShot(impact[0], 0.5f);

        }
        exit_popup.SetActive(false);

    }

}
