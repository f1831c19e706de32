// The start: plays the Unity engine's part. It builds the scenes' objects as the scenes hold them, runs
// frames, presses the player's keys, sends the physics contacts and prints what the scripts changed.
using System;
using Assets;
using UnityEngine;
using UnityEngine.UI;

// Runs 0.02 s frames until the given seconds are covered: Frames(0.02f) runs exactly one and
// Frames(3) about 150, the last count depending on how the float sum rounds.
void Frames(float seconds) { for (var t = 0f; t < seconds; t += 0.02f) Engine.Frame(0.02f); }
// Stands in for a physics contact by sending the message to every script on target, with the other
// object's Collider. No frame runs, and a script gets the message even before its Start.
void Touch(GameObject target, GameObject other, string message = "OnTriggerEnter") => target.SendMessage(message, other.GetComponent<Collider>());

// The scene "main-menu".
var canvas = new GameObject("Main Menu Canvas").AddComponent<RectTransform>();
canvas.sizeDelta = new Vector2(800, 600);
var circle = new GameObject("Circle");
circle.AddComponent<RectTransform>();
circle.AddComponent<MainMenuCircle>();
// Inactive, so Engine.Frame never runs the template's own MainMenuCircle; clones from Instantiate
// come out active.
circle.SetActive(false);
var menuObject = new GameObject("Menu");
menuObject.AddComponent<AudioSource>();
menuObject.AddComponent<CircleSpawner>().Circle = circle;
var menu = menuObject.AddComponent<MainMenu>();
menu.TitleMusic = new AudioClip { name = "title music" };
menu.ClickSound = new AudioClip { name = "click" };
Frames(3);
// childCount counts transforms parented to the canvas, and Destroy unparents an object, so removed
// circles drop out of the count.
Console.WriteLine($"{canvas.childCount} circles float over the menu");
// StartGame loads Level 1, and LoadLevel empties the scene, so the menu objects get no more frames
// once the level is built below.
menu.StartGame();
if (Application.loadedLevelName != "Level 1") return;

// The scene "Level 1".
var player = new GameObject("Player") { tag = "Player" };
// The Collider lets Touch pass the player to other scripts; MeshRenderer is the only Renderer, so
// the renderer property finds it.
foreach (var type in new[] { typeof(Collider), typeof(AudioSource), typeof(Rigidbody), typeof(CharacterMotor), typeof(CheckpointSaver), typeof(PlayerSounds), typeof(MeshRenderer), typeof(AnimateTexture), typeof(PlayerAnimate), typeof(TextureFlip), typeof(FlashlightController) })
	player.AddComponent(type);
player.GetComponent<PlayerSounds>().DeathSound = new AudioClip { name = "death" };
var light = new GameObject("White Flashlight") { tag = "Flashlight" };
// Parented only for the hierarchy: the light keeps its own world position, and its
// activeInHierarchy follows the player's.
light.transform.SetParent(player.transform, false);
light.AddComponent<Collider>();
light.AddComponent<SpriteRenderer>();
var flashlight = light.AddComponent<Flashlight>();
var camera = new GameObject("Main Camera").AddComponent<SmoothFollow2>();
camera.target = player.transform;
var music = new GameObject("Music").AddComponent<GameMusic>();
music.gameObject.AddComponent<AudioSource>();
music.ForestMusic = new AudioClip { name = "forest music" };
music.CaveMusic = new AudioClip { name = "cave music" };
var pickup = new GameObject("Green Flashlight").AddComponent<FlashlightPickup>();
pickup.Color = "green";
pickup.PickupNoise = new AudioClip { name = "pickup" };
var remover = new GameObject("Green Remover");
remover.AddComponent<FlashlightRemover>().Color = "green";
var door = new GameObject("Door").AddComponent<OpenableDoor>();
door.Distance = 3;
door.Speed = -0.1f;
door.OpenSound = new AudioClip { name = "door grinding" };
door.OpenSoundLoop = true;
var crystal = new GameObject("Crystal");
crystal.AddComponent<AudioSource>();
// CrystalShine and DoorOpener share one object, so each Touch on the crystal reaches both.
crystal.AddComponent<CrystalShine>().CrystalOnSound = new AudioClip { name = "crystal chime" };
crystal.AddComponent<DoorOpener>().Color = "green";
crystal.GetComponent<DoorOpener>().Door = door;
var shine = new GameObject("CrystalShine");
shine.transform.SetParent(crystal.transform, false);
shine.AddComponent<CrystalShineRotator>().Speed = 3;
var glass = new GameObject("Glass Door");
glass.AddComponent<Collider>();
// Keeps the renderer's Material object itself, so the alpha reads below see colours that are set
// on it later.
var glassColor = glass.AddComponent<MeshRenderer>().material;
glass.AddComponent<FlashlightTransparentDoor>().Color = "green";
var checkpoint = new GameObject("Checkpoint");
checkpoint.transform.position = new Vector3(40, 2, 0);
checkpoint.AddComponent<Checkpoint>();
var enemy = new GameObject("Enemy");
enemy.transform.position = new Vector3(50, 1, 0);
enemy.AddComponent<Enemy>().StompSound = new AudioClip { name = "stomp" };
enemy.AddComponent<PlatformMover>().step = 0.05f;
var stomp = new GameObject("Stomp");
stomp.transform.SetParent(enemy.transform, false);
stomp.AddComponent<Stomp>();
var pad = new GameObject("Bounce Pad");
pad.AddComponent<BouncePad>().BounceAmount = 12;
var hover = new GameObject("Hover Zone");
// The tests expect each OnTriggerStay to add hoverForce times deltaTime upward, 20 × 0.02 = 0.4,
// so the ten stays below should give about 4.0.
hover.AddComponent<HoverZone>().hoverForce = 20;
var platform = new GameObject("Platform").AddComponent<PlatformMover>();
platform.Vert = true;
platform.step = 0.1f;
// In the tests' pattern the platform moves by step up to +maxAmount and down to -minAmount, so
// this one swings between 1 and -1 in y.
platform.maxAmount = platform.minAmount = 1;
var start = new GameObject("Start").transform;
start.position = new Vector3(0, 1, 0);
var beginning = new GameObject("Cave Entrance").AddComponent<playergoestobeginning>();
beginning.StartPosition = start;
beginning.GameMusic = music;
var overlay = new GameObject("Overlay");
var panel = new GameObject("Panel").AddComponent<Image>();
panel.color = new Color(0, 0, 0, 0);
panel.transform.SetParent(overlay.transform, false);
// The overlay starts hidden with a clear panel; EndGameTrigger shows it and fades the panel in.
overlay.SetActive(false);
var end = new GameObject("End").AddComponent<EndGameTrigger>();
end.FadeTime = 2;
end.Overlay = overlay;

// One walk through the level.
var animation = player.GetComponent<AnimateTexture>();
// Each key is held for about five frames; the "none" pass holds no walking key, so it shows the
// state after a and d are released.
foreach (var key in new[] { "a", "d", "none" })
{
	// SetKey also marks a newly held key as down; Engine.Frame clears the down set after each
	// frame, so GetKeyDown sees it in one frame only.
	Input.SetKey(key, true);
	Frames(0.1f);
	Input.SetKey(key, false);
	Console.WriteLine($"holding {key}: row {animation.rowNumber}, scale x {player.transform.localScale.x}");
}
// The light touches the crystal before the green flashlight is picked up.
Touch(crystal, light);
Touch(crystal, light, "OnTriggerExit");
Console.WriteLine($"{flashlight.Color} passes the crystal: door at {door.transform.position.y}");
Touch(pickup.gameObject, player);
Input.SetKey("e", true);
Frames(0.02f);
Input.SetKey("e", false);
var sprite = light.GetComponent<SpriteRenderer>().color;
Console.WriteLine($"found {string.Join(", ", player.GetComponent<FlashlightController>().foundFlashlights)}, E: the light is {flashlight.Color} ({sprite.r}, {sprite.g}, {sprite.b})");
Touch(crystal, light);
Frames(4);
Console.WriteLine($"{flashlight.Color} on the crystal: shine {shine.activeInHierarchy}, turned {shine.transform.eulerAngles.z:0}, door at {door.transform.position.y:0.0}");
Touch(crystal, light, "OnTriggerExit");
// The light is green now and matches the glass door, which the tests expect to turn into a trigger
// at alpha 0.2.
Touch(glass, light);
Console.WriteLine($"glass door lit: passable {glass.GetComponent<Collider>().isTrigger}, alpha {glassColor.GetColor("_Color").a}");
Touch(glass, light, "OnTriggerExit");
Console.WriteLine($"left: passable {glass.GetComponent<Collider>().isTrigger}, alpha {glassColor.GetColor("_Color").a}");
Touch(remover, player);
Console.WriteLine($"green removed: {flashlight.Color}");
Touch(checkpoint, player);
Touch(pad, player);
Console.WriteLine($"checkpoint, bounce pad: velocity {player.GetComponent<CharacterMotor>().movement.velocity.y}");
for (var i = 0; i < 10; i++)
{
	Engine.Frame(0.02f);
	// Engine.Frame leaves Time.deltaTime at 0.02, and the stub's AddForce uses that value during
	// this stay.
	Touch(hover, player, "OnTriggerStay");
}
Console.WriteLine($"hovering: velocity {player.GetComponent<Rigidbody>().velocity.y:0.0}; platform at {platform.transform.position.y:0.0}");
Touch(enemy, player);
Console.WriteLine($"enemy touched: back at {player.transform.position.x}, {player.transform.position.y}, {player.transform.position.z}");
Touch(stomp, player);
Frames(0.5f);
Console.WriteLine($"stomped: scale y {enemy.transform.localScale.y}, z {enemy.transform.position.z}, falling at {enemy.transform.position.y:0.0}");
enemy.transform.position = new Vector3(50, -1000, 4);
Frames(0.02f);
Console.WriteLine($"below -1000: enemy left {GameObject.Find("Enemy") != null}");
player.transform.position = new Vector3(60, -20, 0);
// The pit's DeathZone gets the contact before it has had a frame; the two seconds after it let the
// camera, retargeted to the player, follow.
Touch(new GameObject("Pit").AddComponent<DeathZone>().gameObject, player);
Frames(2);
Console.WriteLine($"pit: back at {player.transform.position.x}, {player.transform.position.y}, {player.transform.position.z}; camera at {camera.transform.position.x:0.0}, {camera.transform.position.y:0.0}, {camera.transform.position.z:0.0}");
Touch(beginning.gameObject, player);
Console.WriteLine($"to the beginning: {player.transform.position.x}, {player.transform.position.y}, {player.transform.position.z}");
Touch(end.gameObject, player);
Frames(1);
Console.WriteLine($"the end: overlay {overlay.activeInHierarchy}, panel alpha {panel.color.a:0.00}");
while (Application.loadedLevelName != "main-menu") Engine.Frame(0.02f);
