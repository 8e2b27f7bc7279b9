using UnityEngine;

namespace CurvyPath
{
    public class PlayerBallController : MonoBehaviour
    {
        public static PlayerBallController Instance {get; private set;}

        void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
            }
        }

        /// <summary>
        /// After a death, true revives the ball and false ends the run with the game-over panel.
        /// </summary>
        public void DieAd(bool isRelife)
        {
            if (isRelife)
            {
                gameObject.SetActive(true);
            }
            else
            {
                UIManager.Instance.ShowGameoverUI();
            }
        }
    }
}
