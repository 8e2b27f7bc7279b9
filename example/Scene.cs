// The host's part: builds the game scene as Unity would load it, with the fields that the scene
// file would set. Each object is built inactive, set up, then activated, so that Awake, OnEnable
// and Start run as in Unity.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace CurvyPath.Example
{
    public class Scene
    {
        /// <summary>
        /// Passed to UIManager; the GOLD ad reward pays twice this amount.
        /// </summary>
        public const int DailyReward = 50;
        /// <summary>
        /// Index of the character the scroller shows, and so the one that the LOCK reward unlocks.
        /// </summary>
        public const int ShownCharacter = 3;

        public readonly GameObject gameoverUI, ball, achievementPanel, rankPanel;
        public readonly Transform achievementRows, rankRows;
        public readonly RankManager rank;
        /// <summary>
        /// GetStatic keeps one object per class and field name, so any other lookup of this
        /// activity gets this same object and appends to its calls.
        /// </summary>
        public readonly AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        private readonly GameObject game;

        public Scene()
        {
            // The game-over panel is built first so that UIManager can be given it before the
            // GameManager wakes.
            gameoverUI = Inactive("GameoverUI");
            game = Inactive("GameManager");
            game.AddComponent<ScoreManager>();
            game.AddComponent<CoinManager>();
            UIManager ui = game.AddComponent<UIManager>();
            ui.gameoverUI = gameoverUI;
            ui.dailyReward = DailyReward;
            game.AddComponent<CharacterScroller>().currentCharacterIndex = ShownCharacter;
            game.AddComponent<PlatformControl>();
            // Activation runs Awake, OnEnable and Start for each added script in the order it was
            // added; the GameManager goes first so its managers' Instance properties are set
            // before the ball and panels wake.
            game.SetActive(true);

            ball = Inactive("PlayerBall");
            ball.AddComponent<PlayerBallController>();
            ball.SetActive(true);

            // Row template, viewPort child 0: background, name, info, value, claim button.
            achievementPanel = Inactive("AchievementUI");
            achievementRows = ScrollView(achievementPanel);
            GameObject achievementRow = Row(achievementRows, "AchievementItem");
            Child<Text>(achievementRow.transform, "Name");
            Child<Text>(achievementRow.transform, "Info");
            Child<Text>(achievementRow.transform, "Value");
            Child(achievementRow.transform, "ClaimButton").SetActive(false);
            // Fields are set between AddComponent and activation: on an inactive panel
            // AddComponent runs no Awake, so the manager has them when it wakes.
            AchievementManager achievements = achievementPanel.AddComponent<AchievementManager>();
            achievements.achievementObj = achievementRow;
            achievements.viewPort = achievementRows;
            achievementPanel.SetActive(true);

            // Row template, viewPort child 0: background, rank label with its number, name, score.
            rankPanel = Inactive("RankUI");
            rankRows = ScrollView(rankPanel);
            GameObject rankRow = Row(rankRows, "RankItem");
            Child<Text>(Child<Image>(rankRow.transform, "RankIcon").transform, "RankNum");
            Child<Text>(rankRow.transform, "Name");
            Child<Text>(rankRow.transform, "Score");
            GameObject myRank = Child(rankPanel.transform, "MyRank");
            // This AudioSource on the panel itself is the one the click test finds playing.
            rankPanel.AddComponent<AudioSource>();
            rank = rankPanel.AddComponent<RankManager>();
            rank.rankObj = rankRow;
            rank.viewPort = rankRows;
            rank.scoreList = new List<int>();
            rank.myRankObj = myRank;
            rank.myrankIcon = Child<Image>(myRank.transform, "MyRankIcon");
            rank.myrankNum = Child<Text>(myRank.transform, "MyRankNum");
            rank.myname = Child<Text>(myRank.transform, "MyName");
            rank.myscore = Child<Text>(myRank.transform, "MyScore");
            rankPanel.SetActive(true);
        }

        /// <summary>
        /// Destroys the scene's objects, as Unity does when it loads another.
        /// </summary>
        public void Unload()
        {
            // Destroy recurses into children, so the rows and their parts go with each root, and
            // destroyed objects then compare equal to null.
            foreach (GameObject root in new[] { gameoverUI, game, ball, achievementPanel, rankPanel }) Object.Destroy(root);
        }

        /// <summary>
        /// A new GameObject starts active, so it is switched off here, before any component is
        /// added.
        /// </summary>
        private static GameObject Inactive(string name)
        {
            GameObject go = new GameObject(name);
            go.SetActive(false);
            return go;
        }

        /// <summary>
        /// Children keep the default active state; Row switches its own off.
        /// </summary>
        private static GameObject Child(Transform parent, string name)
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent);
            return go;
        }

        private static T Child<T>(Transform parent, string name) where T : Component, new()
        {
            return Child(parent, name).AddComponent<T>();
        }

        /// <summary>
        /// A 720-wide scroll view whose viewPort lays its rows out in a grid.
        /// </summary>
        private static Transform ScrollView(GameObject panel)
        {
            GameObject view = new GameObject("ScrollView");
            // The RectTransform replaces the transform, so it is added before the view is
            // parented; its width of 720 is set by hand, with no layout to compute it.
            view.AddComponent<RectTransform>().rect.width = 720;
            view.transform.SetParent(panel.transform);
            GameObject viewPort = Child(view.transform, "ViewPort");
            viewPort.AddComponent<GridLayoutGroup>();
            return viewPort.transform;
        }

        private static GameObject Row(Transform viewPort, string name)
        {
            // The template stays inactive, and its Image serves as the row background whose colour
            // the tests check.
            GameObject row = Child(viewPort, name);
            row.SetActive(false);
            row.AddComponent<Image>();
            return row;
        }
    }
}
