/*
 * Drives the scenes from outside. It opens a scene, makes UI_Manager button calls by reflection
 * and steps frames through EngineLoop, tapping the screen for whichever seat is a person. After
 * every frame, the race and snakes observers compare each game's playerProgress with the value
 * seen on the previous frame. They print a line on each change of phase and keep their own record
 * of where pucks and seats stand. Log lines reach the latest Game through a static handler and all
 * go into log, and some are held back from the output. The finished flag, set by either observer,
 * ends PlayToEnd.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Start
{
    /// <summary>
    /// The engine's part: loads the scenes, runs their frames, makes the button calls, taps for the
    /// person playing, and prints what a person would see change.
    /// </summary>
    public class Game
    {
        /// <summary>
        /// The handler registered in the static constructor forwards to this instance; each new
        /// Game replaces it, so only the latest one receives log lines.
        /// </summary>
        static Game current;
        /// <summary>
        /// Registered once, before any Game exists; a line logged while current is null is dropped
        /// by the null-conditional call.
        /// </summary>
        static Game() => Application.logMessageReceived += line => current?.OnLog(line);

        readonly TextWriter output;
        /// <summary>Every line the scripts and stand-ins logged, printed or not.</summary>
        public readonly List<string> log = new List<string>();
        /// <summary>
        /// Set by ObserveRace or ObserveSnakes on the first win seen; PlayToEnd stops on it, and
        /// nothing here clears it.
        /// </summary>
        public bool finished;
        bool webView;
        /// <summary>
        /// lastRace, lastSnakes and lastTurn hold what the previous frame showed, so each observer
        /// prints only on a change: leaving striking means a roll, leaving movement a finished
        /// walk.
        /// </summary>
        player_sc.playerHandle lastRace;
        S_player_sc.playerHandle lastSnakes;
        string lastTurn;
        /// <summary>
        /// The square each puck was last reported on, as text; a puck not in the map yet, or
        /// captured, reads as "base".
        /// </summary>
        readonly Dictionary<puck, string> puckAt = new Dictionary<puck, string>();
        /// <summary>
        /// The square each snakes seat last reached; a seat not in the map reads as 0 through
        /// GetValueOrDefault.
        /// </summary>
        readonly Dictionary<S_MyPlayer, int> landed = new Dictionary<S_MyPlayer, int>();

        public Game(TextWriter output)
        {
            this.output = output;
            current = this;
            // The scene list is filled only once, so index 0 opens Scenes.Ludo and index 1
            // Scenes.Snakes for every Game built later.
            if (SceneManager.buildSettings.Count == 0)
            {
                SceneManager.buildSettings.Add(("LudoManiaStar", Scenes.Ludo));
                SceneManager.buildSettings.Add(("SnakesAndLadders", Scenes.Snakes));
            }
        }

        static bool Live(Object o) => o != null;
        /// <summary>
        /// The GM object holding the race is built inactive by Scenes.Ludo, so the race counts as
        /// on only once something activates it.
        /// </summary>
        bool RaceOn => Live(Scenes.race) && Scenes.race.gameObject.activeInHierarchy;
        bool SnakesOn => Live(Scenes.snakes);

        void OnLog(string line)
        {
            log.Add(line);
            // Sounds in a game and the web view's frame timer would drown what matters.
            if (webView ? !float.TryParse(line, out _) : !(line.StartsWith("AudioSource") && (RaceOn || SnakesOn)))
                output.WriteLine("  " + line);
        }

        void Print(string line) => output.WriteLine(line);

        /// <summary>Scene 0, the button calls with a second of frames after each, then any game to its winner.</summary>
        public void Play(IEnumerable<string> calls, int maxFrames = 2000000)
        {
            // Scene 0 gets one frame so its scripts start before the first report lists what is
            // visible.
            Open(0);
            Run(1);
            Report();
            foreach (string call in calls)
            {
                // A quit from a button call ends the run at once, leaving the later calls unmade.
                if (Application.hasQuit) return;
                Click(call);
            }
            // If no game is on after the calls, for example when they stop at a menu, Play returns
            // without stepping further.
            if (!Application.hasQuit && (RaceOn || SnakesOn) && !PlayToEnd(maxFrames))
                Print("no winner after " + maxFrames + " frames");
        }

        public void Open(int scene) => EngineLoop.Load(SceneManager.buildSettings[scene].build);

        /// <summary>A UI_Manager button call, e.g. "onPlayerNo:2", then a second of frames.</summary>
        public void Click(string call)
        {
            // Only the text after the first colon is the argument: "onPlayerNo:2" gives method
            // onPlayerNo and the int 2, and a non-numeric argument makes int.Parse throw.
            string[] parts = call.Split(':');
            Print("> " + call);
            // Type.GetMethod(string) searches public methods by exact name, so a misspelt call
            // prints the message below instead of throwing.
            MethodInfo method = typeof(UI_Manager).GetMethod(parts[0]);
            if (!Live(Scenes.ui) || method == null)
            {
                Print("  no such button here");
                return;
            }
            // With no colon, the method is invoked with no arguments; a method whose parameters
            // don't match makes Invoke throw.
            method.Invoke(Scenes.ui, parts.Length > 1 ? new object[] { int.Parse(parts[1]) } : null);
            Run(50);
            Report();
        }

        public bool PlayToEnd(int maxFrames)
        {
            // One frame at a time, so the loop stops on the frame the winner appears; it returns
            // false if maxFrames pass first.
            for (int i = 0; i < maxFrames && !finished && !Application.hasQuit; i++) Run(1);
            return finished;
        }

        public void Run(int frames)
        {
            for (int i = 0; i < frames && !Application.hasQuit; i++)
            {
                // Every frame whose count is a multiple of 10 gets a tap, made before the frame
                // runs, which leaves nine frames between taps.
                if (Time.frameCount % 10 == 0) Tap();
                EngineLoop.Frame();
                // The observers run after each frame, so they compare the state at the end of this
                // frame with the end of the last.
                if (RaceOn) ObserveRace(Scenes.race);
                if (SnakesOn) ObserveSnakes(Scenes.snakes);
            }
        }

        /// <summary>
        /// Projects the object's world position through the main camera, so the tap lands where the
        /// scripts' ray or overlap test finds that object.
        /// </summary>
        static void TapOn(GameObject go) => Input.Tap(Camera.main.WorldToScreenPoint(go.transform.position));

        // For a person's seat: the dice when it is to be rolled, then the first pulsing puck.
        void Tap()
        {
            // Only when the seat whose turn it is is a person; computer seats act without taps.
            if (RaceOn && Scenes.race.Players[Scenes.race.passindex].isPlayer)
            {
                player_sc race = Scenes.race;
                // The pucks MyPlayer marks as choosable: isAnimated for pucks already out,
                // isOpenState for pucks in the base.
                GameObject pulsing = race.Players[race.passindex].pucks.FirstOrDefault(g => Live(g) && (g.GetComponent<puck>().isAnimated || g.GetComponent<puck>().isOpenState));
                // Strike is when the dice waits for a tap and thinking is when a puck must be
                // chosen; with nothing pulsing, no tap is made.
                if (race.playerProgress == player_sc.playerHandle.strike) TapOn(race.dice);
                else if (race.playerProgress == player_sc.playerHandle.thinking && pulsing != null) TapOn(pulsing);
            }
            // In snakes and ladders only the dice is tapped, reached through the current seat.
            if (SnakesOn && Scenes.snakes.playerProgress == S_player_sc.playerHandle.strike && Scenes.snakes.Players[Scenes.snakes.passindex].isPlayer)
                TapOn(Scenes.snakes.Players[Scenes.snakes.passindex].dice);
        }

        void Report()
        {
            UI_Manager ui = Scenes.ui;
            if (!Live(ui)) return;
            // Lists the tracked objects active in the hierarchy; those with an Image also show
            // their sprite's name, so a toggle shows which sprite it carries.
            var shown = new[] { ui.selectgame, ui.MainScreen, ui.playerChoose, ui.p3btn, ui.colorChoose, ui.playScreen, ui.exit_popup, ui.quitpanel, ui.soundbtn, ui.musicbtn, ui.GM }
                .Where(g => g.activeInHierarchy).Select(g => Live(g.GetComponent<Image>()) ? $"{g.name}[{g.GetComponent<Image>().sprite?.name}]" : g.name);
            Print("  active: " + string.Join(", ", shown));
            if (ui.colorChoose.activeInHierarchy)
                Print($"  {ui.colorText.text}; colours: {string.Join(", ", ui.colors.Where(c => c.activeSelf).Select(c => c.name))}");
            // The race seats are listed even before a game starts: a seat appears once its object
            // is active, with its name text and whether it is a person.
            MyPlayer[] seats = Scenes.race.Players;
            for (int i = 0; i < seats.Length; i++)
                if (seats[i].gameObject.activeSelf)
                    Print($"  seat {i} {seats[i].gameObject.name}: {seats[i].name.text}, {(seats[i].isPlayer ? "person" : "computer")}");
        }

        void ObserveRace(player_sc race)
        {
            MyPlayer seat = race.Players[race.passindex];
            string who = $"seat {race.passindex} ({seat.name.text})";
            // The roll is printed as the dice leaves striking, by which time MyPlayer has set
            // count.
            if (lastRace == player_sc.playerHandle.striking && race.playerProgress != player_sc.playerHandle.striking)
                Print($"{who} rolls {seat.count}");
            if (lastRace == player_sc.playerHandle.movement && race.playerProgress != player_sc.playerHandle.movement)
            {
                puck moved = seat.selectedPuck.GetComponent<puck>();
                // previousCount is the square the puck walked to; when it equals endHome, the puck
                // has reached the last square of its home column.
                Print($"{who} moves {moved.name} from {puckAt.GetValueOrDefault(moved, "base")} to {moved.previousCount}" + (moved.previousCount == moved.endHome ? ": it is in" : ""));
                puckAt[moved] = moved.previousCount.ToString();
            }
            lastRace = race.playerProgress;
            foreach (MyPlayer s in race.Players)
                foreach (GameObject g in s.pucks.Where(Live))
                {
                    puck p = g.GetComponent<puck>();
                    // A captured puck has isReset set by the seat that landed on it; it is
                    // reported once, because its entry then goes back to base.
                    if (p.isReset && puckAt.GetValueOrDefault(p, "base") != "base")
                    {
                        Print($"{who} captures {p.name} on {puckAt[p]}: it walks back to base");
                        puckAt[p] = "base";
                    }
                }
            for (int i = 0; i < race.Players.Length && !finished; i++)
                if (race.Players[i].gameObject.activeSelf && !race.Players[i].isPlayable)
                {
                    Print($"winner: seat {i} ({race.Players[i].name.text})");
                    finished = true;
                }
        }

        void ObserveSnakes(S_player_sc game)
        {
            // Found by the object name turntext under the grid, as Scenes.Snakes names it.
            string turn = game.grid.transform.Find("turntext").GetComponent<TextMesh>().text;
            if (turn != lastTurn) Print("turn label: " + (lastTurn = turn));
            S_MyPlayer seat = game.Players[game.passindex];
            // Read before the steps below update landed, so this is the square the seat stood on
            // before this move.
            int from = landed.GetValueOrDefault(seat);
            if (lastSnakes == S_player_sc.playerHandle.striking && game.playerProgress != S_player_sc.playerHandle.striking)
                Print($"{seat.tag} rolls {seat.count}" + (game.playerProgress == S_player_sc.playerHandle.waiting ? $": past 100, stays on {seat.previousCount}" : ""));
            if (lastSnakes == S_player_sc.playerHandle.movement && game.playerProgress != S_player_sc.playerHandle.movement)
                Print($"{seat.tag} moves from {from} to {landed[seat] = seat.previousCount}");
            // A colliding phase that ends on another square is a ladder when higher and a snake
            // when lower; for example, from 4 to 14 prints a climb.
            if (lastSnakes == S_player_sc.playerHandle.colliding && game.playerProgress != S_player_sc.playerHandle.colliding && seat.previousCount != from)
                Print($"{seat.tag} {(seat.previousCount > from ? "climbs a ladder" : "slides down a snake")} from {from} to {landed[seat] = seat.previousCount}");
            lastSnakes = game.playerProgress;
            // The popup is the one S_UI_Manager.winPlayer turns on, with the winning seat's tag in
            // its text.
            if (Scenes.snakesUi.winpopup.activeSelf && !finished)
            {
                Print("win popup: " + Scenes.snakesUi.wintext.text);
                finished = true;
            }
        }

        /// <summary>The web page view's scene, run for a little over 30 s of frames.</summary>
        public void WebView(string url)
        {
            // Switches OnLog to dropping number-only lines for the rest of this Game.
            webView = true;
            Time.timeScale = 1;
            EngineLoop.Load(() => Scenes.WebPage(url));
            // 31 × 50 = 1550 frames; Tap does nothing while no game is on.
            Run(31 * 50);
        }

        /// <summary>The die's scene: each tap rolls it, and once it has settled its count and angles are printed.</summary>
        public void Die(int taps)
        {
            Time.timeScale = 1;
            EngineLoop.Load(Scenes.Die);
            for (int i = 0; i < taps; i++)
            {
                // The die is made at the world origin and the camera at x = y = 0, so the screen
                // centre lies over it.
                Input.Tap(new Vector3(Screen.width / 2, Screen.height / 2));
                // The count and angles are read only after 60 frames, once the roll has had time
                // to settle.
                Run(60);
                Print($"die: count {dicemove_sc.instance_dice_sc.count}, angles {dicemove_sc.instance_dice_sc.transform.eulerAngles}");
            }
        }
    }
}
