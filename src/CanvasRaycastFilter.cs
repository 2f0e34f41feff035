/*
 * Rejects every raycast location, so canvas raycasts never hit this object.
 */
using UnityEngine;

public class CanvasRaycastFilter : MonoBehaviour,ICanvasRaycastFilter 
{
    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        return false;
    }
}
