using UnityEngine;

/// <summary>
/// Plays the sound effects by number, and stops the music of the object tagged "BGMObj".
/// </summary>
public class SoundController : MonoBehaviour {

	public AudioSource audioSource;
	public AudioClip[] audioClip;

	public void SoundPlay(int clipIndex){
		audioSource.PlayOneShot(audioClip[clipIndex]);
	}

	public void CallBGMStop(){
		GameObject bgm = GameObject.FindWithTag("BGMObj");
		if(bgm != null){
			bgm.GetComponent<AudioSource>().Stop();
		}
	}
}
