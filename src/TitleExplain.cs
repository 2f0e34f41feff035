/*
 * Alternates between explain1 and explain2 every two seconds, hiding both during the last 0.3
 * seconds before each switch.
 */
using UnityEngine;

public class TitleExplain : MonoBehaviour 
{
    const float ChangeInterval = 2f;

    [SerializeField]
    GameObject explain1;

    [SerializeField]
    GameObject explain2;

    bool showedExp1;
    float nextChangeTime=0;


    void Start()
    {
        explain1.SetActive(false);
        explain2.SetActive(false);
    }

    void Update()
    {
        // The first frame passes because nextChangeTime starts at 0; each pass sets the next
        // switch two seconds later and flips which explanation shows.
        if (Time.time > nextChangeTime)
        {
            nextChangeTime = Time.time + ChangeInterval;
        }
        else
        {
            if (Time.time > nextChangeTime - 0.3f)
            {
                explain2.SetActive(false);
                explain1.SetActive(false);
            }
            return;
        }

        if (showedExp1)
        {
            showedExp1 = false;
            explain2.SetActive(true);
            explain1.SetActive(false);
        }
        else
        {
            showedExp1 = true;
            explain1.SetActive(true);
            explain2.SetActive(false);
        }
    }
}
