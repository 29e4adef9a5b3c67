// Plays the Unity engine's part: builds the level, then runs a frame for each input line.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

var level = new Level();
// LoadLevel only accepts names in this list, so "load Level1" succeeds and any other name prints
// an error.
Application.levels.Add("Level1");
level.Start();
// ReadLine gives null at end of input, which ends the loop; each line runs one frame.
for (string line; (line = Console.ReadLine()) != null;) level.Frame(line);

public class Level
{
	public GameObject ground = Make("Ground", 0, 0), ball = Make("Player", 0.5f, 0), camera = Make("MainCamera", 5, -7);
	public GameObject[] pickUps = new[] { 3, 6, 9 }.Select(z => Make("Pick Up", 0.5f, z)).ToArray();
	public GameObject finish = Make("Finish", 0.5f, 12);
	public PlayerController player;
	public LoadLevel button;

	static GameObject Make(string tag, float y, float z)
	{
		var obj = new GameObject { tag = tag };
		obj.transform.position = new Vector3(0, y, z);
		return obj;
	}

	public Level()
	{
		ball.AddComponent<Rigidbody>();
		player = ball.AddComponent<PlayerController>();
		(player.speed, player.mobileSpeed, player.jumpBoost, player.mobileJumpBoost, player.accelerometerCorrection) = (10, 20, 3, 2, 0.5f);
		player.countText = new GameObject().AddComponent<Text>();
		player.winText = new GameObject().AddComponent<Text>();
		player.winPanel = new GameObject();
		// Frame prints winText only once something activates this panel.
		player.winPanel.SetActive(false);
		button = player.winPanel.AddComponent<LoadLevel>();
		camera.AddComponent<CameraController>().player = ball;
		// The pick-ups and the finish need a Collider for Frame's trigger check, but only the
		// pick-ups rotate.
		foreach (var item in pickUps.Append(finish)) item.AddComponent<Collider>();
		foreach (var pickUp in pickUps) pickUp.AddComponent<Rotator>();
	}

	public void Start()
	{
		ball.SendMessage("Start");
		camera.SendMessage("Start");
		ball.SendMessage("OnCollisionEnter", new Collision { gameObject = ground }); // it rests on the ground
	}

	public void Frame(string line)
	{
		if (line.StartsWith("load "))
		{
			// Substring(5) drops the "load " prefix, and the command runs no frame.
			button.loadLevel(line.Substring(5));
			Console.WriteLine("level loaded: " + Application.loadedLevelName);
			return;
		}
		// The six zeros pad short lines, so "1" gives axes (1, 0, 0) and no touches; a non-number
		// throws, and touches made from the count default to Began.
		var f = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(float.Parse).Concat(new float[6]).ToArray();
		(Input.axes["Horizontal"], Input.axes["Vertical"], Input.axes["Jump"]) = (f[0], f[1], f[2]);
		(Input.acceleration, Input.touches) = (new Vector3(f[3], f[4], 0), new Touch[(int)f[5]]);
		ball.SendMessage("FixedUpdate");

		var rb = ball.GetComponent<Rigidbody>();
		// Gravity at fixedDeltaTime 0.1 takes 0.981 off velocity.y each frame, after FixedUpdate
		// has added its forces.
		rb.velocity.y -= 9.81f * Time.fixedDeltaTime;
		var p = ball.transform.position + rb.velocity * Time.fixedDeltaTime;
		// Clamps at rest height 0.5: a resting ball falls to 0.4019 and is put back with no
		// vertical speed.
		if (p.y <= 0.5f) (p.y, rb.velocity.y) = (0.5f, 0);
		// Contact changes only when the ball crosses 0.5, so this check must run before the new
		// position is stored.
		if (p.y > 0.5f != ball.transform.position.y > 0.5f)
			ball.SendMessage(p.y > 0.5f ? "OnCollisionExit" : "OnCollisionEnter", new Collision { gameObject = ground });
		ball.transform.position = p;
		foreach (var item in pickUps.Append(finish).Where(i => !i.destroyed))
		{
			var d = item.transform.position - p;
			// The trigger fires when the squared distance is below 1; destroyed items are skipped,
			// so an item destroyed by its trigger fires once.
			if (d.x * d.x + d.y * d.y + d.z * d.z < 1) ball.SendMessage("OnTriggerEnter", item.GetComponent<Collider>());
		}
		foreach (var item in pickUps.Where(i => !i.destroyed).Append(ball)) item.SendMessage("Update");
		// Runs after Update so the camera follows this frame's ball position.
		camera.SendMessage("LateUpdate");
		Console.WriteLine($"ball {ball.transform.position} camera {camera.transform.position} pick-up {pickUps[2].transform.eulerAngles} {player.countText.text}");
		if (player.winPanel.activeSelf) Console.WriteLine(player.winText.text);
	}
}
