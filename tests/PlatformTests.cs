/*
 * Sends Android messages to the handler and checks each effect: GOLD pays twice the daily reward,
 * LOCK unlocks the shown character, RELIFE adds one saved revive and reactivates the ball, and
 * NOAD_RELIFE shows the game-over panel. Launch sends only the HIDELOGO call.
 */
using System;
using CurvyPath.Example;
using UnityEngine;
using Xunit;

namespace CurvyPath.Tests
{
    public class PlatformTests : SceneTest
    {
        [Fact]
        public void LaunchTellsTheAppToHideItsLogo()
        {
            Load();
            Assert.Equal(new[] { "UnityCallAndroid(HIDELOGO, NONE)" }, scene.activity.calls);
        }

        [Fact]
        public void AdRewardsPayUnlockAndRevive()
        {
            PlayerPrefs.SetInt("RELIFE", 2);
            Load();
            PlatformControl.Instance.AndroidCallUnity("GOLD");
            Assert.Equal(2 * Scene.DailyReward, PlayerPrefs.GetInt("COINS"));
            PlatformControl.Instance.AndroidCallUnity("LOCK");
            Assert.Equal(1, PlayerPrefs.GetInt("CHARACTER_" + Scene.ShownCharacter));
            // The ball is switched off first so that the revive's reactivation can be seen.
            scene.ball.SetActive(false);
            PlatformControl.Instance.AndroidCallUnity("RELIFE");
            Assert.Equal(3, PlayerPrefs.GetInt("RELIFE"));
            Assert.True(scene.ball.activeSelf);
            Assert.False(scene.gameoverUI.activeSelf);
        }

        [Fact]
        public void FailedReviveAdEndsTheRun()
        {
            Load();
            PlatformControl.Instance.AndroidCallUnity("NOAD_RELIFE");
            Assert.True(scene.gameoverUI.activeSelf);
        }

        [Fact]
        public void OtherMessagesChangeNothing()
        {
            Load();
            // These messages save nothing, show nothing and send no call beyond the launch one.
            foreach (string message in new[] { "NOAD_GOLD", "HIDELOGO", "GAMEHALL", "GAMEOVER" }) PlatformControl.Instance.AndroidCallUnity(message);
            Assert.Equal(0, PlayerPrefs.GetInt("COINS"));
            Assert.Equal(0, PlayerPrefs.GetInt("RELIFE"));
            Assert.False(scene.gameoverUI.activeSelf);
            Assert.Single(scene.activity.calls);
            // A name outside the message set throws instead of being ignored.
            Assert.Throws<ArgumentException>(() => PlatformControl.Instance.AndroidCallUnity("PAY"));
        }
    }
}
