using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does the engine's part: loads the scene the scripts look objects up in by name, runs the frames,
/// and delivers the trigger when the bike meets the dinosaur, as physics would.
/// </summary>
public static class Example {
	public const float Step = 0.1f, BikeSpeed = 10;

	/// <summary>
	/// Builds the scene, as the inspector sets it up, in an empty one: the dinosaur at the origin and
	/// the bike bikeDistance units away.
	/// </summary>
	public static void Load(float bikeDistance) {
		Engine.Load();
		GameObject mainCamera = new GameObject("Main Camera");
		mainCamera.AddComponent<Camera>();
		AudioScript audio = mainCamera.AddComponent<AudioScript>();
		foreach (var field in typeof(AudioScript).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			field.SetValue(audio, new AudioClip { name = field.Name, length = 2 });
		new GameObject("MainScript").AddComponent<MainScript>();
		GameObject bike = new GameObject("Motorbike1") { tag = "Player" };
		bike.AddComponent<Collider>();
		bike.transform.position = new Vector3(bikeDistance, 0, 0);
		GameObject sideCamera = new GameObject("Side Camera");
		sideCamera.AddComponent<Camera>();
		sideCamera.SetActive(false);
		GameObject dino = new GameObject("Dino");
		Animation animation = dino.AddComponent<Animation>();
		animation.AddClip(new AnimationClip { length = 1 }, "run");
		animation.AddClip(new AnimationClip { length = 3 }, "idle");
		animation.AddClip(new AnimationClip { length = 2 }, "bite");
		DinoBehaviour behaviour = dino.AddComponent<DinoBehaviour>();
		behaviour.mNavMeshAgent = dino.AddComponent<NavMeshAgent>();
		behaviour.SideCamera = sideCamera;
	}

	/// <summary>
	/// One frame, then the bike drives toward the dinosaur until it is bitten; on meeting it, the
	/// dinosaur gets OnTriggerEnter with the bike's collider.
	/// </summary>
	public static void Frame() {
		Engine.Frame(Step);
		Transform bike = GameObject.Find("Motorbike1").transform;
		if (!StaticVariables.BiteTime) {
			bike.position = new Vector3(Math.Max(bike.position.x - BikeSpeed * Step, 0), 0, 0);
			if (bike.position.x <= 1)
				GameObject.Find("Dino").SendMessage("OnTriggerEnter", bike.GetComponent<Collider>());
		}
	}

	public static void Main(string[] args) {
		Load(float.Parse(args[0], CultureInfo.InvariantCulture));
		Engine.Start();
		AudioScript audio = GameObject.Find("Main Camera").GetComponent<AudioScript>();
		foreach (string code in args.Skip(1))
			audio.playMusic(int.Parse(code));
		Console.WriteLine("sounds playing: " + string.Join(", ", audio.GetComponents<AudioSource>().Where(s => s.isPlaying).Select(s => s.clip.name)));
		StaticVariables.GameStart = true;
		Animation animation = GameObject.Find("Dino").animation;
		string shown = null;
		int frame = 0;
		while (++frame <= 1000 && !StaticVariables.ObjectiveFailNow) {
			Frame();
			string playing = new[] { "idle", "run", "bite" }.FirstOrDefault(animation.IsPlaying);
			if (playing != shown)
				Console.WriteLine($"{frame * Step:0.0} s: bike {GameObject.Find("Motorbike1").transform.position.x:0.#} units away, dinosaur plays {playing}" + (playing == "run" ? ", chasing the bike" : ""));
			if (playing == "bite" && shown != "bite")
				Console.WriteLine($"bitten: time scale {Time.timeScale}, main camera on: {GameObject.Find("Main Camera").GetComponent<Camera>().enabled}, side camera on: {GameObject.Find("Side Camera") != null}");
			shown = playing;
		}
		Console.WriteLine(StaticVariables.ObjectiveFailNow ? $"{(frame - 1) * Step:0.0} s: objective failed" : "objective not failed");
	}
}
