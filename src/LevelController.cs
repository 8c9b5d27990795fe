using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Levels of the challenge modes and the live level. Initializator adds it to the stadium's level
/// object, sets the obstacle prefabs and calls InitLevels; GameControllerChallenge calls Init at
/// every (re)start, which places the live level's obstacles as children of the level object.
/// </summary>
public class LevelController : MonoBehaviour {
	
	// Obstacle prefabs
	public Transform box;
	public Transform shield;
	public Transform can;
	public Transform chords;
	
	public GameControllerChallenge control;
	public SPBooster booster;
	public ChordsSounds chordsSounds;
	
	public LevelMode currentLevelMode;
	public bool keeperEnabled;
	public Chords.Sounds[] SoundsOrder;
	
	public int currentCopper;
	public int currentSilver;
	public int currentGold;
	
	// Balls given beyond one per shield: (5 + 1) / 3 makes each of the three medal steps two balls.
	private static readonly int spareBalls = 5;
	
	// The pad set hangs in the middle of the goal mouth; ChordsSounds spreads the pads over x.
	private static readonly Vector3 chordsPosition = new Vector3(0f, 1.2f, 0f);
	
	// Keep up and Endless melody tunes, one per challenge, notes C D E F G A H.
	private static readonly string[] melodies = {
		"EDCEDC",
		"EDCDEEE",
		"CDECCDEC",
		"CCGGAAGFF",
		"EEFGGFEDCC",
		"CDECCDECEFG",
		"CCGGAAGFFEED",
		"EDCDEEEDDDEGG",
		"CCGGAAGFFEEDDC",
		"EEFGGFEDCCDEEDD"
	};
	
	private List<Level> levels = new List<Level>();
	private Level currentLevel;
	
	public List<Level> Levels {
		get {
			return levels;
		}
	}
	
	/// <summary>
	/// Builds the levels of the match's mode. Simon says gets new random orders at each call.
	/// </summary>
	public void InitLevels() {
		currentLevelMode = Global.matchInfo.levelMode;
		levels = new List<Level>();
		
		if(currentLevelMode == LevelMode.SimonSays) {
			for(int i=0; i<Global.challengesInMode; i++) {
				// 5 to 14 chords drawn from the first 3 to 7 notes.
				Chords.Sounds[] order = new Chords.Sounds[5 + i];
				int notes = 3 + i / 2;
				for(int j=0; j<order.Length; j++)
					order[j] = (Chords.Sounds)Random.Range(0, notes);
				
				Level level = new Level(new ObstacleType[] { ObstacleType.Chord }, new Vector3[] { chordsPosition });
				level.Sounds = order;
				levels.Add(level);
			}
		} else if(currentLevelMode == LevelMode.KeepUp || currentLevelMode == LevelMode.EndlessMelody) {
			for(int i=0; i<melodies.Length; i++)
				levels.Add(new Level(new ObstacleType[] { ObstacleType.Chord }, new Vector3[] { chordsPosition }, Melody(melodies[i])));
		} else {
			ShieldLevels();
		}
	}
	
	private void ShieldLevels() {
		AddShieldLevel(new ObstacleType[] { ObstacleType.BigShield, ObstacleType.BigShield },
			new Vector3[] { new Vector3(-1.5f, 1.2f, 0), new Vector3(1.5f, 1.2f, 0) },
			new Movement[] { null, null }, false, false);
		AddShieldLevel(new ObstacleType[] { ObstacleType.BigShield, ObstacleType.MediumShield, ObstacleType.BigShield },
			new Vector3[] { new Vector3(-2f, 0.8f, 0), new Vector3(0, 1.6f, 0), new Vector3(2f, 0.8f, 0) },
			new Movement[] { null, null, null }, false, false);
		AddShieldLevel(new ObstacleType[] { ObstacleType.MediumShield, ObstacleType.MediumShield,
				ObstacleType.MediumShield, ObstacleType.Box },
			new Vector3[] { new Vector3(-2f, 1.2f, 0), new Vector3(0, 1.8f, 0), new Vector3(2f, 1.2f, 0), new Vector3(0, 0.6f, 0) },
			new Movement[] { null, null, null, null }, false, false);
		AddShieldLevel(new ObstacleType[] { ObstacleType.BigShield, ObstacleType.MediumShield },
			new Vector3[] { new Vector3(-2f, 0.8f, 0), new Vector3(0, 1.9f, 0) },
			new Movement[] { Across, null }, true, false);
		AddShieldLevel(new ObstacleType[] { ObstacleType.SmallShield, ObstacleType.MediumShield,
				ObstacleType.SmallShield, ObstacleType.Can },
			new Vector3[] { new Vector3(-2.5f, 1.5f, 0), new Vector3(0, 1.2f, 0), new Vector3(2.5f, 1.5f, 0), new Vector3(0, 0.4f, 0) },
			new Movement[] { null, null, null, null }, true, false);
		AddShieldLevel(new ObstacleType[] { ObstacleType.SmallShield, ObstacleType.SmallShield,
				ObstacleType.SmallShield, ObstacleType.Box },
			new Vector3[] { new Vector3(-2f, 0.7f, 0), new Vector3(0, 1.7f, 0), new Vector3(2f, 0.7f, 0), new Vector3(-1f, 1.2f, 0) },
			new Movement[] { null, null, null, null }, false, true);
		AddShieldLevel(new ObstacleType[] { ObstacleType.SmallShield, ObstacleType.SmallShield, ObstacleType.MediumShield },
			new Vector3[] { new Vector3(-2f, 1.9f, 0), new Vector3(2.6f, 0.6f, 0), new Vector3(0, 1.0f, 0) },
			new Movement[] { Across, UpDown, null }, true, false);
		AddShieldLevel(new ObstacleType[] { ObstacleType.TinyShield, ObstacleType.TinyShield, ObstacleType.TinyShield,
				ObstacleType.Box, ObstacleType.Box, ObstacleType.Can },
			new Vector3[] { new Vector3(-2.5f, 1.8f, 0), new Vector3(0, 2.0f, 0), new Vector3(2.5f, 1.8f, 0),
				new Vector3(-1.2f, 0.6f, 0), new Vector3(1.2f, 0.6f, 0), new Vector3(0, 0.4f, 0) },
			new Movement[] { null, null, null, null, null, null }, false, true);
		AddShieldLevel(new ObstacleType[] { ObstacleType.MediumShield, ObstacleType.SmallShield,
				ObstacleType.TinyShield, ObstacleType.Can },
			new Vector3[] { new Vector3(-2.5f, 0.8f, 0), new Vector3(-1f, 2.0f, 0), new Vector3(2.5f, 1.5f, 0), new Vector3(1f, 0.4f, 0) },
			new Movement[] { UpDown, Across, null, null }, true, true);
		AddShieldLevel(new ObstacleType[] { ObstacleType.TinyShield, ObstacleType.TinyShield, ObstacleType.SmallShield,
				ObstacleType.Box, ObstacleType.Box, ObstacleType.Can },
			new Vector3[] { new Vector3(-2.2f, 1.9f, 0), new Vector3(2.9f, 0.5f, 0), new Vector3(0, 1.2f, 0),
				new Vector3(-1f, 0.6f, 0), new Vector3(1f, 0.6f, 0), new Vector3(0, 0.4f, 0) },
			new Movement[] { Across, UpDown, null, null, null, null }, true, true);
	}
	
	/// <summary>
	/// The balls modes count every scoring hit as a cleared shield (GameControllerChallenge.IncreaseScore)
	/// and a can scores again after each hit, so only the time mode gets the cans.
	/// </summary>
	private void AddShieldLevel(ObstacleType[] o, Vector3[] p, Movement[] d, bool uk, bool b) {
		List<ObstacleType> lo = new List<ObstacleType>();
		List<Vector3> lp = new List<Vector3>();
		List<Movement> ld = new List<Movement>();
		
		for(int i=0; i<o.Length; i++) {
			if(o[i] == ObstacleType.Can && currentLevelMode != LevelMode.OnlyTimeMode)
				continue;
			lo.Add(o[i]);
			lp.Add(p[i]);
			ld.Add(d[i]);
		}
		
		levels.Add(new Level(lo.ToArray(), lp.ToArray(), ld.ToArray(), uk, b));
	}
	
	private static Chords.Sounds[] Melody(string notes) {
		Chords.Sounds[] sounds = new Chords.Sounds[notes.Length];
		for(int i=0; i<notes.Length; i++)
			sounds[i] = (Chords.Sounds)"CDEFGAH".IndexOf(notes[i]);
		return sounds;
	}
	
	/// <summary>
	/// Sets up the live level (Global.matchInfo.challengeNum): its obstacles, keeper, booster, chords,
	/// medal thresholds and clock.
	/// </summary>
	public void Init() {
		Clear();
		
		currentLevel = levels[Global.matchInfo.challengeNum];
		chordsSounds = null;
		
		for(int i=0; i<currentLevel.Obstacles.Length; i++) {
			ObstacleType type = currentLevel.Obstacles[i];
			Transform obstacle;
			
			if(type == ObstacleType.Box) {
				obstacle = Place(box, "Box", i);
				obstacle.GetComponent<SPBoxes>().reward = currentLevel.Reward[i];
			} else if(type == ObstacleType.Can) {
				obstacle = Place(can, "Can", i);
				SPTrashcan trashcan = obstacle.GetComponent<SPTrashcan>();
				trashcan.control = control;
				trashcan.reward = currentLevel.Reward[i];
			} else if(type == ObstacleType.Chord) {
				obstacle = Place(chords, "Chords", i);
				chordsSounds = obstacle.GetComponent<ChordsSounds>();
				chordsSounds.control = control;
			} else {
				// SPBooster roams between the children named Shield.
				obstacle = Place(shield, "Shield", i);
				SPShield sp = obstacle.GetComponent<SPShield>();
				sp.control = control;
				sp.reward = currentLevel.Reward[i];
			}
			
			if(currentLevel.delegates != null && currentLevel.delegates[i] != null)
				currentLevel.delegates[i](obstacle.gameObject);
		}
		
		keeperEnabled = currentLevel.UseKeeper;
		control.ToggleKeeper(keeperEnabled);
		
		// Shown after the shields are placed, since it starts at the first child.
		if(currentLevel.Booster)
			booster.Show();
		else
			booster.Hide();
		
		SoundsOrder = currentLevel.Sounds;
		
		currentLevel.SetBias();
		currentCopper = currentLevel.Copper;
		currentSilver = currentLevel.Silver;
		currentGold = currentLevel.Gold;
		
		SetTime();
	}
	
	/// <summary>
	/// Removes the previous level's obstacles. Destroy takes effect at the end of the frame, so they
	/// are detached first and the booster sees only the new ones; the booster itself is kept.
	/// </summary>
	private void Clear() {
		iTween.Stop(booster.gameObject);
		booster.transform.parent = null;
		
		while(transform.childCount > 0) {
			Transform child = transform.GetChild(0);
			child.parent = null;
			Destroy(child.gameObject);
		}
	}
	
	private Transform Place(Transform prefab, string name, int i) {
		Transform obstacle = Instantiate(prefab) as Transform;
		obstacle.name = name;
		obstacle.parent = transform;
		obstacle.localPosition = currentLevel.Position[i];
		obstacle.localEulerAngles = Vector3.zero;
		obstacle.localScale = currentLevel.Scale[i];
		return obstacle;
	}
	
	// Movements: ping-pong to the mirrored place across the goal mouth (x) or its height (y 0.3..2.2).
	private void Across(GameObject obstacle) {
		float x = obstacle.transform.localPosition.x;
		iTween.MoveTo(obstacle, iTween.Hash("x", -x, "time", Mathf.Abs(x) * 1.5f, "islocal", true,
			"easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}
	
	private void UpDown(GameObject obstacle) {
		float y = obstacle.transform.localPosition.y;
		iTween.MoveTo(obstacle, iTween.Hash("y", 2.5f - y, "time", Mathf.Abs(2.5f - 2f * y) * 1.5f, "islocal", true,
			"easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}
	
	/// <summary>
	/// Puts the live level's time on the clock (SPUIControl.SetupTimer shows it).
	/// </summary>
	public void SetTime() {
		control.ui.minutes = currentLevel.TimeInSeconds / 60;
		control.ui.seconds = currentLevel.TimeInSeconds % 60;
	}
	
	public int ShieldsInLevel() {
		return currentLevel.CountShields;
	}
	
	public int BallsInLevel() {
		return currentLevel.CountShields + spareBalls;
	}
	
	/// <summary>
	/// Sent by name (SPNextLevel): the next challenge of the mode; the last one starts again.
	/// </summary>
	void NextLevel() {
		if(Global.matchInfo.challengeNum + 1 < levels.Count)
			Global.matchInfo.challengeNum++;
		control.RestartMatch();
	}
}
