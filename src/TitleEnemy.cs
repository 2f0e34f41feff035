/*
 * Each enable picks a random idle animation STATE from 10 to 16.
 */
using UnityEngine;

public class TitleEnemy : MonoBehaviour 
{

    void OnEnable()
    {
        SetIdle();
    }

    void SetIdle()
    {
        var r = Random.Range(10, 17);
        GetComponent<Animator>().SetInteger("STATE", r);
    }
}
