/*
 * Tests the game's components by inheriting Level, so each test gets a new scene from its
 * constructor. The tests call the component methods directly through SendMessage instead of
 * running frames. The constructor resets the shared statics and sets fixedDeltaTime to 1, which
 * lets Push read one FixedUpdate's force straight off the velocity. Contact fakes a collision with
 * any object.
 */
using UnityEngine;
using Xunit;

// Input, Time and Application are static, so the tests stay in one class.
public class GameTests : Level
{
	public GameTests()
	{
		(Input.acceleration, Input.touches, Time.fixedDeltaTime) = (default, new Touch[0], 1);
		Input.axes.Clear();
		ball.SendMessage("Start");
	}

	Vector3 Push() // with mass 1 and fixedDeltaTime 1, the velocity gained is the force
	{
		var rb = ball.GetComponent<Rigidbody>();
		// Cleared so the result holds only this FixedUpdate's gain.
		rb.velocity = default;
		ball.SendMessage("FixedUpdate");
		return rb.velocity;
	}

	void Contact(string message, GameObject other) => ball.SendMessage(message, new Collision { gameObject = other });

	[Fact]
	public void KeysPushOnlyWhileOnGround()
	{
		(Input.axes["Horizontal"], Input.axes["Vertical"], Input.axes["Jump"]) = (1, -1, 1);
		Contact("OnCollisionEnter", finish);
		Assert.Equal(default, Push());
		Contact("OnCollisionEnter", ground);
		Contact("OnCollisionEnter", ground);
		Contact("OnCollisionExit", ground);
		// Two enters and one exit still count as grounded; each key gives speed 10, and jump gives
		// 10 × jumpBoost 3 = 30.
		Assert.Equal(new Vector3(10, 30, -10), Push());
		Contact("OnCollisionExit", ground);
		Assert.Equal(default, Push());
	}

	[Fact]
	public void TiltIsCorrectedPastThresholdAndTouchBeganJumps()
	{
		Contact("OnCollisionEnter", ground);
		Input.acceleration = new Vector3(0.5f, -0.5f, 0);
		// Expects x = mobileSpeed 20 × 0.5 = 10, and y −0.5 plus correction 0.5 to give z 0; the
		// next tilt of 0.0625 stays uncorrected, so 20 × 0.0625 = 1.25.
		Assert.Equal(new Vector3(10, 0, 0), Push());
		Input.acceleration = new Vector3(0, 0.0625f, 0);
		Assert.Equal(new Vector3(0, 0, 1.25f), Push());
		(Input.acceleration, Input.touches) = (default, new[] { new Touch { phase = TouchPhase.Moved } });
		ball.SendMessage("Update");
		Assert.Equal(default, Push());
		Input.touches[0].phase = TouchPhase.Began;
		ball.SendMessage("Update");
		// mobileSpeed 20 × mobileJumpBoost 2; the zero after it shows that one Began touch jumps
		// only once.
		Assert.Equal(new Vector3(0, 40, 0), Push());
		Assert.Equal(default, Push());
	}

	[Fact]
	public void EachPickUpCountsOnceAndIsDestroyed()
	{
		// Untagged, so the finish scores nothing and the count is 2.
		finish.tag = "Untagged";
		foreach (var item in new[] { finish, pickUps[0], pickUps[1] })
			ball.SendMessage("OnTriggerEnter", item.GetComponent<Collider>());
		Assert.Equal("Score: 2", player.countText.text);
		Assert.True(pickUps[1].destroyed);
	}

	[Fact]
	public void FinishShowsWinPanel()
	{
		ball.SendMessage("OnTriggerEnter", finish.GetComponent<Collider>());
		Assert.StartsWith("You Win!!! \n Final Score: 0\n Time (s): ", player.winText.text);
		Assert.True(player.winPanel.activeSelf && finish.destroyed);
	}

	[Fact]
	public void CameraKeepsItsOffset()
	{
		camera.SendMessage("Start");
		ball.transform.position = new Vector3(2, 1, 3);
		camera.SendMessage("LateUpdate");
		// The offset (0, 4.5, −7) taken at Start, added to (2, 1, 3).
		Assert.Equal(new Vector3(2, 5.5f, -4), camera.transform.position);
	}

	[Fact]
	public void RotatorTurnsByDeltaTime()
	{
		Time.deltaTime = 0.5f;
		pickUps[0].SendMessage("Update");
		// 0.5 s at (15, 30, 45) degrees per second.
		Assert.Equal(new Vector3(7.5f, 15, 22.5f), pickUps[0].transform.eulerAngles);
	}

	[Fact]
	public void LoadsOnlyLevelsAddedToTheBuild()
	{
		Application.levels.Add("Level1");
		button.loadLevel("Other");
		Assert.Null(Application.loadedLevelName);
		button.loadLevel("Level1");
		Assert.Equal("Level1", Application.loadedLevelName);
	}
}
