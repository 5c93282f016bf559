/*
 * Drives PlayerController through the stub engine. Each test builds a level with Level.Build and
 * walks the player into new objects tagged PickUp, Ammo, Gun, Car or HelicopteroCompleto. Where
 * time matters, it sends Update. It then checks the HUD texts, the weapon objects, the launcher
 * ammo, the camera and audio, and the static level and cursor values. The constructor runs before
 * every test and resets the statics that the stub keeps between builds.
 */
using UnityEngine;
using Xunit;

/* One class: the engine's state is static, so the tests run one at a time */
public class PlayerTests {
	/// <summary>
	/// The SMG flag is cleared because SmgStaysOnNextLevel expects it to survive a rebuild, and
	/// deltaTime 1 makes each Update count as a full second.
	/// </summary>
	public PlayerTests() {
		Variables.smgPickedUp = Screen.showCursor = false;
		Screen.lockCursor = true;
		Time.deltaTime = 1f;
	}

	static PlayerController Play(int level, params string[] walks) {
		PlayerController p = Level.Build(level);
		foreach (string w in walks) Level.Walk(p, w);
		return p;
	}

	[Fact]
	public void StartShowsEmptyHud() {
		PlayerController p = Play(1);
		Assert.Equal("Objects found : 0 / 3", p.countText.text);
		Assert.Equal("", p.winText.text + p.pilotSpeech.text);
		Assert.True(p.pistol.activeSelf);
		Assert.False(p.smg.activeSelf || p.carCamera.enabled);
	}

	[Fact]
	public void PartsCountUpThenPointToCar() {
		PlayerController p = Play(1, "PickUp");
		// Walk returns the touched object, so a hidden object shows the pick-up took place, and
		// two of the three target parts still leave the win text empty.
		Assert.False(Level.Walk(p, "PickUp").activeSelf);
		Assert.Equal("Objects found : 2 / 3", p.countText.text);
		Assert.Equal("", p.winText.text);
		Level.Walk(p, "PickUp");
		Assert.Equal("I've found everything. I must reach my car now.", p.winText.text);
	}

	[Fact]
	public void AmmoFeedsLauncher() {
		PlayerController p = Play(1);
		Assert.False(Level.Walk(p, "Ammo").activeSelf);
		Assert.Equal(1, GameObject.Find("launcher").GetComponent<Launcher>().ammo);
		Assert.True(p.audio.isPlaying && p.audio.clip == p.ammoPickup);
	}

	[Fact]
	public void SmgStaysOnNextLevel() {
		PlayerController p = Play(1);
		Assert.False(Level.Walk(p, "Gun").activeSelf || p.pistol.activeSelf);
		Assert.True(p.smg.activeSelf);
		p = Play(2);
		Assert.False(p.pistol.activeSelf);
		Assert.True(p.smg.activeSelf);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	public void CarLeavesOnceAllFound(int level) {
		PlayerController p = Play(level, "PickUp", "PickUp", "Car");
		p.SendMessage("Update");
		p.SendMessage("Update");
		Assert.False(p.carCamera.enabled);
		Assert.Equal(level, Application.loadedLevel);
		// The sound is started here so that the later assert shows that the car's departure stops
		// it.
		p.audio.PlayOneShot(p.ammoPickup);
		Level.Walk(p, "PickUp");
		Level.Walk(p, "PickUp");	/* One over the target */
		Level.Walk(p, "Car");
		Assert.Equal(1262f, p.transform.position.x);
		Assert.False(p.winText.enabled || p.crosshair.enabled || p.audio.isPlaying);
		Assert.True(p.carCamera.enabled && p.car.animation.IsPlaying("carLeavingLvl" + level));
		// With the car clip length 2 set in Build and deltaTime 1, the level is expected to change
		// only on the second Update.
		p.SendMessage("Update");
		Assert.Equal(level, Application.loadedLevel);
		p.SendMessage("Update");
		Assert.Equal(level + 1, Application.loadedLevel);
		Assert.False(Screen.showCursor);
	}

	[Fact]
	public void PilotSpeaksThenChopperMessage() {
		PlayerController p = Play(1, "HelicopteroCompleto");
		Assert.StartsWith("Hey, you!", p.pilotSpeech.text);
		Assert.Equal(Color.yellow, p.pilotSpeech.color);
		Assert.True(p.pickUpObjects.activeSelf);
		for (int i = 0; i < 3; i++) Level.Walk(p, "PickUp");
		Assert.Equal("I've found everything. I should reach the chopper ASAP.", p.winText.text);
	}

	[Fact]
	public void ChopperLeavesLevel3AndReleasesCursor() {
		PlayerController p = Play(3, "PickUp", "PickUp", "PickUp", "HelicopteroCompleto");
		// In level 3 the chopper, not a car, ends the level, and the player is expected at y -10.
		Assert.Equal(-10f, p.transform.position.y);
		Assert.False(p.winText.enabled || p.crosshair.enabled);
		Assert.True(p.carCamera.enabled && p.car.animation.IsPlaying("helicopteroLeaving"));
		p.SendMessage("Update");
		p.SendMessage("Update");
		Assert.Equal(4, Application.loadedLevel);
		Assert.False(Screen.lockCursor);
		Assert.True(Screen.showCursor);
	}
}
