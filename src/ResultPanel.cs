/*
 * On open, copies TypeMgr's score data into the result texts. Tapping the panel returns to the
 * title, and the tweet button fills the serialized tweetStr format with score values.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultPanel : GUIPanel 
{
    [SerializeField]
    Text scoreText;
    [SerializeField]
    Text stageText;
    [SerializeField]
    Text playTimeText;
    [SerializeField]
    Text destroyText;
    [SerializeField]
    Text collectText;
    [SerializeField]
    Text speedText;
    [SerializeField]
    Text maxComboText;
    [SerializeField]
    string tweetStr;
    
    ScoreData lastScore;
    
    public override void OnOpen()
    {
        base.OnOpen();
        lastScore=TypeMgr.Instance.GetScoreData();
        scoreText.text=lastScore.Score.ToString();
        stageText.text=lastScore.Floor.ToString();
        playTimeText.text=lastScore.PlayTime.ToString("0.00");
        destroyText.text=lastScore.DestroyNum.ToString();
        // The fraction is shown as a percentage, so 0.875 becomes 87.50.
        collectText.text=(lastScore.CollectPercent*100f).ToString("0.00");
        speedText.text=lastScore.Speed.ToString("0.00");
        maxComboText.text=lastScore.MaxCombo.ToString();
    }

    public void OnTapResultPanel()
    {
        GameMgr.Instance.OnInitTitle();
    }

    public void OnPressTweetButton()
    {
        // Format placeholders 0 to 4 take score, floor, destroy count, percent and speed;
        // lastScore is set only by OnOpen.
        string str=string.Format(tweetStr,lastScore.Score,lastScore.Floor,lastScore.DestroyNum,(lastScore.CollectPercent*100f).ToString("0.00"),lastScore.Speed.ToString("0.00"));
        Twitter.Tweet(str);
    }
}
