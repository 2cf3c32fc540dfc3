/*
 * Drives the game's scripts through the stub engine and checks what they do, frame by frame. The
 * constructor rebuilds the scene with Program.Build before each test, which resets the engine's
 * static objects, axes and clock, then looks up the fish and its Player. Run holds or releases
 * Jump for a number of frames and returns what the audio and animator devices printed meanwhile.
 * Each test then asserts positions, texts, tag counts or printed lines. Tests that change Build's
 * settings do so before their first Run, so Start sees the new values.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time, each on a fresh scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	readonly GameObject fish;
	readonly Player player;

	public GameTests()
	{
		Program.Build();
		fish = GameObject.Find("Fish");
		player = fish.GetComponent<Player>();
	}

	// Runs frames with Jump held or not, and gives what the devices printed.
	static string Run(int frames, float jump = 0)
	{
		var printed = new StringWriter();
		var console = Console.Out;
		Console.SetOut(printed);
		Engine.SetAxis("Jump", jump);
		for (var i = 0; i < frames; i++)
		{
			Engine.Frame();
		}
		Console.SetOut(console);
		return printed.ToString();
	}

	float FishY => fish.transform.position.y;

	/// <summary>
	/// Skip(1) leaves out the AudioSource that Build adds, so the array holds the sources added
	/// after it, which the ambience test expects to be three.
	/// </summary>
	float[] LoopVolumes => fish.GetComponents<AudioSource>().Skip(1).Select(a => a.volume).ToArray();

	static void SpawnPlankton(float x, float y)
	{
		var plankton = GameObject.Find("Obstacles").GetComponent<ObstacleController>().obstacles[1];
		// The clone is active and created between frames, so it takes part from the next
		// Engine.Frame on.
		UnityEngine.Object.Instantiate(plankton).transform.position = new Vector3(x, y);
	}

	[Fact]
	public void FishSwimsUpWhileJumpIsHeldAndSinksOtherwiseDownToTheFloor()
	{
		// One frame first, so that every Start has run before the starting height is taken.
		Run(1);
		var y = FishY;
		Run(30);
		// With waterVelocity 8, thirty frames sink the fish 30 × 8 / 60 = 4 units. A tilt of 355
		// is -5 degrees wrapped into 0 to 360.
		Assert.Equal(y - 30 * player.waterVelocity / 60, FishY, 3);
		Assert.Equal(355, fish.transform.eulerAngles.z, 3);
		Run(15, 1);
		// Fifteen frames up at the same speed take back 2 of the 4 units, leaving y - 2.
		Assert.Equal(y - 15 * player.waterVelocity / 60, FishY, 3);
		Assert.Equal(5, fish.transform.eulerAngles.z, 3);
		Run(300);
		// The floor is y = -8, reached within one frame's step of 8 / 60.
		Assert.InRange(FishY, -8 - player.waterVelocity / 60, -8);
	}

	[Fact]
	public void OutOfWaterGravityPullsAndJumpWorksOncePerPressBelowTwelve()
	{
		// At y = 8 the fish spans 7.5 to 8.5, inside the sky and clear of the water, whose top is
		// at y = 3.
		fish.transform.position = new Vector3(0, 8);
		Run(2);
		Assert.False(player.inWater);
		// Two frames of gravity 0.25 give vy = -0.5.
		Assert.Equal(-2 * player.gravity, player.vy, 3);
		Run(1, 1);
		Assert.Equal(player.jumpHeight, player.vy, 3);
		Run(1, 1);
		// Jump still held: no second jump, only gravity, so 10 - 0.25 = 9.75.
		Assert.Equal(player.jumpHeight - player.gravity, player.vy, 3);
		Run(1);
		Run(1, 1);
		Assert.Equal(player.jumpHeight, player.vy, 3);

		// At y = 13 the fish is above twelve, so a press gives no jump and vy stays negative.
		fish.transform.position = new Vector3(0, 13);
		player.vy = 0;
		Run(1);
		Run(1, 1);
		Assert.True(player.vy < 0);
	}

	[Fact]
	public void CrossingTheWaterLineSwitchesInWaterAndDropsASplashThatFadesAway()
	{
		fish.transform.position = new Vector3(0, 5);
		var printed = Run(1);
		Assert.False(player.inWater);
		Assert.Contains("Fish animator sets inWater to False", printed);

		printed = Run(60);
		Assert.True(player.inWater);
		Assert.Contains("Fish animator sets inWater to True", printed);
		var splash = GameObject.Find("Splash");
		// The splash sits on the water's top edge, y = 3, and has drifted left and faded.
		Assert.Equal(3, splash.transform.position.y);
		Assert.True(splash.transform.position.x < 0);
		Assert.True(splash.GetComponent<SpriteRenderer>().color.a < 1);
		Run(60);
		Assert.Null(GameObject.Find("Splash"));
	}

	[Fact]
	public void CameraFollowsTheFishHeightWithinItsBounds()
	{
		var camera = GameObject.Find("Main Camera");
		var controller = camera.GetComponent<CameraController>();
		Run(1);
		Assert.Equal(FishY, camera.transform.position.y);
		Assert.Equal(-10, camera.transform.position.z);
		fish.transform.position = new Vector3(0, 20);
		Run(1);
		// The fish at y = 20 is above yMax, so the camera stops at 6. After sinking to the floor
		// at -8, it stops at yMin, -3.
		Assert.Equal(controller.yMax, camera.transform.position.y);
		Run(300);
		Assert.Equal(controller.yMin, camera.transform.position.y);
	}

	[Fact]
	public void AmbienceSwitchesAtTheWaterLineAndBubblesPlayOnlyInWater()
	{
		var audio = fish.GetComponent<PlayAudio>();
		// A probability of 1 makes a bubble play on every frame in water.
		audio.bubbleSpawnProbability = 1;
		var printed = Run(1);
		Assert.Contains("Fish plays waves in a loop", printed);
		Assert.Contains("Fish plays seagull cries in a loop", printed);
		Assert.Contains("Fish plays underwater hum in a loop", printed);
		Assert.Contains("Fish plays splash in once", printed);
		Assert.Contains("Fish plays bubble once", printed);
		Assert.Equal(new[] { 0f, 0, 1 }, LoopVolumes);

		fish.transform.position = new Vector3(0, 5);
		printed = Run(1);
		Assert.Contains("Fish plays splash out once", printed);
		Assert.DoesNotContain("bubble", printed);
		Assert.Equal(new[] { 1, audio.seagullAmbienceVolume, 0 }, LoopVolumes);
	}

	[Fact]
	public void APickupTouchedByTheFishOrOnlyByItsMouthIsTakenAndScoresOnce()
	{
		Run(1);
		SpawnPlankton(0, FishY);
		Run(1);
		Assert.Null(GameObject.Find("Plankton"));
		Assert.Equal("Score: 1", player.scoreText.text);

		// The clone at x = 1.4 spans 0.9 to 1.9. That misses the fish (-0.5 to 0.5) but meets the
		// mouth (0.5 to 1.0).
		SpawnPlankton(1.4f, FishY);
		Run(1);
		Assert.Null(GameObject.Find("Plankton"));
		Assert.Equal("Score: 2", player.scoreText.text);
	}

	[Fact]
	public void ObstaclesSpawnOnTheirBeatMoveLeftAndHurtTheFish()
	{
		var controller = GameObject.Find("Obstacles").GetComponent<ObstacleController>();
		// Only the rock is left in the list, so every spawn is a rock.
		controller.obstacles.RemoveAt(1);
		controller.nextObjectSpawn = 10;
		controller.xPos = 0.5f;
		controller.yPos = 0;
		var printed = Run(10);
		var rock = Assert.Single(GameObject.FindGameObjectsWithTag("Obstacle"));
		Assert.Equal(controller.xPos - controller.speed / 60, rock.transform.position.x, 4);
		Assert.Equal(controller.yPos, rock.transform.position.y);
		Assert.DoesNotContain("isHurt", printed);

		printed = Run(10);
		Assert.Contains("Fish animator triggers isHurt", printed);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Obstacle").Length);
		// Eleven steps of 4 / 60 by now. After 310 more frames the rock is at about 0.5 - 321 × 4
		// / 60 ≈ -20.9, past -20.
		Assert.Equal(controller.xPos - 11 * controller.speed / 60, rock.transform.position.x, 4);

		// Past x = -20 an obstacle is destroyed and leaves the list.
		Run(310);
		// The stub's == treats a destroyed object as null. Assert.Null would compare the
		// reference, which still points at the object.
		Assert.True(rock == null);
		Assert.Equal(GameObject.FindGameObjectsWithTag("Obstacle").Length, controller.activeObstacles.Count);
	}

	[Fact]
	public void ASeagullHeadsForAHighFishCarriesItOffAndLetsGoPastMinusThirty()
	{
		var spawner = GameObject.Find("Seagulls").GetComponent<SpawnController>();
		spawner.nextObjectSpawn = 1;
		spawner.nextMin = 5000;
		spawner.nextMax = 5001;
		spawner.yMin = spawner.yMax = 10;
		player.gravity = 0;
		// Gravity 0 holds the fish where it is put. At 4.6 the seagull keeps its height; at 6 it
		// heads down.
		fish.transform.position = new Vector3(0, 4.6f);
		Run(1);
		var seagull = GameObject.Find("Seagull");
		Assert.Equal(30, seagull.transform.position.x);
		Assert.Equal(10, seagull.transform.position.y);
		// Range(5000, 5001) leaves out its upper bound, so the next gap is 5000.
		Assert.Equal(5000, spawner.nextObjectSpawn);
		Run(1);
		Assert.Equal(10, seagull.transform.position.y, 4);

		fish.transform.position = new Vector3(0, 6);
		Run(1);
		Assert.True(seagull.transform.position.y < 10);
		Run(400);
		Assert.Equal(seagull.transform.position.x, fish.transform.position.x);
		Assert.Null(player.gameOverText.text);
		Run(250);
		Assert.Equal("Game over!", player.gameOverText.text);
		Run(100);
		Assert.True(player.seagull == null);
		Assert.Null(GameObject.Find("Seagull"));
	}

	[Fact]
	public void TheNextSeagullComesAfterTheRerolledGap()
	{
		var spawner = GameObject.Find("Seagulls").GetComponent<SpawnController>();
		spawner.nextObjectSpawn = 1;
		// Range(3, 4) always gives 3: the first seagull comes on frame 1 and the next on frame 4.
		spawner.nextMin = 3;
		spawner.nextMax = 4;
		Run(3);
		Assert.Single(GameObject.FindGameObjectsWithTag("Seagull"));
		Run(1);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Seagull").Length);
	}

	[Fact]
	public void CloudsSpawnOnTheCurveAreKeptApartAndLeavePastMinusTwenty()
	{
		var clouds = GameObject.Find("Clouds").GetComponent<CloudController>();
		clouds.probabilityOfSpawning = -1;
		clouds.cloudDistribution = new AnimationCurve(new Keyframe(0, 0.5f), new Keyframe(1, 0.5f));
		clouds.minScale = clouds.maxScale = 2;
		Run(1);
		var cloud = Assert.Single(GameObject.FindGameObjectsWithTag("Cloud")).transform;
		// With the flat curve at 0.5 the cloud sits at 8 + 0.5 × 6 = 11.
		Assert.Equal(clouds.yHeight + 0.5f * clouds.rangeUpwards, cloud.position.y);
		Assert.Equal(clouds.xPos - clouds.speed / 60, cloud.position.x, 4);
		Assert.Equal(2, cloud.localScale.x);
		Run(5);
		Assert.Single(GameObject.FindGameObjectsWithTag("Cloud"));

		clouds.canOverlap = true;
		Run(5);
		// With overlap allowed, one cloud comes each frame: five more next to the first.
		Assert.Equal(6, GameObject.FindGameObjectsWithTag("Cloud").Length);
		clouds.probabilityOfSpawning = 100;
		// At 4 / 60 per frame, 600 frames carry a cloud 40 units, from x = 20 to -20.
		Run(600);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Cloud"));
	}

	[Fact]
	public void WaterTilesFillTheGridWavesWrapAndPlanktonSpins()
	{
		SpawnPlankton(50, 0);
		var waves = GameObject.Find("Waves").GetComponent<WavesController>();
		waves.speed = 6;
		Run(40);
		var container = GameObject.Find("Water Container").transform.position;
		var tiles = GameObject.FindGameObjectsWithTag("Water Tile").Select(t => (t.transform.position.x, t.transform.position.y));
		// Ten columns by four rows, 3 apart, from the container at (-15, 2) rightwards and down.
		var grid = from y in Enumerable.Range(0, 4) from x in Enumerable.Range(0, 10) select (container.x + 3 * x, container.y - 3 * y);
		Assert.Equal(grid.OrderBy(p => p), tiles.OrderBy(p => p));
		// 39 steps of 6 / 60 give -18.9. The same x is expected after 40 more frames, so the waves
		// have wrapped back.
		Assert.Equal(-15 - 6 * 39 / 60f, waves.transform.position.x, 4);
		Run(20);
		// Sixty frames have turned the plankton sprite to 100 degrees.
		Assert.Equal(100, GameObject.Find("Plankton Sprite").transform.eulerAngles.z, 2);
		Run(40);
		Assert.Equal(-15 - 6 * 39 / 60f, waves.transform.position.x, 4);
	}
}
