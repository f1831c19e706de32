using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds its own scene as the level would hold it, and drives it as the engine does.
public abstract class SceneTest
{
	/// <summary>
	/// Application, Time and Input are static, so every test resets them here, and the assembly
	/// attribute makes tests run one at a time so no two scenes share that state.
	/// </summary>
	protected SceneTest()
	{
		// Loading "test" gives each test a known level name, which the end trigger test checks
		// before and after the fade.
		Application.LoadLevel("test");
		Time.time = 0;
		foreach (var key in new[] { "a", "d", "e" })
			Input.SetKey(key, false);
	}

	/// <summary>
	/// The tag matters: the components react only to contacts tagged as the player or the
	/// flashlight, as ContactsFromOthersChangeNothing shows.
	/// </summary>
	protected static T Add<T>(string name, string tag = "Untagged") where T : Component => new GameObject(name) { tag = tag }.AddComponent<T>();

	/// <summary>
	/// Each frame is 0.02 s, so 25 frames are 0.5 s and 50 frames are 1 s.
	/// </summary>
	protected static void Frames(int count)
	{
		for (var i = 0; i < count; i++)
			Engine.Frame(0.02f);
	}

	/// <summary>
	/// The other side must carry a Collider, because that is what the trigger message receives.
	/// </summary>
	protected static void Touch(Component target, Component other, string message = "OnTriggerEnter") => target.gameObject.SendMessage(message, other.GetComponent<Collider>());

	/// <summary>
	/// The key is down for exactly one frame and released, so the next frame doesn't see it again.
	/// </summary>
	protected static void Press(string key)
	{
		Input.SetKey(key, true);
		Frames(1);
		Input.SetKey(key, false);
	}

	// The player with its "White Flashlight" child, started, holding the colour given.
	protected static FlashlightController Player(string colour = "white")
	{
		var player = Add<FlashlightController>("Player", "Player");
		foreach (var type in new[] { typeof(Collider), typeof(AudioSource), typeof(CheckpointSaver), typeof(PlayerSounds), typeof(CharacterMotor) })
			player.gameObject.AddComponent(type);
		var light = Add<Flashlight>("White Flashlight", "Flashlight");
		light.gameObject.AddComponent<Collider>();
		light.gameObject.AddComponent<SpriteRenderer>();
		light.transform.SetParent(player.transform, false);
		// One frame first, so the player is started before a colour is added and chosen.
		Frames(1);
		player.AddFlashlight(colour);
		player.SetColor(colour);
		return player;
	}

	protected static Flashlight Light(Component player) => player.transform.FindChild("White Flashlight").GetComponent<Flashlight>();

	// A crystal with its shine and sound, opening a door that rises by 0.5 a fixed frame up to 2.
	protected static (DoorOpener, OpenableDoor) Crystal(string colour, OpenableDoor door = null)
	{
		// Passing an existing door lets two crystals open the same door.
		door = door ?? Add<OpenableDoor>("Door");
		door.Distance = 2;
		door.Speed = -0.5f;
		door.OpenSoundLoop = true;
		var crystal = Add<DoorOpener>("Crystal");
		crystal.Color = colour;
		crystal.Door = door;
		crystal.gameObject.AddComponent<AudioSource>();
		crystal.gameObject.AddComponent<CrystalShine>();
		// Tests find the shine by the name "CrystalShine", so the child must keep it.
		Add<CrystalShineRotator>("CrystalShine").transform.SetParent(crystal.transform, false);
		Frames(1);
		return (crystal, door);
	}

	protected static FlashlightTransparentDoor Glass(string colour)
	{
		var glass = Add<FlashlightTransparentDoor>("Glass");
		glass.gameObject.AddComponent<Collider>();
		glass.gameObject.AddComponent<MeshRenderer>();
		glass.Color = colour;
		return glass;
	}

	// Where a moving platform stands after each of that many frames, along its axis.
	protected static float[] Places(PlatformMover platform, int count)
	{
		var places = new float[count];
		for (var i = 0; i < count; i++)
		{
			Frames(1);
			places[i] = platform.Vert ? platform.transform.position.y : platform.transform.position.x;
		}
		return places;
	}

	protected static float Alpha(Component door) => door.GetComponent<MeshRenderer>().material.GetColor("_Color").a;
}
