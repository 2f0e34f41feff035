/*
 * Game HUD that shows time, score, combo and cleared-stage text and toggles the explanation and
 * level-up objects. It also slides two doors with iTween. Start records the doors' closed
 * positions and the open marker positions. OnOpen hides the doors, snaps them fully open, starts a
 * close tween and shows them again after the frame ends. Both tweens drive updateDoorOpen, which
 * interpolates each door's x between the recorded positions.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GamePanel : GUIPanel
{
    [SerializeField]
    Text timeText;
    [SerializeField]
    Text scoreText;
    [SerializeField]
    Text comboText;
    [SerializeField]
    Text clearedStageText;

    [SerializeField]
    GameObject LeftDoor;
    [SerializeField]
    GameObject RightDoor;
    [SerializeField]
    Transform LeftOpenPosTran;
    [SerializeField]
    Transform RightOpenPosTran;

    /// <summary>
    /// Captured once in Start from the scene layout; updateDoorOpen reads them on every tween step.
    /// </summary>
    Vector3 LeftClosePos;
    Vector3 RightClosePos;
    Vector3 LeftOpenPos;
    Vector3 RightOpenPos;

    [SerializeField]
    GameObject Explain;

    [SerializeField]
    GameObject LevelUp;

    void Start()
    {
        LeftClosePos = LeftDoor.transform.localPosition;
        RightClosePos = RightDoor.transform.localPosition;
        LeftOpenPos = LeftOpenPosTran.transform.localPosition;
        RightOpenPos = RightOpenPosTran.transform.localPosition;
    }

    public override void OnOpen()
    {
        base.OnOpen();
        // The doors stay hidden until the end of the frame, while they are placed fully open and
        // the close tween begins.
        LeftDoor.SetActive(false);
        RightDoor.SetActive(false);
        updateDoorOpen(1f);
        CloseDoor(1.5f);
        StartCoroutine(coroutineSetActiveLater());

        SetExplainActive(false);
        SetLevelUpActive(false);
    }

    IEnumerator coroutineSetActiveLater()
    {
        yield return new WaitForEndOfFrame();
        LeftDoor.SetActive(true);
        RightDoor.SetActive(true);
    }

    public void EndGame()
    {
        // The panel changes nothing itself and hands the result setup to GameMgr.
        GameMgr.Instance.OnInitResult();
    }

    public void SetExplainActive(bool isShow)
    {
        Explain.SetActive(isShow);
    }

    public void SetLevelUpActive(bool isShow)
    {
        LevelUp.SetActive(isShow);
    }

    public void SetTime(float t)
    {
        // "0.00" always prints two decimals, so 3.456 shows as 3.46.
        timeText.text = t.ToString("0.00");
    }

    public void SetScore(int num)
    {
        scoreText.text = num.ToString();
    }

    public void SetCombo(int num)
    {
        comboText.text = num.ToString();
    }

    public void SetClearedStage(int num)
    {
        clearedStageText.text = num.ToString();
    }

    #region DOOR
    public void CloseDoor(float doorMoveDuration)
    {
        SoundEffectMgr.Instance.Set(SEType.DOOR_OPEN);
        // iTween calls updateDoorOpen by name on this object with values eased from 1 down to 0
        // over the duration.
        iTween.ValueTo(gameObject, iTween.Hash("from", 1f, "to", 0f, "time", doorMoveDuration, "onupdate", "updateDoorOpen", "easeType", iTween.EaseType.easeInOutSine));
    }
    public void OpenDoor(float doorMoveDuration)
    {
        SoundEffectMgr.Instance.Set(SEType.DOOR_OPEN);
        iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1f, "time", doorMoveDuration, "onupdate", "updateDoorOpen", "easeType", iTween.EaseType.easeInOutSine));
    }

    /// <summary>
    /// val runs from 0 (closed) to 1 (open): each door moves on x from its closed position to its
    /// open marker. Example: close 0, open -5 gives x = -5 at 1.
    /// </summary>
    void updateDoorOpen(float val)
    {
        float leftPosX = LeftClosePos.x + (LeftOpenPos.x - LeftClosePos.x) * val;
        float rightPosX = RightClosePos.x + (RightOpenPos.x - RightClosePos.x) * val;
        // Only x is changed; y and z keep whatever the door currently has.
        Vector3 leftLocalPos = LeftDoor.transform.localPosition;
        leftLocalPos.x = leftPosX;
        LeftDoor.transform.localPosition = leftLocalPos;

        Vector3 rightLocalPos = RightDoor.transform.localPosition;
        rightLocalPos.x = rightPosX;
        RightDoor.transform.localPosition = rightLocalPos;
    }

    #endregion
}
