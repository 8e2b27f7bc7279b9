using UnityEngine;

namespace CurvyPath
{
    public class CharacterScroller : MonoBehaviour
    {
        /// <summary>
        /// The character that the scroller shows.
        /// </summary>
        public int currentCharacterIndex;

        public static CharacterScroller Instance {get; private set;}

        void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
            }
        }

        /// <summary>
        /// The ad reward unlocks the shown character as PlayerPrefs "CHARACTER_index" = 1.
        /// </summary>
        public void UnlockCharacterAd()
        {
            PlayerPrefs.SetInt("CHARACTER_" + currentCharacterIndex, 1);
        }
    }
}
