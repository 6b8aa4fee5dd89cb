/*
 * Mirrors one fighter's stats on screen each frame. The hit point and skill bars scale along x by
 * their ratios, and a combo label shows while a combo is running.
 */
using UnityEngine;
using UnityEngine.UI;

public class HPBarManager : MonoBehaviour {
	public GameObject target;
	public GameObject greenBar;
	public GameObject yellowBar;
	public Text heroName;
	public GameObject combo;
	public Text comboNumber;

	private FighterStats stats;
	private FighterController controller;

	void Start () {
		stats = target.GetComponent<FighterStats>();
		heroName.text = stats.fighterName;
		controller = target.GetComponent<FighterController>();
		combo.SetActive (false);
	}
	
	void Update () {
		
		float ratio = stats.curHp / stats.maxHp;
		// Hit points can drop below zero after a hit, so the ratio is floored to keep the bar from
		// flipping.
		if (ratio < 0) {
			ratio = 0;
		}
		greenBar.transform.localScale = new Vector2 (ratio, 1);

		ratio = stats.curSkill/stats.skill;
		if (ratio < 0) {
			ratio = 0;
		}
		yellowBar.transform.localScale = new Vector2 (ratio, 1);

		if (stats.curCombo > 0) {
			combo.SetActive (true);
			// For example, a combo of 3 shows "X3".
			comboNumber.text = "X" + stats.curCombo;
		} else {
			combo.SetActive (false);
		}
	}
}
