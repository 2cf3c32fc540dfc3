// The start: it does the engine's part. It builds, in code, the scene that the editor would have loaded,
// then reads lines "FRAMES JUMP" (60 1: hold Jump for 60 frames; 30 0: let go for 30), runs those frames
// and prints a status line for each.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		Build();
		var frame = 0;
		string line;
		// Reads until standard input ends, since ReadLine gives null only there.
		while ((line = Console.ReadLine()) != null)
		{
			var parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// A line needs exactly two fields and both must parse: "60" or "60 1 2" is skipped
			// with the hint below. A negative FRAMES parses but runs no frames.
			if (parts.Length != 2 || !int.TryParse(parts[0], out var frames) || !float.TryParse(parts[1], out var jump))
			{
				Console.WriteLine($"Skipped \"{line}\": a line reads FRAMES JUMP, such as 60 1");
				continue;
			}
			// The axis keeps this value for the whole block and after it, until a later line sets
			// it again.
			Engine.SetAxis("Jump", jump);
			for (var i = 0; i < frames; i++)
			{
				Engine.Frame();
				// The counter runs on across blocks, and the pre-increment makes the first printed
				// frame number 1.
				Console.WriteLine(Status(++frame));
			}
		}
	}

	/// <summary>
	/// A fresh scene, as the editor's scene holds it: prefabs stay inactive, clips are named placeholders
	/// and there is no art.
	/// </summary>
	public static void Build()
	{
		// Engine state is static, so every Build starts from an empty object list, cleared axes
		// and time 0. The tests rebuild the scene this way before each one.
		Engine.NewScene();
		// Water up to y = 3 and Sky from y = 4: the fish, one unit high, touches one of them at a time.
		Add("Water", 0, -97, "Water", 200).AddComponent<Collider2D>();
		Add("Sky", 0, 104, "Sky", 200).AddComponent<Collider2D>();

		var fish = Add("Fish", 0, 1);
		fish.AddComponent<SpriteRenderer>();
		fish.AddComponent<Animator>();
		fish.AddComponent<Rigidbody2D>();
		fish.AddComponent<Collider2D>();
		fish.AddComponent<AudioSource>();
		// Fields are set after AddComponent, which is enough because Start runs only on the first
		// Engine.Frame.
		var player = fish.AddComponent<Player>();
		player.gravity = 0.25f;
		player.jumpHeight = 10;
		player.waterVelocity = 8;
		// The Splash behaviour is added to the inactive prefab, so each clone that Instantiate
		// makes carries a copy of it and its speeds.
		player.splashPrefab = Prefab("Splash");
		var splash = player.splashPrefab.AddComponent<Splash>();
		splash.speed = 2;
		splash.alphaSpeed = 1;
		player.scoreText = Add("Score").AddComponent<Text>();
		player.gameOverText = Add("Game Over").AddComponent<Text>();
		var audio = fish.AddComponent<PlayAudio>();
		audio.overWaterAmbience = new AudioClip("waves");
		audio.underWaterAmbience = new AudioClip("underwater hum");
		audio.seagullAmbience = new AudioClip("seagull cries");
		audio.intoWaterSounds = new List<AudioClip> { new AudioClip("splash in") };
		audio.outOfWaterSounds = new List<AudioClip> { new AudioClip("splash out") };
		audio.bubbleSounds = new List<AudioClip> { new AudioClip("bubble") };
		audio.bubbleSpawnProbability = 0.02f;
		audio.seagullAmbienceVolume = 0.5f;
		// At x = 0.75 with scale 0.5 the mouth spans x 0.5 to 1.0. That reaches half a unit past
		// the fish's right edge at x 0.5.
		var mouth = Add("Mouth", 0.75f, 1, "Untagged", 0.5f);
		// Setting the parent keeps the world position, so the mouth stays at (0.75, 1) and from
		// then on moves and turns with the fish.
		mouth.transform.parent = fish.transform;
		mouth.AddComponent<Collider2D>();
		mouth.AddComponent<PlayerPickup>();

		var camera = Add("Main Camera").AddComponent<CameraController>();
		camera.transform.position = new Vector3(0, 0, -10);
		camera.player = fish;
		camera.yMin = -3;
		camera.yMax = 6;

		Add("Water Container", -15, 2).AddComponent<WaterContainer>().waterTile = Prefab("Water Tile", "Water Tile");
		var waves = Add("Waves", -15, 3).AddComponent<WavesController>();
		waves.transform.localScale = new Vector3(2, 1, 1);
		waves.speed = 1;
		waves.tileSize = 3;

		var clouds = Add("Clouds").AddComponent<CloudController>();
		var cloud = Prefab("Cloud", "Cloud");
		cloud.AddComponent<PolygonCollider2D>();
		clouds.clouds = new List<GameObject> { cloud };
		clouds.canOverlap = false;
		clouds.probabilityOfSpawning = 98;
		clouds.yHeight = 8;
		clouds.rangeUpwards = 6;
		clouds.cloudDistribution = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.7f, 0.2f), new Keyframe(1, 1));
		clouds.minScale = 1;
		clouds.maxScale = 3;
		clouds.xPos = 20;
		clouds.speed = 4;

		var obstacles = Add("Obstacles").AddComponent<ObstacleController>();
		var rock = Prefab("Rock", "Obstacle");
		rock.AddComponent<Collider2D>();
		// The plankton spins in a child, so that the obstacle's own axes, which it moves along, stay put.
		var plankton = Prefab("Plankton", "Pickup");
		// The spinner is made active by Add, yet it stays out of frames, Find and tag counts while
		// its parent prefab is inactive. Cloning the prefab copies it along as a child.
		plankton.AddComponent<Collider2D>();
		var spinner = Add("Plankton Sprite");
		spinner.transform.parent = plankton.transform;
		spinner.AddComponent<SpriteRenderer>();
		spinner.AddComponent<Plankton>();
		// The order matters: the tests take index 1 as the plankton prefab.
		obstacles.obstacles = new List<GameObject> { rock, plankton };
		obstacles.nextObjectSpawn = 90;
		obstacles.speed = 4;
		obstacles.xPos = 20;
		obstacles.yPos = -7.5f;

		var seagulls = Add("Seagulls").AddComponent<SpawnController>();
		var seagull = Prefab("Seagull", "Seagull");
		seagull.AddComponent<Collider2D>();
		seagull.AddComponent<Seagull>();
		seagulls.obstacles = new List<GameObject> { seagull };
		seagulls.yMin = 6;
		seagulls.yMax = 10;
		seagulls.nextObjectSpawn = 300;
		seagulls.nextMin = 300;
		seagulls.nextMax = 600;
	}

	/// <summary>
	/// Every GameObject joins the engine's object list in its constructor, so each call here adds a
	/// live scene object. z scale stays 1.
	/// </summary>
	static GameObject Add(string name, float x = 0, float y = 0, string tag = "Untagged", float scale = 1)
	{
		var obj = new GameObject(name) { tag = tag };
		obj.transform.position = new Vector3(x, y);
		obj.transform.localScale = new Vector3(scale, scale, 1);
		return obj;
	}

	/// <summary>
	/// Inactive prefabs are skipped by Frame, Find and FindGameObjectsWithTag, so they never
	/// update, collide or get counted. Only Instantiate's active clones do.
	/// </summary>
	static GameObject Prefab(string name, string tag = "Untagged")
	{
		var prefab = Add(name, 0, 0, tag);
		prefab.SetActive(false);
		prefab.AddComponent<SpriteRenderer>();
		return prefab;
	}

	static string Status(int frame)
	{
		var fish = GameObject.Find("Fish");
		var player = fish.GetComponent<Player>();
		var at = fish.transform.position;
		// Only looping sources are listed, each with its clip name and volume, so one-shot sounds
		// never show here.
		var loops = fish.GetComponents<AudioSource>().Where(a => a.loop).Select(a => $"{a.clip.name} {a.volume:F1}");
		return $"frame {frame}: fish ({at.x:F2}, {at.y:F2}) tilt {fish.transform.eulerAngles.z:F0}, {(player.inWater ? "in water" : "out of water")}"
			+ $", \"{player.scoreText.text}\", \"{player.gameOverText.text}\", camera y {GameObject.Find("Main Camera").transform.position.y:F2}"
			+ $", clouds {Count("Cloud")}, obstacles {Count("Obstacle")}, pickups {Count("Pickup")}, seagulls {Count("Seagull")}"
			+ $", loops: {string.Join(", ", loops)}";
	}

	/// <summary>
	/// Counts active objects only, which leaves the inactive prefabs with the same tag out.
	/// </summary>
	static int Count(string tag)
	{
		return GameObject.FindGameObjectsWithTag(tag).Length;
	}
}
