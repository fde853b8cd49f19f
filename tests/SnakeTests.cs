/*
 * Covers the snakes scene: the board's numbering, colours and layout, the turn order over a whole
 * game, and ladders, snakes, overshoot and winning. Positions are forced by writing previousCount
 * and placing the puck, and then frames run until the turn returns to waiting.
 */
using System.Linq;
using Start;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class SnakeTests : SceneTest
    {
        static S_player_sc snakes => Scenes.snakes;

        [Fact]
        public void TheBoardIsNumberedOneToAHundredInASnake()
        {
            Click("Snakeclick");
            var cells = snakes.Players[0].Grid_sc.gridlist;
            Assert.Equal(100, cells.Count);
            for (int k = 0; k < 100; k++)
            {
                Assert.Equal((k + 1).ToString(), cells[k].transform.GetChild(0).GetComponent<TextMesh>().text);
                // Even indices, which are the odd-numbered squares 1, 3, 5 and so on, are yellow.
                Assert.Equal(k % 2 == 0 ? Color.yellow : Color.white, cells[k].GetComponent<SpriteRenderer>().color);
                if (k == 0) continue;
                // Rows alternate direction: for k = 5, 5/10 % 2 = 0 gives +0.9 in x, and for k =
                // 15, 15/10 % 2 = 1 gives -0.9.
                Vector3 step = cells[k].transform.position - cells[k - 1].transform.position;
                // A row's first cell stands above the last of the row below; the others beside it.
                Assert.Equal(k % 10 == 0 ? new Vector3(0, 0.9f) : new Vector3(k / 10 % 2 == 0 ? 0.9f : -0.9f, 0), step);
            }
        }

        [Fact]
        public void AGamePlaysToAWinnerTurnsPassingWithTheLabel()
        {
            game.Play(new[] { "Snakeclick" });
            Assert.True(game.finished);
            // The prefix "turn label: " is 12 characters long, so Substring(12) leaves only the
            // label text.
            string[] turns = output.ToString().Split('\n').Where(l => l.StartsWith("turn label: ")).Select(l => l.Substring(12)).ToArray();
            string[] order = { "Yellow turn", "Blue turn", "Red turn", "Green turn" };
            // Labels must cycle Yellow, Blue, Red, Green from the first turn onward.
            for (int i = 0; i < turns.Length; i++) Assert.Equal(order[i % 4], turns[i]);
            S_MyPlayer winner = snakes.Players.Single(p => p.previousCount == 100);
            Assert.Equal(winner.tag + " wins", Scenes.snakesUi.wintext.text);
            Assert.False(snakes.enabled);
        }

        S_MyPlayer AtStriking(int seat)
        {
            RunUntil(() => snakes.playerProgress == S_player_sc.playerHandle.striking && snakes.passindex == seat);
            return snakes.Players[seat];
        }

        static void Place(S_MyPlayer seat, int square)
        {
            // gridlist is zero-based, so square n sits at index n - 1; nextcount is set one square
            // ahead.
            seat.myPuck.transform.position = seat.Grid_sc.gridlist[square - 1].transform.position;
            seat.nextcount = square + 1;
        }

        void LandOn(S_MyPlayer seat, int target)
        {
            // The target is written while the turn is striking, and the frames that follow resolve
            // any ladder or snake on that square.
            seat.previousCount = target;
            RunUntil(() => snakes.playerProgress == S_player_sc.playerHandle.waiting);
        }

        [Fact]
        public void LaddersLiftSnakesDropAndOnlyLandingOn100Wins()
        {
            Click("Snakeclick");
            S_MyPlayer me = AtStriking(0);
            // Landing on 4 must lift the puck to 35, which is gridlist index 34.
            LandOn(me, 4);
            Assert.Equal(35, me.previousCount);
            Assert.Equal(me.Grid_sc.gridlist[34].transform.position, me.myPuck.transform.position);

            me = AtStriking(0);
            Place(me, 97);
            // Landing on 99 must drop the puck to 12.
            LandOn(me, 99);
            Assert.Equal(12, me.previousCount);

            me = AtStriking(0);
            Place(me, 97);
            me.count = 4;
            // 97 + 4 passes 100, so the puck must stay on 97 and no win popup may appear.
            LandOn(me, 101);
            Assert.Equal(97, me.previousCount);
            Assert.Equal(me.Grid_sc.gridlist[96].transform.position, me.myPuck.transform.position);
            Assert.False(Scenes.snakesUi.winpopup.activeSelf);

            me = AtStriking(0);
            Place(me, 97);
            LandOn(me, 100);
            Assert.True(Scenes.snakesUi.winpopup.activeSelf);
            Assert.Equal("Yellow wins", Scenes.snakesUi.wintext.text);
            Assert.False(snakes.enabled);
        }
    }
}
