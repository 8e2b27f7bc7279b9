/*
 * Exposes the saved best score through a singleton: the first ScoreManager to wake becomes
 * Instance, and HighScore rereads PlayerPrefs "HIGHSCORE" on each get, giving 0 until it is set.
 */
using UnityEngine;

namespace CurvyPath
{
    public class ScoreManager : MonoBehaviour
    {
        public static ScoreManager Instance {get; private set;}

        /// <summary>
        /// The best score, kept in PlayerPrefs "HIGHSCORE".
        /// </summary>
        public int HighScore
        {
            get
            {
                return PlayerPrefs.GetInt("HIGHSCORE");
            }
        }

        void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
            }
        }
    }
}
