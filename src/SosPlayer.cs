using UnityEngine;
using System;

//---------------------------------------------------
// class             : SosPlayer
//
//---------------------------------------------------

[Serializable]
public class SosPlayer : MonoBehaviour {

	//---------------------------------------------------
	// PlaySos (int)
	//---------------------------------------------------
	public virtual void PlaySos(int sid) {
		// Plays sounds/sos<sid> once through the GameObject's AudioSource.
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("sounds/sos" + sid));
	}
}
