// Stand-in for an ad service (not rebuilt): a component that receives the AddDisplay message and
// prints that an ad is shown in place of showing one.
using System;
using UnityEngine;

public class AdService : MonoBehaviour {

	public virtual void AddDisplay() {
		Console.WriteLine("Ad shown");
	}
}
