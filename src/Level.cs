/*
 * Describes one level's obstacles and derives a scale and a reward for each obstacle. Every
 * constructor stores the obstacle and position arrays, an optional Movement per obstacle, keeper
 * and booster flags, chord sounds and a time limit, then calls SetupParameters. SetBias later
 * turns the average reward into copper, silver and gold score thresholds for time-only play. The
 * properties hand out the stored arrays themselves, so setting Position does not recompute scale
 * or reward.
 */
using UnityEngine;

public class Level {

	// Set of Constants so it is easy to change throught it
	public static readonly Vector3 BigShield 		= Vector3.one;
	/// <summary>
	/// Shield sizes step down by quarters of the big shield's scale.
	/// </summary>
	public static readonly Vector3 MediumShield 	= Vector3.one * 0.75f;
    public static readonly Vector3 SmallShield 		= Vector3.one * 0.5f;
	public static readonly Vector3 TinyShield 		= Vector3.one * 0.25f;
	
	public static readonly Vector3 NormalCan 		= Vector3.one;
	public static readonly Vector3 boxSize 			= Vector3.one * 0.4f;
	
	public static readonly Vector3 ChordSize			= Vector3.one;
	
    /// <summary>
    /// Reward suffixes: N for a static obstacle, M1 for a moving one, M2 for a moving one placed
    /// far out; each shield size pays 1, 1.25 and 1.5 times its base.
    /// </summary>
    public static readonly int rBigSN		    = 100;
	public static readonly int rBigSM1			= 125;
	public static readonly int rBigSM2			= 150;

	public static readonly int rMediumSN		= 200;
	public static readonly int rMediumSM1		= 250;
	public static readonly int rMediumSM2		= 300;

	public static readonly int rSmallSN		    = 300;
	public static readonly int rSmallSM1		= 375;
	public static readonly int rSmallSM2		= 450;

	public static readonly int rTinySN		    = 500;
	public static readonly int rTinySM1		    = 625;
	public static readonly int rTinySM2		    = 750;


	public static readonly int rBox			    = 0;

	/// <summary>
	/// Cans have no far-out variant.
	/// </summary>
	public static readonly int rCanN			= 1000;
	public static readonly int rCanM1		    = 1500;
	
	
	// private variables that should not be access by other classes
	private ObstacleType[] obstacles;
	private Vector3[] position; // where the object is located
	private Vector3[] scale;
	private int[] reward; // the more difficult the more reward 
	private bool useKeeper;
	private bool booster;
	
	private Chords.Sounds[] sounds;
	
	private int timeInSeconds;	// For framework support for time limitation..
	
	/// <summary>
	/// Parallel to obstacles; a null entry or a null array means that obstacle does not move.
	/// </summary>
	public Movement[] delegates;
			
	public Level(ObstacleType[] o, Vector3[] p, Movement[] d, bool uk, bool b) {
		obstacles = o;
		position = p;
		delegates = d;
		useKeeper = uk;
		booster = b;
		sounds = null;
		timeInSeconds = 60;
		
		SetupParameters();
	}
	
	public Level(ObstacleType[] o, Vector3[] p, bool uk, bool b) {
		obstacles = o;
		position = p;
		useKeeper = uk;
		booster = b;
		sounds = null;
		timeInSeconds = 60;
		
		// Setting up the delegates to null
		delegates = new Movement[obstacles.Length];
		
		for(int i=0; i<obstacles.Length; i++)
			delegates[i] = null;
		
		SetupParameters();
	}
	
	public Level(ObstacleType[] o, Vector3[] p, Movement[] d, bool uk, bool b, int t) {
		obstacles = o;
		position = p;
		delegates = d;
		useKeeper = uk;
		booster = b;
		sounds = null;
		timeInSeconds = t;
		
		SetupParameters();		
	}
	
	public Level(ObstacleType[] o, Vector3[] p, bool uk, bool b, int t) {
		obstacles = o;
		position = p;
		useKeeper = uk;
		booster = b;
		sounds = null;
		timeInSeconds = t;
		
		// Setting up the delegates to null
		delegates = new Movement[obstacles.Length];
		for(int i=0; i<obstacles.Length; i++)
			delegates[i] = null;
		
		SetupParameters();	
	}
	
	// for simon says
	public Level(ObstacleType[] o, Vector3[] p) {
		
		obstacles = o;
		position = p;
		sounds = null;
		
		useKeeper = false;
		booster = false;
		// Null here means every obstacle counts as static when rewards are computed.
		delegates = null;
		timeInSeconds = 60;
		
		SetupParameters();	
	}
	
	// Constructor for keep it up with chords
	public Level(ObstacleType[] o, Vector3[] p, Chords.Sounds[] s) {
		obstacles = o;
		position = p;
		sounds = s;
		
		useKeeper = false;
		booster = false;
		delegates = null;
		timeInSeconds = 60;
		
		SetupParameters();
	}
	
	// Constructor for related challenge (no moving-shields missions)
	public Level(ObstacleType[] o, Vector3[] p, Movement[] d) {
		obstacles = o;
		position = p;
		delegates = d;
		
		sounds = null;
		
		useKeeper = false;
		booster = false;
		timeInSeconds = 60;
		
		SetupParameters();
	}

	
	public void SetupParameters() {
		// Rebuilt from obstacles on each call; when delegates is not null, delegates and position
		// must have at least as many entries as obstacles.
		reward = new int[obstacles.Length];
		scale = new Vector3[obstacles.Length];
		
		for(int i =0; i<obstacles.Length; i++) {
			if(obstacles[i] == ObstacleType.BigShield) {
				
				scale[i] = BigShield;
				
				// Moving shields beyond 2.5 sideways or above 1.2 up earn the higher M2 reward: a
				// moving small shield at x 3 gets 450, and at x 1 it gets 375.
				if(delegates == null)
					reward[i] = rBigSN;
				else if(delegates[i] == null)
					reward[i] = rBigSN;
				else if(position[i].x > 2.5f || position[i].x < -2.5f || position[i].y > 1.2f)
					reward[i] = rBigSM2;
				else
					reward[i] = rBigSM1;
				
			} else if(obstacles[i] == ObstacleType.MediumShield) {
				
				scale[i] = MediumShield;
				
				if(delegates == null)
					reward[i] = rMediumSN;
				else if(delegates[i] == null)
					reward[i] = rMediumSN;
				else if(position[i].x > 2.5f || position[i].x < -2.5f || position[i].y > 1.2f)
					reward[i] = rMediumSM2;
				else
					reward[i] = rMediumSM1;
				
			} else if(obstacles[i] == ObstacleType.SmallShield) {
				
				scale[i] = SmallShield;
				
				if(delegates == null)
					reward[i] = rSmallSN;
				else if(delegates[i] == null)
					reward[i] = rSmallSN;
				else if(position[i].x > 2.5f || position[i].x < -2.5f || position[i].y > 1.2f)
					reward[i] = rSmallSM2;
				else
					reward[i] = rSmallSM1;
				
			} else if(obstacles[i] == ObstacleType.TinyShield) {

				scale[i] = TinyShield;
				
				if(delegates == null)
					reward[i] = rTinySN;
				else if(delegates[i] == null)
					reward[i] = rTinySN;
				else if(position[i].x > 2.5f || position[i].x < -2.5f || position[i].y > 1.2f)
					reward[i] = rTinySM2;
				else
					reward[i] = rTinySM1;
								
			} else if(obstacles[i] == ObstacleType.Box) {
				
				scale[i] = boxSize;
				reward[i] = rBox;
				
			} else if(obstacles[i] == ObstacleType.Can) {
				
				scale[i] = NormalCan;
				if(delegates == null)
					reward[i] = rCanN;
				else if(delegates[i] == null)
					reward[i] = rCanN;
				else
					reward[i] = rCanM1;
				
			} else if(obstacles[i] == ObstacleType.Chord) {
				
				// Chords score nothing; obstacle types not matched keep a zero scale and zero
				// reward from the fresh arrays.
				scale[i] = ChordSize;
				reward[i] = 0;
				
			}
		}
	}
	
	/// <summary>
	/// Stay 0 unless SetBias runs while the match is in OnlyTimeMode.
	/// </summary>
	private int copper;	// minimum to achieve
	private int silver;
	private int gold;
	
	public void SetBias() {
		// Reads the mode and challenge number from Global.matchInfo, not from this level.
		if(Global.matchInfo.levelMode == LevelMode.OnlyTimeMode) {
			float rewarded=0.0f, rewardSum=0.0f;
			for (int i = 0; i < obstacles.Length; i++) {
				if(obstacles[i] == ObstacleType.Box)
					continue;
				rewarded++;
				rewardSum+=reward[i];
			}
			
			// A level with only boxes makes rewarded zero and rewardSum/rewarded NaN.
			int rAvg =  Mathf.RoundToInt(rewardSum/rewarded);
			// Boxes are left out of the average. The factor 1 - (challengeNum*5+30)/100 shrinks
			// the target by five percent per challenge: all static small shields (average 300) at
			// challenge 2 give 300*30*0.6, about 5400, so copper, silver and gold come to about
			// 3780, 4320 and 4860, each rounded up.
			int total = Mathf.CeilToInt(rAvg * 30 * (1f - (Global.matchInfo.challengeNum*5 + 30)/100f));		
			
			copper = Mathf.CeilToInt(total*0.7f);
			silver = Mathf.CeilToInt(total*0.8f);
			gold = Mathf.CeilToInt(total*0.9f);
		}
	}

	public int Copper {
		get { 
			return copper;
		}
	}
	
	public int Silver {
		get { 
			return silver;
		}
	}
	
	public int Gold {
		get { 
			return gold;
		}
	}
	
	public Vector3[] Position {
		get {
            return position;
		}
		
		set {
			position = value;
		}
	}
	
	public Vector3[] Scale {
		get {
			return scale;
		}
	}
	
	public int[] Reward {
		get {
			return reward;
		}
	}
	
	public ObstacleType[] Obstacles {
		get {
			return obstacles;
		}
	}
	
	public bool UseKeeper {
		get {
			return useKeeper;
		}
	}
	
	/// <summary>
	/// Counts only the four shield types; boxes, cans and chords are excluded.
	/// </summary>
	public int CountShields {
		get {
			int c = 0;
			for(int i=0; i<obstacles.Length; i++) {
				if(obstacles[i] == ObstacleType.BigShield || obstacles[i] == ObstacleType.MediumShield
					|| obstacles[i] == ObstacleType.SmallShield || obstacles[i] == ObstacleType.TinyShield)
					c++;
			}
			return c;
		}
	}
	
	/// <summary>
	/// Pauses are not counted, and a level without sounds reports 0.
	/// </summary>
	public int SoundsCount {
		get {
			int c = 0;
			if(sounds == null)
				return c;
			for(int i=0; i<sounds.Length; i++) {
				if(sounds[i] != Chords.Sounds.Pause)
					c++;
			}
			return c;
		}
	}
	
	public bool Booster {
		get {
			return booster;
		}
	}
	
	public Chords.Sounds[] Sounds {
		get {
			return sounds;
		}
		set {
			sounds = value;
		}
	}
	
	/// <summary>
	/// Stays 60 unless one of the constructors taking a time was used.
	/// </summary>
	public int TimeInSeconds {
		get {
			return timeInSeconds;
		}
	}
}
