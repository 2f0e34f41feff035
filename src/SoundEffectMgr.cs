/*
 * Plays sound effects by SEType through this object's AudioSource and typing sounds through
 * typeSource. Set looks clips up in a dictionary built on Awake. Within three frames of a play,
 * Set lets through only clips with a higher priority than the last one played. Typing and miss
 * sounds share a 0.02 second gap, and the typing pitch rises with the combo count.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent (typeof(AudioSource))]
public class SoundEffectMgr : ManagerBase<SoundEffectMgr>
{
	const int SoundIntervalFrame=3;
	const float DefaultVolume=0.8f;

	[SerializeField]
	AudioClip[] typeAudioClips;
	[SerializeField]
	AudioSource typeSource;
	[SerializeField]
	AudioClip typeMissClip;
	const float TypeSoundDelay=0.02f;

	[SerializeField]
	public List<SoundEffectClip> SoundClips;

	Dictionary<SEType,SoundEffectClip> soundDic;
	int NextAllowedSoundFrame=0;
	SoundEffectClip lastPlayedSound;
	float nextAllowedTypeSoundTime=0;

    protected override void Awake()
    {
		base.Awake();
		initDic();
		if(SoundClips!=null && SoundClips.Count>0)
		{
			lastPlayedSound=SoundClips[0];
		}
    }

	void initDic()
	{
		soundDic=new Dictionary<SEType, SoundEffectClip>();
		foreach(var clip in SoundClips)
		{
			// Add throws on a repeated SEType, so each type may be listed only once in SoundClips.
			soundDic.Add(clip.type,clip);
		}
	}

	public void Set(SEType type)
	{
		if(!soundDic.ContainsKey(type))
		{
			Debug.LogError("Cannot find key : "+type);
			return;
		}
		var isPlay = false;
		var soundClip=soundDic[type];

		if(soundClip==null)
		{
			Debug.LogError("Not Found Sound : "+type.ToString());
			return;
		}

		if(Time.frameCount>=NextAllowedSoundFrame)
		{
			isPlay=true;
		}
		else
		{
			// lastPlayedSound is only seeded when SoundClips is non-empty, so this comparison
			// relies on at least one clip being configured.
			if(lastPlayedSound.priority<soundClip.priority)
			{
				isPlay=true;
			}
		}

		if(isPlay)
		{
			// Example: after a play on frame 100, further plays on frames 100 to 102 need a higher
			// priority, and frame 103 is open again.
			NextAllowedSoundFrame=Time.frameCount+SoundIntervalFrame;
			lastPlayedSound=soundClip;
			GetComponent<AudioSource>().PlayOneShot(soundClip.audioClip);
		}

	}

	public void SetVolumeOnOff(bool isOn)
	{
		if(isOn)
		{
			// Only the main AudioSource volume changes; typeSource is left as it is.
			GetComponent<AudioSource>().volume=DefaultVolume;
		}
		else
		{
			GetComponent<AudioSource>().volume=0f;
		}
	}

	public void SetTypeSound(int comboCnt){
		if(Time.time>=nextAllowedTypeSoundTime)
		{
			nextAllowedTypeSoundTime=Time.time+TypeSoundDelay;
			var index = Random.Range(0,typeAudioClips.Length);
			typeSource.PlayOneShot(typeAudioClips[index]);

			if(comboCnt>=20)
			{
				// Pitch climbs 0.02 per combo above 20 and is capped at 2, so a combo of 45 gives
				// 1.5.
				typeSource.pitch = Mathf.Min(1.0f+(comboCnt-20)/50f,2.0f);
			}
			else
			{
				typeSource.pitch = 1.0f;
			}
		}
	}

	public void SetTypeMissSound(){
		if(Time.time>=nextAllowedTypeSoundTime)
		{
			nextAllowedTypeSoundTime=Time.time+TypeSoundDelay;
			typeSource.PlayOneShot(typeMissClip);
			typeSource.pitch = 1.0f;
		}
	}
    
}

[System.Serializable]
public class SoundEffectClip
{
	public SEType type;
	public AudioClip audioClip;
	public float priority=1f;
}
