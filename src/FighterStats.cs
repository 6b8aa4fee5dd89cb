/*
 * Holds a fighter's numbers and applies hits to them, and keeps a combo count that feeds the skill
 * gauge and clears two seconds after the last hit.
 */
using UnityEngine;

public class FighterStats : MonoBehaviour {
	public string fighterName;
	public float maxHp = 1000;
	public float curHp;
	public float attack = 50;
	public float defense = 10;
	public float speed = 5;
	public float acceleration = 0.5f;
	public float jumpForce = 5;
	public float pain;
	public float painEndurance;
	public float skill = 100;
	public float curSkill;
	public float curCombo;
	public float force = 1;

	private float comboCountdown;
	
	public FighterSoundManager soundManager;

	void Start () {
		curHp = maxHp;
	}

	void Update () {
		
	}
	
	public void TakeDamage(float damage, float painIndex){
		if (curHp > 0) {
			// For example, damage 50 against defense 10 removes 40; damage below defense removes
			// nothing.
			curHp -= Mathf.Clamp (damage - defense, 0, 9999);
			pain += painIndex - painEndurance;

			if(soundManager){
				if(soundManager.hitSounds.Count > 0){
					soundManager.hitSounds[Random.Range(0, soundManager.hitSounds.Count)].Play();
				}
			}
		}
	}

	public void CurePain(){
		pain = 0;
	}

	public void AddCombo(){
		curCombo++;
		// Gauge gain grows with the combo: the first hit adds 2*(1+0.5) = 3, the second 4, the
		// third 5, capped at skill.
		curSkill += 2 * (1 + curCombo / 2f);
		if(curSkill > skill){
			curSkill = skill;
		}
		comboCountdown = 2;
		CancelInvoke("StartCountdown");
		// Restarts a 1 s tick that clears the combo on its second call unless another hit restarts
		// it first.
		InvokeRepeating ("StartCountdown", 1, 1);
	}

	void StartCountdown(){
		comboCountdown --;
		if (comboCountdown <= 0) {
			comboCountdown = 0;
			curCombo = 0;
		}
	}
}
