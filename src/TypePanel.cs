/*
 * Holds on-screen word windows for enemies, reusing inactive TypeWindow instances and returning
 * each window's list index as its id. Callers pass that id to update, complete, cancel, lock onto
 * or locate a word. One shared LockOnFrame is drawn over the locked window and is hidden on
 * completion, cancel, clear or open.
 */
using UnityEngine;
using System.Collections.Generic;

public class TypePanel : GUIPanel
{
    [SerializeField]
    TypeWindow typeWindowPrefab;
    [SerializeField]
    RectTransform LockOnFrame;

    List<TypeWindow> typeWindowList;

    RectTransform rectTran;

    void Awake()
    {
        rectTran = GetComponent<RectTransform>();
        typeWindowList=new List<TypeWindow>();
    }

    public override void OnOpen()
    {
        base.OnOpen();
        LockOnFrame.gameObject.SetActive(false);
    }

    public int CreateTypeWindow(WordFrame wordFrame,EnemyBase targetEnemy)
    {
       
        TypeWindow win = null;
        var newId=-1;
        // Takes the first inactive window, so the id of a completed word can be handed to the next
        // word created.
        for (int i=0; i < typeWindowList.Count; i++)
        {
            if (!typeWindowList[i].gameObject.activeSelf)
            {
                win = typeWindowList[i];
                win.gameObject.SetActive(true);
                newId=i;
                break;
            }
        }

        if (win == null)
        {
            win=instantiateTypeWindow();
            typeWindowList.Add(win);
            newId=typeWindowList.Count-1;
        }

        win.SetText(wordFrame);
        win.SetFollowEnemy(targetEnemy);
        return newId;
    }

    TypeWindow instantiateTypeWindow()
    {
        var win = Instantiate(typeWindowPrefab);
        var rectTran = win.GetComponent<RectTransform>();
        // Parents the window to the panel's RectTransform cached in Awake, then resets the scale
        // that SetParent kept from world space.
        rectTran.SetParent(this.rectTran);
        rectTran.localScale = Vector3.one;
        return win;
    }

    public void UpdateType(int index,bool isCollect)
    {
        typeWindowList[index].UpdateText();
    }

    public void OnCompleteType(int index)
    {
        typeWindowList[index].OnComplete();
        typeWindowList[index].gameObject.SetActive(false);
        LockOnFrame.gameObject.SetActive(false);
    }

    public void CancelLockOn(int index)
    {
        typeWindowList[index].Cancel();
        LockOnFrame.gameObject.SetActive(false);
    }

    public void OnLockOn(int index)
    {
        // Moving the window and then the frame to the last sibling draws both above the other
        // windows, with the frame on top.
        typeWindowList[index].transform.SetAsLastSibling();
        var rec = typeWindowList[index].GetComponent<RectTransform>();
        LockOnFrame.gameObject.SetActive(true);
        LockOnFrame.transform.SetAsLastSibling();
        // Copies position and size so the frame exactly covers the locked window.
        LockOnFrame.transform.localPosition = rec.localPosition;
        LockOnFrame.sizeDelta = rec.sizeDelta;
    }

    public Vector3 GetWordPos(int id)
    {
        return typeWindowList[id].transform.localPosition;
    }

    public void ClearAllWord()
    {
        LockOnFrame.gameObject.SetActive(false);
        foreach (var win in typeWindowList)
        {
            win.gameObject.SetActive(false);
        }
    }
}
