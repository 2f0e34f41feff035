/*
 * Keeps a play counter in a settings save file opened at Awake. Counting up loads the stored
 * value, with 1 as the default passed to Load, and saves it plus one.
 */
using UnityEngine;


public class SaveMgr : ManagerBase<SaveMgr> {

	SaveSettingFile settingSave;

	const string PlayCountKey = "PlayCount";
	const int PlayCountDefaultValue = 1;


	protected override void Awake(){
		base.Awake ();

		settingSave = new SaveSettingFile ("savefile.txt");

	}


    public void ResetSave(){
        settingSave.ResetSave ();
    }


	public void CountUpAndSavePlayCount(){
		SavePlayCount (LoadPlayCount () + 1);
	}

	void SavePlayCount(int num){
		settingSave.Save (PlayCountKey, num);
	}

	public int LoadPlayCount()
	{
		return settingSave.Load (PlayCountKey,PlayCountDefaultValue);
	}


}
