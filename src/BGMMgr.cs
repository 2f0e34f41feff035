/*
 * Plays looping background music chosen by BGMType on the attached AudioSource. Awake builds a
 * type-to-clip lookup from the inspector list. Set swaps in and starts a clip only when it differs
 * from the last one played. Stop clears that memory, so the next Set restarts playback.
 */
using System.Collections.Generic;
using UnityEngine;



using MyUtil;

[RequireComponent(typeof(AudioSource))]
public class BGMMgr<T> : ManagerBase<T> where T : BGMMgr<T> {

	private const float DefaultVolume = 0.6f;
	[SerializeField]
	public List<BGMClip> SoundClips;

	/// <summary>
	/// Built once in Awake from SoundClips; a type listed twice makes Dictionary.Add throw, so each
	/// type must appear only once.
	/// </summary>
	Dictionary<BGMType, BGMClip> soundDic;
    BGMClip lastPlayedBGM;

	public BGMMgr()
    {
    }

    protected override void Awake()
    {
		base.Awake ();
		initDic ();
        GetComponent<AudioSource>().loop = true;
	}

	void initDic(){
		soundDic = new Dictionary<BGMType, BGMClip> ();

		foreach (BGMClip sc in SoundClips) {
			soundDic.Add (sc.type, sc);
		}

	}


	public void Set(BGMType type) {

		if (!soundDic.ContainsKey (type)) {
			Debug.LogError ("cannnot find key " + type);
			return;
		}

		BGMClip soundClip = soundDic [type];

		if (soundClip == null) {
			Debug.LogError ("Not Found Sound : " + type);
			return;
		}
        // Comparing against the last played entry keeps a repeated Set for the current track from
        // restarting it from the beginning.
        if(lastPlayedBGM != soundDic[type])
        {
            
            GetComponent<AudioSource>().clip = soundDic[type].audioClip;
            GetComponent<AudioSource>().Play();

            GetComponent<AudioSource>().loop = true;
            lastPlayedBGM = soundDic[type];
        }

    }

    public void Stop()
    {
        GetComponent<AudioSource>().Stop();
        lastPlayedBGM = null;
    }

	public void SetVolumeOnOff(bool isOn){
		if (isOn) {
			GetComponent<AudioSource> ().volume = DefaultVolume;
		} else {
			GetComponent<AudioSource> ().volume = 0;
		}
	}
}



[System.Serializable]
public class BGMClip{

	public BGMType type;
	public AudioClip audioClip;
}
