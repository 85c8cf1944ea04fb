using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The jobs, played through the example's level. The engine's state is static, so the tests run one at a time.
/// </summary>
public class LevelTests {
	// Released here, 1 left of and 1 above the girl: aim 135 degrees, so the ball leaves at -15 degrees
	// with a drag of 1.414 (speed 14.14).
	static readonly Vector3 aim135 = new Vector3(140, 260, 0);

	public LevelTests()
	{
		Scene.Load();
		// One frame after loading, so every test starts from a level that has already run once.
		Engine.Frame(Program.Step);
	}

	static string Sprite(string name) { return GameObject.Find(name).GetComponent<SpriteRenderer>().sprite.name; }
	static string Text(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }
	static int Plays(string name) { return GameObject.Find(name).GetComponent<AudioSource>().plays; }
	static GameObject[] Vases() { return Engine.scene.Where(o => o.name == "peels").ToArray(); }

	static void AssertBall(float vx, float vy)
	{
		GameObject ball = GameObject.Find("ball_p(Clone)");
		Assert.Equal(GameObject.Find("girl_ball").transform.position, ball.transform.position);
		Assert.Equal(vx, ball.rigidbody2D.velocity.x, 2);
		Assert.Equal(vy, ball.rigidbody2D.velocity.y, 2);
	}

	[Fact]
	public void MouseThrowLaunchesACountedBall()
	{
		Input.mousePosition = Scene.girlOnScreen;
		Input.mouseButton = true;
		// The press must start on the girl and last a frame before the throw; she shows "3" while
		// it is held.
		Engine.Frame(Program.Step);
		Assert.Equal("3", Sprite("girl"));
		Program.Throw(aim135);
		// Speed 14.14 at -15 degrees: 14.14 × cos 15 = 13.66 across, 14.14 × sin 15 = 3.66 down.
		AssertBall(13.66f, -3.66f);
		Assert.Equal(1, GameObject.Find("girl").GetComponent<Piu_piu>().count_stones);
		Assert.Equal(1, Plays("spring"));
		Assert.Equal("4", Sprite("girl"));
		Program.Play(0.4f);
		Assert.Equal("1", Sprite("girl"));
	}

	static void Touch(Vector3 from, Vector3 to)
	{
		foreach ((Vector3 point, TouchPhase phase) in new[] { (from, TouchPhase.Began), (to, TouchPhase.Moved), (to, TouchPhase.Ended) }) {
			Input.mousePosition = point;
			Input.touches = new[] { new Touch { fingerId = 2, position = point, phase = phase } };
			Engine.Frame(Program.Step);
		}
		// Cleared so that later frames see no lingering ended touch.
		Input.touches = new Touch[0];
	}

	[Fact]
	public void TouchThrowsOnlyWhenItBeginsOnTheGirl()
	{
		// Begins far from the girl at (640,500), so no ball may appear.
		Touch(new Vector3(640, 500, 0), aim135);
		Assert.Null(GameObject.Find("ball_p(Clone)"));
		Touch(Scene.girlOnScreen, aim135);
		AssertBall(13.66f, -3.66f);
		Assert.Equal(1, GameObject.Find("girl").GetComponent<Piu_piu>().count_stones);
	}

	[Fact]
	public void AimOutside120To180KeepsTheLastValidAngle()
	{
		// Straight right of the girl, a drag of 1: the angle at rest, 209, throws at 29 degrees.
		Program.Throw(new Vector3(340, 160, 0));
		// Speed is 10 × drag; 10 × cos 29 = 8.746, 10 × sin 29 = 4.848.
		AssertBall(8.746f, 4.848f);
		Program.Play(1.1f);
		// Through 135 degrees, then back to the right: -15 degrees stays.
		Program.Throw(aim135, new Vector3(340, 160, 0));
		// 10 × cos 15 = 9.659, 10 × sin 15 = 2.588 down.
		AssertBall(9.659f, -2.588f);
	}

	[Fact]
	public void IdleGirlBlinks()
	{
		Program.Play(4.1f);
		Assert.Equal("2", Sprite("girl"));
		Program.Play(0.3f);
		Assert.Equal("1", Sprite("girl"));
	}

	[Theory]
	[InlineData(1, "1", "vase_r")]
	[InlineData(2, "100", "vase_y")]
	[InlineData(3, "10", "vase_b")]
	[InlineData(4, "-100", "vase_black")]
	public void BreakingAVaseScoresByItsColour(int colour, string score, string effect)
	{
		foreach (GameObject vase in Vases())
			vase.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("img/v_" + colour);
		Program.Throw(new Vector3(100, 200, 0));
		// At most 50 frames for the ball to reach a vase.
		for (int i = 0; i < 50 && Text("Score") == "0"; i++)
			Engine.Frame(Program.Step);
		Assert.Equal(score, Text("Score"));
		Assert.Equal("100", Text("Ac"));
		Assert.Equal(1, Plays("vase_crash"));
		Assert.NotNull(GameObject.Find(effect + "(Clone)"));
		Assert.Equal(2, Vases().Length);
	}

	[Fact]
	public void BallsGoAfterASecondAndVasesLeavingTheViewLowerTheCount()
	{
		Program.Throw(new Vector3(320, 160, 0));
		// The ball lives between 0.9 and 1.1 seconds.
		Program.Play(0.9f);
		Assert.NotNull(GameObject.Find("ball_p(Clone)"));
		Program.Play(0.2f);
		Assert.Null(GameObject.Find("ball_p(Clone)"));

		destroy_stand stand = GameObject.Find("up").GetComponent<destroy_stand>();
		Assert.Equal(3, stand.count);
		// Below the view, so this vase is dropped from the count and the scene.
		Vases()[0].transform.position = new Vector3(0, -4, 0);
		Engine.Frame(Program.Step);
		Assert.Equal(2, stand.count);
		Assert.Equal(2, Vases().Length);
	}

	[Fact]
	public void BreakingEveryCountedVaseStartsTheNextRoundAtOnce()
	{
		Vector3 place = GameObject.Find("stand").transform.position;
		// Black vases are skipped because they do not count toward the round.
		foreach (GameObject vase in Vases().Where(v => v.GetComponent<SpriteRenderer>().sprite.name != "v_4"))
			((GameObject)Object.Instantiate(Resources.Load<GameObject>("img/ball_p"))).transform.position = vase.transform.position;
		Engine.Frame(Program.Step);
		Assert.Equal("2", Text("Round"));
		Assert.Equal(1, Plays("install"));
		Program.Play(2.1f);
		Assert.Equal(place, Assert.Single(Engine.scene, o => o.name == "stand").transform.position);
	}

	[Fact]
	public void RoundsChangeEverySevenSecondsAndBallsWaitForTheNewStand()
	{
		Program.Play(6.9f);
		Assert.Equal("1", Text("Round"));
		// The round changes between 6.9 and 7.1 seconds.
		Program.Play(0.2f);
		Assert.Equal("2", Text("Round"));
		Program.Throw(new Vector3(320, 160, 0));
		// Right after the change no ball appears; two seconds later one does.
		Assert.Null(GameObject.Find("ball_p(Clone)"));
		Program.Play(2);
		Program.Throw(new Vector3(320, 160, 0));
		Assert.NotNull(GameObject.Find("ball_p(Clone)"));
	}

	[Fact]
	public void AStandWithNothingToCountGivesWayOnceItIsInPlace()
	{
		// Stands with no vases count nothing, as stands of black vases alone do.
		Engine.Prefab("img/stand(Clone)", new GameObject("stand(Clone)"));
		Program.Play(8.9f);
		Assert.Equal("2", Text("Round"));
		Program.Play(0.3f);
		Assert.Equal("3", Text("Round"));
	}

	[Fact]
	public void ClockCompletesTheLevelOnceAfterSixtyTicks()
	{
		// At 59.5 seconds the game still runs; by 62.5 it has stopped.
		Program.Play(59.5f);
		Assert.Equal(1, Time.timeScale);
		Program.Play(3);
		Assert.Equal(0, Time.timeScale);
		// 60 ticks of -6 degrees turn the clock -360.
		Assert.Equal(-360, GameObject.Find("clock").transform.rotation.eulerAngles.z, 2);
		Assert.Equal(1, Plays("win"));
	}

	[Fact]
	public void BreakEffectKeepsTheMainLayerAndGoesAfterATenthOfASecond()
	{
		GameObject effect = (GameObject)Object.Instantiate(Resources.Load<GameObject>("prefabs/vase_b"));
		Engine.Frame(Program.Step);
		// Reset after the first frame to check that the effect sets "main" again.
		effect.GetComponent<SpriteRenderer>().sortingLayerName = "Default";
		Program.Play(0.06f);
		Assert.Equal("main", effect.GetComponent<SpriteRenderer>().sortingLayerName);
		// Still present at 0.06 seconds, gone by 0.12.
		Program.Play(0.06f);
		Assert.DoesNotContain(effect, Engine.scene);
	}

	[Fact]
	public void StoneMovesToItsPlaceInASecond()
	{
		Program.Play(0.5f);
		// Halfway there after 0.5 seconds, in place after 1.1.
		Assert.NotEqual(new Vector3(0, 2, 0), GameObject.Find("stone1").transform.position);
		Program.Play(0.6f);
		Assert.Equal(new Vector3(0, 2, 0), GameObject.Find("stone1").transform.position);
	}
}
