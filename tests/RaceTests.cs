/*
 * Drives the race scene through named UI clicks, then either plays whole games or sets up
 * positions by hand and steps frames one at a time. AtThinking runs frames until a given seat
 * reaches the thinking state. The test then overwrites that seat's die count before the next frame
 * reads it. Put opens a puck directly on a square, and Square turns a square index into a world
 * position so placements can be compared.
 */
using System.Linq;
using Start;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class RaceTests : SceneTest
    {
        static player_sc race => Scenes.race;
        /// <summary>
        /// Square indices follow child order under the grid's first child, so Square(0) is that
        /// child's first child.
        /// </summary>
        static Vector3 Square(int i) => race.grid.transform.GetChild(0).GetChild(i).position;

        void AssertPlaysToAWinner(int[] seats)
        {
            Assert.True(game.finished);
            string[] lines = output.ToString().Split('\n');
            // The second word of each output line containing " rolls " is parsed as a seat. The
            // distinct seats, sorted, must equal the expected set; a two-seat game against the
            // computer uses seats 0 and 2.
            Assert.Equal(seats, lines.Where(l => l.Contains(" rolls ")).Select(l => int.Parse(l.Split(' ')[1])).Distinct().OrderBy(s => s));
            // Single fails unless exactly one active seat has lost isPlayable.
            MyPlayer winner = race.Players.Single(p => p.gameObject.activeSelf && !p.isPlayable);
            Assert.EndsWith(" won", winner.name.text);
            // Each puck slot must be empty or already in.
            Assert.All(winner.pucks, g => Assert.True(g == null || g.GetComponent<puck>().isIn));
        }

        [Fact]
        public void AGameWithTheComputerPlaysToAWinner()
        {
            game.Play(new[] { "PlayClick", "playWithAI", "onPlayerNo:2", "onSelectColor:0" });
            AssertPlaysToAWinner(new[] { 0, 2 });
        }

        [Fact]
        public void AnOfflineGameOfThreePlaysToAWinner()
        {
            game.Play(new[] { "PlayClick", "playOffline", "onPlayerNo:3", "onSelectColor:0", "onSelectColor:1", "onSelectColor:2" });
            AssertPlaysToAWinner(new[] { 0, 1, 2 });
        }

        MyPlayer AtThinking(int seat)
        {
            RunUntil(() => race.playerProgress == player_sc.playerHandle.thinking && race.passindex == seat);
            return race.Players[seat];
        }

        /// <summary>
        /// Put does not close a puck that is already open, so calling it twice for one puck counts
        /// that puck twice in openPuckCount.
        /// </summary>
        static puck Put(int seat, int k, int square)
        {
            puck p = race.Players[seat].pucks[k].GetComponent<puck>();
            p.isOpen = true;
            p.previousCount = square;
            p.transform.position = Square(square);
            race.Players[seat].openPuckCount++;
            return p;
        }

        void SeatUserAndBot() => Click("PlayClick", "playWithAI", "onPlayerNo:2", "onSelectColor:0");

        [Fact]
        public void APuckNeedsASixToComeOutAndASixRollsAgain()
        {
            SeatUserAndBot();
            MyPlayer user = AtThinking(0);
            // The count is forced after thinking is reached, so the next frame uses 5; with no
            // open puck, the turn goes to waiting and nothing opens.
            user.count = 5;
            game.Run(1);
            Assert.Equal(player_sc.playerHandle.waiting, race.playerProgress);
            Assert.All(user.pucks, g => Assert.False(g.GetComponent<puck>().isOpen));

            user = AtThinking(0);
            // With a 6, every closed puck becomes selectable. The run then brings one puck out
            // onto square 0, leaves passindex at 0 for another roll, and clears the selection.
            user.count = 6;
            game.Run(1);
            Assert.All(user.pucks, g => Assert.True(g.GetComponent<puck>().isOpenState));
            RunUntil(() => race.playerProgress == player_sc.playerHandle.strike);
            puck brought = user.pucks.Select(g => g.GetComponent<puck>()).Single(p => p.isOpen);
            Assert.Equal((0, 1, 0), (brought.previousCount, user.openPuckCount, race.passindex));
            Assert.Equal(Square(0), brought.transform.position);
            Assert.All(user.pucks, g => Assert.False(g.GetComponent<puck>().isOpenState));
        }

        [Fact]
        public void ACapturedPuckWalksBackToItsBaseAndTheCapturerRollsAgain()
        {
            SeatUserAndBot();
            MyPlayer user = AtThinking(0);
            puck theirs = race.Players[2].pucks[0].GetComponent<puck>();
            Vector3 basePlace = theirs.transform.position;
            // The opponent's openPuckCount goes from 0 to 1 here, so the 0 asserted below shows
            // that the capture took it back down.
            Put(2, 0, 10);
            puck mine = Put(0, 0, 7);
            // 7 + 3 = 10 lands on the opponent's square, which triggers the capture.
            user.count = 3;
            RunUntil(() => theirs.isReset);
            Assert.Equal((10, 0, player_sc.playerHandle.strike), (mine.previousCount, race.passindex, race.playerProgress));
            Assert.Equal(0, race.Players[2].openPuckCount);
            RunUntil(() => !theirs.isReset);
            Assert.Equal(basePlace, theirs.transform.position);
            // The test expects a captured puck to come to rest closed, with previousCount 26.
            Assert.Equal((26, false), (theirs.previousCount, theirs.isOpen));

            MyPlayer bot = AtThinking(2);
            // A 5 is not a six, so the captured puck must stay closed at its base.
            bot.count = 5;
            RunUntil(() => race.playerProgress != player_sc.playerHandle.thinking);
            Assert.Equal((26, false), (theirs.previousCount, theirs.isOpen));
        }

        [Fact]
        public void NoCaptureOnAStartSquare()
        {
            SeatUserAndBot();
            MyPlayer user = AtThinking(0);
            puck theirs = Put(2, 0, 13);
            Put(0, 0, 10);
            // 10 + 3 = 13 reaches the opponent's puck. The test expects a collision with no
            // capture: the turn goes to waiting, overlapcount becomes 1, and the opponent's puck
            // is left open and not reset.
            user.count = 3;
            RunUntil(() => race.playerProgress == player_sc.playerHandle.colliding);
            game.Run(1);
            Assert.Equal((player_sc.playerHandle.waiting, 1), (race.playerProgress, user.overlapcount));
            Assert.Equal((13, true, false), (theirs.previousCount, theirs.isOpen, theirs.isReset));
        }

        [Fact]
        public void AnOvershootDoesNotMoveAndTheFourthPuckInWins()
        {
            SeatUserAndBot();
            MyPlayer user = AtThinking(0);
            puck last = Put(0, 0, 55);
            for (int k = 1; k < 4; k++) user.pucks[k].GetComponent<puck>().isIn = true;
            // The other three pucks are already in, so 55 + 3 overshoots; the puck stays on
            // Square(55) and the turn passes.
            user.count = 3;
            game.Run(1);
            Assert.Equal(player_sc.playerHandle.waiting, race.playerProgress);
            Assert.Equal(Square(55), last.transform.position);

            user = AtThinking(0);
            // 55 + 2 is accepted, which puts the last puck in and marks the seat as won.
            user.count = 2;
            RunUntil(() => !user.isPlayable);
            Assert.True(last.isIn);
            Assert.Equal("User won", user.name.text);
            // For 2000 frames after the win, seat 0 must never leave waiting, even when passindex
            // comes back to it.
            for (int i = 0; i < 2000; i++)
            {
                game.Run(1);
                Assert.False(race.passindex == 0 && race.playerProgress != player_sc.playerHandle.waiting);
            }
        }
    }
}
