/*
 * Checks fighter rules one at a time in a fresh Fight scene, often by setting stats or calling
 * FighterController methods directly. Throw fires a full skill shot and waits for damage, so the
 * stun test can stack two hits.
 */
using UnityEngine;
using Xunit;

public class RuleTests {
	const float Frame = Program.Frame;

	[Fact]
	public void DamageNeverGoesBelowZeroAndPainRisesByPainIndexLessEndurance () {
		Game.Fight ();
		FighterStats stats = Game.enemy.stats;
		stats.painEndurance = 0.25f;
		// With endurance 0.25 and index 2, pain becomes 2 - 0.25 = 1.75. A 5-point hit leaves hp
		// at 1000, so the reduced damage does not turn into healing.
		stats.TakeDamage (5, 2);
		Assert.Equal (1000, stats.curHp);
		Assert.Equal (1.75f, stats.pain);
	}

	[Fact]
	public void AFighterThatIsDownCannotJumpAndStopWorksWhileDead () {
		Game.Fight ();
		FighterController fighter = Game.enemy;
		fighter.SetDown ();
		fighter.Jump ();
		Game.Play (0.2f);
		Assert.Equal (0, fighter.transform.position.y);
		fighter.SetUp ();
		fighter.Jump ();
		Game.Play (0.2f);
		Assert.True (fighter.transform.position.y > 0);

		// Walking sets a nonzero direction before death, so the later zero comes from Stop itself.
		fighter.Walk (true);
		fighter.stats.curHp = 0;
		Game.Play (Frame);
		Assert.True (fighter.isDead);
		Assert.NotEqual (0, fighter.anim.GetFloat ("direction"));
		fighter.Stop ();
		Game.Play (Frame);
		Assert.Equal (0, fighter.anim.GetFloat ("direction"));
	}

	[Fact]
	public void ASecondStunRestartsTheFullLockTime () {
		Game.Fight ();
		Game.Face (6);
		Throw ();
		// The second throw lands 1.5 seconds in, yet the enemy is still locked 2.9 seconds after
		// it and free by 3.1 seconds.
		Game.Play (1.5f);
		Throw ();
		Game.Play (2.9f);
		Assert.True (Game.enemy.isLocked);
		Game.Play (0.2f);
		Assert.False (Game.enemy.isLocked);
	}

	/// <summary>
	/// Fills skill to 100, fires, and waits until the enemy's hp drops. It fails after 600 frames
	/// without a hit.
	/// </summary>
	static void Throw () {
		float hp = Game.enemy.stats.curHp;
		Game.player.stats.curSkill = 100;
		Scenes.joystick.Skill ();
		Game.PlayUntil (() => Game.enemy.stats.curHp < hp);
	}

	[Theory]
	[InlineData (40, 25, 1, 1, 1, false)]
	[InlineData (40, 10, 1, 0, 1, false)]
	[InlineData (-30, -30, -1, -1, 0, true)]
	[InlineData (20, 10, 0, 0, 0, false)]
	public void TheStickSnapsToEightDirectionsOutsideItsDeadZone (float x, float y, float knobX, float knobY, float direction, bool ducking) {
		Game.Fight ();
		Game.Stick (x, y);
		Game.Play (Frame * 2);
		Vector3 knob = Scenes.joystick.joystick.transform.position - Scenes.joystick.transform.position;
		Assert.Equal (knobX * 50, knob.x);
		Assert.Equal (knobY * 50, knob.y);
		Assert.Equal (direction, Game.player.anim.GetFloat ("direction"));
		Assert.Equal (ducking, Game.player.CheckDuck ());
	}

	[Fact]
	public void ApproachBacksOffToThreeUnitsFromTheTargetAndAvoidWalksAway () {
		Game.Fight (aggressiveness: 100);
		Game.enemy.stats.force = 0;
		Game.Face (-1);
		Game.Play (4);
		Assert.InRange (Game.player.transform.position.x - Game.enemy.transform.position.x, 2, 4);

		// With aggressiveness 0, the opponent ends more than 9 units to the player's right after 8
		// seconds.
		Game.Fight (aggressiveness: 0);
		Game.Play (8);
		Assert.True (Game.enemy.transform.position.x - Game.player.transform.position.x > 9);
	}
}
