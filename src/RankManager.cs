/*
 * Shows a 20-row leaderboard of fixed names and scores with the player's high score inserted, plus
 * a bottom bar showing the player's own rank. Awake reads the high score, builds the rows and
 * fills scoreList with their scores in display order. Every later OnEnable runs UpdataRank, which
 * adds the current score to scoreList and sorts it descending. It then moves the player's row to
 * its new place, renumbers the rows below it and refreshes the bottom bar. rankValue carries the
 * player's rank between these calls, with 0 meaning the player has no row.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace CurvyPath
{
    public class RankManager : MonoBehaviour
    {
        /// <summary>
        /// Row template: child 0 is the rank icon Image, whose own child 0 is the rank number Text;
        /// child 1 is the name and child 2 the score.
        /// </summary>
        public GameObject rankObj;
        public Transform viewPort;
        /// <summary>
        /// Holds every score shown, in display order, and gains one more entry on each UpdataRank.
        /// </summary>
        public List<int> scoreList;

        public GameObject myRankObj;
        public Image myrankIcon;
        public Text myname;
        public Text myscore;
        public Text myrankNum;

        private string rankName;
        private int rankValue;
        /// <summary>
        /// Holds the player's score, which is the high score from Awake until the Score setter
        /// replaces it.
        /// </summary>
        private int score;

        /// <summary>
        /// Lets the first OnEnable, which follows Awake's build, skip UpdataRank so the same score
        /// is not added to scoreList twice.
        /// </summary>
        private bool isScreenFirst;

        /// <summary>
        /// playerName and playerScore are parallel, and the scores fall in descending order, which
        /// InitRankInfo depends on to place the player's row.
        /// </summary>
        private string[] playerName = { "°吃货一枚", "離人。", "萌系大白", "。小猪猪。", "Sweet",
                                "路人甲", "ゝ早安", "顽石@", "浅画相思", "花报",
                                "少年℃", "路人乙", "Haggai", "寄风给你ベ", "風吹雨成華",
                                "━━唯、小染", "青衫_温文", "模范逗比", "Moment°", "旧酒"};
        private int[] playerScore = { 758, 741, 728, 725, 716,
                                711, 705, 697, 691, 683,
                                680, 667, 658, 651, 639,
                                625, 617, 599, 594, 582};

        public static RankManager rankManager;

        /// <summary>
        /// Awake stores the scene instance in rankManager, and this returns it once it is set.
        /// </summary>
        public static RankManager getInstance()
        {
            if (rankManager == null)
            {
                rankManager = new RankManager();
            }
            return rankManager;
        }

        #region 生命周期方法
        private void Awake()
        {
            isScreenFirst = true;
            rankManager = this;
            // initMyRankInfo must run first, since InitRankInfo places the player's row by
            // comparing against score.
            initMyRankInfo();
            InitRankInfo(20);
        }

        // Use this for initialization
        void Start()
        {
            
        }

        void OnEnable()
        {
            // Cells span the parent's width less 33 and are 90 high.
            viewPort.GetComponent<GridLayoutGroup>().cellSize = new Vector2(viewPort.parent.GetComponent<RectTransform>().rect.width - 33, 90);
            if (isScreenFirst) isScreenFirst = false;
            else UpdataRank();
            // Refreshes the bottom bar on every enable, including the first, where rankValue comes
            // from InitRankInfo.
            ShowMyRank();
        }

        void OnDisable()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }
        #endregion

        #region 更新排行方法
        /// <summary>
        /// Write-only: the value is used by the next UpdataRank, which runs when this panel is
        /// enabled again.
        /// </summary>
        public int Score
        {
            set
            {
                score = value;
            }
        }

        /// <summary>
        /// Places score among the displayed scores. IndexOf returns the first match after the
        /// descending sort, so a tie ranks the player above equal scores. The code treats viewPort
        /// child n as the row for rank n.
        /// </summary>
        public void UpdataRank()
        {
            if (scoreList != null)
            {
                scoreList.Add(score);
                scoreList.Sort((x, y) => -x.CompareTo(y));
                int index = scoreList.IndexOf(score);
                // The player's row is on the board, so if its rank changed, that row itself moves
                // to its new slot.
                if (rankValue <= 20 && rankValue != 0)
                {
                    //不是自己那一条排名则排名升高
                    if (rankValue != index + 1)
                    {
                        // Example: a rank-8 row rising to index 2 moves child 8 to child 3 and
                        // pushes the old ranks 3 to 7 down one, and the loop then renumbers ranks
                        // 4 to 20.
                        viewPort.GetChild(rankValue).SetSiblingIndex(index + 1);

                        for(int i = index+2; i <= 20; i ++)
                        {
                            // Ranks 4 and up show a number, and ranks 1 to 3 show the img_rank_
                            // sprite instead.
                            if (i >= 4)
                            {
                                viewPort.GetChild(i).GetChild(0).GetChild(0).gameObject.SetActive(true);
                                viewPort.GetChild(i).GetChild(0).GetChild(0).GetComponent<Text>().text = i.ToString();
                                viewPort.GetChild(i).GetChild(0).GetComponent<Image>().enabled = false;
                            }
                            else
                            {
                                viewPort.GetChild(i).GetChild(0).GetChild(0).gameObject.SetActive(false);
                                viewPort.GetChild(i).GetChild(0).GetComponent<Image>().enabled = true;
                                viewPort.GetChild(i).GetChild(0).GetComponent<Image>().sprite = Resources.Load("ToolsUI/img_rank_" + i, typeof(Sprite)) as Sprite;
                            }
                            
                        }

                        //更新背景色
                        if ((index + 1) % 2 != 0) viewPort.GetChild(index + 1).GetComponent<Image>().color = new Color(1f, 1f, 215 / 255f, 31 / 255f);
                        //更新排名UI
                        if (index < 3)
                        {
                            viewPort.GetChild(index + 1).GetChild(0).GetChild(0).gameObject.SetActive(false);
                            viewPort.GetChild(index + 1).GetChild(0).GetComponent<Image>().enabled = true;
                            viewPort.GetChild(index + 1).GetChild(0).GetComponent<Image>().sprite = Resources.Load("ToolsUI/img_rank_" + (index + 1), typeof(Sprite)) as Sprite;
                        }
                        else
                        {
                            viewPort.GetChild(index + 1).GetChild(0).GetChild(0).gameObject.SetActive(true);
                            viewPort.GetChild(index + 1).GetChild(0).GetChild(0).GetComponent<Text>().text = (index + 1).ToString();
                            viewPort.GetChild(index + 1).GetChild(0).GetChild(0).GetComponent<Text>().color = Color.yellow;
                            viewPort.GetChild(index + 1).GetChild(0).GetComponent<Image>().enabled = false;
                        }

                        //更新玩家名字
                        viewPort.GetChild(index + 1).GetChild(1).GetComponent<Text>().text = rankName;
                        viewPort.GetChild(index + 1).GetChild(1).GetComponent<Text>().color = Color.yellow;
                        //更新玩家分数
                        viewPort.GetChild(index + 1).GetChild(2).GetComponent<Text>().text = score.ToString();
                        viewPort.GetChild(index + 1).GetChild(2).GetComponent<Text>().color = Color.yellow;
                    }
                    else viewPort.GetChild(index + 1).GetChild(2).GetComponent<Text>().text = score.ToString();
                }
                else
                {
                    // The player had no row. A score in the top 20 reuses the last row, child 20:
                    // it moves to the new slot and its name and score are overwritten, which drops
                    // the previous rank-20 entry from view. Below the top 20 nothing moves.
                    if(index < 20)
                    {
                        viewPort.GetChild(20).SetSiblingIndex(index + 1);

                        for (int i = index + 2; i <= 20; i++)
                        {
                            if (i >= 4)
                            {
                                viewPort.GetChild(i).GetChild(0).GetChild(0).gameObject.SetActive(true);
                                viewPort.GetChild(i).GetChild(0).GetChild(0).GetComponent<Text>().text = i.ToString();
                                viewPort.GetChild(i).GetChild(0).GetComponent<Image>().enabled = false;
                            }
                            else
                            {
                                viewPort.GetChild(i).GetChild(0).GetChild(0).gameObject.SetActive(false);
                                viewPort.GetChild(i).GetChild(0).GetComponent<Image>().enabled = true;
                                viewPort.GetChild(i).GetChild(0).GetComponent<Image>().sprite = Resources.Load("ToolsUI/img_rank_" + i, typeof(Sprite)) as Sprite;
                            }
                        }

                        // Odd ranks get the tinted background used for alternating rows.
                        if ((index + 1) % 2 != 0) viewPort.GetChild(index + 1).GetComponent<Image>().color = new Color(1f, 1f, 215 / 255f, 31 / 255f);
                        //更新排名UI
                        if (index < 3)
                        {
                            viewPort.GetChild(index + 1).GetChild(0).GetChild(0).gameObject.SetActive(false);
                            viewPort.GetChild(index + 1).GetChild(0).GetComponent<Image>().enabled = true;
                            viewPort.GetChild(index + 1).GetChild(0).GetComponent<Image>().sprite = Resources.Load("ToolsUI/img_rank_" + (index + 1), typeof(Sprite)) as Sprite;
                        }
                        else
                        {
                            viewPort.GetChild(index + 1).GetChild(0).GetChild(0).gameObject.SetActive(true);
                            viewPort.GetChild(index + 1).GetChild(0).GetChild(0).GetComponent<Text>().text = (index + 1).ToString();
                            viewPort.GetChild(index + 1).GetChild(0).GetChild(0).GetComponent<Text>().color = Color.yellow;
                            viewPort.GetChild(index + 1).GetChild(0).GetComponent<Image>().enabled = false;
                        }

                        viewPort.GetChild(index + 1).GetChild(1).GetComponent<Text>().text = rankName;
                        viewPort.GetChild(index + 1).GetChild(1).GetComponent<Text>().color = Color.yellow;
                        viewPort.GetChild(index + 1).GetChild(2).GetComponent<Text>().text = score.ToString();
                        viewPort.GetChild(index + 1).GetChild(2).GetComponent<Text>().color = Color.yellow;
                    }
                }
                //更新排名 0代表没有上榜
                rankValue = index + 1;

                //更新我的排名UI
                ShowMyRank();
            }
        }

        /// <summary>
        /// Creates rankCount rows, at most 20, since playerScore has 20 entries. Example: a score
        /// of 700 passes the seven higher scores and takes rank 8, where 697 is the first score not
        /// above it. Rows 9 onward then show the entry one position earlier (i - 2), so the last
        /// fixed entry drops off. A score below every fixed score never gets a row, and rankValue
        /// stays 0.
        /// </summary>
        public void InitRankInfo(int rankCount)
        {
            // Stays true until the player's row is placed, so only one row belongs to the player.
            bool playerRowPending = true;
            for (int i = 1; i <= rankCount; i++)
            {
                int entryScore;
                GameObject go = Instantiate(rankObj, viewPort, false);
                go.name = "rankList_" + i;
                //底色间隔设置 透明度0b11111
                if (i % 2 != 0) go.GetComponent<Image>().color = new Color(1f, 1f, 215 / 255f, 31 / 255f);
                //设置排名 前三名替换成独特的背景
                if (i < 4)
                {
                    go.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load("ToolsUI/img_rank_" + i, typeof(Sprite)) as Sprite;
                    go.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
                }
                else
                {
                    go.transform.GetChild(0).GetComponent<Image>().enabled = false;
                    go.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
                    go.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = i.ToString();
                }
                //设置排名者名字 分数 以自己的分数计算排名值
                if(playerScore[i - 1] <= score && playerRowPending)
                {
                    rankValue = i;
                    if (rankValue >= 4) go.transform.GetChild(0).GetChild(0).GetComponent<Text>().color = Color.yellow;
                    go.transform.GetChild(1).GetComponent<Text>().color = Color.yellow;
                    go.transform.GetChild(1).GetComponent<Text>().text = rankName;
                    go.transform.GetChild(2).GetComponent<Text>().color = Color.yellow;
                    go.transform.GetChild(2).GetComponent<Text>().text = score.ToString();
                    entryScore = score;
                    playerRowPending = false;
                }
                else if(!playerRowPending){
                    go.transform.GetChild(1).GetComponent<Text>().text = playerName[i - 2];
                    go.transform.GetChild(2).GetComponent<Text>().text = playerScore[i - 2].ToString();
                    entryScore = playerScore[i - 2];
                }
                else
                {
                    go.transform.GetChild(1).GetComponent<Text>().text = playerName[i - 1];
                    go.transform.GetChild(2).GetComponent<Text>().text = playerScore[i - 1].ToString();
                    entryScore = playerScore[i - 1];
                }

                go.SetActive(true);
                // Keeps scoreList aligned with the rows for UpdataRank's sort.
                scoreList.Add(entryScore);
            }

        }

        #endregion

        public void initMyRankInfo()
        {
            rankName = "你的排名";
            // Read from ScoreManager, which must already be set up when this Awake runs.
            score = ScoreManager.Instance.HighScore;
        }

        //刷新我的排名显示 底部常显示
        public void ShowMyRank()
        {
            myname.text = rankName;
            myscore.text = score.ToString();
            // Ranks 1 to 3 show their sprite, ranks 4 to 20 show the number, and 0 or anything
            // past 20 shows "--".
            if(rankValue < 4 && rankValue != 0)
            {
                myrankIcon.enabled = true;
                myrankIcon.sprite = Resources.Load("ToolsUI/img_rank_" + rankValue, typeof(Sprite)) as Sprite;
                myrankNum.gameObject.SetActive(false);
            }
            else
            {
                myrankIcon.enabled = false;
                myrankNum.gameObject.SetActive(true);
                if (rankValue != 0 && rankValue <= 20)
                {
                    myrankNum.text = rankValue.ToString();
                }
                else
                {
                    myrankNum.text = "--";
                }
            }
        }

        //关闭页面方法
        public void HideRankUI()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Plays the AudioSource on this same GameObject.
        /// </summary>
        public void ButtonClickSound()
        {
            GetComponent<AudioSource>().Play();
        }
    }

}
