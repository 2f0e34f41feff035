/*
 * Word label that shows the japWord and inputtingWord of its WordFrame. It is placed once over its
 * enemy and forwards text updates and completion to that enemy.
 */
using UnityEngine;
using UnityEngine.UI;

public class TypeWindow : MonoBehaviour
{
    /// <summary>
    /// World units above the enemy's position where the window is anchored.
    /// </summary>
    const float Yoffset = 1f;

    [SerializeField]
    Text japText;
    [SerializeField]
    Text engText;

    WordFrame wordFrame;

    EnemyBase followEnemy;

    RectTransform rectTran;

    void Awake()
    {
        rectTran = GetComponent<RectTransform>();
    }

    public void SetFollowEnemy(EnemyBase enemy)
    {
        followEnemy = enemy;
        //位置を更新
        updatePosition(false);
    }

    public void SetText(WordFrame wordFrame)
    {
        this.wordFrame = wordFrame;
        japText.text = wordFrame.japWord;
        engText.text = wordFrame.inputtingWord;
    }

    public void UpdateText()
    {
        engText.text = wordFrame.inputtingWord;
        followEnemy.OnTypeUpdated();
    }

    public void OnComplete()
    {
        followEnemy.OnTypeComplete();
        // SetFollowEnemy must run again before UpdateText is called on this window.
        this.followEnemy = null;
    }

    public void Cancel()
    {
        japText.text = wordFrame.japWord;
        engText.text = wordFrame.inputtingWord;
    }

    void updatePosition(bool isLerp)
    {
        var mainCamera = CameraMgr.Instance.MainCamera;
        var guiCamera= GUIManagerEx.Instance.GUICamera;
        var enemypos = followEnemy.transform.position + Vector3.up * Yoffset;
        // Maps the world point to screen pixels with the main camera, back to world space through
        // the GUI camera, then into the type panel's local space.
        var pos = mainCamera.WorldToScreenPoint(enemypos);
        var targetpos = guiCamera.ScreenToWorldPoint(pos);
        var typepanel= GUIManagerEx.Instance.GetPanel<TypePanel>();
        var localpos=typepanel.transform.InverseTransformPoint(targetpos);
        rectTran.localPosition=localpos;
    }
}
