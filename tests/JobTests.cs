/*
 * Drives whole scenes through the Game helpers and checks visible outcomes after set play times.
 * Each test starts from a freshly loaded scene, so state only carries over inside a test, except
 * the unlock test, which expects its unlock to survive a reload. Timings are bracketed from both
 * sides (still true at one time, false slightly later) to pin a duration without depending on
 * exact frame counts. Object checks such as Assert.True(menu) rely on Unity's overloaded bool,
 * which turns false once an object has been destroyed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests {
	const float Frame = Program.Frame;

	[Fact]
	public void TheStickWalksJumpsOnlyOnceLandedDucksAndTheFighterFacesItsTarget () {
		Game.Fight ();
		Transform player = Game.player.transform;
		float x = player.position.x;
		// Forty pixels is outside the stick's dead zone; the snapping test shows that a 20-pixel
		// push still reads as no direction.
		Game.Stick (40, 0);
		Game.Play (0.5f);
		Assert.True (player.position.x > x);
		x = player.position.x;
		Game.Stick (-40, 0);
		Game.Play (1);
		Assert.True (player.position.x < x);

		Game.Stick (0, 40);
		// After the first lift-off, 0.6 seconds is enough for the fighter to be falling. The next
		// two waits show that, with the stick still held up, a second jump only begins after the
		// fighter is back at height zero. PlayUntil fails if this takes more than 600 frames.
		Game.PlayUntil (() => player.position.y > 0);
		Game.Play (0.6f);
		Assert.True (Game.player.body.velocity.y < 0);
		Game.PlayUntil (() => player.position.y == 0);
		Game.PlayUntil (() => player.position.y > 0);

		Game.Stick (40, 0);
		Game.Play (0.5f);
		Game.Stick (0, -40);
		Game.Play (1.5f);
		Assert.True (Game.player.CheckDuck ());
		Assert.True (Mathf.Abs (Game.player.body.velocity.x) < 0.2f);

		Game.Stick (10, 0);
		// Ten pixels is inside the dead zone. The mouse position is then moved to a second touch
		// far from the stick, and the direction must still read zero.
		Input.touches = new[] { new Touch { position = Input.mousePosition }, new Touch { position = new Vector2 (900, 150) } };
		Input.mousePosition = Input.touches[1].position;
		Game.Play (0.5f);
		Assert.Equal (0, Game.player.anim.GetFloat ("direction"));

		// The enemy starts to the player's right and the scale is -1. After Face(-3) puts it on
		// the left, the sign flips to 1.
		Assert.Equal (-1, player.localScale.x);
		Game.Face (-3);
		Assert.Equal (1, player.localScale.x);
	}

	[Fact]
	public void AHitTakesDamagePushesAddsComboAndSkillPlaysSoundsAndMakesAShockwave () {
		// Before StartFight is called, a landed punch leaves the target at 1000 hp.
		Game.Fight (start: false);
		Game.Face (2.5f);
		FighterStats hitter = Game.player.stats, target = Game.enemy.stats;
		Scenes.joystick.HitLeft ();
		Game.Play (0.5f);
		Assert.Equal (1000, target.curHp);

		Scenes.manager.StartFight ();
		float x = Game.enemy.transform.position.x;
		Transform effects = Game.player.hand1.shockwaveContainer.transform;
		Scenes.joystick.HitLeft ();
		Game.PlayUntil (() => target.curHp < 1000);
		Game.Play (Frame);
		// Child 1 is the wave spawned by this hit. After a further 0.5 seconds it is destroyed,
		// leaving one child in the container.
		ShockWave wave = effects.GetChild (1).GetComponent<ShockWave> ();
		Assert.True (wave.transform.localScale.x > 0 && wave.spriteren.color.a < 1);
		Game.Play (0.5f);

		// 1000 - (50 * 1 * 1 - 10) gives 960, so the hit takes 40 hp.
		Assert.Equal (1000 - (50 * 1 * 1 - 10), target.curHp);
		Assert.True (Game.enemy.transform.position.x > x);
		Assert.Equal (1, hitter.curCombo);
		Assert.Equal (3, hitter.curSkill);
		Assert.Equal (1, hitter.soundManager.attackSounds [0].timesPlayed);
		Assert.Equal (1, target.soundManager.hitSounds.Sum (s => s.timesPlayed));
		Assert.False (wave);
		Assert.Equal (1, effects.childCount);
	}

	[Fact]
	public void TheSkillShotDamagesAndStunsForLockTimeAndAMissIsGoneAfterThreeSeconds () {
		Game.Fight ();
		Game.Face (6);
		GameObject button = Scenes.joystick.skillButton;
		Assert.False (button.activeSelf);
		// Setting skill to 100 shows the button on the next frame, and using it resets skill to 0.
		Game.player.stats.curSkill = 100;
		Game.Play (Frame);
		Assert.True (button.activeSelf);

		Scenes.joystick.Skill ();
		Assert.Equal (0, Game.player.stats.curSkill);
		Game.PlayUntil (() => Game.enemy.isLocked);
		Assert.Equal (1000 - (100 - 10), Game.enemy.stats.curHp);
		Assert.True (Game.enemy.stunStars.activeSelf);
		Assert.Equal (0, Game.player.container.childCount);
		// The lock still holds after 2.9 seconds and is released by 3.1 seconds, which brackets a
		// lock time of about three seconds.
		Game.Play (2.9f);
		Assert.True (Game.enemy.isLocked);
		Game.Play (0.2f);
		Assert.False (Game.enemy.isLocked || Game.enemy.stunStars.activeSelf);

		// At 40 units the shot misses, and the projectile stays in the container until between 2.9
		// and 3.1 seconds after it appears.
		Game.Face (40);
		Game.player.stats.curSkill = 100;
		Scenes.joystick.Skill ();
		Game.PlayUntil (() => Game.player.container.childCount == 1);
		Game.Play (2.9f);
		Assert.Equal (1, Game.player.container.childCount);
		Game.Play (0.2f);
		Assert.Equal (0, Game.player.container.childCount);
	}

	[Fact]
	public void TheBarsFollowHpAndSkillAndTheComboShowsUntilTwoSecondsAfterTheLastHit () {
		Game.Fight ();
		Game.Face (1.5f);
		HPBarManager bar = Scenes.bars [0];
		Assert.Equal ("Hero", bar.heroName.text);
		Assert.False (bar.combo.activeSelf);
		Scenes.joystick.HitLeft ();
		Game.Play (0.5f);
		Scenes.joystick.HitUp ();
		// Two hits bring hp to 920, so the enemy's green bar scales to 920 / 1000 = 0.92.
		Game.PlayUntil (() => Game.enemy.stats.curHp == 920);
		Game.Play (Frame);
		Assert.True (bar.combo.activeSelf);
		Assert.Equal ("X2", bar.comboNumber.text);
		Assert.Equal (0.92f, Scenes.bars [1].greenBar.transform.localScale.x, 4);
		Assert.Equal (0.07f, bar.yellowBar.transform.localScale.x, 4);
		// The combo is still shown 1.8 seconds after the last hit and hidden by 2.1 seconds.
		Game.Play (1.8f);
		Assert.True (bar.combo.activeSelf);
		Game.Play (0.3f);
		Assert.False (bar.combo.activeSelf);
	}

	[Fact]
	public void TheComputerOpponentWalksUpToThePlayerAndLandsHits () {
		Game.Fight (aggressiveness: 100);
		Game.Play (12);
		float distance = Game.enemy.transform.position.x - Game.player.transform.position.x;
		Assert.InRange (distance, 2, 4);
		Assert.True (Game.player.stats.curHp < 1000);
	}

	[Theory]
	[InlineData (true)]
	[InlineData (false)]
	public void WhenAFighterDiesTheOtherWinsAndThePanelAndAdsShow (bool playerDies) {
		Game.Fight ();
		FighterController loser = playerDies ? Game.player : Game.enemy;
		FighterController winner = playerDies ? Game.enemy : Game.player;
		FighterGameManager manager = Scenes.manager;
		// 2000 damage exceeds the full 1000 hp.
		loser.stats.TakeDamage (2000, 1);
		Game.Play (0.1f);
		Assert.True (loser.isDead);
		Assert.True (winner.isLocked);
		Assert.Same (winner.transform, manager.cam.target);
		Assert.Equal (winner.transform.position.x, manager.cam.transform.position.x);
		Assert.False (manager.controls.activeSelf);
		Assert.False (manager.adsManager.banner.isShowing);
		// The panel appears between 1.4 and 1.6 seconds after the death.
		Game.Play (1.3f);
		Assert.False (manager.winGame.activeSelf || manager.loseGame.activeSelf);
		Game.Play (0.2f);
		Assert.Equal (playerDies, manager.loseGame.activeSelf);
		Assert.Equal (!playerDies, manager.winGame.activeSelf);
		Assert.True (manager.adsManager.banner.isShowing && manager.adsManager.interstitial.isShowing);
	}

	[Fact]
	public void EscapePausesOncePerPressAndResumes () {
		Game.Fight ();
		GameObject panel = Scenes.back.confirmPanel;
		Input.keys.Add (KeyCode.Escape);
		Game.Play (Frame);
		Assert.True (panel.activeSelf);
		Assert.Equal (0, Time.timeScale);
		// Holding Escape for 24 more frames leaves the panel open, so a held key toggles it only
		// once.
		for (int frame = 0; frame < 24; frame++) {
			Game.Play (Frame);
			Assert.True (panel.activeSelf);
		}
		Input.keys.Clear ();
		Game.Play (0.2f);
		Input.keys.Add (KeyCode.Escape);
		Game.Play (Frame);
		Assert.False (panel.activeSelf);
		Assert.Equal (1, Time.timeScale);
		Scenes.back.OpenUrl ();
		Assert.StartsWith ("https://play.google.com/store/apps/developer?id=", Application.openedUrl);
	}

	[Fact]
	public void TheMenuFadesInAndChangeSceneFadesOutThenLoads () {
		Game.Load ("Menu");
		CanvasGroup fader = Scenes.changer.fader;
		Game.Play (Frame);
		// Alpha strictly between 0 and 1 shows that the fade is under way rather than already
		// finished.
		Assert.InRange (fader.alpha, 0.01f, 0.99f);
		Game.Play (0.5f);
		Assert.False (fader.gameObject.activeSelf);

		Unlockable menu = Scenes.unlockable;
		Scenes.changer.ChangeScene ("Fight");
		Game.Play (0.1f);
		Assert.True (fader.gameObject.activeSelf && fader.alpha > 0);
		Assert.True (menu);
		Game.Play (0.5f);
		Assert.False (menu);
		Assert.True (Scenes.manager);
		Scenes.changer.Exit ();
		Assert.True (Application.quitRequested);
	}

	[Fact]
	public void TheDuelButtonIsEnabledOnTheNextMenuAfterUnlock () {
		Game.Load ("Menu");
		Game.Play (Frame);
		Unlockable duel = Scenes.unlockable;
		Assert.True (duel.disabledButton.activeSelf && !duel.enabledButton.activeSelf);
		// Unlocking leaves the current menu's buttons unchanged. Only the next load of the menu
		// shows the enabled button.
		duel.Unlock ();
		Game.Play (Frame);
		Assert.True (duel.disabledButton.activeSelf);
		Game.Load ("Menu");
		Game.Play (Frame);
		duel = Scenes.unlockable;
		Assert.True (duel.enabledButton.activeSelf && !duel.disabledButton.activeSelf);
	}
}
