/*
 * Checks the game's rules in scenes built with the SceneTest helpers. Each test places a player,
 * crystals, doors, glass, a platform or cameras, then sends trigger messages or key presses. It
 * runs fixed frames and asserts on colours, positions and flags. A door's y reads 0 while closed
 * and 2 once fully open.
 */
using Assets;
using UnityEngine;
using Xunit;

// The rules and branches the jobs rest on.
public class RuleTests : SceneTest
{
	[Fact]
	public void ColoursAreKeptOnceEWrapsAndRemovingAnotherLeavesTheLight()
	{
		var player = Player("green");
		player.AddFlashlight("green");
		player.AddFlashlight("red");
		// Player("green") already added green, so the second green is not listed again.
		Assert.Equal(new[] { "white", "green", "red" }, player.foundFlashlights);
		// From green, the first press moves to red and the second wraps back to white.
		Press("e");
		Press("e");
		Assert.Equal("white", Light(player).Color);
		// Green is not the held colour, so removing it leaves white lit.
		player.RemoveFlashlight("green");
		Assert.Equal("white", Light(player).Color);
	}

	[Fact]
	public void ContactsFromOthersChangeNothing()
	{
		var player = Player();
		var stranger = Player("green");
		// With both tags cleared, the stranger and its light match neither the Player nor the
		// Flashlight tag.
		stranger.gameObject.tag = Light(stranger).gameObject.tag = "Untagged";
		var remover = Add<FlashlightRemover>("Remover");
		remover.Color = "green";
		var pad = Add<BouncePad>("Pad");
		pad.BounceAmount = 5;
		var (crystal, door) = Crystal("green");
		var glass = Glass("green");
		foreach (var target in new Component[] { Add<FlashlightPickup>("Pickup"), remover, Add<Checkpoint>("Checkpoint"), Add<DeathZone>("Pit"), pad, Add<EndGameTrigger>("End"), Add<playergoestobeginning>("Cave") })
			Touch(target, stranger);
		Touch(crystal, Light(stranger));
		Touch(glass, Light(stranger));
		Frames(5);
		Assert.NotNull(GameObject.Find("Pickup"));
		Assert.Contains("green", stranger.foundFlashlights);
		Assert.Null(stranger.GetComponent<CheckpointSaver>().LastCheckpointPosition);
		// Reads the tagged player's motor.
		Assert.Equal(0, player.GetComponent<CharacterMotor>().movement.velocity.y);
		Assert.Equal(0, door.transform.position.y);
		Assert.False(glass.GetComponent<Collider>().isTrigger);
	}

	[Fact]
	public void AnyColourOpensAndTwoOpenersAreNeededWhenAsked()
	{
		var player = Player();
		var (any, door) = Crystal("any");
		var (white, _) = Crystal("white", door);
		// Both crystals feed this one door.
		door.NumOpenersNeeded = 2;
		Touch(any, Light(player));
		Frames(5);
		// One opener of the two needed leaves the door shut.
		Assert.Equal(0, door.transform.position.y);
		Touch(white, Light(player));
		Frames(5);
		// At 0.5 a frame, four of the five frames reach the limit of 2.
		Assert.Equal(2, door.transform.position.y);
	}

	[Fact]
	public void OneTimeDoorStaysOpenAndTheCrystalChimesOnce()
	{
		var player = Player();
		var (crystal, door) = Crystal("white");
		crystal.IsOneTime = true;
		Touch(crystal, Light(player));
		// The door was marked one-time, so leaving the crystal does not close it.
		Touch(crystal, Light(player), "OnTriggerExit");
		Frames(5);
		Assert.Equal(2, door.transform.position.y);
		// Stopping the sound first means any chime on the second touch would show as playing.
		crystal.audio.Stop();
		Touch(crystal, Light(player));
		Assert.False(crystal.audio.isPlaying);
	}

	[Fact]
	public void LightOfAnotherColourPassingLeavesTheDoorToOpen()
	{
		var player = Player();
		var (crystal, door) = Crystal("green");
		Touch(crystal, Light(player));
		// White light enters a green crystal and then leaves it before green light arrives.
		Touch(crystal, Light(player), "OnTriggerExit");
		player.AddFlashlight("green");
		player.SetColor("green");
		Touch(crystal, Light(player));
		Frames(5);
		Assert.Equal(2, door.transform.position.y);
	}

	[Fact]
	public void SwitchingColourOnTheGlassDoorMakesItSolidAndBack()
	{
		var player = Player("green");
		var glass = Glass("green");
		Touch(glass, Light(player));
		// From green the press turns the light white, and the glass turns opaque.
		Press("e");
		Assert.Equal(1, Alpha(glass));
		Press("e");
		Assert.True(glass.GetComponent<Collider>().isTrigger);
	}

	[Fact]
	public void PlatformGoesRightAndLeftBetweenItsBounds()
	{
		var platform = Add<PlatformMover>("Platform");
		// Moving 1 each frame and turning at ±1 gives the places 1, 0, -1, 0, 1.
		platform.step = platform.maxAmount = platform.minAmount = 1;
		Assert.Equal(new float[] { 1, 0, -1, 0, 1 }, Places(platform, 5));
	}

	[Fact]
	public void CameraLockedStaysUnrotatedAndUnsmoothedLooksStraightAtTheTarget()
	{
		var target = new GameObject("Player").transform;
		target.position = new Vector3(0, 3, 6);
		var locked = Add<SmoothFollow2>("Locked");
		var straight = Add<SmoothFollow2>("Straight");
		locked.target = straight.target = target;
		locked.lockRotation = true;
		straight.smoothRotation = false;
		Frames(1);
		Assert.Equal(new Vector3(0, 0, 0), locked.transform.eulerAngles);
		var forward = straight.transform.rotation * new Vector3(0, 0, 1);
		var toTarget = target.position - straight.transform.position;
		// The cross product in the y–z plane is zero only when forward lies along the line to the
		// target.
		Assert.Equal(0, forward.y * toTarget.z - forward.z * toTarget.y, 3);
		Assert.True(forward.z > 0);
	}
}
