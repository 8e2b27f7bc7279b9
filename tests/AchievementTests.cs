/*
 * Checks the achievements screen against saved PlayerPrefs: an ACHIEVEMENT_n value of 1 shows row
 * n yellow with its claim button, and 2 shows it gray without one. Prefs are written before Load
 * because the rows are filled as the scene wakes.
 */
using CurvyPath.Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace CurvyPath.Tests
{
    public class AchievementTests : SceneTest
    {
        [Fact]
        public void OpensWithSavedStates()
        {
            PlayerPrefs.SetInt("ACHIEVEMENT_2", 1);
            PlayerPrefs.SetInt("ACHIEVEMENT_3", 2);
            Load();
            // Eighteen children: the inactive template at index 0 and seventeen achievement rows.
            Assert.Equal(18, scene.achievementRows.childCount);
            Assert.Equal("  row 1: 新手上路 | 单局达到50分 | 50金币 | plain | claim button hidden", Program.AchievementRow(scene, 1));
            Assert.Equal("  row 2: 轻车熟路 | 单局达到200分 | 50金币 | yellow | claim button shown", Program.AchievementRow(scene, 2));
            Assert.Equal("  row 3: 得心应手 | 单局达到350分 | 100金币 | gray | claim button hidden", Program.AchievementRow(scene, 3));
            Assert.Equal("  row 17: 一月全勤 | 累积登录30天 | 200金币 | plain | claim button hidden", Program.AchievementRow(scene, 17));
            // The grid cells are 687 wide, inside the 720-wide scroll view.
            Assert.Equal(new Vector2(687, 60), scene.achievementRows.GetComponent<GridLayoutGroup>().cellSize);
            // Row 1's background carries a pale tint at alpha 31/255.
            Assert.Equal(new Color(1f, 1f, 215 / 255f, 31 / 255f), scene.achievementRows.GetChild(1).GetComponent<Image>().color);
        }

        [Fact]
        public void ReachedRowTurnsYellowWithItsButton()
        {
            Load();
            // Reaching achievement 5 saves 1 and updates its row at once, with no reopening of the
            // screen.
            AchievementManager.Instance.AchievementUpdate(5);
            Assert.Equal(1, PlayerPrefs.GetInt("ACHIEVEMENT_5"));
            Assert.Equal("  row 5: 换个形状 | 皮肤解锁进度20% | 50金币 | yellow | claim button shown", Program.AchievementRow(scene, 5));
        }

        [Fact]
        public void ClaimPaysTheRowsRewardAndGraysIt()
        {
            PlayerPrefs.SetInt("ACHIEVEMENT_16", 1);
            Load();
            AchievementManager.Instance.HideButtonClick(scene.achievementRows.GetChild(16).gameObject);
            Assert.Equal(2, PlayerPrefs.GetInt("ACHIEVEMENT_16"));
            // With no coins saved beforehand, the 200 is row 16's reward alone.
            Assert.Equal(200, PlayerPrefs.GetInt("COINS"));
            Assert.Equal("  row 16: 坚持不懈 | 累积登录15天 | 200金币 | gray | claim button hidden", Program.AchievementRow(scene, 16));
        }

        [Fact]
        public void CloseHidesTheScreen()
        {
            Load();
            AchievementManager.Instance.HideAchievementUI();
            Assert.False(scene.achievementPanel.activeSelf);
        }
    }
}
