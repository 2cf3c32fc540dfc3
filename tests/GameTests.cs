using System;
using System.IO;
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

	[Fact]
	public void FishSwimsUpWhileJumpIsHeldAndSinksOtherwiseDownToTheFloor()
	{
		Run(1);
		var y = FishY;
		Run(30);
		Assert.Equal(y - 30 * player.waterVelocity / 60, FishY, 3);
		Assert.Equal(355, fish.transform.eulerAngles.z, 3);
		Run(15, 1);
		Assert.Equal(y - 15 * player.waterVelocity / 60, FishY, 3);
		Assert.Equal(5, fish.transform.eulerAngles.z, 3);
		Run(300);
		Assert.InRange(FishY, -8 - player.waterVelocity / 60, -8);
	}

	[Fact]
	public void OutOfWaterGravityPullsAndJumpWorksOncePerPressBelowTwelve()
	{
		fish.transform.position = new Vector3(0, 8);
		Run(2);
		Assert.False(player.inWater);
		Assert.Equal(-2 * player.gravity, player.vy, 3);
		Run(1, 1);
		Assert.Equal(player.jumpHeight, player.vy, 3);
		Run(1, 1);
		Assert.Equal(player.jumpHeight - player.gravity, player.vy, 3);
		Run(1);
		Run(1, 1);
		Assert.Equal(player.jumpHeight, player.vy, 3);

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
		Assert.Equal(controller.yMax, camera.transform.position.y);
		Run(300);
		Assert.Equal(controller.yMin, camera.transform.position.y);
	}
}
