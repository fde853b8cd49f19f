/*
 * Drives the menu scene through its button handlers, called by name, and checks which screens
 * show, how seats are filled, what settings are stored and which pages open. A name with a colon
 * carries an argument, as in onPlayerNo:2, and one Click may take several names. Results are read
 * from the inherited ui and game members, from Scenes.race, and from lines in game.log such as
 * scene loads, audio calls and opened URLs. game.Open(0) brings back the first screen so that one
 * test can try several cases in turn.
 */
using System.IO;
using System.Linq;
using Start;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class MenuTests : SceneTest
    {
        /// <summary>
        /// Names of the screens that are active themselves, listed in this fixed order, so the
        /// expected arrays follow it: with the exit popup over the start screen the result is {
        /// "selectgame", "exit_popup" }. activeSelf ignores parents, so a screen counts even under
        /// an inactive parent.
        /// </summary>
        static string[] Screens() => new[] { ui.selectgame, ui.MainScreen, ui.playerChoose, ui.colorChoose, ui.exit_popup }
            .Where(g => g.activeSelf).Select(g => g.name).ToArray();

        /// <summary>
        /// The position that lerping_sc keeps for the button, which the back steps below compare
        /// against to show that the button has returned.
        /// </summary>
        static Vector3 Initial(GameObject button) => button.GetComponent<lerping_sc>().InitialPosition;

        [Fact]
        public void ScreensStepForwardAndBack()
        {
            Assert.Equal(new[] { "selectgame" }, Screens());
            Click("PlayClick");
            Assert.Equal(new[] { "MainScreen" }, Screens());
            Click("playWithAI");
            Assert.Equal(new[] { "playerChoose" }, Screens());
            // With the computer the three-player button is hidden; after playOffline it shows
            // again, as checked below.
            Assert.False(ui.p3btn.activeSelf);
            Click("onPlayerNo:2");
            Assert.Equal(new[] { "colorChoose" }, Screens());
            Click("OnBackClick");
            Assert.Equal(new[] { "playerChoose" }, Screens());
            Click("OnBackClick");
            Assert.Equal(new[] { "MainScreen" }, Screens());
            Assert.Equal(Initial(ui.p2btn), ui.p2btn.transform.position);
            Click("playOffline");
            Assert.True(ui.p3btn.activeSelf);
            // Two backs from playerChoose lead through MainScreen to the start screen.
            Click("OnBackClick", "OnBackClick");
            Assert.Equal(new[] { "selectgame" }, Screens());
            Assert.Equal(Initial(ui.aibtn), ui.aibtn.transform.position);
            Click("OnBackClick");
            Assert.Equal(new[] { "selectgame", "exit_popup" }, Screens());
            Click("Exit_no");
            Assert.Equal(new[] { "selectgame" }, Screens());

            // fbLogin toggles MainScreen: the first click hides it and the second shows it again.
            Click("fbLogin");
            Assert.False(ui.MainScreen.activeSelf);
            Click("fbLogin");
            Assert.True(ui.MainScreen.activeSelf);
            Click("OnBackClick", "Guest");
            Assert.True(ui.MainScreen.activeSelf);

            // The quit panel is turned on directly, and GameleftNo must then hide it.
            ui.quitpanel.SetActive(true);
            Click("GameleftNo");
            Assert.False(ui.quitpanel.activeSelf);
            // Exit_yes ends in Application.Quit, which shows here as the hasQuit flag.
            Click("Exit_yes");
            Assert.True(Application.hasQuit);
        }

        [Fact]
        public void BackFromAGameReloadsScene0()
        {
            Click("PlayClick", "playWithAI", "onPlayerNo:2", "onSelectColor:0");
            // Keeps the manager from before the reload; a destroyed UnityEngine.Object compares
            // equal to null, so old == null shows the reload replaced it.
            UI_Manager old = ui;
            Click("OnBackClick");
            Assert.True(old == null);
            Assert.Contains("SceneManager.LoadScene LudoManiaStar", game.log);
            Assert.Equal(new[] { "selectgame" }, Screens());
            Assert.False(ui.GM.activeSelf);
        }

        /// <summary>
        /// One line per active seat in the order of Scenes.race.Players: object name, shown name,
        /// person or computer, isPlayable, e.g. "blue BOT computer True".
        /// </summary>
        static string[] Seats() => Scenes.race.Players.Where(p => p.gameObject.activeSelf)
            .Select(p => $"{p.gameObject.name} {p.name.text} {(p.isPlayer ? "person" : "computer")} {p.isPlayable}").ToArray();

        /// <summary>
        /// Every game start is checked the same way: the board is shown, startingPlayer equals the
        /// colour index picked (onSelectColor:3 gives 3), timeScale is 1 and the colour screen is
        /// gone.
        /// </summary>
        static void AssertGameStarted(int first)
        {
            Assert.True(ui.GM.activeSelf);
            Assert.Equal(first, Scenes.race.startingPlayer);
            Assert.Equal(1, Time.timeScale);
            Assert.False(ui.colorChoose.activeSelf);
        }

        [Fact]
        public void WithTheComputerOnePickSeatsEveryoneAndStartsTheGame()
        {
            // Against the computer one pick seats every player: index 3 gives the person green,
            // and the single opponent is named BOT.
            Click("PlayClick", "playWithAI", "onPlayerNo:2", "onSelectColor:3");
            Assert.Equal(new[] { "blue BOT computer True", "green User person True" }, Seats());
            AssertGameStarted(3);
            Assert.Contains("Loadads.GameOver: an interstitial ad would show", game.log);

            game.Open(0);
            // The computer names depend on the count: com2 and com3 for three seats, Computer1 to
            // Computer3 for four.
            Click("PlayClick", "playWithAI", "onPlayerNo:3", "onSelectColor:3");
            Assert.Equal(new[] { "yellow com2 computer True", "blue com3 computer True", "green User person True" }, Seats());
            AssertGameStarted(3);

            game.Open(0);
            Click("PlayClick", "playWithAI", "onPlayerNo:4", "onSelectColor:2");
            Assert.Equal(new[] { "yellow Computer2 computer True", "blue Computer3 computer True", "red User person True", "green Computer1 computer True" }, Seats());
            AssertGameStarted(2);
        }

        [Fact]
        public void OfflineTwoAreSeatedAtOnce()
        {
            // Offline with two players one pick seats both, Player 1 on index 1 (blue) and Player
            // 2 on green, and the game starts.
            Click("PlayClick", "playOffline", "onPlayerNo:2", "onSelectColor:1");
            Assert.Equal(new[] { "blue Player 1 person True", "green Player 2 person True" }, Seats());
            AssertGameStarted(1);
        }

        [Fact]
        public void OfflineThreeOrFourPickOneColourEachAndBackUndoesThePicks()
        {
            // Back after the first pick leaves no seat filled and shows all colour buttons again.
            Click("PlayClick", "playOffline", "onPlayerNo:3", "onSelectColor:2", "OnBackClick");
            Assert.Equal(new[] { "playerChoose" }, Screens());
            Assert.Empty(Seats());
            Assert.All(ui.colors, c => Assert.True(c.activeSelf));
            Click("onPlayerNo:3", "onSelectColor:2");
            Assert.Equal(new[] { "red Player 1 person True" }, Seats());
            // A picked colour's button is hidden and the prompt moves on to the next player.
            Assert.False(ui.colors[2].activeSelf);
            Assert.Equal("Choose Player 2 puck color", ui.colorText.text);
            Assert.False(ui.GM.activeSelf);
            // The game waits until each of the three players has picked; index 0 turns out as
            // Player 2's yellow.
            Click("onSelectColor:0");
            Assert.False(ui.GM.activeSelf);
            Click("onSelectColor:3");
            Assert.Equal(new[] { "yellow Player 2 person True", "red Player 1 person True", "green Player 3 person True" }, Seats());
            AssertGameStarted(3);
            // Once the game starts, all colour buttons are active again for the next round.
            Assert.All(ui.colors, c => Assert.True(c.activeSelf));
            Assert.Contains("Loadads.GameOver: an interstitial ad would show", game.log);
        }

        /// <summary>
        /// Tests compare sprite names such as "sound_on" rather than the sprites themselves.
        /// </summary>
        static string Sprite(GameObject button) => button.GetComponent<Image>().sprite.name;

        [Fact]
        public void SettingsFlipAreStoredAndHoldOnTheNextStart()
        {
            Assert.Contains("AudioSource music: Play theme", game.log);
            Click("OnClicksetting");
            Assert.Equal(("sound_on", "music_on"), (Sprite(ui.soundbtn), Sprite(ui.musicbtn)));
            Click("OnClickSound");
            Assert.Equal("sound_off", Sprite(ui.soundbtn));
            // Clearing first lets the next check see only what the music click logs: exactly one
            // Stop line.
            game.log.Clear();
            Click("OnClickmusic");
            Assert.Equal(new[] { "AudioSource music: Stop" }, game.log);
            Assert.Equal("music_off", Sprite(ui.musicbtn));
            game.log.Clear();
            Click("OnClicksetting");
            // A second settings click hides both toggle buttons.
            Assert.False(ui.soundbtn.activeSelf || ui.musicbtn.activeSelf);
            Click("PlayClick");
            // The log was cleared at the music click, so this shows that neither the settings
            // click nor PlayClick logs anything.
            Assert.Empty(game.log);

            // The next start reads the settings from a copy of the stored file.
            string next = Directory.CreateTempSubdirectory().FullName;
            File.Copy(Path.Combine(data, "PlayerPrefs.txt"), Path.Combine(next, "PlayerPrefs.txt"));
            // PlayerPrefs reloads whenever its file path differs from the one it last read, so
            // after this every read uses the copied file.
            Application.persistentDataPath = next;
            game.Open(0);
            game.Run(1);
            Click("OnClicksetting");
            // The stored music setting is off, so reopening and opening settings logs no Play
            // line.
            Assert.Empty(game.log);
            Assert.Equal(("sound_off", "music_off"), (Sprite(ui.soundbtn), Sprite(ui.musicbtn)));
            Click("OnClickmusic", "OnClickSound");
            // Turning music back on logs one Play line; the sound click logs nothing.
            Assert.Equal(new[] { "AudioSource music: Play theme" }, game.log);
            // After both are switched back on, both stored values read 0.
            Assert.Equal((0, 0), (prefrence_sc.Getsound(), prefrence_sc.GetMusic()));
        }

        [Fact]
        public void RateMoreGamesAndShareOpenTheirPages()
        {
            // All three clicks run together; the rate and more-games buttons each log an OpenURL
            // line, and sharing logs an Android send intent with a subject and the game's page as
            // text.
            Click("OnRateButtonClick", "OnMoreGameClick", "OnShareClick");
            Assert.Contains("Application.OpenURL https://play.google.com/store/apps/details?id=com.example.ludomaniastar&hl=en", game.log);
            Assert.Contains("Application.OpenURL https://play.google.com/store/apps/details?id=com.example.breakfastrestaurant", game.log);
            Assert.Contains("AndroidJavaObject com.unity3d.player.UnityPlayer.currentActivity.startActivity(android.content.Intent"
                + " setAction(android.content.Intent.ACTION_SEND) setType(text/plain) putExtra(android.content.Intent.EXTRA_SUBJECT, Ludo classic star)"
                + " putExtra(android.content.Intent.EXTRA_TEXT, https://play.google.com/store/apps/details?id=com.example.ludomaniastar&hl=en))", game.log);
        }
    }
}
