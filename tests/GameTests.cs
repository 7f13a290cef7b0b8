/*
 * Tests the game scripts against the stubbed engine, each test starting from reset static flags
 * and a freshly loaded scene with the bike 60 units from the dinosaur. Frames are stepped through
 * Engine.Frame directly, so the bike moves only where a test sets its position, and the trigger
 * arrives only where a test sends it. Example.Load gives every audio clip and the bite animation a
 * length of 2 seconds, and the time checks count from those.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static StaticVariables;

// One class, so the tests run one at a time: the game's state is static.
public class GameTests {
	private readonly AudioScript audio;
	private readonly GameObject dino;
	private readonly Transform bike;

	/// <summary>
	/// xUnit builds a new instance for each test, so this runs before each one. Engine.Load clears
	/// the scene and the clock but not the static flags that reset clears.
	/// </summary>
	public GameTests() {
		reset();
		Example.Load(60);
		Engine.Start();
		audio = GameObject.Find("Main Camera").GetComponent<AudioScript>();
		dino = GameObject.Find("Dino");
		bike = GameObject.Find("Motorbike1").transform;
	}

	private AudioSource Source(string clip) {
		return audio.GetComponents<AudioSource>().Last(s => s.clip.name == clip);
	}

	private string[] Playing() {
		return audio.GetComponents<AudioSource>().Where(s => s.isPlaying).Select(s => s.clip.name).OrderBy(c => c).ToArray();
	}

	/// <summary>
	/// Steps only the engine, unlike Example.Frame, so the bike stays put and no trigger is sent.
	/// </summary>
	private static void Run(int frames) {
		for (int i = 0; i < frames; i++)
			Engine.Frame(Example.Step);
	}

	[Fact]
	public void StartRunsTheChaseToTheObjectiveFailed() {
		Example.Main(new[] { "60", "-1" });
		Assert.True(BiteTime);
		Assert.True(ObjectiveFailNow);
	}

	[Fact]
	public void EachCodePlaysItsOwnClipAndGuardedCodesWaitForTheirClipToEnd() {
		string[] clips = { "bgMusic", "soldierfireClip", "ShowClip", "eatingClip", "reloadClip", "lookAroundClip", "trotClip", "sniperClip", "runClip", "singleWheenClip", "crashClip", null, "fireClip", "soldierdeathClip", "Playerdeathclip", "goClip", "ReadyClip" };
		// Code c adds the clip at index c + 1, so after code 3 the first five names play. Index 11
		// is null because code 10 adds no clip.
		for (int code = -1; code < 16; code++) {
			audio.playMusic(code);
			Assert.Equal(clips.Take(code + 2).Where(c => c != null).OrderBy(c => c), Playing());
		}
		Run(10);
		audio.playMusic(0);
		audio.playMusic(4);
		// Ten 0.1 s frames put the 2 s soldier fire clip at 1, and code 0 leaves it running, while
		// code 4 restarts look-around at 0. Eleven more frames take soldier fire to 2.1, past its
		// end.
		Assert.Equal(1, Source("soldierfireClip").time, 3);
		Assert.Equal(0, Source("lookAroundClip").time);
		Run(11);
		Assert.Equal(new[] { "bgMusic", "lookAroundClip" }, Playing());
		foreach (int code in new[] { 10, 99, -2 })
			audio.playMusic(code);
		Assert.Equal(new[] { "bgMusic", "lookAroundClip" }, Playing());
		audio.playMusic(0);
		Assert.True(Source("soldierfireClip").isPlaying);
	}

	[Fact]
	public void SoundsOffSilenceBothCallsAndOnlyThenMinusTwoStopsTheMusic() {
		audio.playMusic(-1);
		soundsEnabled = false;
		audio.playMusic(0);
		audio.playButtonClickSound();
		Assert.Equal(new[] { "bgMusic" }, Playing());
		audio.playMusic(-2);
		Assert.Empty(Playing());
	}

	[Fact]
	public void ButtonClickRestartsOnEachCall() {
		audio.playButtonClickSound();
		Run(10);
		audio.playButtonClickSound();
		Assert.Equal(0, Source("buttonClick").time);
	}

	[Fact]
	public void StopWalkingSoundStopsRunAndSoldierFireWithSoundsOff() {
		audio.playMusic(7);
		audio.playMusic(0);
		audio.playMusic(1);
		soundsEnabled = false;
		audio.stopWalkingSound();
		Assert.Equal(new[] { "ShowClip" }, Playing());
	}

	[Fact]
	public void ChaseLatchesUnderFiftyAndGoesOnPastFiftyOnceTheGameStarts() {
		NavMeshAgent agent = dino.GetComponent<NavMeshAgent>();
		GameStart = true;
		bike.position = new Vector3(50, 0, 0);
		Run(1);
		Assert.False(agent.hasPath);
		Assert.True(dino.animation.IsPlaying("idle"));
		GameStart = false;
		bike.position = new Vector3(49, 0, 0);
		Run(1);
		Assert.False(agent.hasPath);
		GameStart = true;
		bike.position = new Vector3(80, 0, 0);
		Run(1);
		Assert.True(dino.animation.IsPlaying("run"));
		Assert.Equal(80, agent.destination.x);
	}

	[Fact]
	public void BiteByThePlayerSlowsTimeSwitchesCamerasAndFailsTheObjectiveAfterTheScaledClip() {
		GameStart = true;
		bike.position = new Vector3(49, 0, 0);
		Run(10);
		// A collider on an untagged object changes nothing; only the bike's collider, tagged
		// Player, starts the bite.
		dino.SendMessage("OnTriggerEnter", new GameObject("Rock").AddComponent<Collider>());
		Assert.Equal(1, Time.timeScale);
		Assert.False(BiteTime);
		Assert.True(GameObject.Find("Main Camera").GetComponent<Camera>().enabled);
		dino.SendMessage("OnTriggerEnter", bike.GetComponent<Collider>());
		Assert.Equal(0.5f, Time.timeScale);
		Assert.True(BiteTime);
		Assert.False(GameObject.Find("Main Camera").GetComponent<Camera>().enabled);
		Assert.NotNull(GameObject.Find("Side Camera"));
		// At time scale 0.5, 3.9 real seconds add 1.95 scaled seconds, just short of the 2 s bite
		// clip. The next 0.2 seconds reach 2.05.
		Engine.Frame(3.9f);
		Assert.True(dino.animation.IsPlaying("bite"));
		Assert.False(ObjectiveFailNow);
		Engine.Frame(0.2f);
		Assert.True(ObjectiveFailNow);
	}

	[Fact]
	public void ResetClearsTheFlagsTurnsSoundsOnAndKeepsMaxLevels() {
		GameStart = ObjectiveFailNow = ObjSuccessNow = BiteTime = true;
		soundsEnabled = false;
		MaxLevels = 3;
		reset();
		Assert.False(GameStart || ObjectiveFailNow || ObjSuccessNow || BiteTime);
		Assert.True(soundsEnabled);
		Assert.Equal(3, MaxLevels);
	}
}
