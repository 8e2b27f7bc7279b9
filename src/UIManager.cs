/*
 * Holds the game-over panel and daily reward that the scene sets, with the first UIManager to wake
 * as Instance; GrabDailyRewardAD pays twice dailyReward through CoinManager.Instance.
 */
using UnityEngine;

namespace CurvyPath
{
    public class UIManager : MonoBehaviour
    {
        public GameObject gameoverUI;
        public int dailyReward;

        public static UIManager Instance {get; private set;}

        void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
            }
        }

        public void ShowGameoverUI()
        {
            gameoverUI.SetActive(true);
        }

        /// <summary>
        /// The ad reward pays twice the daily reward.
        /// </summary>
        public void GrabDailyRewardAD()
        {
            CoinManager.Instance.AddCoins(dailyReward * 2);
        }
    }
}
