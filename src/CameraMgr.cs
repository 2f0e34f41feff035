/*
 * Moves the main camera between CameraPosData markers placed in the scene and grouped by stage
 * index. Start gathers the markers into one array per stage index, counting up from 0.
 * MoveRandomIndex jumps to a random marker of a level. GetCurrentPosData returns the marker last
 * moved to, and EnemyMgr reads its spawn points from it.
 */
using UnityEngine;
using System.Collections.Generic;

public class CameraMgr : ManagerBase<CameraMgr> {

    Camera _camera;
    int currentLevelIndex;
    public Camera MainCamera{
        get{
            if (_camera == null) {
                _camera = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<Camera>();
            }
            return _camera;
        }
    }

    int currentCameraPosIndex = -1;

    List<CameraPosData[]> cameraPosDataList;

    protected override void Start ()
    {
        base.Start ();

        CameraPosData[] datas = FindObjectsOfType<CameraPosData> ();

        cameraPosDataList = new List<CameraPosData[]> ();

        // Grouping stops at the first stage index with no markers, so markers with indices 0, 1
        // and 3 give only groups 0 and 1; at most 10 groups are built.
        for(int i = 0 ; i < 10 ; i ++){
            List<CameraPosData> levelDatas = new List<CameraPosData> ();
            for (int j = 0; j < datas.Length; j++) {
                if (datas [j].StageIndex == i) {
                    levelDatas.Add (datas [j]);
                }
            }
            if (levelDatas.Count > 0) {
                cameraPosDataList.Add (levelDatas.ToArray ());
            } else {
                break;
            }

        }

    }

	public void MoveCameraToIndex(int index , int level){

		if (index < 0 || index >= cameraPosDataList [level].Length) {
			Debug.LogError ("index out of range " + index + " / " + cameraPosDataList [level].Length);
			return;
		}
        MainCamera.transform.position = cameraPosDataList [level][index].transform.position;
        MainCamera.transform.rotation = cameraPosDataList [level][index].transform.rotation;

        currentCameraPosIndex = index;
	}
    public CameraPosData GetCurrentPosData(){
        return cameraPosDataList [currentLevelIndex][currentCameraPosIndex];
    }

    public void MoveRandomIndex(int level){
        currentLevelIndex = level;
        // Wrapping by the group count lets higher levels reuse stages: level 3 with 2 groups uses
        // group 1.
        currentLevelIndex %= cameraPosDataList.Count;

        var randIndex = Random.Range (0, cameraPosDataList[currentLevelIndex].Length);

        MoveCameraToIndex (randIndex, currentLevelIndex);
    }

}
