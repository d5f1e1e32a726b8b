/*
 * Parses a level's wave string into big waves of monster groups and releases the monsters over
 * time. The string splits on '~' into big waves and on '|' into groups. Each group names a
 * battle-group template whose monster strings expand into GroupMonster entries with absolute start
 * times, and a big wave made of one bare number is an interval that only waits. UpdateWave adds
 * deltaTime*1000 to a per-wave timer and spawns the due groups, moving to the next big wave once
 * its count is reached or its interval elapses. Reset rewinds the spawn state so the parsed data
 * can be played again.
 */
using UnityEngine;
using System.Collections.Generic;
using FengBao_StaticData;

/// <summary>
/// One spawn line: count monsters of monsterID, starting at beginTime and spaced by interval.
/// spawnTime, spawnedCount and spawned are runtime state that WaveSpawn.Reset resets.
/// </summary>
public class GroupMonster
{
	public int beginTime;
	public int endTime;
	public int interval;
	public int groupID;
	public int pathID;
	public int pathPercent;
	public List<int> pathIDs;
	
	public int monsterID;
	public int count;
	public int birthTime;
	
	public bool spawned;
	public int spawnTime;
	public int spawnedCount;
}

/// <summary>
/// A big wave is either an interval that has only a duration, or a set of groups whose counts sum
/// into count. For a set of groups, duration is the latest endTime among them.
/// </summary>
public class WaveMonster
{
	public int duration;
	public bool isInterval;
	public int count;
	public int spawnedCount;
	public List<int> pathIDs = new List<int>();
	public List<GroupMonster> groupMonsters = new List<GroupMonster>();
}

public class WaveSpawn
{
	public bool isCompleted = false;
	/// <summary>
	/// Sum of the durations of all parsed big waves, including intervals that are later trimmed.
	/// </summary>
	public int totalSpawnTime = 0;
	public int totalSpawnCount = 0;
	public int totalSpawned = 0;
	public int totalScoreMonster = 0;
	
/// <summary>
/// waveIndex and waveCount count only waves that are not intervals, and feed the "x/y" text of
/// GetWaveInfo.
/// </summary>
private LevelManagerBattle levelManager;
private int waveIndex;
private int waveCount;
	/// <summary>
	/// bigWaveIndex indexes waveMonsters, intervals included. bigWaveTimer is the whole
	/// milliseconds elapsed in that wave.
	/// </summary>
	private int bigWaveIndex;
	private int bigWaveTimer;
	private char[] waveSeparators = new char[]{'~'};
	private char[] groupSeparators = new char[]{'|'};
	private char[] paramSeparators = new char[]{','};
	
	private List<WaveMonster> waveMonsters = new List<WaveMonster>();
	private List<int> waveMonsterIDs = new List<int>();

	/// <summary>
	/// Parses before Reset, because Reset walks the parsed groups.
	/// </summary>
	public void Init(LevelManagerBattle manager, string waveData)
	{
		levelManager = manager;
		InitWaveMonsters(waveData);		
		totalScoreMonster = 0;
		Reset();
	}
	
	/// <summary>
	/// Rewinds each group's spawnTime to its beginTime, so the parsed waves can be replayed without
	/// parsing again.
	/// </summary>
	public void Reset()
	{
		isCompleted = false;
		totalSpawned = 0;
		bigWaveIndex = 0;
		bigWaveTimer = 0;
		waveIndex = 0;
		
		BattleInfo.RefreshWave();
		
		foreach(WaveMonster wm in waveMonsters)
		{
			wm.spawnedCount = 0;
			foreach(GroupMonster gm in wm.groupMonsters)
			{
				gm.spawned = false;
				gm.spawnTime = gm.beginTime;
				gm.spawnedCount = 0;
			}
		}
	}
	
	/// <summary>
	/// The result is cached once it is nonzero; if no monster scores, it is recomputed on every
	/// call. A group of 5 monsters with score 20 adds 100.
	/// </summary>
	public int GetTotalScoreMonster() //获得可以得到分数的小怪分数
	{
		if (totalScoreMonster > 0) 
		{
			return totalScoreMonster;
		}
		
		totalScoreMonster = 0;
		foreach(WaveMonster wm in waveMonsters)
		{
			foreach(GroupMonster gm in wm.groupMonsters)
			{
				MonsterTemplateVO vo = MonsterTemplateVODataCenter.GetTemplateVO(gm.monsterID, true);
				if (vo != null && vo.score > 0)
				{
					totalScoreMonster += gm.count * vo.score;
				}
			}
		}
		return totalScoreMonster;
	}
		
	public string GetWaveInfo()
	{
		return string.Format ("{0}/{1}", waveIndex, waveCount);
	}
	
	/// <summary>
	/// Shows the first wave's paths, then runs a zero-length update. The timer stays at 0, so
	/// groups due at time 0 wait for the next update because the spawn check is strictly greater; a
	/// leading interval shows its countdown.
	/// </summary>
	public void StartLevel()
	{
		if(UIBattleDynamicPanel.instance != null)
		{
			UIBattleDynamicPanel.instance.ShowSpawnEnemy(waveMonsters [0].pathIDs);
		}
		UpdateWave(0f);
	}

	public void StartWave()
	{
		waveIndex = 1;
		BattleInfo.RefreshWave();
	}
	
	public void StopWave()
	{
		isCompleted = true;
	}
		
	/// <summary>
	/// The cast drops fractions: a deltaTime of 0.0166 adds 16.
	/// </summary>
	public void UpdateWave(float deltaTime)
	{
		if(isCompleted) { return; }
		bigWaveTimer += (int)(deltaTime * 1000f);
		
		if (bigWaveIndex < waveMonsters.Count)
		{							
			if (UpdateBigWave(waveMonsters[bigWaveIndex])) 
			{ 
				NextWave();
			}
		}
	}
	
	/// <summary>
	/// Resets the timer for the new wave. Entering an interval shows the paths of the wave after
	/// it, if the interval has a duration and a next wave exists, and hides the countdown
	/// otherwise. Entering a fighting wave hides the countdown and advances waveIndex.
	/// </summary>
	void NextWave()
	{	
		bigWaveIndex++;
		bigWaveTimer = 0;
		if(bigWaveIndex >= waveMonsters.Count)
		{
			isCompleted = true;
		}
		else
		{
			if(waveMonsters [bigWaveIndex].isInterval)
			{	
				if(UIBattleDynamicPanel.instance != null)
				{
					if((waveMonsters [bigWaveIndex].duration > 0)&&(bigWaveIndex + 1 < waveMonsters.Count))
					{
						UIBattleDynamicPanel.instance.ShowSpawnEnemy(waveMonsters [bigWaveIndex + 1].pathIDs);
					}
					else
					{
						UIBattleDynamicPanel.instance.HideSpawnCD();
					}
				}
				
			}
			else
			{
				if(UIBattleDynamicPanel.instance != null)
				{
					UIBattleDynamicPanel.instance.HideSpawnCD();
				}
				waveIndex++;
			}
			
			BattleInfo.RefreshWave();
	
		}
	}
	
	/// <summary>
	/// Ends the current interval wave early and returns the milliseconds it still had left, or 0 if
	/// it had no duration or was overdue. During a fighting wave it does nothing and returns 0.
	/// </summary>
	public int SpawnNow()
	{
		int intervalLeft = 0;
		
		if(bigWaveIndex < waveMonsters.Count)
		{
			WaveMonster wave = waveMonsters[bigWaveIndex];
			
			if (wave.isInterval)
			{
				if (wave.duration > 0)
				{
					intervalLeft = wave.duration - bigWaveTimer;
					if(intervalLeft < 0) { intervalLeft = 0;}
				}
				
				NextWave();
			}
		}
		else
		{
			Debug.LogWarning("No more monsters can spawn.");
		}
		
		return intervalLeft;
	}
	
	/// <summary>
	/// An interval with duration 0 never ends here and waits for SpawnNow. In a fighting wave, each
	/// group that is not finished releases at most one monster per call, and the method returns
	/// true as soon as the wave's total count is reached, even partway through the loop.
	/// </summary>
	bool UpdateBigWave(WaveMonster bigWave)
	{
		if(bigWave.isInterval)
		{
			if(bigWave.duration == 0) { return false; }
			if(UIBattleDynamicPanel.instance != null)
			{
				UIBattleDynamicPanel.instance.ShowSpawnCD(bigWaveTimer, bigWave.duration);
			}			
			return (bigWaveTimer >= bigWave.duration);
		}
		else
		{
			foreach(GroupMonster groupMon in bigWave.groupMonsters)
			{
				if(groupMon.spawned)
				{ 
					continue; 
				}
				
				// A group with beginTime 3600 and interval 1000 spawns once the timer passes 3600,
				// then 4600, then 5600.
				if(bigWaveTimer > groupMon.spawnTime)
				{
					totalSpawned ++;
					bigWave.spawnedCount++;
					groupMon.spawnedCount ++;
					
					if(groupMon.spawnedCount >= groupMon.count)
					{
						groupMon.spawned = true;
					}
					else
					{
						groupMon.spawnTime += groupMon.interval;
					}
					SpawnEnemy(groupMon);				
					
					if(bigWave.spawnedCount >= bigWave.count)
					{
						return true;
					}
				}
			}

			return false;
		}
	}
	
	/// <summary>
	/// Random-path groups pick one path uniformly; the int Range excludes its upper bound.
	/// pathPercent is in ten-thousandths of the path length, so 2000 on a path 50 units long starts
	/// the monster 10 units along.
	/// </summary>
	private void SpawnEnemy(GroupMonster groupMon)
	{
		if(levelManager == null) { return; }
		int pathID = groupMon.pathID;
		
		//随机路线
		if(groupMon.pathIDs != null && groupMon.pathIDs.Count > 0)
		{
			int rand = Random.Range(0, groupMon.pathIDs.Count);
			pathID = groupMon.pathIDs[rand];
		}
		
		if(groupMon.pathPercent == 0)
		{
			levelManager.CreateMonster(groupMon.monsterID, pathID, 0f, Vector3.zero, groupMon.birthTime);
		}
		else
		{
			PathMark pathData = PathfindingCenter.GetEnemyPathData(pathID);
			float distance = pathData.pathLength * groupMon.pathPercent * 0.0001f;
			Vector3 pos = pathData.InterpPathByDistance(distance); 
			levelManager.CreateMonster(groupMon.monsterID, pathID, distance, pos, groupMon.birthTime);
		}
	}
	
	/// <summary>
	/// Trailing interval waves are trimmed because no wave follows them. Their durations stay
	/// counted in totalSpawnTime.
	/// </summary>
	public void InitWaveMonsters(string waveData)
	{
		waveMonsterIDs.Clear();
		waveMonsters.Clear();
		totalSpawnTime = 0;
		totalSpawnCount = 0;
		waveCount = 0;
		
		string[] bigWaves = waveData.Split(waveSeparators, System.StringSplitOptions.RemoveEmptyEntries);
		WaveMonster waveMon = null;
		for(int i = 0; i < bigWaves.Length; i++)
		{
			waveMon = GenerateWaveMonster(bigWaves[i]);
			
			waveMonsters.Add(waveMon);
			totalSpawnTime += waveMon.duration;
			if(!waveMon.isInterval)
			{
				waveCount++;
			}
		}
		
		while(waveMon != null && waveMon.isInterval)
		{
			waveMonsters.Remove(waveMon);
			if(waveMonsters.Count > 0)
			{
				waveMon = waveMonsters[waveMonsters.Count - 1];
			}
			else{
				break;
			}
		}
	}
	
	/// <summary>
	/// A big wave with a single '|' part is first tried as a lone interval number. With two or more
	/// values, that part is parsed as a group instead, and its result is not checked.
	/// </summary>
	public WaveMonster GenerateWaveMonster(string content)
	{
		WaveMonster waveMonster = new WaveMonster();
		waveMonster.duration = 0;
		waveMonster.count = 0;
		waveMonster.isInterval = false;

		string[] subGroups = content.Split(groupSeparators, System.StringSplitOptions.RemoveEmptyEntries);
		if(subGroups.Length == 1)
		{
			GenerateSubWaveMonster(waveMonster, subGroups[0], true);
		}
		else
		{
			for(int i = 0; i < subGroups.Length; i++)
			{
				if(!GenerateSubWaveMonster(waveMonster, subGroups[i]))
				{
					Debug.LogError("GenerateSubWaveMonster Error: content=" + content + " in pos=" + i);
				}
			}
		}
		
		return waveMonster;
	}
	
	/// <summary>
	/// The parameters are the begin time, the battle-group id, and then the path ids. A random
	/// group uses monster1 with all the listed paths and picks one path per spawn. Otherwise the
	/// i-th path id is paired with the i-th monster string, up to six; more fails. Fewer than two
	/// values returns false, even when an interval was set.
	/// </summary>
	public bool GenerateSubWaveMonster(WaveMonster wave, string content, bool isSingle = false)
	{
		List<int> groupParams = MUtils.SplitToIntList(content, paramSeparators);
		if(groupParams.Count < 2)
		{
			if(isSingle && groupParams.Count == 1)
			{
				wave.isInterval = true;
				wave.duration = groupParams[0];
			}
			return false;
		}
		
		int begin = groupParams[0];
		int groupID = groupParams[1];
	
		BattleGroupVO groupVO = BattleGroupVODataCenter.GetTemplateVO(groupID, true);
		if(groupVO == null)
		{
			return false;
		}

		// After these two are removed, only the path ids remain.
		groupParams.RemoveRange(0, 2);
		
		if(groupVO.random == 1)
		{
			if(!GeneratePathMonster(wave, groupVO.monster1, begin, groupID, 0, groupParams))
			{
				return false;
			}
			
			for(int i = 0; i < groupParams.Count; i++)
			{
				if(!wave.pathIDs.Contains(groupParams[i]))
				{
					wave.pathIDs.Add(groupParams[i]);
				}
			}
		}
		else
		{
		
			for(int i = 0; i < groupParams.Count; i++)
			{
				switch(i)
				{
				case 0:
					content = groupVO.monster1;
					break;
				case 1:
					content = groupVO.monster2;
					break;
				case 2:
					content = groupVO.monster3;
					break;
				case 3:
					content = groupVO.monster4;
					break;
				case 4:
					content = groupVO.monster5;
					break;
				case 5:
					content = groupVO.monster6;
					break;
				default:
					return false;
				}
				
				if(!GeneratePathMonster(wave, content, begin, groupID, groupParams[i], null))
				{
					return false;
				}
				if(!wave.pathIDs.Contains(groupParams[i]))
				{
					wave.pathIDs.Add(groupParams[i]);
				}

			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Each '|' part of the monster string becomes one group that takes the path settings. The
	/// wave's duration grows to the latest endTime, and its count grows by each group's count.
	/// </summary>
	public bool GeneratePathMonster(WaveMonster wave, string content, int beginTime, int groupID, int pathID, List<int> pathIDs)
	{
		string[] subGroups = content.Split(groupSeparators, System.StringSplitOptions.RemoveEmptyEntries);
		
		if(subGroups.Length == 0) { return false; }
		
		for(int i = 0; i < subGroups.Length; i++)
		{
			GroupMonster groupMon = GenerateGroupMonster(subGroups[i], beginTime);
			if(groupMon == null)
			{
				return false;
			}
			
			groupMon.groupID = groupID;
			groupMon.pathID = pathID;
			groupMon.pathIDs = pathIDs;
			
			if(wave.duration < groupMon.endTime)
			{
				wave.duration = groupMon.endTime;
			}
			wave.count += groupMon.count;
			
			wave.groupMonsters.Add(groupMon);
		}
		
		return true;
	}

	//3600, 10015, 5, 1000, 2000, 0
	public GroupMonster GenerateGroupMonster(string content, int beginTime)
	{
		// Tracing the sample above gives beginTime = 3600 + the group's begin, monster 10015,
		// count 5, interval 1000, pathPercent 2000 and birthTime 0. With two or three values, the
		// line is a single monster with no interval.
		List<int> monParams = MUtils.SplitToIntList(content, paramSeparators);
		
		if(monParams.Count == 0) { return null; }
	
		GroupMonster groupMon = new GroupMonster();
		groupMon.beginTime = monParams[0] + beginTime;
		groupMon.monsterID = monParams[1];
		AddMonsterID(groupMon.monsterID);
		if(monParams.Count > 3)
		{
			groupMon.count = monParams[2];
			groupMon.interval = monParams[3];		
			if(monParams.Count > 4)
			{
				groupMon.pathPercent = monParams[4];
				if(groupMon.pathPercent < 0 || groupMon.pathPercent >= 10000)
				{
					groupMon.pathPercent = 0;
					Debug.LogError("Wrong Path Percent in " + content + " of BattleGroupVO");
				}
				
				if(monParams.Count > 5)
				{
					groupMon.birthTime = monParams[5];
				}
			}
		}
		else
		{
			groupMon.count = 1;
			groupMon.interval = 0;		
		}
		totalSpawnCount += groupMon.count;
		// The time of the last spawn: with count 5 and interval 1000, that is beginTime + 4000.
		groupMon.endTime = groupMon.beginTime + (groupMon.count - 1) * groupMon.interval;
		
		return groupMon;
	}
	
	/// <summary>
	/// Keeps the ID list free of duplicates by a linear search.
	/// </summary>
	private void AddMonsterID(int newID)
	{
		for(int i = 0; i < waveMonsterIDs.Count; i++)
		{
			if(newID == waveMonsterIDs[i])
			{
				return;
			}
		}
		
		waveMonsterIDs.Add(newID);
	}							
	
	public List<int> GetMonsterIDs()
	{
		// Returns the internal list itself, not a copy.
		return waveMonsterIDs;
	}
}
