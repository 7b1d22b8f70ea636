/*
 * Runs a Unity bomb-placement puzzle level. On Awake, gameManager resets the shared static
 * counters. Each frame it turns a touch or click raycast into an action: spawning a bomb from the
 * button, letting a placed bomb move again, arming the bombs when the TNT is pressed, or blowing
 * up the flying NPCs it spawns at random. After the TNT is pressed, a coroutine watches the enemy
 * and goodguy counters, which other scripts such as GoodguyAI increment, and decides win, loss or
 * retry; a win stores a medal under the level number taken from the scene name. Play time builds
 * up in the "totalGameTimePassed" preference, which GameTimePassed shows and MedalCounter sits
 * beside by totalling the per-level medals.
 */
#pragma warning disable 109, 114, 219, 167
// gameManager 
[System.Serializable]
public class gameManager : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject bombObject;
	/// <summary>
	/// Bombs the player still holds; spawning one from the button takes one away, and zero dims the
	/// button and drives the out-of-bombs checks.
	/// </summary>
	public int bombCount = 2;
	/// <summary>
	/// Most bombs that may be used and still earn a medal; starting with 2 and setting this to 1, a
	/// win with one bomb left (2 - 1 = 1 ≤ 1) earns it.
	/// </summary>
	public int bombUseForMedal = 1;
	/// <summary>
	/// Seconds checkEnemyLife keeps watching after the TNT is pressed before it falls back to its
	/// timeout checks.
	/// </summary>
	public float countdownAfterBoom = 12f;
	/// <summary>
	/// Tagged objects found once in Awake, so objects spawned later are not counted; only the
	/// Length is compared with the destroyed counters.
	/// </summary>
	UnityEngine.GameObject[] levelEnemies;
	UnityEngine.GameObject[] levelGoodGuys;
	UnityEngine.GameObject[] bombInScene;
	[System.NonSerialized]
	public static int bombInSceneCount;
	/// <summary>
	/// Copied into BombScript._power in Awake; any value other than 40 prints a warning.
	/// </summary>
	public float overrideBombPower = 40f;
	/// <summary>
	/// Shown while an outcome is pending; while active it also blocks spawning bombs and dims the
	/// bomb button.
	/// </summary>
	public UnityEngine.GameObject checkerBoard;
	/// <summary>
	/// Set once the level is decided, win or loss, so input stops and the game-over or win path
	/// runs only once.
	/// </summary>
	bool levelCleared;
	/// <summary>
	/// Per-touch guards so one held touch spawns one bomb or presses the TNT once; LateUpdate
	/// clears them when no touch remains.
	/// </summary>
	bool isDraggingBomb;
	bool isPushingTnt;
	public UnityEngine.GameObject bombBtnObject;
	UnityEngine.GameObject bombCountTextObject;
	[System.NonSerialized]
	public static int destroyedEnemy;
	[System.NonSerialized]
	public static int destroyedGoodguy;
	[System.NonSerialized]
	public static bool soundEnable;
	[System.NonSerialized]
	public static int thisLevelAvailableBombs;
	[System.NonSerialized]
	public static int thisLevelBombsForMedal;
	[System.NonSerialized]
	public static bool isBombRepositioning;
	public bool canCreateNPC = true;
	/// <summary>
	/// Prefabs picked by level range in createNPC, indices 0 to 3; explosionFx is indexed the same
	/// way in touchManager, but alien and candy swap slots.
	/// </summary>
	public UnityEngine.GameObject[] npc;
	public UnityEngine.GameObject[] explosionFx;
	bool save = true;
	/// <summary>
	/// True while a cycle coroutine is waiting, which blocks createNPC.
	/// </summary>
	bool createNpcFlag = false;
	/// <summary>
	/// Seconds after level load before NPCs may spawn.
	/// </summary>
	int startDelay = 5;
	UnityEngine.RaycastHit hitInfo;
	UnityEngine.Ray ray;
	UnityEngine.GameObject[] tmpBadGuy;
	public UnityEngine.GameObject pauseManager;
	
	/// <summary>
	/// Static fields keep their values across scene loads, so without these resets a new level
	/// would start with the previous level's counts.
	/// </summary>
	public virtual void Awake()
	{
		gameManager.destroyedEnemy = 0;
		gameManager.destroyedGoodguy = 0;
		this.levelCleared = false;
		gameManager.bombInSceneCount = 0;
		this.checkerBoard.SetActive(false);
		this.isDraggingBomb = false;
		this.isPushingTnt = false;
		gameManager.thisLevelAvailableBombs = this.bombCount;
		gameManager.thisLevelBombsForMedal = this.bombUseForMedal;
		gameManager.isBombRepositioning = false;
		// A missing key reads as 0 here, so anything other than a stored 1 mutes all audio.
		if (UnityEngine.PlayerPrefs.GetInt("soundEnabled") == 1)
		{
			gameManager.soundEnable = true;
			UnityEngine.AudioListener.volume = 1f;
		}
		else
		{
			gameManager.soundEnable = false;
			UnityEngine.AudioListener.volume = 0f;
		}
		BombScript._power = this.overrideBombPower;
		if (this.overrideBombPower != 40f)
		{
			UnityEngine.MonoBehaviour.print("!!! CAUTION !!! - BombPower Overrided!!");
		}
		// Puts the bomb button back to full opacity at level start.
		float fader = 1f;
		UnityEngine.Color tmp = this.bombBtnObject.GetComponent<UnityEngine.Renderer>().material.color;
		float assignedAlpha;
		tmp.a = assignedAlpha = fader;
		UnityEngine.Color material;
		this.bombBtnObject.GetComponent<UnityEngine.Renderer>().material.color = material = tmp;
		this.bombCountTextObject = UnityEngine.GameObject.FindGameObjectWithTag("bombCounterText");
		this.levelEnemies = UnityEngine.GameObject.FindGameObjectsWithTag("monster");
		this.levelGoodGuys = UnityEngine.GameObject.FindGameObjectsWithTag("goodguy");
		UnityEngine.MonoBehaviour.print(Boo.Lang.Runtime.RuntimeServices.op_Addition("total number of enemies in this level: ", this.levelEnemies.Length));
		UnityEngine.MonoBehaviour.print(Boo.Lang.Runtime.RuntimeServices.op_Addition("total number of goodguys in this level: ", this.levelGoodGuys.Length));
	}
	
	public virtual void Update()
	{
		// Losing any goodguy ends the level at once, whatever bombs remain.
		if (gameManager.destroyedGoodguy > 0 && !this.levelCleared)
		{
			this.levelCleared = true;
			UnityEngine.Debug.Log("You killed a goodguy. GAME OVER...");
			this.checkerBoard.SetActive(false);
			this.gameOver();
		}
		// Starts a coroutine every frame, but the save flag lets only one pass in three seconds
		// write to PlayerPrefs.
		this.StartCoroutine(this.keepTimeTrack());
		this.touchManager();
		// Half-transparent button while a check is pending or no bombs are left; opaque otherwise.
		if (this.checkerBoard.activeSelf || this.bombCount < 1)
		{
			float dimmedAlpha = 0.5f;
			UnityEngine.Color tmp = this.bombBtnObject.GetComponent<UnityEngine.Renderer>().material.color;
			float assignedAlpha;
			tmp.a = assignedAlpha = dimmedAlpha;
			UnityEngine.Color material;
			this.bombBtnObject.GetComponent<UnityEngine.Renderer>().material.color = material = tmp;
		}
		else
		{
			float fullAlpha = 1f;
			UnityEngine.Color tmp = this.bombBtnObject.GetComponent<UnityEngine.Renderer>().material.color;
			float assignedAlpha;
			tmp.a = assignedAlpha = fullAlpha;
			UnityEngine.Color material;
			this.bombBtnObject.GetComponent<UnityEngine.Renderer>().material.color = material = tmp;
		}
		((UnityEngine.TextMesh)this.bombCountTextObject.GetComponent(typeof(UnityEngine.TextMesh))).text = this.bombCount.ToString();
		if (this.canCreateNPC)
		{
			this.createNPC();
		}
	}
	
	/// <summary>
	/// Adds the time since the last save to the stored total: with lastSaveTime 10, Time.time 13
	/// and 100 stored, it writes 103 and sets lastSaveTime to 13. GlobalGameStateManager uses the
	/// same static lastSaveTime, so neither script adds an interval the other has already saved.
	/// </summary>
	public virtual System.Collections.IEnumerator keepTimeTrack()
	{
		GlobalGameStateManager.totalGameTimePassed = UnityEngine.Time.time;
		if (this.save)
		{
			this.save = false;
			UnityEngine.PlayerPrefs.SetFloat("totalGameTimePassed", (GlobalGameStateManager.totalGameTimePassed - GlobalGameStateManager.lastSaveTime) + UnityEngine.PlayerPrefs.GetFloat("totalGameTimePassed"));
			GlobalGameStateManager.lastSaveTime = UnityEngine.Time.time;
			yield return new UnityEngine.WaitForSeconds((float)3);
			this.save = true;
		}
	}
	
	/// <summary>
	/// After startDelay, and when no cycle is waiting, spawns an NPC one time in four. A spawn then
	/// waits 20 s and a miss waits 10 s. By level number: 1–5 crow, 6–15 fly, 16–20 crow, 21–25
	/// candy, 26–30 alien. Any other number spawns nothing but still waits 20 s. The names set here
	/// are the ones touchManager matches.
	/// </summary>
	public virtual void createNPC()
	{
		if (!this.createNpcFlag && !(UnityEngine.Time.timeSinceLevelLoad < startDelay))
		{
			if (UnityEngine.Random.value <= 0.25f)
			{
				UnityEngine.GameObject temp = default(UnityEngine.GameObject);
				if (this.convertToInt(UnityEngine.Application.loadedLevelName) < 6)
				{
					temp = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(npc[0], this.transform.position, UnityEngine.Quaternion.Euler((float)0, (float)180, (float)0)));
					temp.name = "NPC-Crow";
				}
				else
				{
					if (this.convertToInt(UnityEngine.Application.loadedLevelName) >= 6 && this.convertToInt(UnityEngine.Application.loadedLevelName) < 11)
					{
						temp = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(npc[1], this.transform.position, UnityEngine.Quaternion.Euler((float)0, (float)180, (float)0)));
						temp.name = "NPC-Fly";
					}
					else
					{
						if (this.convertToInt(UnityEngine.Application.loadedLevelName) >= 11 && this.convertToInt(UnityEngine.Application.loadedLevelName) < 16)
						{
							temp = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(npc[1], this.transform.position, UnityEngine.Quaternion.Euler((float)0, (float)180, (float)0)));
							temp.name = "NPC-Fly";
						}
						else
						{
							if (this.convertToInt(UnityEngine.Application.loadedLevelName) >= 16 && this.convertToInt(UnityEngine.Application.loadedLevelName) < 21)
							{
								temp = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(npc[0], this.transform.position, UnityEngine.Quaternion.Euler((float)0, (float)180, (float)0)));
								temp.name = "NPC-Crow";
							}
							else
							{
								if (this.convertToInt(UnityEngine.Application.loadedLevelName) >= 21 && this.convertToInt(UnityEngine.Application.loadedLevelName) < 26)
								{
									temp = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(npc[3], this.transform.position, UnityEngine.Quaternion.Euler((float)0, (float)180, (float)0)));
									temp.name = "NPC-Candy";
								}
								else
								{
									if (this.convertToInt(UnityEngine.Application.loadedLevelName) >= 26 && this.convertToInt(UnityEngine.Application.loadedLevelName) < 31)
									{
										temp = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(npc[2], this.transform.position, UnityEngine.Quaternion.Euler((float)0, (float)180, (float)0)));
										temp.name = "NPC-Alien";
									}
								}
							}
						}
					}
				}
				this.StartCoroutine(this.cycle(20f));
			}
			else
			{
				this.StartCoroutine(this.cycle(10f));
			}
		}
	}
	
	/// <summary>
	/// Holds createNpcFlag for _delay seconds, so at most one spawn roll happens per wait.
	/// </summary>
	public virtual System.Collections.IEnumerator cycle(float _delay)
	{
		this.createNpcFlag = true;
		yield return new UnityEngine.WaitForSeconds(_delay);
		this.createNpcFlag = false;
	}
	
	/// <summary>
	/// Only a first touch that moved this frame, or a left click that began this frame, produces a
	/// ray; otherwise it returns. The name of the hit object chooses the action.
	/// </summary>
	public virtual void touchManager()
	{
		if (UnityEngine.Input.touches.Length > 0 && UnityEngine.Input.touches[0].phase == UnityEngine.TouchPhase.Moved)
		{
			ray = UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.touches[0].position);
		}
		else
		{
			if (UnityEngine.Input.GetMouseButtonDown(0))
			{
				ray = UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.mousePosition);
			}
			else
			{
				return;
			}
		}
		if (UnityEngine.Physics.Raycast(ray, out hitInfo))
		{
			UnityEngine.GameObject touched = hitInfo.transform.gameObject;
			if (UnityEngine.Physics.Raycast(ray, out hitInfo))
			{
				string touchedName = touched.name;
				if (touchedName == "_bomb")
				{
					// A bomb is spawned only if bombs remain, none is already being dragged in
					// this touch, no check is pending and the level is still open. It moves one
					// bomb from held to placed.
					if (this.bombCount > 0 && !this.isDraggingBomb && !this.checkerBoard.activeSelf && !this.levelCleared)
					{
						gameManager.isBombRepositioning = true;
						this.isDraggingBomb = true;
						gameManager.bombInSceneCount++;
						this.bombCount--;
						UnityEngine.GameObject bb = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.bombObject, new UnityEngine.Vector3(5.75f, 1.2f, -3.8f), UnityEngine.Quaternion.Euler((float)0, (float)180, (float)0)));
						// The new bomb is named so the next branch can pick it up again.
						bb.name = "sceneBomb";
					}
				}
				else
				{
					if (touchedName == "sceneBomb")
					{
						if (!gameManager.isBombRepositioning && !this.levelCleared)
						{
							// Lets BombScript move the bomb again and marks its placement as not
							// final.
							gameManager.isBombRepositioning = true;
							((BombScript)((UnityEngine.GameObject)hitInfo.transform.gameObject).GetComponent(typeof(BombScript))).canBombMove = true;
							((BombScript)((UnityEngine.GameObject)hitInfo.transform.gameObject).GetComponent(typeof(BombScript))).finalPlacement = false;
						}
					}
					else
					{
						if (touchedName == "_tnt")
						{
							// Works only on a mouse-button-down frame with at least one placed
							// bomb. It sets the static BombScript.canExploade, clears the placed
							// count and starts the outcome watch.
							if (!this.isPushingTnt && gameManager.bombInSceneCount > 0 && UnityEngine.Input.GetMouseButtonDown(0) && !this.levelCleared)
							{
								this.isPushingTnt = true;
								gameManager.bombInSceneCount = 0;
								BombScript.canExploade = true;
								this.StartCoroutine(this.checkEnemyLife());
							}
						}
						else
						{
							// Tapping a flying NPC plays its effect at the NPC's position and
							// removes it.
							if (touchedName == "NPC-Crow")
							{
								UnityEngine.Object.Instantiate(this.explosionFx[0], hitInfo.transform.position, UnityEngine.Quaternion.Euler((float)0, (float)180, (float)0));
								UnityEngine.Object.Destroy(hitInfo.transform.gameObject);
							}
							else
							{
								if (touchedName == "NPC-Fly")
								{
									UnityEngine.Object.Instantiate(this.explosionFx[1], hitInfo.transform.position, UnityEngine.Quaternion.Euler((float)0, (float)180, (float)0));
									UnityEngine.Object.Destroy(hitInfo.transform.gameObject);
								}
								else
								{
									if (touchedName == "NPC-Alien")
									{
										UnityEngine.Object.Instantiate(this.explosionFx[3], hitInfo.transform.position, UnityEngine.Quaternion.Euler((float)0, (float)180, (float)0));
										UnityEngine.Object.Destroy(hitInfo.transform.gameObject);
									}
									else
									{
										if (touchedName == "NPC-Candy")
										{
											UnityEngine.Object.Instantiate(this.explosionFx[2], hitInfo.transform.position, UnityEngine.Quaternion.Euler((float)0, (float)180, (float)0));
											UnityEngine.Object.Destroy(hitInfo.transform.gameObject);
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// With no touches, as with mouse-only input, the guards are cleared every frame, so they only
	/// hold during an ongoing touch.
	/// </summary>
	public virtual void LateUpdate()
	{
		if (UnityEngine.Input.touchCount < 1)
		{
			this.isDraggingBomb = false;
			this.isPushingTnt = false;
			gameManager.isBombRepositioning = false;
		}
	}
	
	public virtual System.Collections.IEnumerator checkEnemyLife()
	{
		{
			// Counts down countdownAfterBoom seconds one frame at a time, stopping early once the
			// level is decided.
			float t = countdownAfterBoom;
			while (!(t <= 0) && !levelCleared)
			{
				t -= UnityEngine.Time.deltaTime;
				// With nothing held or placed, the check board shows. If BombScript.noHitCounter
				// equals the starting bomb count, the player loses at once.
				if (this.bombCount < 1 && gameManager.bombInSceneCount < 1)
				{
					this.checkerBoard.SetActive(true);
					if (BombScript.noHitCounter == gameManager.thisLevelAvailableBombs)
					{
						this.levelCleared = true;
						UnityEngine.Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(BombScript.noHitCounter, " - "), gameManager.thisLevelAvailableBombs), " - "), "(fast lose) You ran out of bomb. GAME OVER..."));
						this.checkerBoard.SetActive(false);
						this.gameOver();
					}
				}
				// All enemies destroyed: with goodguys in the level, it waits 3 s and wins only if
				// none was lost in that time; without goodguys it wins at once.
				if (this.levelEnemies.Length == gameManager.destroyedEnemy)
				{
					if (this.levelGoodGuys.Length > 0)
					{
						this.checkerBoard.SetActive(true);
						yield return new UnityEngine.WaitForSeconds(3f);
						if (gameManager.destroyedGoodguy == 0)
						{
							UnityEngine.Debug.Log("FastWin with one or more Goodguy is scene... Well done!");
							this.checkerBoard.SetActive(false);
							this.levelCleared = true;
							this.levelFinishAct();
						}
					}
					else
					{
						UnityEngine.Debug.Log("FastWin withno Goodguy in level. Congrats!");
						this.checkerBoard.SetActive(false);
						this.levelCleared = true;
						this.levelFinishAct();
					}
				}
				yield return null;
			}
			// The countdown ran out with no outcome decided.
			if (!(t > 0) && !levelCleared)
			{
				// With no bombs left, each monster still moving faster than 0.25 gets a 3 s wait,
				// after which the level is won if every enemy was destroyed.
				if (this.bombCount < 1)
				{
					this.tmpBadGuy = UnityEngine.GameObject.FindGameObjectsWithTag("monster");
					{
						int i = 0;
						for (int count = this.tmpBadGuy.Length; i < count; i++)
						{
							if (this.tmpBadGuy[i])
							{
								if (!(this.tmpBadGuy[i].gameObject.GetComponent<UnityEngine.Rigidbody>().velocity.magnitude <= 0.25f))
								{
									UnityEngine.MonoBehaviour.print("advance check.......");
									this.checkerBoard.SetActive(true);
									yield return new UnityEngine.WaitForSeconds(3f);
									if (this.levelEnemies.Length == gameManager.destroyedEnemy && !this.levelCleared)
									{
										UnityEngine.Debug.Log("Win!");
										this.checkerBoard.SetActive(false);
										this.levelCleared = true;
										this.levelFinishAct();
									}
								}
							}
						}
					}
				}
				// Nothing held or placed means a loss; otherwise the check board hides so the
				// player can place another bomb and try again.
				if (this.bombCount < 1 && gameManager.bombInSceneCount < 1 && !this.levelCleared)
				{
					UnityEngine.Debug.Log("You ran out of bomb. GAME OVER...");
					this.levelCleared = true;
					this.checkerBoard.SetActive(false);
					this.gameOver();
				}
				else
				{
					UnityEngine.MonoBehaviour.print(Boo.Lang.Runtime.RuntimeServices.op_Addition(this.bombCount, " bomb left. Try AGAIN..."));
					this.checkerBoard.SetActive(false);
				}
			}
		}
	}
	
	/// <summary>
	/// Hides the pause control, records the medal, then sets the static flag the win screen reads.
	/// </summary>
	public virtual void levelFinishAct()
	{
		this.pauseManager.SetActive(false);
		this.checkMedalAndUnlockNextLevel();
		WinLevelPlane.canAnimateWinScreen = true;
	}
	
	/// <summary>
	/// Only sets the static flag the lose screen reads.
	/// </summary>
	public virtual void gameOver()
	{
		GameOverText.canAnimateLoseScreen = true;
	}
	
	public virtual void checkMedalAndUnlockNextLevel()
	{
		// Bombs used equals the starting count minus those left; at or under bombUseForMedal earns
		// the medal.
		if ((gameManager.thisLevelAvailableBombs - this.bombCount) <= this.bombUseForMedal)
		{
			UnityEngine.MonoBehaviour.print("medal Achieved!! ;)");
			WinLevelPlane.wonMedal = true;
			this.setMedal(UnityEngine.Application.loadedLevelName, 1);
		}
		else
		{
			UnityEngine.MonoBehaviour.print("Sorry, no medal :(");
			WinLevelPlane.wonMedal = false;
			this.setMedal(UnityEngine.Application.loadedLevelName, 0);
		}
	}
	
	public virtual void setMedal(string _levelName, int _value)
	{
		// Key is "MedalForLevel_" plus the scene's digits, e.g. a scene "Level12" uses
		// "MedalForLevel_12". A later win without a medal overwrites an earlier 1 with 0.
		UnityEngine.PlayerPrefs.SetInt(Boo.Lang.Runtime.RuntimeServices.op_Addition("MedalForLevel_", this.convertToInt(_levelName)), _value);
	}
	
	public virtual int convertToInt(string stringContainingNumber)
	{
		// Keeps every digit in the string and joins them, so "L1v2" gives 12. A name with no
		// digits leaves an empty string, which Convert.ToInt32 rejects with a FormatException.
		return System.Convert.ToInt32(new System.String(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Where<char>(stringContainingNumber, delegate (char c)
		{
			return System.Char.IsDigit(Boo.Lang.Runtime.RuntimeServices.UnboxChar(c));
		}))));
	}
	
	public virtual void Main()
	{
	}
}
// GameTimePassed 
[System.Serializable]
public class GameTimePassed : UnityEngine.MonoBehaviour
{
	float _restSeconds;
	float roundedRestSeconds;
	float seconds;
	float minutes;
	float hours;
	string finalTimeOut;
	/// <summary>
	/// Cleared while reactive waits, so the display refreshes at most once a second.
	/// </summary>
	bool update = true;
	
	/// <summary>
	/// Floors the stored total and splits it: 3725.7 becomes 3725, giving 1 hour, 2 minutes and 5
	/// seconds, shown as "01 : 02 : 05".
	/// </summary>
	public virtual void Update()
	{
		if (this.update)
		{
			this.update = false;
			this.StartCoroutine(this.reactive());
			this._restSeconds = UnityEngine.PlayerPrefs.GetFloat("totalGameTimePassed");
			this.roundedRestSeconds = UnityEngine.Mathf.FloorToInt(this._restSeconds);
			this.seconds = ((float)UnityEngine.Mathf.FloorToInt(this.roundedRestSeconds % 60));
			this.minutes = ((float)UnityEngine.Mathf.FloorToInt((this.roundedRestSeconds / 60) % 60));
			this.hours = ((float)UnityEngine.Mathf.FloorToInt(this.roundedRestSeconds / 3600));
			this.finalTimeOut = System.String.Format("{0:00} : {1:00} : {2:00}", this.hours, this.minutes, this.seconds);
			((UnityEngine.TextMesh)this.GetComponent(typeof(UnityEngine.TextMesh))).text = this.finalTimeOut;
		}
	}
	
	public virtual System.Collections.IEnumerator reactive()
	{
		yield return new UnityEngine.WaitForSeconds(1f);
		this.update = true;
	}
	
	public virtual void Main()
	{
	}
}
// GlobalGameStateManager 
[System.Serializable]
public class GlobalGameStateManager : UnityEngine.MonoBehaviour
{
	[System.NonSerialized]
	public static float totalGameTimePassed;
	[System.NonSerialized]
	public static float lastSaveTime;
	bool save = true;
	
	/// <summary>
	/// Keeps the screen from sleeping, sets normal time scale and a 0.02 s physics step, and points
	/// gravity along negative z, the axis GoodguyAI checks for falling below -6.
	/// </summary>
	public virtual void Awake()
	{
		UnityEngine.Screen.sleepTimeout = - 1;
		UnityEngine.Time.timeScale = 1f;
		UnityEngine.Time.fixedDeltaTime = 0.02f;
		UnityEngine.Physics.gravity = new UnityEngine.Vector3((float)0, (float)0, (((float)- 9.81f)));
		// A missing time key marks a first run: medals start at 0, sound on, time at 0.
		if (!UnityEngine.PlayerPrefs.HasKey("totalGameTimePassed"))
		{
			UnityEngine.PlayerPrefs.SetInt("playerMedal", 0);
			UnityEngine.PlayerPrefs.SetInt("soundEnabled", 1);
			UnityEngine.PlayerPrefs.SetFloat("totalGameTimePassed", (float)0);
			UnityEngine.MonoBehaviour.print("First run initiated successfully");
		}
		else
		{
			UnityEngine.MonoBehaviour.print("Continue old game...");
			GlobalGameStateManager.totalGameTimePassed = UnityEngine.PlayerPrefs.GetFloat("totalGameTimePassed");
		}
	}
	
	public virtual void Update()
	{
		this.StartCoroutine(this.keepTimeTrack());
	}
	
	/// <summary>
	/// Same accumulation as gameManager.keepTimeTrack, but writes at most once a second.
	/// </summary>
	public virtual System.Collections.IEnumerator keepTimeTrack()
	{
		GlobalGameStateManager.totalGameTimePassed = UnityEngine.Time.time;
		if (this.save)
		{
			this.save = false;
			UnityEngine.PlayerPrefs.SetFloat("totalGameTimePassed", (GlobalGameStateManager.totalGameTimePassed - GlobalGameStateManager.lastSaveTime) + UnityEngine.PlayerPrefs.GetFloat("totalGameTimePassed"));
			GlobalGameStateManager.lastSaveTime = UnityEngine.Time.time;
			yield return new UnityEngine.WaitForSeconds((float)1);
			this.save = true;
		}
	}
	
	public virtual void Main()
	{
	}
}
// GoodguyAI 
[System.Serializable]
public class GoodguyAI : UnityEngine.MonoBehaviour
{
	public bool startSleep;
	public UnityEngine.Texture2D[] attitudeTextures;
	public UnityEngine.GameObject deathSfxObj;
	public UnityEngine.GameObject waterSplash;
	
	public virtual void Awake()
	{
		if (this.startSleep)
		{
			// A goodguy placed with startSleep set stays still until something hits it.
			this.GetComponent<UnityEngine.Rigidbody>().Sleep();
		}
		// Texture 0 is the at-rest look, texture 1 the moving look.
		this.GetComponent<UnityEngine.Renderer>().material.mainTexture = this.attitudeTextures[0];
	}
	
	public virtual void Start()
	{
		// A lower sleep threshold means the body has to be nearly still before physics lets it
		// sleep.
		this.GetComponent<UnityEngine.Rigidbody>().sleepThreshold = 0.005f;
	}
	
	public virtual void Update()
	{
		// Leaving the play area, z below -6 or x outside -10..10, counts as losing this goodguy;
		// gameManager.Update turns that into game over.
		if (this.transform.position.z < - 6 || (this.transform.position.x > 10 || !(this.transform.position.x >= - 10)))
		{
			gameManager.destroyedGoodguy++;
			UnityEngine.Object.Instantiate(this.deathSfxObj, this.transform.position, this.transform.rotation);
			UnityEngine.Object.Destroy(this.gameObject);
		}
		// Two thresholds: above 0.22 shows the moving texture and below 0.005 the resting one;
		// speeds in between keep the current texture.
		if (!(this.GetComponent<UnityEngine.Rigidbody>().velocity.magnitude <= 0.22f))
		{
			this.GetComponent<UnityEngine.Renderer>().material.mainTexture = this.attitudeTextures[1];
		}
		else
		{
			if (!(this.GetComponent<UnityEngine.Rigidbody>().velocity.magnitude >= 0.005f))
			{
				this.GetComponent<UnityEngine.Renderer>().material.mainTexture = this.attitudeTextures[0];
			}
		}
	}
	
	public virtual void OnTriggerEnter(UnityEngine.Collider other)
	{
		// Touching the water trigger counts as a loss the same way as leaving the play area, with
		// a splash instead of the death effect.
		if (other.gameObject.tag == "waterLevel")
		{
			UnityEngine.MonoBehaviour.print("dropped in water");
			gameManager.destroyedGoodguy++;
			UnityEngine.Object.Instantiate(this.waterSplash, this.transform.position, this.transform.rotation);
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}
	
	public virtual void Main()
	{
	}
}
// MedalCounter 
[System.Serializable]
public class MedalCounter : UnityEngine.MonoBehaviour
{
	int medals;
	
	public virtual void Start()
	{
		{
			// Any non-zero stored value counts as a medal, so levels never won, whose keys read 0,
			// add nothing.
			int i = 1;
			// Counts medal keys 1 to 30, one for each level.
			for (int levelCount = 30; i <= levelCount; i++)
			{
				if (UnityEngine.PlayerPrefs.GetInt(Boo.Lang.Runtime.RuntimeServices.op_Addition("MedalForLevel_", i)) != 0)
				{
					this.medals++;
				}
			}
		}
		// Stores the total back so "playerMedal" matches the per-level keys each time this runs.
		UnityEngine.PlayerPrefs.SetInt("playerMedal", this.medals);
		((UnityEngine.TextMesh)this.GetComponent(typeof(UnityEngine.TextMesh))).text = this.medals.ToString();
	}
	
	public virtual void Main()
	{
	}
}
