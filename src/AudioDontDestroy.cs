/* Script for DistroyOnLoad of AudiSource
 *
 * This script shows how to keep AudioSource.
 *
 */

using UnityEngine;

public class AudioDontDestroy : MonoBehaviour { // AudioSource complement Script

	public bool notDestroyFlg;

	/// <summary>
	/// Only the flagged object survives scene loads; unflagged copies destroy themselves at start.
	/// </summary>
	void Start () {
	
		if( notDestroyFlg == true){ // the flag is true
	
			DontDestroyOnLoad(gameObject); // keep AudioSource

		}else{ // the flag is false

		Destroy(gameObject); // Delete AudioSource
		
		}
	
	}
	
}
