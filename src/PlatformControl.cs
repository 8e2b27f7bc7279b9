/*
 * Bridges to the Android host activity. On Start it sends HIDELOGO with ADTYPE.NONE, and
 * AndroidCallUnity receives text messages back, parses their leading MSGTYPE name and hands the
 * outcome to the UI, character and player singletons.
 */
using UnityEngine;

namespace CurvyPath
{
    public class PlatformControl : MonoBehaviour
    {

        public static PlatformControl Instance {get; private set;}

        void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
            }
        }
        // Use this for initialization
        void Start()
        {
            gameLaunchAd();
        }

        void gameLaunchAd()
        {
            UnityCallAndroid(MSGTYPE.HIDELOGO, ADTYPE.NONE);
        }

        /// <summary>
        /// Returns UnityPlayer.currentActivity, and the using declaration disposes the class handle
        /// when the method returns.
        /// </summary>
        public AndroidJavaObject GetAndroidObject()
        {
            using AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            return jc.GetStatic<AndroidJavaObject>("currentActivity");
        }

        /// <summary>
        /// Needs at least two arguments, and each is sent as its ToString text, so enum values
        /// arrive as their names.
        /// </summary>
        public void UnityCallAndroid(params object[] args)
        {
            using AndroidJavaObject jo = GetAndroidObject();
            jo.Call("UnityCallAndroid", args[0].ToString(), args[1].ToString());
        }

        /// <summary>
        /// Messages are MSGTYPE names separated by underscores. "NOAD_RELIFE" parses NOAD, then
        /// reads RELIFE from the second part and shows the game-over UI. Enum.Parse throws on any
        /// name that MSGTYPE lacks.
        /// </summary>
        public void AndroidCallUnity(string args)
        {
            MSGTYPE msgType = (MSGTYPE)System.Enum.Parse(typeof(MSGTYPE), args.Split('_')[0]);
            if (msgType == MSGTYPE.NOAD)
            {
                MSGTYPE reType = (MSGTYPE)System.Enum.Parse(typeof(MSGTYPE), args.Split('_')[1]);
                if (reType == MSGTYPE.RELIFE)
                {
                    UIManager.Instance.ShowGameoverUI();
                }
            }
            else
            {
                switch (msgType)
                {
                    case MSGTYPE.HIDELOGO: break;
                    case MSGTYPE.GAMEHALL: break;
                    case MSGTYPE.GAMEOVER: break;
                    case MSGTYPE.GOLD:
                        {
                            //获得每日奖励双倍
                            UIManager.Instance.GrabDailyRewardAD();
                        }
                        break;
                    case MSGTYPE.LOCK:
                        {
                            CharacterScroller.Instance.UnlockCharacterAd();
                        }
                        break;
                    case MSGTYPE.RELIFE:
                        {
                            // Counts revives in PlayerPrefs, where a missing key reads as 0, so
                            // the first revive stores 1.
                            PlayerPrefs.SetInt("RELIFE", PlayerPrefs.GetInt("RELIFE") + 1);
                            PlayerBallController.Instance.DieAd(true);
                        }
                        break;
                }
            }
        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
