using System.Linq;
using UnityEngine;
using Xunit;

public class MeleeTests {
	[Fact]
	public void AHitTakesDamagePushesAddsComboAndSkillPlaysSoundsAndMakesAShockwave () {
		Game.Fight (start: false);
		Game.Face (2.5f);
		FighterStats hitter = Game.player.stats, target = Game.enemy.stats;
		Scenes.joystick.HitLeft ();
		Game.Play (0.5f);
		Assert.Equal (1000, target.curHp);

		Scenes.manager.StartFight ();
		float before = Game.enemy.transform.position.x;
		Transform effects = Game.player.hand1.shockwaveContainer.transform;
		Scenes.joystick.HitLeft ();
		Game.PlayUntil (() => target.curHp < 1000);
		Game.Play (Program.Frame);
		ShockWave wave = effects.GetChild (1).GetComponent<ShockWave> ();
		Assert.True (wave.transform.localScale.x > 0 && wave.spriteren.color.a < 1);
		Game.Play (0.5f);

		Assert.Equal (1000 - (50 * 1 * 1 - 10), target.curHp);
		Assert.True (Game.enemy.transform.position.x > before);
		Assert.Equal (1, hitter.curCombo);
		Assert.Equal (3, hitter.curSkill);
		Assert.Equal (1, hitter.soundManager.attackSounds [0].timesPlayed);
		Assert.Equal (1, target.soundManager.hitSounds.Sum (s => s.timesPlayed));
		Assert.False (wave);
		Assert.Equal (1, effects.childCount);
	}
}
