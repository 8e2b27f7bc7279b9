/*
 * Checks the rank board, where the score given to Load is ranked among twenty fixed rows as a
 * yellow row; the top three show a sprite and the rest a number, and the my-rank bar shows the
 * player's place or dashes. Reopen sets a score and cycles the panel so the board is ranked again.
 */
using System.Linq;
using CurvyPath.Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace CurvyPath.Tests
{
    public class RankTests : SceneTest
    {
        private string[] Rows()
        {
            // Child 0 is the template row, so the rows run from 1 to childCount - 1.
            return Enumerable.Range(1, scene.rankRows.childCount - 1).Select(i => Program.RankRow(scene, i)).ToArray();
        }

        private void Reopen(int score)
        {
            // The panel is hidden first because activating an active object does nothing, and only
            // a fresh activation runs OnEnable.
            RankManager.getInstance().Score = score;
            RankManager.getInstance().HideRankUI();
            scene.rankPanel.SetActive(true);
        }

        [Fact]
        public void OpensWithTheBestScoreRankedIn()
        {
            Load(700);
            string[] rows = Rows();
            Assert.Equal(20, rows.Length);
            Assert.Equal("  row 1: img_rank_1 | °吃货一枚 | 758 | plain", rows[0]);
            Assert.Equal("  row 3: img_rank_3 | 萌系大白 | 728 | plain", rows[2]);
            Assert.Equal("  row 4: 4 | 。小猪猪。 | 725 | plain", rows[3]);
            // 700 sits between the rows at 705 and 697, so the player is eighth.
            Assert.Equal("  row 8: 8 | 你的排名 | 700 | yellow", rows[7]);
            Assert.Equal("  row 9: 9 | 顽石@ | 697 | plain", rows[8]);
            // Ranking the player in pushes the lowest fixed row off: row 20 holds 594, not the 582
            // seen when the player is off the board.
            Assert.Equal("  row 20: 20 | Moment° | 594 | plain", rows[19]);
            Assert.Equal(new Vector2(687, 90), scene.rankRows.GetComponent<GridLayoutGroup>().cellSize);
            Assert.Equal(new Color(1f, 1f, 215 / 255f, 31 / 255f), scene.rankRows.GetChild(1).GetComponent<Image>().color);
        }

        [Fact]
        public void LowBestScoreLeavesTheFixedRows()
        {
            Load(581);
            string[] rows = Rows();
            // 581 is under the lowest fixed score, 582, so the board keeps only its fixed rows and
            // none is yellow.
            Assert.Equal("  row 20: 20 | 旧酒 | 582 | plain", rows[19]);
            Assert.DoesNotContain(rows, row => row.EndsWith("yellow"));
        }

        [Fact]
        public void ReopenMovesThePlayerUpAndRelabelsBelow()
        {
            Load(700);
            Reopen(745);
            string[] rows = Rows();
            // Moving from 8 to 2 shifts the rows in between down one and relabels each: the 728
            // row drops from sprite 3 to number 4.
            Assert.Equal("  row 2: img_rank_2 | 你的排名 | 745 | yellow", rows[1]);
            Assert.Equal("  row 3: img_rank_3 | 離人。 | 741 | plain", rows[2]);
            Assert.Equal("  row 4: 4 | 萌系大白 | 728 | plain", rows[3]);
            Assert.Equal("  row 8: 8 | ゝ早安 | 705 | plain", rows[7]);
            Assert.Equal("  row 9: 9 | 顽石@ | 697 | plain", rows[8]);
            Reopen(750);
            // A higher score that keeps the same place updates that row where it stands.
            Assert.Equal("  row 2: img_rank_2 | 你的排名 | 750 | yellow", Program.RankRow(scene, 2));
        }

        [Fact]
        public void ReopenBringsThePlayerOntoTheBoard()
        {
            Load(500);
            Reopen(600);
            string[] rows = Rows();
            // 600 ranks above 599, and the fixed row at 582 leaves the board.
            Assert.Equal("  row 18: 18 | 你的排名 | 600 | yellow", rows[17]);
            Assert.Equal("  row 19: 19 | 模范逗比 | 599 | plain", rows[18]);
            Assert.Equal("  row 20: 20 | Moment° | 594 | plain", rows[19]);
            Assert.Equal("my rank: 18 | 你的排名 | 600", Program.MyRank(scene));
        }

        [Fact]
        public void ReopenTintsThePlayersRowOnAnOddPlace()
        {
            Load(500);
            Reopen(620);
            // Child 17 is row 17, the place that 620 takes; the player's row on an odd place, 17
            // and then 1, carries the pale tint.
            Assert.Equal(new Color(1f, 1f, 215 / 255f, 31 / 255f), scene.rankRows.GetChild(17).GetComponent<Image>().color);
            Reopen(760);
            Assert.Equal("  row 1: img_rank_1 | 你的排名 | 760 | yellow", Program.RankRow(scene, 1));
            Assert.Equal(new Color(1f, 1f, 215 / 255f, 31 / 255f), scene.rankRows.GetChild(1).GetComponent<Image>().color);
        }

        [Fact]
        public void ScoreStillOffTheBoardChangesNoRow()
        {
            Load(500);
            string[] before = Rows();
            // 550 is still under 582, the lowest score on the board, so every row stays as it was.
            Reopen(550);
            Assert.Equal(before, Rows());
        }

        [Theory]
        [InlineData(760, "my rank: img_rank_1 | 你的排名 | 760")]
        [InlineData(700, "my rank: 8 | 你的排名 | 700")]
        [InlineData(500, "my rank: -- | 你的排名 | 500")]
        public void MyRankBarShowsSpriteNumberOrDashes(int highScore, string bar)
        {
            Load(highScore);
            Assert.Equal(bar, Program.MyRank(scene));
        }

        [Fact]
        public void CloseHidesTheScreen()
        {
            Load();
            RankManager.getInstance().HideRankUI();
            Assert.False(scene.rankPanel.activeSelf);
        }

        [Fact]
        public void ButtonClickPlaysThePanelsSound()
        {
            Load();
            RankManager.getInstance().ButtonClickSound();
            Assert.True(scene.rankPanel.GetComponent<AudioSource>().isPlaying);
        }

        [Fact]
        public void GetInstanceGivesTheScenesRankManager()
        {
            Load();
            Assert.Same(scene.rank, RankManager.getInstance());
        }
    }
}
