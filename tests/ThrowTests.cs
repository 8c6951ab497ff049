// The other throw controllers and scripts, added to the practice scene or in the flick scene.
using System.Linq;
using UnityEngine;
using Xunit;

public class ThrowTests : Play {
	static Rigidbody Ball(string name) => Find(name).GetComponent<Rigidbody>();

	[Fact]
	public void TouchFollowBallFollowsThePointerAndASwipeThrowsItCapped() {
		// WorldToScreenPoint returns the distance along z as its z, so the ball follows the
		// pointer to 400, 400 at 100 units in front of the camera.
		Run("practice", "wait 1", "add touchFollow", "press 240 161", "drag 400 400");
		Assert.Equal(new Vector3(400, 400, 100), Camera.main.WorldToScreenPoint(Position("ball_1")));
		// Step turns the side force 50 into 1 on x and the forward force −120 × 70 into −168 on z
		// in one frame.
		string output = Then("release", "wait 0.02");
		Assert.Contains("FORWARD => 120\nSIDE => 50", output);
		Assert.Equal(50 * 0.02f, Ball("ball_1").velocity.x, 2);
		Assert.Equal(-120 * 70 * 0.02f, Ball("ball_1").velocity.z, 2);

		// a swipe beside the ball, then the ball let go unmoved: no power is left over
		output = Run("practice", "wait 1", "add touchFollow", "press 0 0", "drag 100 300", "release", "press 240 161", "release", "wait 0.02");
		Assert.Contains("FORWARD => 0\nSIDE => 0", output);
	}

	[Fact]
	public void GameplaySwipeRestartsWhenMovingDownAndThrowsWithASideForce() {
		// Moving back down 10 px restarts the swipe; the last drag then gives side and forward
		// 150, traced through Step as 3 on x, 180 − 0.196 on y and −120 on z.
		string output = Run("practice", "wait 1", "add gameplay", "press 240 161", "drag 240 420", "drag 240 410 2", "drag 460 560", "release", "wait 0.02");
		Assert.Contains("FORWARD => 150\nSIDE => 150", output);
		Assert.Equal(new Vector3(150 * 0.02f, 150 * 60 * 0.02f - 9.81f * 0.02f, -150 * 40 * 0.02f), Ball("ball_1").velocity);

		output = Run("practice", "wait 1", "add gameplay", "press 0 0", "drag 100 300", "release", "press 240 161", "release", "wait 0.02");
		Assert.Contains("FORWARD => 0\nSIDE => 0", output);
	}

	[Fact]
	public void GameEngineCountsDownItsOwnClockAndThrowsWithTheLastFrameMovement() {
		// Its own clock reads 01:19 after 1.5 s; the release frame has no pointer movement, so
		// both deltas print 0, yet the ball still gets 12 up and 8 forward before gravity.
		Run("practice", "wait 1", "add gameEngine", "wait 1.5");
		Assert.Equal("01:19", Text("TimeText"));
		Assert.Contains("delta Y :0\ndelta X :0", Then("press 240 161", "drag 300 300", "release", "wait 0.02"));
		Assert.Equal(new Vector3(0, 12 - 9.81f * 0.02f, 8), Ball("ball_1").velocity);
	}

	[Fact]
	public void FlickKicksALongSwipeBentByTheCurveAndRestarts() {
		// A 20 px swipe leaves z at 0.
		Run("flick", "press 240 100", "drag 260 105", "release");
		Assert.Equal(0, Ball("ball").velocity.z); // too short
		Then("press 240 100", "drag 300 150 2", "drag 260 400", "release");
		Assert.Equal(193.33f, Ball("ball").velocity.x, 2); // (20 px to the right + 28.33 px of curve) × 4
		Assert.Equal(2400, Ball("ball").velocity.z);

		// A press and release at the corner puts the ball back at ballPosition with no velocity.
		Then("press 0 0", "release");
		Assert.Equal(Position("ballPosition"), Position("ball"));
		Assert.Equal(Vector3.zero, Ball("ball").velocity);
		// After key A and two touches exactly one pin exists.
		Then("key A", "touches 2");
		Assert.Equal(1, Engine.objects.Count(o => o.name == "pin"));
	}

	[Fact]
	public void GameDrawsAYellowSphereWhileTheButtonIsHeld() {
		// The yellow sphere line appears exactly three times for this press, drag and release.
		string output = Run("practice", "add game", "press 100 100", "drag 100 100 2", "release", "wait 0.1");
		Assert.Equal(3, output.Split('\n').Count(l => l == "sphere at (-0.06, -0.13, 0.30) radius 0.1 yellow"));
	}

	[Fact]
	public void GamecenterSignsInShowsTheLeaderboardAndReportsScores() {
		// Sign-in and the leaderboard come at start; the ReportScore click passes the board and 42
		// and prints reported.
		string output = Run("practice", "add gamecenter", "wait 0.02", "click ReportScore board 42");
		Assert.Contains("authenticated\nleaderboard shown", output);
		Assert.Contains("score 42 reported on board\nreported", output);
	}
}
