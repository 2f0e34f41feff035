/*
 * Spins cameraPivot around Y at 10 degrees per second, independent of frame rate.
 */
using UnityEngine;

public class TitleCamera : MonoBehaviour 
{
    const float rotSpeed = 10f;

    [SerializeField]
    GameObject cameraPivot;

    void Update()
    {
        var angles=cameraPivot.transform.eulerAngles;
        angles.y += rotSpeed * Time.deltaTime;
        cameraPivot.transform.eulerAngles = angles;
    }
}
