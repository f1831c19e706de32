/*
 * Checks each game script on its own job. A test builds, in the stub engine, the few objects the
 * script reads, steps frames or sends a contact through the base class's helpers, and then asserts
 * on positions, scales, colours, audio sources and the loaded level. The stub engine keeps the
 * scene, the held keys and Time in static fields, so every test here runs against that one shared
 * state. Clips are told apart by reference, since most are left unnamed.
 */
using System;
using Assets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test a job of ../shared/JOBS.md.
public class JobTests : SceneTest
{
	/// <summary>
	/// Builds a GameMusic with the AudioSource it plays through and two distinct clips, so a test
	/// can tell forest from cave by reference.
	/// </summary>
	static GameMusic Music()
	{
		var music = Add<GameMusic>("Music");
		music.gameObject.AddComponent<AudioSource>();
		music.ForestMusic = new AudioClip();
		music.CaveMusic = new AudioClip();
		return music;
	}

	[Fact]
	public void MenuMusicLoopsStartLoadsTheLevelExitQuits()
	{
		var menu = Add<MainMenu>("Menu");
		menu.gameObject.AddComponent<AudioSource>();
		menu.TitleMusic = new AudioClip();
		menu.ClickSound = new AudioClip();
		Frames(1);
		Assert.True(menu.audio.isPlaying && menu.audio.loop && menu.audio.clip == menu.TitleMusic);
		var output = new System.IO.StringWriter();
		// The stub's Application.Quit only prints "quits", so the test reads the console to see
		// it.
		Console.SetOut(output);
		menu.ExitGame();
		Assert.Contains("quits", output.ToString());
		// LoadLevel empties the scene, but the menu object is still referenced, so its AudioSource
		// can be checked afterwards.
		menu.StartGame();
		Assert.True(!menu.audio.loop && menu.audio.clip == menu.ClickSound);
		Assert.Equal("Level 1", Application.loadedLevelName);
	}

	[Fact]
	public void MenuCirclesSpawnDriftAndLeave()
	{
		var canvas = Add<RectTransform>("Main Menu Canvas");
		canvas.sizeDelta = new Vector2(800, 600);
		var prefab = Add<MainMenuCircle>("Circle");
		prefab.gameObject.AddComponent<RectTransform>();
		prefab.gameObject.SetActive(false);
		var spawner = Add<CircleSpawner>("Menu");
		spawner.Circle = prefab.gameObject;
		// Equal bounds make Random.Range return exactly the bound, min + r × 0, so scale 2 and
		// speed 10 are known.
		spawner.MinCircleScale = spawner.MaxCircleScale = 2;
		spawner.MinSpeed = spawner.MaxSpeed = 10;
		Frames(1);
		Assert.Equal(5, canvas.childCount);
		var circle = canvas.FindChild("Circle(Clone)");
		var x = circle.position.x;
		Assert.InRange(x, 0, 800);
		Frames(1);
		Assert.Equal(x + 10, circle.position.x);
		Assert.Equal(2, circle.localScale.y);
		// A single one-second frame must be enough to bring the count to six.
		Engine.Frame(1);
		Assert.Equal(6, canvas.childCount);
		// x 995 is past the 800-wide canvas, and the next frame must remove that circle; Destroy
		// unparents it, which drops the count back to five.
		circle.position = new Vector3(995, 0, 0);
		Frames(1);
		Assert.Equal(5, canvas.childCount);
	}

	[Fact]
	public void ELightsTheNextColourFound()
	{
		var player = Player();
		player.AddFlashlight("red");
		Press("e");
		Assert.Equal("red", Light(player).Color);
		Assert.Equal(Color.red, Light(player).GetComponent<SpriteRenderer>().color);
	}

	[Fact]
	public void PlayerTakesAPickup()
	{
		var player = Player();
		var pickup = Add<FlashlightPickup>("Pickup");
		pickup.Color = "green";
		pickup.PickupNoise = new AudioClip();
		Frames(1);
		Touch(pickup, player);
		Assert.Null(GameObject.Find("Pickup"));
		Assert.Equal(new[] { "white", "green" }, player.foundFlashlights);
		Assert.True(pickup.audio.isPlaying && pickup.audio.clip == pickup.PickupNoise);
	}

	[Fact]
	public void RemoverTakesTheCurrentColourAndTheLightMovesOn()
	{
		// The lit colour green is removed while red is also found, so the light must move on to
		// red. Removing the rest then checks that pressing E on an empty list leaves it empty
		// without failing.
		var player = Player("green");
		player.AddFlashlight("red");
		var remover = Add<FlashlightRemover>("Remover");
		remover.Color = "green";
		Touch(remover, player);
		Assert.Equal(new[] { "white", "red" }, player.foundFlashlights);
		Assert.Equal("red", Light(player).Color);
		player.RemoveFlashlight("white");
		player.RemoveFlashlight("red");
		Press("e");
		Assert.Empty(player.foundFlashlights);
	}

	[Fact]
	public void LitCrystalOpensItsDoorAndDarkOneClosesIt()
	{
		var player = Player("green");
		var (crystal, door) = Crystal("green");
		var shine = crystal.transform.FindChild("CrystalShine").gameObject;
		Touch(crystal, Light(player));
		Assert.True(shine.activeInHierarchy && crystal.audio.isPlaying);
		Assert.True(door.audio.isPlaying && door.audio.loop);
		// Ten frames bring the door up to 2 while the crystal is lit and, after the exit, back
		// down to 0.
		Frames(10);
		Assert.Equal(2, door.transform.position.y);
		Touch(crystal, Light(player), "OnTriggerExit");
		Assert.False(shine.activeInHierarchy || door.audio.isPlaying);
		Frames(10);
		Assert.Equal(0, door.transform.position.y);
	}

	[Fact]
	public void CrystalShineTurns()
	{
		var shine = Add<CrystalShineRotator>("CrystalShine");
		shine.Speed = 5;
		Frames(3);
		// 15 = 5 × 3; three decimal places absorb the float error of the quaternion round trip in
		// eulerAngles.
		Assert.Equal(15, shine.transform.eulerAngles.z, 3);
	}

	[Fact]
	public void LightOfItsColourMakesTheDoorPassable()
	{
		var player = Player("green");
		var glass = Glass("green");
		Touch(glass, Light(player));
		Assert.True(glass.GetComponent<Collider>().isTrigger);
		Assert.Equal(0.2f, Alpha(glass));
		Touch(glass, Light(player), "OnTriggerExit");
		Assert.False(glass.GetComponent<Collider>().isTrigger);
		Assert.Equal(1, Alpha(glass));
	}

	[Fact]
	public void ForestMusicFromTheStart()
	{
		var music = Music();
		Frames(1);
		Assert.True(music.audio.isPlaying && music.audio.clip == music.ForestMusic);
	}

	[Fact]
	public void BeginningSendsThePlayerBackToCaveMusic()
	{
		var player = Player();
		var beginning = Add<playergoestobeginning>("Cave");
		beginning.StartPosition = new GameObject("Start").transform;
		beginning.StartPosition.position = new Vector3(1, 2, 0);
		beginning.GameMusic = Music();
		Touch(beginning, player);
		// Vector3 has no Equals of its own, so Assert.Equal compares the struct's float values.
		Assert.Equal(new Vector3(1, 2, 0), player.transform.position);
		Assert.Same(beginning.GameMusic.CaveMusic, beginning.GameMusic.audio.clip);
	}

	[Fact]
	public void EndFadesThePanelInThenLoadsTheMenu()
	{
		var player = Player();
		var overlay = new GameObject("Overlay");
		var panel = Add<Image>("Panel");
		panel.transform.SetParent(overlay.transform, false);
		overlay.SetActive(false);
		var end = Add<EndGameTrigger>("End");
		// With FadeTime 1 the panel must be half faded after 25 frames, while the level name still
		// shows its earlier value "test"; 26 more frames must end the fade and load the menu.
		end.FadeTime = 1;
		end.Overlay = overlay;
		Touch(end, player);
		Frames(25);
		Assert.True(overlay.activeInHierarchy);
		Assert.Equal(0.5f, panel.color.a, 3);
		Assert.Equal("test", Application.loadedLevelName);
		Frames(26);
		Assert.Equal("main-menu", Application.loadedLevelName);
	}

	[Fact]
	public void TextureStepsThroughTheCellsOfTheRowChosenAndWraps()
	{
		var animation = Add<AnimateTexture>("Player");
		animation.gameObject.AddComponent<MeshRenderer>();
		animation.rowNumber = 1;
		Engine.Frame(0.55f);
		// A 0.25 by 0.25 cell scale makes a four-by-four sheet; one 0.55 s frame on row 1 must
		// land on offset (0.25, 0.5).
		Assert.Equal(new Vector2(0.25f, 0.5f), animation.renderer.material.GetTextureOffset("_MainTex"));
		Assert.Equal(new Vector2(0.25f, 0.25f), animation.renderer.material.GetTextureScale("_MainTex"));
	}

	[Fact]
	public void WalkingKeysChooseRowOne()
	{
		var animation = Add<AnimateTexture>("Player");
		animation.gameObject.AddComponent<MeshRenderer>();
		animation.gameObject.AddComponent<PlayerAnimate>();
		Press("a");
		Assert.Equal(1, animation.rowNumber);
		Press("d");
		Assert.Equal(1, animation.rowNumber);
		Frames(1);
		Assert.Equal(0, animation.rowNumber);
	}

	[Fact]
	public void AMirrorsThePlayerAndDTurnsItBack()
	{
		var flip = Add<TextureFlip>("Player");
		Input.SetKey("a", true);
		Frames(1);
		Assert.Equal(-1, flip.transform.localScale.x);
		Input.SetKey("a", false);
		Input.SetKey("d", true);
		Frames(1);
		Assert.Equal(1, flip.transform.localScale.x);
	}

	[Fact]
	public void CameraFollowsAndLooksAtTheTarget()
	{
		var camera = Add<SmoothFollow2>("Main Camera");
		camera.target = new GameObject("Player").transform;
		camera.target.position = new Vector3(10, 0, 0);
		Frames(1);
		// After one frame the camera has covered a tenth of the way to x 10. After 300 it sits at
		// (10, 3, -3), looking at the target at (10, 0, 0), so its forward is (0, -3, 3)
		// normalized, (0, -0.707, 0.707).
		Assert.Equal(1, camera.transform.position.x, 3);
		Frames(300);
		var position = camera.transform.position;
		var forward = camera.transform.rotation * new Vector3(0, 0, 1);
		Assert.Equal(new[] { 10, 3, -3, 0, -0.707f, 0.707f }, new[] { position.x, position.y, position.z, forward.x, forward.y, forward.z }, (a, b) => Math.Abs(a - b) < 0.001f);
	}

	[Fact]
	public void DeathZoneRespawnsAtTheLastCheckpoint()
	{
		var player = Player();
		player.GetComponent<PlayerSounds>().DeathSound = new AudioClip();
		var camera = Add<SmoothFollow2>("Main Camera");
		var checkpoint = Add<Checkpoint>("Checkpoint");
		checkpoint.transform.position = new Vector3(5, 1, 0);
		Touch(checkpoint, player);
		Touch(Add<DeathZone>("Pit"), player);
		// The respawn is the checkpoint plus 3 in y and 3.9 in z: (5, 1, 0) gives (5, 4, 3.9).
		Assert.Equal(new Vector3(5, 4, 3.9f), player.transform.position);
		Assert.Same(player.transform, camera.target);
		Assert.True(player.audio.isPlaying && player.audio.clip == player.GetComponent<PlayerSounds>().DeathSound);
	}

	[Fact]
	public void EnemyKillsUntilStompedThenFallsAway()
	{
		var player = Player();
		Add<SmoothFollow2>("Main Camera").target = player.transform;
		Touch(Add<Checkpoint>("Checkpoint"), player);
		var enemy = Add<Enemy>("Enemy");
		enemy.StompSound = new AudioClip();
		enemy.gameObject.AddComponent<PlatformMover>().step = 1;
		var stomp = Add<Stomp>("Stomp");
		stomp.transform.SetParent(enemy.transform, false);
		Frames(1);
		Touch(enemy, player);
		// The checkpoint stays at the origin, so a kill lands the player at (0, 3, 3.9).
		Assert.Equal(new Vector3(0, 3, 3.9f), player.transform.position);
		player.transform.position = new Vector3(0, 0, 0);
		Touch(stomp, player);
		Touch(enemy, player);
		Assert.Equal(new Vector3(0, 0, 0), player.transform.position);
		Frames(1);
		Assert.Equal(0.5f, enemy.transform.localScale.y);
		Assert.Equal(4, enemy.transform.position.z);
		Assert.Equal(0, enemy.GetComponent<PlatformMover>().step);
		Assert.True(enemy.audio.isPlaying && enemy.audio.clip == enemy.StompSound);
		var height = enemy.transform.position.y;
		Frames(1);
		Assert.True(enemy.transform.position.y < height);
		enemy.transform.position = new Vector3(0, -1000, 4);
		Frames(1);
		Assert.Null(GameObject.Find("Enemy"));
	}

	[Fact]
	public void BouncePadSetsTheMotorsVerticalVelocity()
	{
		var player = Player();
		var pad = Add<BouncePad>("Pad");
		pad.BounceAmount = 12;
		Touch(pad, player);
		Assert.Equal(12, player.GetComponent<CharacterMotor>().movement.velocity.y);
	}

	[Fact]
	public void HoverZonePushesABodyUp()
	{
		var body = Add<Rigidbody>("Crate");
		body.gameObject.AddComponent<Collider>();
		var zone = Add<HoverZone>("Zone");
		zone.hoverForce = 20;
		// Engine.Frame sets Time.deltaTime to 0.02, which the stub's AddForce multiplies in: each
		// stay adds 20 × 0.02 = 0.4, so two give 0.8.
		Engine.Frame(0.02f);
		Touch(zone, body, "OnTriggerStay");
		Touch(zone, body, "OnTriggerStay");
		Assert.Equal(0.8f, body.velocity.y, 4);
	}

	[Fact]
	public void PlatformGoesUpAndDownBetweenItsBounds()
	{
		var platform = Add<PlatformMover>("Platform");
		platform.Vert = true;
		platform.step = 1;
		platform.maxAmount = 2;
		platform.minAmount = 1;
		// The expected positions climb by step 1 to maxAmount 2, fall to minus minAmount, -1, and
		// then climb again.
		Assert.Equal(new float[] { 1, 2, 1, 0, -1, 0, 1, 2 }, Places(platform, 8));
	}
}
