using UnityEngine;

public class TitleCamera : MonoBehaviour 
{
    const float rotSpeed = 10f;

    [SerializeField]
    GameObject cameraPivot;

    void Update()
    {
        var rotY=cameraPivot.transform.eulerAngles;
        // Rotates at 10 degrees per second, independent of frame rate.
        rotY.y += rotSpeed * Time.deltaTime;
        cameraPivot.transform.eulerAngles = rotY;
    }
}
