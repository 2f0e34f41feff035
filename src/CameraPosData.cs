/*
 * On wake, removes any Camera on this object and records each child's world position into PosDatas
 * in child order, while the editor gizmo marks every child.
 */
using UnityEngine;

public class CameraPosData : MonoBehaviour 
{
    public Vector3[] PosDatas;
    public int StageIndex;

	void Awake() {
        var cam = GetComponent<Camera>();
        if(cam!=null)
        {
            Destroy(cam);
        }
        PosDatas = new Vector3[transform.childCount];
        for(int i=0;i<PosDatas.Length;i++)
        {
            PosDatas[i] = transform.GetChild(i).position;
        }
	}

    void OnDrawGizmos()
    {
        var childCount=transform.childCount;
        for(int i=0;i<childCount;i++)
        {
            var childObj= transform.GetChild(i);
            var pos=childObj.transform.position;
            // Raising the centre by half of the 1.6 height rests the box's base on the child.
            Gizmos.DrawCube(pos+Vector3.up*1.6f/2f, new Vector3(0.4f, 1.6f, 0.4f));
        }
        
    }
}
