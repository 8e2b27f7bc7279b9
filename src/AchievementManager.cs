/*
 * Builds a list of 17 achievement rows under viewPort from parallel name, description and reward
 * arrays, and keeps each achievement's state in PlayerPrefs under "ACHIEVEMENT_n". A stored 1
 * means reached but unclaimed, shown as yellow text with the claim child visible, and a stored 2
 * means claimed, shown as gray text. AchievementUpdate marks an achievement reached, and
 * HideButtonClick claims it and pays coins through CoinManager. Both look up row n as viewPort
 * child n, so they rely on one child sitting ahead of the rows that InitAchievement appends.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CurvyPath
{
    public class AchievementManager : MonoBehaviour
    {
        /// <summary>
        /// Row template: children 0 to 2 are the Texts for name, description and reward, and child
        /// 3 is shown only while the reward can be claimed.
        /// </summary>
        public GameObject achievementObj;
        public Transform viewPort;

        /// <summary>
        /// mName, mInfo, mValue and rewardValue are parallel arrays indexed by achievement number
        /// minus one, and rewardValue holds the coin amounts that mValue displays.
        /// </summary>
        private string[] mName = {
            "新手上路", "轻车熟路", "得心应手", "行云流水",
            "换个形状", "全副武装", "稀奇古怪", "称奇道绝",
            "第一桶金", "手有余钱", "财大气粗", "腰缠万贯",
            "初次见面", "如隔三秋", "一周全勤", "坚持不懈" ,
            "一月全勤"
        };

        private string[] mInfo = {
            "单局达到50分", "单局达到200分", "单局达到350分", "单局达到500分",
            "皮肤解锁进度20%", "皮肤解锁进度40%", "皮肤解锁进度60%", "皮肤解锁进度80%",
            "累积获得100金币", "累积获得1000金币", "累积获得5000金币", "累积获得10000金币",
            "累积登录1天", "累积登录3天", "累积登录7天", "累积登录15天", 
            "累积登录30天"
        };

        private string[] mValue = {
            "50金币", "50金币", "100金币", "100金币",
            "50金币", "50金币", "100金币", "100金币",
            "50金币", "50金币", "100金币", "100金币",
            "50金币", "100金币", "100金币", "200金币",
            "200金币"
        };

        private int[] rewardValue = {
            50, 50, 100, 100,
            50, 50, 100, 100,
            50, 50, 100, 100,
            50, 100, 100, 200,
            200
        };

        private bool rowsBuilt;

        public static AchievementManager Instance { get; set; }

        private void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
            }
            // The count must not exceed the 17 entries in each array, since row i reads index i -
            // 1.
            InitAchievement(17);
            // Cells span the parent's width less 33 and are 60 high.
            viewPort.GetComponent<GridLayoutGroup>().cellSize = new Vector2(viewPort.parent.GetComponent<RectTransform>().rect.width - 33, 60);
        }

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        #region 更新成就方法

        public void InitAchievement(int count)
        {
            rowsBuilt = true;
            for (int i = 1; i <= count; i ++)
            {
                GameObject go = Instantiate(achievementObj, viewPort, false);
                go.name = "ACHIEVEMENT_" + i;
                if (i % 2 != 0) go.GetComponent<Image>().color = new Color(1f, 1f, 215 / 255f, 31 / 255f);
                // A missing key reads as 0, which leaves the template's default colors on
                // achievements not yet reached.
                if (PlayerPrefs.GetInt(go.name) == 1)
                {
                    go.transform.GetChild(0).GetComponent<Text>().color = Color.yellow;
                    go.transform.GetChild(1).GetComponent<Text>().color = Color.yellow;
                    go.transform.GetChild(2).GetComponent<Text>().color = Color.yellow;
                    go.transform.GetChild(3).gameObject.SetActive(true);
                }
                else if (PlayerPrefs.GetInt(go.name) == 2)
                {
                    go.transform.GetChild(0).GetComponent<Text>().color = Color.gray;
                    go.transform.GetChild(1).GetComponent<Text>().color = Color.gray;
                    go.transform.GetChild(2).GetComponent<Text>().color = Color.gray;
                }
                go.transform.GetChild(0).GetComponent<Text>().text = mName[i - 1];
                go.transform.GetChild(1).GetComponent<Text>().text = mInfo[i - 1];
                go.transform.GetChild(2).GetComponent<Text>().text = mValue[i - 1];
                go.SetActive(true);
            }
        }

        /// <summary>
        /// _index is the achievement number from 1 to 17, and it matches both the key suffix and
        /// the row's child index.
        /// </summary>
        public void AchievementUpdate(int _index)
        {
            PlayerPrefs.SetInt("ACHIEVEMENT_" + _index, 1);
            // rowsBuilt is set when InitAchievement builds the rows. Before that, only the PlayerPrefs
            // state is written.
            if (rowsBuilt)
            {
                viewPort.GetChild(_index).GetChild(0).GetComponent<Text>().color = Color.yellow;
                viewPort.GetChild(_index).GetChild(1).GetComponent<Text>().color = Color.yellow;
                viewPort.GetChild(_index).GetChild(2).GetComponent<Text>().color = Color.yellow;
                viewPort.GetChild(_index).GetChild(3).gameObject.SetActive(true);
            }
        }

        #endregion

        #region 按键响应方法

        /// <summary>
        /// obj must be named like a row, "ACHIEVEMENT_n". For "ACHIEVEMENT_9" the split yields 9,
        /// rewardValue[8] adds 50 coins, and viewPort child 9 turns gray with its claim child
        /// hidden.
        /// </summary>
        public void HideButtonClick(GameObject obj)
        {
            PlayerPrefs.SetInt(obj.name, 2);
            CoinManager.Instance.AddCoins(rewardValue[int.Parse(obj.name.Split('_')[1]) - 1]);
            viewPort.GetChild(int.Parse(obj.name.Split('_')[1])).GetChild(0).GetComponent<Text>().color = Color.gray;
            viewPort.GetChild(int.Parse(obj.name.Split('_')[1])).GetChild(1).GetComponent<Text>().color = Color.gray;
            viewPort.GetChild(int.Parse(obj.name.Split('_')[1])).GetChild(2).GetComponent<Text>().color = Color.gray;
            viewPort.GetChild(int.Parse(obj.name.Split('_')[1])).GetChild(3).gameObject.SetActive(false);
        }

        public void HideAchievementUI()
        {
            gameObject.SetActive(false);
        }
        #endregion

    }
}
