/*
 * Starts the in-game track when play begins and stops music when the result state ends.
 */
using UnityEngine;
using MyUtil;

public class BGMMgrEx : BGMMgr<BGMMgrEx> {

	public BGMMgrEx(){
		
	}

	protected override void StartInGame ()
    {
		base.StartInGame ();
		
		Set (BGMType.InGame);
	}

	protected override void EndResult ()
    {
		base.EndResult ();
		Stop ();

	}


}
