/*
 * Returns the object to the pool RestoreTime seconds after each enable.
 */
using UnityEngine;

public class EffectRestore : BaseRestore {
	public float RestoreTime = 1.0f;
	
	void OnEnable () {
		Invoke( "Restore", RestoreTime );
	}
}
