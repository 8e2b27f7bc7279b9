using UnityEngine;

namespace CurvyPath
{
    public class CoinManager : MonoBehaviour
    {
        public static CoinManager Instance {get; private set;}

        void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
            }
        }

        /// <summary>
        /// Adds to the coin total kept in PlayerPrefs "COINS".
        /// </summary>
        public void AddCoins(int amount)
        {
            PlayerPrefs.SetInt("COINS", PlayerPrefs.GetInt("COINS") + amount);
        }
    }
}
