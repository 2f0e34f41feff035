/*
 * Spawns enemies at random spawn points of the camera's current marker and tracks them through the
 * pool base. Each spawned enemy is passed to TypeMgr to receive a word. All enemies are removed
 * when the result state ends.
 */
using System.Collections.Generic;
using UnityEngine;
using MyUtil;

public class EnemyMgr : PoolMgrBase<EnemyBase ,EnemyMgr> {

    int [] levelPrefabIndex = {0,5,10,15};

    public EnemyMgr()
    {
    }

	protected override void EndResult ()
    {
		base.EndResult ();
		RemoveAll ();
	}

    public void SpawnEnemy(int index, Vector3 pos)
    {
        EnemyBase enemy = Set(index, pos, Quaternion.identity);
        TypeMgr.Instance.SetWordFrame(enemy);
    }

    public void SpawnOnCurrent(int level)
    {
        var levelOffset = level % 4;

        var cameraData = CameraMgr.Instance.GetCurrentPosData ();


        Vector3[] posArray = cameraData.PosDatas;

        // Level 0 spawns 2 enemies and level 3 or above spawns 5, capped below by the number of
        // spawn points.
        int spawnCnt = Mathf.Min (level + 2 , 5);

        // levelOffset 0 and 1 both draw prefabs 0–4, 2 draws 5–9 and 3 draws 10–14, because
        // Random.Range excludes its upper bound.
        int spawnPrefabMinIndex = (levelOffset == 0 || levelOffset == 1)? 0 : levelPrefabIndex[levelOffset - 1] ;
        int spawnPrefabMaxIndex = (levelOffset == 0 || levelOffset == 1)? 5 : levelPrefabIndex[levelOffset];


        spawnCnt = Mathf.Min (spawnCnt , posArray.Length);

        int[] spawnIndexArray = getRandomIndexList (posArray.Length, spawnCnt);

        for (int i = 0; i < spawnCnt; i++) {

            int spawnPrefabIndex = Random.Range (spawnPrefabMinIndex, spawnPrefabMaxIndex);
            SpawnEnemy (spawnPrefabIndex, posArray[spawnIndexArray[i]]);
        }

    }
    /// <summary>
    /// Draws resultLength distinct indices below maxLength by removing each pick from the candidate
    /// list, so resultLength must not exceed maxLength.
    /// </summary>
    int[] getRandomIndexList(int maxLength,int resultLength){
        List<int> MaxLengthArray = new List<int> ();
        int[] resultArray = new int[resultLength];

        for (int i = 0; i < maxLength; i++) {
            MaxLengthArray.Add (i);
        }

        for (int i = 0; i < resultLength; i++) {
            var randIndex = Random.Range (0, MaxLengthArray.Count);

            resultArray [i] = MaxLengthArray [randIndex];

            MaxLengthArray.RemoveAt (randIndex);
        }

        return resultArray;
    }

	public bool CheckAllEnemyKilled()
    {
		return CurrentSpawnedNum <= 0;
	}
}
