// The gameplay scene's scripts (gameEngine2, basketCount, touchGround, stopBall, touchG).
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test starts a scene with Run and goes on in that same scene with Then, so later assertions
/// see the state the earlier commands left; the Play base constructor resets timeScale and the
/// static flags before every test.
/// </summary>
public class GameplayTests : Play {
	// ball_1 comes to rest at screen point 136 161; 330 px up is the middle of the green zone
	static readonly string[] Shot = { "wait 1", "press 136 161", "drag 136 491", "release", "wait 3" };

	static Scrollbar Bar => Find("PowerBar").GetComponent<Scrollbar>();
	static Color Handle => Find("Handle").GetComponent<Image>().color;

	[Fact]
	public void DragFillsThePowerBarGreenInTheGoodZoneAndReleaseThrowsAndCountsTheShot() {
		// The drags end 240, 330, 420 and 739 px above the press point; the asserted sizes 0.40,
		// 0.55 and 0.70 are those distances over 600, the last is held at 1, and only the middle
		// one is green.
		Run("gameplay", "wait 1", "press 136 161", "drag 136 401");
		Assert.Equal((0.40f, Color.red), (Bar.size, Handle));
		Then("drag 136 491");
		Assert.Equal((0.55f, Color.green), (Bar.size, Handle));
		Then("drag 136 581");
		Assert.Equal((0.70f, Color.red), (Bar.size, Handle));
		Then("drag 136 900");
		Assert.Equal((1f, Color.red), (Bar.size, Handle));
		Then("drag 136 491", "release", "wait 0.02");
		// Engine.Step turns the force left by the release into velocity by multiplying it by 0.02,
		// and subtracts 9.81 × 0.02 on y only, so z carries no gravity term.
		Vector3 velocity = Find("ball_1").GetComponent<Rigidbody>().velocity;
		Assert.Equal(7f, velocity.z, 2); // 350 forward, 600 up for 0.02 s
		Assert.Equal(12f - 9.81f * 0.02f, velocity.y, 2);

		// The wait runs past the clock that starts at 01:30, so the round finishes with one shot
		// taken and one scored.
		Then("wait 94");
		Assert.Equal(new[] { "1", "1", "%100" }, new[] { Text("PSBallShootText1"), Text("PSBallShootText2"), Text("PSBallPercentText") });
	}

	[Fact]
	public void BallThroughTheBasketScoresOnceUntilItTouchesTheGroundAgain() {
		Run("gameplay", Shot);
		Assert.Equal((1, 2, "2"), (basketCount._basketCount, basketCount._basketPoint, Text("HomeScoreText")));

		GameObject ball = Find("ball_1");
		// Putting the ball in the basket makes Engine.Step find a new overlap with the basket's
		// trigger and send OnTriggerEnter; the ball touched the ground after the first shot, so
		// this adds another 2.
		ball.transform.position = Position("Basket");
		Then("wait 0.1");
		Assert.Equal(4, basketCount._basketPoint); // it had touched the ground
		// Once the lifted ball no longer overlaps, Step drops the pair from its touching set, so
		// moving it back raises OnTriggerEnter again; with no ground touch in between, the score
		// stays at 4.
		ball.transform.position += new Vector3(0, 3, 0);
		Then("wait 0.1");
		ball.transform.position = Position("Basket");
		Then("wait 0.1");
		Assert.Equal(4, basketCount._basketPoint);

		// 739 px fills the bar red, outside the green zone, so the throw adds nothing and ball_2
		// ends kinematic, which Step no longer moves.
		Then("press 205 161", "drag 205 900", "release", "wait 3"); // ball_2 with the bar full
		Assert.Equal(4, basketCount._basketPoint);
		Assert.True(Find("ball_2").GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void BallThatTouchesTheGroundCanBePickedAndStopsInTheFloor() {
		// At 0.1 s the falling ball has not yet set either flag; by 1 s both are set.
		Run("practice", "wait 0.1");
		Assert.False(touchFollow._ball_1);
		Then("wait 0.9");
		Assert.True(touchFollow._ball_1 && basketCount._ball_1);
		// A kinematic body skips Step's velocity and position update, so the position stays
		// exactly the same over a further second.
		Vector3 rest = Position("ball_1");
		Then("wait 1");
		Assert.Equal(rest, Position("ball_1"));
		Assert.True(Find("ball_1").GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void ClockCountsDownAndBlinksTheTextsAndStars() {
		Run("gameplay", "wait 0.5");
		Assert.Equal(("01:30", "60", "1"), (Text("TimeText"), Text("AwayScoreText"), Text("LevelScoreText")));
		string bonus = Text("BonusText");
		Then("wait 0.5");
		// Sorting makes the check independent of the blink phase: of two samples 0.5 s apart, one
		// is empty and the other reads bonus.
		Assert.Equal(new[] { "", "bonus" }, new[] { bonus, Text("BonusText") }.OrderBy(t => t));
		int star = YellowStar();
		Then("wait 0.4");
		// 0.4 s later the single yellow star is the next one, wrapping from 8 to 1.
		Assert.Equal(star % 8 + 1, YellowStar());

		// 87.7 s in total puts the clock in its last seconds, where one of two samples 0.5 s apart
		// is blank and one reads 00:0x.
		Then("wait 86.2");
		string time = Text("TimeText");
		Then("wait 0.5");
		Assert.Contains("", new[] { time, Text("TimeText") });
		Assert.Contains(new[] { time, Text("TimeText") }, t => t.StartsWith("00:0"));
		Assert.Equal(0, Position("Basket").x); // still at level 1
	}

	/// <summary>
	/// Assert.Single fails unless exactly one of stars_1 to stars_8 is yellow, and returns its
	/// number.
	/// </summary>
	static int YellowStar() {
		int[] yellow = Enumerable.Range(1, 8).Where(i => Find("stars_" + i).GetComponent<Image>().color == Color.yellow).ToArray();
		return Assert.Single(yellow);
	}

	[Fact]
	public void LevelSetsTimeAwayScoreAndBasketSpeed() {
		// Each tuple is level, clock text, away score and the basket's x speed per second, so
		// after 0.5 s x is half of it, e.g. 0.2 at level 40, whose away score is not checked.
		foreach ((int level, string time, string away, float moved) in new[] { (2, "01:25", "117", 0.05f), (10, "01:00", "483", 0.1f), (40, "00:30", null, 0.4f) }) {
			PlayerPrefs.SetInt("LastLevel", level);
			Run("gameplay", "wait 0.5");
			Assert.Equal(time, Text("TimeText"));
			if (away != null) Assert.Equal(away, Text("AwayScoreText"));
			Assert.Equal(moved * 0.5f, Position("Basket").x, 2);
		}
	}

	[Fact]
	public void FinishKeepsTheBestScoreAndShowsGameOverOrSuccessThenMaybeAnInterstitial() {
		// The seed fixes the number the finish draws: after 77 the interstitial is shown, after 24
		// it isn't.
		Random.InitState(2); // draws 77
		string output = Run("gameplay", "wait 94");
		Assert.Contains("play _soundTimeout", output);
		Assert.Contains("score 0 reported on YOUR_LEADERBOARD_ID", output);
		Assert.Equal(("GAME OVER", Color.red, false), Status());
		Assert.Contains("rnd=> 77\nad interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shown", output);

		// 62 beats level 1's away score of 60, giving SUCCESS in green, a clickable play button
		// and 62 stored as GameCenterScore.
		PlayerPrefs.SetInt("LastPoint", 62); // points from the levels before beat the away score
		Random.InitState(1); // draws 24
		output = Run("gameplay", "wait 94");
		Assert.Equal(("SUCCESS", Color.green, true), Status());
		Assert.Equal(62, PlayerPrefs.GetInt("GameCenterScore"));
		Assert.Contains("score 62 reported", output);
		Assert.DoesNotContain("interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shown", output);
	}

	static (string, Color, bool) Status() =>
		(Text("PStatusText"), Find("PStatusText").GetComponent<Text>().color, Find("ButtonPlay").GetComponent<Button>().interactable);

	[Fact]
	public void PauseStopsTheClockAndSwapsTheButtonsPlayResumes() {
		// Pausing sets Time.timeScale to 0, so each frame's deltaTime is 0 and the game clock
		// stands still through the 2 s wait while PlayButton takes PauseButton's place; after
		// resuming, 2 s take the clock from 01:29 to 01:27.
		Run("gameplay", "wait 1.5");
		Vector3 pause = Position("PauseButton");
		Then("click menuPause", "wait 2");
		Assert.Equal((0f, "01:29", pause), (Time.timeScale, Text("TimeText"), Position("PlayButton")));
		Then("click menuPlay", "wait 2");
		Assert.Equal((1f, "01:27", pause), (Time.timeScale, Text("TimeText"), Position("PauseButton")));
	}

	[Fact]
	public void RestartReplaysTheLevelNextLevelStoresItAndMenuLeaves() {
		PlayerPrefs.SetInt("LastPoint", 62);
		// Restart resets the clock and the level but keeps the 62 points carried in as LastPoint.
		Run("gameplay", "wait 94", "click panelRestart");
		Assert.Equal(7, Find("PanelObject").GetComponent<RectTransform>().localPosition.x);
		Assert.Equal(("01:30", "62", "1"), (Text("TimeText"), Text("HomeScoreText"), Text("LevelScoreText")));

		// Level up stores level 2 with the 62 points and shows 117, the same away score the level
		// table gives for level 2.
		Then("wait 94", "click panelLevelUp");
		Assert.Equal(("2", "117"), (Text("LevelScoreText"), Text("AwayScoreText")));
		Assert.Equal((2, 62), (PlayerPrefs.GetInt("LastLevel"), PlayerPrefs.GetInt("LastPoint")));

		Assert.Contains("ad banner YOUR_BANNER_AD_UNIT_ID Top destroyed", Then("click panelMenu"));
		Assert.NotNull(Find("firstGame"));
	}

	[Fact]
	public void StartShowsTheTopBannerWhoseLoadIsHandledAndLoadsTheInterstitial() {
		// The load handler's line falls between the banner's loaded and shown lines.
		string output = Run("gameplay");
		Assert.Contains("ad banner YOUR_BANNER_AD_UNIT_ID Top created\nad banner YOUR_BANNER_AD_UNIT_ID Top loaded\nHandleAdLoaded event received.\nad banner YOUR_BANNER_AD_UNIT_ID Top shown", output);
		Assert.Contains("ad interstitial YOUR_INTERSTITIAL_AD_UNIT_ID loaded", output);
	}

	[Fact]
	public void BoardSoundsTheBounce() {
		Assert.Contains("play _bounceSound", Run("gameplay", Shot));
	}
}
