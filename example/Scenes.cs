/*
 * Builds each scene's object graph in code, wiring script fields as a scene file would and giving
 * every sprite a blank 1 × 1 image. Ludo and Snakes store their main scripts in the static fields
 * Game reads, so those fields hold the most recently built scene. Board positions are laid out for
 * seat 0 and turned by Turn for the other seats. The objects looked up by name, BG and turntext,
 * keep those names. WebPage and Die each build just what their one script needs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Start
{
    /// <summary>
    /// Builds each scene's objects as the scene would hold them, with blank placeholder art. Scene 0
    /// holds the menus and the race game, scene 1 snakes and ladders; the web page view and the die
    /// get a small scene each.
    /// </summary>
    public static class Scenes
    {
        /// <summary>
        /// Assigned by the builders below and read by Game; nothing here clears them.
        /// </summary>
        public static UI_Manager ui;
        public static player_sc race;
        public static S_player_sc snakes;
        public static S_UI_Manager snakesUi;
        /// <summary>
        /// Seat order for both games: seat 0 yellow, 1 blue, 2 red, 3 green; object names are built
        /// from these.
        /// </summary>
        static readonly string[] colours = { "yellow", "blue", "red", "green" };

        /// <summary>
        /// A null parent leaves the object at the root; active false builds it hidden.
        /// </summary>
        static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
        {
            var go = new GameObject(name);
            go.transform.position = new Vector3(x, y);
            go.transform.parent = parent?.transform;
            go.SetActive(active);
            return go;
        }

        /// <summary>
        /// Every sprite is this 1 × 1 blank; only its name tells them apart, and that name is what
        /// Report prints.
        /// </summary>
        static Sprite Blank(string name) => new Sprite { name = name, bounds = new Bounds { size = new Vector3(1, 1) } };

        static AudioClip[] Clips(params string[] names) => Array.ConvertAll(names, n => new AudioClip { name = n });

        static AudioSource Audio(string name, string clip = null)
        {
            var source = Make(name).AddComponent<AudioSource>();
            source.clip = clip == null ? null : new AudioClip { name = clip };
            return source;
        }

        /// <summary>
        /// Adds the SpriteRenderer first and returns the new T, so callers can set T's fields
        /// directly.
        /// </summary>
        static T WithSprite<T>(GameObject go, string sprite) where T : Component, new()
        {
            go.AddComponent<SpriteRenderer>().sprite = Blank(sprite);
            return go.AddComponent<T>();
        }

        static void MakeCamera()
        {
            var cam = Make("Main Camera");
            // Camera.main looks up this tag, and TapOn and the scripts' touch tests all go through
            // it.
            cam.tag = "MainCamera";
            cam.transform.position = new Vector3(0, 0, -10);
            // Orthographic size 10 shows 20 world units of height, enough for the race avatars at
            // y = ±8.5 and the snakes avatars at 7.5.
            cam.AddComponent<Camera>().orthographicSize = 10;
        }

        // Quarter turns about the board's centre: seat s's parts are seat 0's turned s times.
        static Vector3 Turn(int quarters, float x, float y)
        {
            // Each step maps (x, y) to (-y, x), a quarter turn anticlockwise about the origin:
            // (-1, -1) becomes (1, -1), then (1, 1), then (-1, 1), the corners for seats 0 to 3.
            for (int i = 0; i < quarters; i++) (x, y) = (-y, x);
            return new Vector3(x, y);
        }

        /// <summary>Scene 0: the menus, and the inactive GM with the race game.</summary>
        public static void Ludo()
        {
            MakeCamera();
            // BG must exist before ui.BG finds it by name further down.
            WithSprite<fitToScreen>(Make("BG"), "background");
            var canvas = Make("Canvas");
            ui = Make("UI_Manager").AddComponent<UI_Manager>();
            GameObject Panel(string name, bool active = false) => Make(name, canvas, 540, 960, active);
            GameObject Button(string name, GameObject panel, float y, bool active = true)
            {
                var button = Make(name, panel, -300, y, active);
                button.AddComponent<lerping_sc>().speed = 40;
                return button;
            }
            GameObject Toggle(string name)
            {
                var button = Make(name, canvas, 1000, 1800, false);
                // The toggles carry an Image so Report prints their sprite names.
                button.AddComponent<Image>();
                return button;
            }
            ui.selectgame = Panel("selectgame", true);
            ui.MainScreen = Panel("MainScreen");
            ui.playerChoose = Panel("playerChoose");
            ui.colorChoose = Panel("colorChoose");
            ui.playScreen = Panel("playScreen", true);
            ui.loading = Panel("loading");
            ui.fbpage = Panel("fbpage");
            ui.quitpanel = Panel("quitpanel");
            ui.exit_popup = Panel("exit_popup");
            ui.exit_popup.AddComponent<popup_sc>().maxScale = 1;
            ui.userprofile = Panel("userprofile", true);
            ui.name = Make("name", ui.userprofile).AddComponent<Text>();
            ui.profilepicture = Make("profilepicture", ui.userprofile).AddComponent<Image>();
            ui.aibtn = Button("aibtn", ui.MainScreen, 1100);
            ui.offlinebtn = Button("offlinebtn", ui.MainScreen, 900);
            ui.p2btn = Button("p2btn", ui.playerChoose, 1100);
            // The three-player button starts hidden, unlike p2btn and p4btn.
            ui.p3btn = Button("p3btn", ui.playerChoose, 900, false);
            ui.p4btn = Button("p4btn", ui.playerChoose, 700);
            // One object per colour, named by colour, so Report can list the visible ones by name.
            ui.colors = Array.ConvertAll(colours, c => Make(c, ui.colorChoose));
            ui.colorText = Make("colorText", ui.colorChoose).AddComponent<Text>();
            ui.soundbtn = Toggle("soundbtn");
            ui.musicbtn = Toggle("musicbtn");
            ui.soundsprite = new[] { Blank("sound_on"), Blank("sound_off") };
            ui.musicsprite = new[] { Blank("music_on"), Blank("music_off") };
            ui.bgimage = new[] { Blank("board") };
            // MyPlayer.PlaySound indexes these: 1 on a roll, 2 while a puck walks, 3 when one is
            // in, 4 on a capture, so the order must stay.
            ui.impact = Clips("click", "dice", "step", "puck_in", "capture");
            ui.audioSource = Audio("sound");
            ui.bgmusic = Audio("music", "theme");
            ui.BG = GameObject.Find("BG");

            // GM and everything under it start inactive, which keeps RaceOn false in Game until it
            // is switched on.
            ui.GM = Make("GM", null, 0, 0, false);
            race = ui.GM.AddComponent<player_sc>();
            race.ui_sc = ui;
            // One object serves as the race grid, the UI_Manager's Ludogridmanager and, below,
            // every seat's grid.
            race.grid = ui.Ludogridmanager = Make("Ludogrid", ui.GM);
            // Grid child 0: the track, squares 0 to 51, a quarter of 13 squares a seat, then the
            // four home columns of six squares.
            var squares = Make("squares", race.grid);
            // Seat 0's thirteen track squares as (x, y) before scaling; the other three quarters
            // are these turned.
            int[,] quarter = { { -6, -1 }, { -5, -1 }, { -4, -1 }, { -3, -1 }, { -2, -1 }, { -1, -2 }, { -1, -3 }, { -1, -4 }, { -1, -5 }, { -1, -6 }, { -1, -7 }, { 0, -7 }, { 1, -7 } };
            // 76 squares: 52 on the track, then four home columns of 6. Child order is the square
            // number that MyPlayer passes to GetChild.
            for (int i = 0; i < 76; i++)
            {
                // Example: square 14 is quarter 1, entry 1, so (-5, -1) is turned once to (1, -5)
                // and placed at (0.7, -3.5). Square 52 is seat 0's first home square at (-4.2, 0),
                // and 57 its last at (-0.7, 0).
                Vector3 at = (i < 52 ? Turn(i / 13, quarter[i % 13, 0], quarter[i % 13, 1]) : Turn((i - 52) / 6, -6 + (i - 52) % 6, 0)) * 0.7f;
                Make("square " + i, squares, at.x, at.y).AddComponent<SpriteRenderer>().sprite = Blank("square");
            }
            race.dice = Make("dice", ui.GM);
            // The Dice tag and a 3D box collider are what MyPlayer.HandleTouch's ray test looks
            // for.
            race.dice.tag = "Dice";
            race.dice.AddComponent<BoxCollider>();
            WithSprite<dice>(race.dice, "dice");
            race.dicePos = new Vector3[4];
            race.playersAvatar = new GameObject[4];
            race.Players = new MyPlayer[4];
            for (int s = 0; s < 4; s++)
            {
                Vector3 corner = Turn(s, -1, -1);
                // Seat 0's dice spot is (-3.5, -6.5), turned with the corner for the others.
                race.dicePos[s] = new Vector3(corner.x * 3.5f, corner.y * 6.5f);
                var avatar = race.playersAvatar[s] = Make("avatar " + colours[s], ui.GM, corner.x * 4.5f, corner.y * 8.5f, false);
                WithSprite<rotate_sc>(Make("picture", avatar), "avatar");
                for (int c = 1; c < 4; c++) Make("highlight " + c, avatar, 0, 0, false);
                // Seats start inactive, with isPlayable left false.
                var seat = race.Players[s] = Make(colours[s], ui.GM, 0, 0, false).AddComponent<MyPlayer>();
                seat.grid = race.grid;
                seat.plyer = race;
                // This is MyPlayer's own Text field, which hides the object name; ObserveRace and
                // Report print its text.
                seat.name = Make("name", seat.gameObject).AddComponent<Text>();
                seat.pucks = new GameObject[4];
                for (int k = 0; k < 4; k++)
                {
                    // Seat 0's base spots are (-5, -5), (-3, -5), (-5, -3) and (-3, -3), scaled by
                    // 0.7 and turned for each seat.
                    Vector3 home = Turn(s, -5 + 2 * (k % 2), -5 + 2 * (k / 2)) * 0.7f;
                    var p = WithSprite<puck>(seat.pucks[k] = Make(colours[s] + " puck " + k, seat.gameObject, home.x, home.y), "puck");
                    // A tap on the puck's centre hits both 2D colliders; MyPlayer.thinking reads
                    // the puck component from each, so either picks it.
                    p.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(0.6f, 0.6f);
                    p.gameObject.AddComponent<CircleCollider2D>().radius = 0.3f;
                    p.player = seat;
                    p.tag = colours[s];
                    // Seat s enters the track on square 13s and turns off at (50 + 13s) % 52 into
                    // its home column, which runs from endHome - 5 to 57 + 6s. For seat 1 that is
                    // start 13, turn at 11, home 58 to 63.
                    p.startIndex = 13 * s;
                    p.endIndex = (50 + 13 * s) % 52;
                    p.endHome = 57 + 6 * s;
                    p.winPos = Turn(s, -0.5f, 0);
                }
            }
        }

        /// <summary>Scene 1: snakes and ladders, seat 0 a person and seats 1 to 3 computers.</summary>
        public static void Snakes()
        {
            MakeCamera();
            snakesUi = Make("S_UI_Manager").AddComponent<S_UI_Manager>();
            snakesUi.musicbtn = Make("musicbtn");
            snakesUi.soundbtn = Make("soundbtn");
            snakesUi.audioSource = Audio("sound");
            snakesUi.impact = Clips("click", "dice", "step", "ladder", "snake");
            // The win popup starts hidden; Game ends the snakes run when it becomes active.
            snakesUi.winpopup = Make("winpopup", null, 0, 0, false);
            snakesUi.winpopup.AddComponent<popup_sc>().maxScale = 1;
            snakesUi.wintext = Make("wintext", snakesUi.winpopup).AddComponent<Text>();

            var board = Make("Grid").AddComponent<Grid_generate>();
            board.Cell = Make("Cell", null, -4.05f, -4.05f, false);
            board.Cell.AddComponent<SpriteRenderer>().sprite = Blank("cell");
            Make("number", board.Cell).AddComponent<TextMesh>();
            board.parent = Make("cells");
            board.XDiff = 0.9f;

            snakes = snakesUi.plyer = Make("GM").AddComponent<S_player_sc>();
            snakes.grid = Make("board");
            // ObserveSnakes finds this label by the name turntext under snakes.grid.
            Make("turntext", snakes.grid, 0, 5.5f).AddComponent<TextMesh>();
            // One dice object is handed to every seat, and Game taps it through the current seat.
            var dice = Make("dice", null, 0, -6.5f);
            dice.tag = "Dice";
            dice.AddComponent<BoxCollider>();
            dice.AddComponent<SpriteRenderer>().sprite = Blank("dice");
            snakes.Players = new S_MyPlayer[4];
            snakes.playersAvatar = new GameObject[4];
            // The capitalised tags are what the win text and Game's snakes lines print.
            string[] tags = { "Yellow", "Blue", "Red", "Green" };
            for (int s = 0; s < 4; s++)
            {
                snakes.playersAvatar[s] = Make("avatar " + colours[s], null, -3 + 2 * s, 7.5f, false);
                snakes.playersAvatar[s].AddComponent<SpriteRenderer>().sprite = Blank("avatar");
                var seat = snakes.Players[s] = Make(colours[s]).AddComponent<S_MyPlayer>();
                seat.tag = tags[s];
                // The pucks start left of the board, 0.3 apart in y, so the four don't overlap.
                seat.myPuck = Make(colours[s] + " puck", seat.gameObject, -5.2f, -4.6f + 0.3f * s);
                seat.myPuck.AddComponent<SpriteRenderer>().sprite = Blank("puck");
                seat.dice = dice;
                seat.Grid_sc = board;
                seat.plyer = snakes;
                seat.UI = snakesUi;
                // Only seat 0 is a person, so only its turns wait for Game's dice taps.
                seat.isPlayer = s == 0;
                seat.isPlayable = true;
            }
        }

        /// <summary>A screen-space overlay canvas named Canvas with a content area, and the web view on it.</summary>
        public static void WebPage(string url)
        {
            var canvas = Make("Canvas");
            canvas.AddComponent<Canvas>();
            var content = Make("contentArea", canvas, 540, 985);
            // The rect runs from -540 to 540 across and -835 to 835 up, 1080 by 1670.
            content.AddComponent<RectTransform>().rect = new Rect(-540, -835, 1080, 1670);
            var view = Make("SampleWebView").AddComponent<SampleWebView>();
            view.Url = url;
            view.contentArea = content;
        }

        /// <summary>A die that rolls on a tap.</summary>
        public static void Die()
        {
            MakeCamera();
            // At the world origin, under the screen centre that Game.Die taps.
            Make("dice").AddComponent<dicemove_sc>();
        }
    }
}
