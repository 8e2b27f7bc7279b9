// The host's part: starts the scene with the saved PlayerPrefs given as KEY=N arguments, then
// plays the events that Unity and the Android app would deliver, one a line on standard input,
// and prints what the screens show after each.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace CurvyPath.Example
{
    public static class Program
    {
        /// <summary>
        /// Printed instead of the screens when the first word of a line names no event.
        /// </summary>
        private const string Events = "events: achieve N | claim N | score N | rank | close | click | android MSG";

        public static void Main(string[] args)
        {
            // Each argument is split at '=' into a PlayerPrefs key and an integer, so COINS=30
            // saves 30; this loop runs before the try below, so a malformed argument ends the run
            // before any scene exists.
            foreach (string arg in args)
            {
                string[] pref = arg.Split('=');
                PlayerPrefs.SetInt(pref[0], int.Parse(pref[1]));
            }
            // Prefs are written first because building the scene activates its objects, which runs
            // their Awake, OnEnable and Start.
            Scene scene = new Scene();
            Print(scene);
            string line;
            // One event per line until standard input ends and ReadLine gives null.
            while ((line = Console.ReadLine()) != null)
            {
                // Words are split on single spaces, so an empty line gives the word "" and prints
                // the usage, and a doubled space leaves an empty second word.
                string[] words = line.Trim().Split(' ');
                Console.WriteLine("> " + line);
                try
                {
                    // A missing second word reaches Play as null; an event that parses it then
                    // throws, the catch reports it, and the screens still print.
                    if (!Play(scene, words[0], words.Length > 1 ? words[1] : null))
                    {
                        Console.WriteLine(Events);
                        continue;
                    }
                }
                catch (Exception e)
                {
                    // Unity logs an exception thrown by a script and carries on.
                    Console.WriteLine("error: " + e.Message);
                }
                // Reached after every known event, whether it failed or not; only an unknown name
                // skips it.
                Print(scene);
            }
        }

        private static bool Play(Scene scene, string name, string value)
        {
            switch (name)
            {
                case "achieve":
                    AchievementManager.Instance.AchievementUpdate(int.Parse(value));
                    return true;
                case "claim":
                    // Row indexes count from 1 because child 0 of the viewport is the inactive
                    // template row; the claim goes through only while both the screen and that
                    // row's button, child 3, are active.
                    Transform row = scene.achievementRows.GetChild(int.Parse(value));
                    // A hidden button can't be clicked.
                    if (scene.achievementPanel.activeSelf && row.GetChild(3).gameObject.activeSelf) AchievementManager.Instance.HideButtonClick(row.gameObject);
                    else Console.WriteLine("that claim button is not shown");
                    return true;
                case "score":
                    RankManager.getInstance().Score = int.Parse(value);
                    return true;
                case "rank":
                    // The panel is hidden before it is activated because SetActive(true) on an
                    // active object returns at once, so OnEnable would not run again.
                    RankManager.getInstance().HideRankUI();
                    scene.rankPanel.SetActive(true);
                    return true;
                case "close":
                    AchievementManager.Instance.HideAchievementUI();
                    RankManager.getInstance().HideRankUI();
                    return true;
                case "click":
                    RankManager.getInstance().ButtonClickSound();
                    return true;
                case "android":
                    PlatformControl.Instance.AndroidCallUnity(value);
                    return true;
            }
            // Only an unrecognised event name returns false.
            return false;
        }

        private static void Print(Scene scene)
        {
            Console.WriteLine("achievements screen " + Shown(scene.achievementPanel));
            // Both loops start at 1 to skip each viewport's template row.
            for (int i = 1; i < scene.achievementRows.childCount; i++) Console.WriteLine(AchievementRow(scene, i));
            Console.WriteLine("rank screen " + Shown(scene.rankPanel));
            for (int i = 1; i < scene.rankRows.childCount; i++) Console.WriteLine(RankRow(scene, i));
            Console.WriteLine(MyRank(scene));
            // The character counts as unlocked only when its key holds exactly 1.
            Console.WriteLine("coins " + PlayerPrefs.GetInt("COINS") + " | RELIFE " + PlayerPrefs.GetInt("RELIFE")
                + " | character " + Scene.ShownCharacter + (PlayerPrefs.GetInt("CHARACTER_" + Scene.ShownCharacter) == 1 ? " unlocked" : " locked")
                + " | game over " + Shown(scene.gameoverUI) + " | ball " + Shown(scene.ball)
                + " | click sound " + (scene.rankPanel.GetComponent<AudioSource>().isPlaying ? "playing" : "silent"));
            Console.WriteLine("android app received: " + string.Join("; ", scene.activity.calls));
        }

        /// <summary>
        /// Name, info, value, the name's colour and the claim button.
        /// </summary>
        public static string AchievementRow(Scene scene, int i)
        {
            Transform row = scene.achievementRows.GetChild(i);
            return "  row " + i + ": " + Text(row, 0) + " | " + Text(row, 1) + " | " + Text(row, 2) + " | "
                + Colour(row.GetChild(0).GetComponent<Text>().color) + " | claim button " + Shown(row.GetChild(3).gameObject);
        }

        /// <summary>
        /// Rank label, name, score and the name's colour.
        /// </summary>
        public static string RankRow(Scene scene, int i)
        {
            Transform row = scene.rankRows.GetChild(i);
            return "  row " + i + ": " + Label(row.GetChild(0).GetComponent<Image>(), row.GetChild(0).GetChild(0).GetComponent<Text>())
                + " | " + Text(row, 1) + " | " + Text(row, 2) + " | " + Colour(row.GetChild(1).GetComponent<Text>().color);
        }

        public static string MyRank(Scene scene)
        {
            return "my rank: " + Label(scene.rank.myrankIcon, scene.rank.myrankNum) + " | " + scene.rank.myname.text + " | " + scene.rank.myscore.text;
        }

        private static string Text(Transform row, int child)
        {
            return row.GetChild(child).GetComponent<Text>().text;
        }

        /// <summary>
        /// A rank shows as its sprite's name when the icon is on, else as its number.
        /// </summary>
        private static string Label(Image icon, Text number)
        {
            // A missing sprite, as when Resources finds no image file, prints as "(no sprite)"
            // instead of throwing.
            if (icon.enabled) return icon.sprite == null ? "(no sprite)" : icon.sprite.name;
            return number.text;
        }

        private static string Colour(Color color)
        {
            // Color has no Equals of its own, so the default struct comparison needs every channel
            // to match exactly; white, the Graphic default, prints as plain.
            return color.Equals(Color.yellow) ? "yellow" : color.Equals(Color.gray) ? "gray" : "plain";
        }

        private static string Shown(GameObject go)
        {
            // Only the object's own flag is read, not whether a parent is inactive.
            return go.activeSelf ? "shown" : "hidden";
        }
    }
}
