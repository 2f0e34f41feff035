/*
 * Shows only the rankImages entry matching the rank for one second, and plays S_RankEffects when
 * the rank is 4. Once the second is up, Update stops those effects and hands this effect back to
 * EffectPanel's pool.
 */
using UnityEngine;

public class RankEffect : MonoBehaviour 
{
	[SerializeField]
	GameObject[] rankImages;
	[SerializeField]
	ParticleSystem[] S_RankEffects;	//SランクのエフェクトON

	float dispDuration=1.0f;
	int currentRank=0;
	float EndTime=0f;

	public void Init(int rank)
	{
		currentRank=rank;
		EndTime=Time.time+dispDuration;
	
		for(int i=0;i<rankImages.Length;i++)
		{
			rankImages[i].SetActive(i==rank);
		}

		//エフェクトON
		if(rank==4)
		{
			foreach (ParticleSystem systems in S_RankEffects) {
				systems.Play ();
			}
		}
	}

	void Update()
	{
		if(Time.time>=EndTime)
		{
			//Sランクのエフェクト解除
			if(currentRank==4)
			{
				foreach (ParticleSystem systems in S_RankEffects) {
					systems.Stop ();
				}
			}
			// This runs every frame past EndTime until the pool deactivates the object.
			GUIManagerEx.Instance.GetPanel<EffectPanel>().RemoveEffect(this);
		}
	}
}
