/*
 * Plays attack or hit sounds by index. Each index must exist in the main list, and the matching v
 * list is played only when it is long enough.
 */
using System.Collections.Generic;
using UnityEngine;

public class FighterSoundManager : MonoBehaviour {
	public List<AudioSource> attackSounds;
	public List<AudioSource> vattackSounds;
	public List<AudioSource> hitSounds;
	public List<AudioSource> vhitSounds;
	
	void Start () {
		
	}

	void Update () {
		
	}
	
	public void PlayAttackSound(int index){
		attackSounds [index].Play ();
		if (vattackSounds.Count > index) {
			vattackSounds [index].Play ();
		}
	}
	
	public void PlayHitSound(int index){
		hitSounds [index].Play ();
		if (vhitSounds.Count > index) {
			vhitSounds [index].Play ();
		}
	}
}
