/*
 * Each test rebuilds scene 0 with Program.Start(0), which resets the engine, and then drives it
 * through the Game base class's Run, Find and At; a frame lasts 1/60 s, so a command with 120
 * frames covers two seconds.
 */
using UnityEngine;
using Xunit;

/// <summary>Scene 0: the scripts that no level uses.</summary>
public class BenchTests : Game {
	[Fact]
	public void ArrowsDriveTheCarpetAndItsRollAndLetGoTheSpeedDiesDown() {
		Program.Start(0);
		farsh carpet = Find("Carpet").GetComponent<farsh>();
		Run("RightArrow 120");
		Assert.InRange(carpet.speed, 5f, 5.1f);
		Assert.True(At("Carpet").z > 1);
		Assert.True(Find("Carpet").transform.localScale.z > 2);
		Transform roll = Find("Roll").transform;
		Assert.NotEqual(0, roll.eulerAngles.y);
		Assert.True(roll.position.z > 2);
		Assert.True(roll.localScale.x < 1);
		Assert.True(roll.position.y < 0.5f);
		float z = At("Carpet").z;
		Run("LeftArrow 120");
		Assert.InRange(carpet.speed, -5.1f, -5f);
		Assert.True(At("Carpet").z < z);
		Run("wait 120");
		Assert.Equal(0, carpet.speed);
		z = At("Carpet").z;
		Run("wait 60");
		Assert.Equal(z, At("Carpet").z);
	}

	[Fact]
	public void DAndAPushAndTurnTheBallAndWJumpsOnlyWhileItFalls() {
		Program.Start(0);
		Rigidbody ball = Find("Ball").GetComponent<Rigidbody>();
		Run("D 30");
		Assert.True(ball.velocity.z > 0);
		Assert.NotEqual(0, Find("Ball").transform.eulerAngles.x);
		Run("A 60");
		Assert.True(ball.velocity.z < 0);
		float falling = ball.velocity.y;
		Run("W", "wait 1");
		// With mass 1 and a step of 1/60 s, the W frame and the one after take off two frames of
		// gravity, 2 * 9.81 / 60, while the force of 700 adds 700 / 60 once.
		Assert.Equal(falling + (700 - 2 * 9.81f) / 60, ball.velocity.y, 3);
		Run("W", "wait 1");
		float rising = ball.velocity.y;
		Assert.True(rising > 0);
		Run("W", "wait 1");
		// A third W while the ball rises adds nothing, so only the two frames of gravity come off.
		Assert.Equal(rising - 2 * 9.81f / 60, ball.velocity.y, 3);
	}

	[Fact]
	public void CTogglesTheCreditPanels() {
		Program.Start(0);
		Run("wait 120");
		Assert.Equal(3.6f, At("Credits1").z - At("Credits2").z, 1);
		Run("C", "wait 240");
		Assert.Equal(4.5f, At("Credits1").y, 1);
		Assert.InRange(At("Credits1").z - At("Credits2").z, -0.2f, 0.2f);
		Run("C", "wait 240");
		Assert.Equal(0, At("Credits1").y, 1);
		Assert.Equal(3.5f, At("Credits1").z - At("Credits2").z, 1);
	}

	[Fact]
	public void TheSpinnerTurnsFDegreesASecondAboutX() {
		Program.Start(0);
		Run("wait 60");
		Assert.Equal(5, Find("Spinner").transform.eulerAngles.x, 2);
	}
}
