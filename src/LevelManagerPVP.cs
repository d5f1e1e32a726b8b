/*
 * Runs a replayed PVP fight: every battle and round outcome is already in PvpDataCenter, and this
 * class stages it with hero and pet actors. InitializeLevel finds the cameras and fight positions,
 * then PreLoadInHeros is called repeatedly until it returns true. StartLevel opens the panel and
 * picks the first hero on each side. The staging then moves through the state codes below: start
 * screen, heroes born, pets born, in battle, and battle over. Each round picks an attacker from
 * the defend-round flag and applies buff changes. NextBattle swaps in the next hero, and
 * AllBattleOver waits for asset loading before opening a result panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class LevelManagerPVP : LevelManagerBase
{
	/// <summary>
	/// Values held in state; the methods below compare against the literal numbers, so the two must
	/// stay in step.
	/// </summary>
	public const int STATE_START_SCREEN = 1;
	
	public const int STATE_IN_BORN = 2;
	
	public const int STATE_IN_BATTLE = 3;
	
	public const int STATE_BATTLE_OVER = 4;
	
	public const int STATE_TO_QUIT = 5;
	
	public const float MaxMpNum = 40f;
	
	/// <summary>
	/// Bit flags combined in PVPRoundInfo.attackType; code tests them with literals, e.g. &amp; 64
	/// for a defend round, where the right side acts.
	/// </summary>
	public const int IS_SKILL = 1;
	
	public const int IS_CRIT = 2;
	
	public const int IS_DODGE = 4;
	
	public const int IS_BLOCK = 8;
	
	public const int IS_BUFF = 16;
	
	public const int IS_BUFF_DAMAGE = 32;
	
	public const int IS_DEFEND_ROUND = 64;
	
	public const int IS_INIT_ROUND = 128;
	
	/// <summary>
	/// Values of PVPBattleInfo.win: 0 means the left side won, 1 the right side, and 2 a draw.
	/// </summary>
	public const int BATTLE_WIN = 0;
	
	public const int BATTLE_LOSE = 1;
	
	public const int BATTLE_DRAW = 2;
	
	public const float CAST_SKILL_TIME_SCALE = 0.1f;
	
	public const int DEFAULT_HORIZON = 0;
	
	public const int PET_TOWER_MARK_ID = 20;
	
	/// <summary>
	/// Buff ids per hero, keyed by 0-based hero index; StartLevel creates or empties one list per
	/// hero, and buff messages outside those keys are ignored.
	/// </summary>
	private Dictionary<int, List<int>> myBuffList = new Dictionary<int, List<int>>();
	
	private Dictionary<int, List<int>> enemyBuffList = new Dictionary<int, List<int>>();
	
	private PvpPetAI leftPet;
	
	private PvpPetAI rightPet;
	
	private PVPBattleInfo pvpBattleInfo;
	
	private List<PVPRoundInfo> roundInfoList;
	
	/// <summary>
	/// Index into PvpDataCenter.leftInfo.heroBeanList and leftActorList of the hero now fighting;
	/// NextBattle only ever moves it forward by one.
	/// </summary>
	private int leftCurIndex;
	
	private int rightCurIndex;
	
	/// <summary>
	/// battleIndex points into PvpDataCenter.pvpBattleList; roundIndex points into roundInfoList of
	/// the current battle.
	/// </summary>
	private int battleIndex;
	
	private int roundIndex;
	
	public static PvpPanel pvpPanel;
	
	public static PvpPanelStart pvpPanelStart;
	
	public static bool pvpPanelInit = false;
	
	/// <summary>
	/// True while the right side is the acting side; IsLastSkillRound compares it with the next
	/// round's defend flag.
	/// </summary>
	private bool isEnemyTurn;
	
	private PvpActorAI leftActorAI;
	
	private PvpActorAI rightActorAI;
	
	public static bool inCastSkillScreenEffect = false;
	
	private Camera myCamera;
	
	private Camera enemyCamera;
	
	/// <summary>
	/// Layers both cameras cull in common, computed in GetTwoCamera and used to route shared
	/// effects during skill close-ups.
	/// </summary>
	private int layerMaskEffects;

	public int state;
	
	/// <summary>
	/// Set by AllBattleOver; Update then waits for asset loading before showing the result.
	/// </summary>
	private bool preSkipBattle;
	
	/// <summary>
	/// Slot index loaded by the next PreLoadInHeros call.
	/// </summary>
	private int loadHeroIndex;
	
	private List<PvpActorAI> leftActorList = new List<PvpActorAI>();

	private List<PvpActorAI> rightActorList = new List<PvpActorAI>();
	
	public static LevelManagerPVP instance;
	
	/// <summary>
	/// Positions of tower marks 1 and -1, where the left and right heroes go to fight.
	/// </summary>
	private Vector3 leftFightPos;
	
	private Vector3 rightFightPos;
	
	private void Awake()
	{
		LevelManagerPVP.instance = this;
	}
	
	private void OnDestroy()
	{
		LevelManagerPVP.instance = null;
	}
	
	public override void InitUIPanel()
	{
		if (UIPanelManagerLocal.instance != null)
		{
			UIPanelManagerLocal.Release();
		}
	}
	
	public override void InitializeLevel()
	{
		base.InitializeLevel();
		this.GetTwoCamera();
		LevelManagerPVP.pvpPanelInit = true;
		this.loadHeroIndex = 0;
		// Tower marks use positive ids for the left side and negative ids for the right; mark 20
		// or -20 is the pet slot.
		this.leftFightPos = this.levelInfo.GetTowerMark(1).transform.position;
		this.rightFightPos = this.levelInfo.GetTowerMark(-1).transform.position;
	}
	
	/// <summary>
	/// Loads one hero slot per side per call and returns true only once a call finds nothing left
	/// to load. With 3 left heroes and 2 right heroes, calls 1 to 3 load indexes 0 to 2 and return
	/// false. Call 4 loads nothing and returns true. LoadPet runs on every call but hands back the
	/// existing pet once one is loaded.
	/// </summary>
	public override bool PreLoadInHeros(bool force)
	{
		bool result = true;
		if (this.loadHeroIndex < PvpDataCenter.leftInfo.heroBeanList.Count)
		{
			int towerMarkId = this.loadHeroIndex + 1;
			this.LoadHero(true, this.loadHeroIndex, PvpDataCenter.leftInfo.heroBeanList[this.loadHeroIndex], this.levelInfo.GetTowerMark(towerMarkId), this.leftFightPos);
			result = false;
		}
		this.leftPet = this.LoadPet(true, PvpDataCenter.leftInfo.godBeast, this.levelInfo.GetTowerMark(20));
		if (this.loadHeroIndex < PvpDataCenter.rightInfo.heroBeanList.Count)
		{
			int towerMarkId2 = -this.loadHeroIndex - 1;
			this.LoadHero(false, this.loadHeroIndex, PvpDataCenter.rightInfo.heroBeanList[this.loadHeroIndex], this.levelInfo.GetTowerMark(towerMarkId2), this.rightFightPos);
			result = false;
		}
		this.rightPet = this.LoadPet(false, PvpDataCenter.rightInfo.godBeast, this.levelInfo.GetTowerMark(-20));
		this.loadHeroIndex++;
		return result;
	}
	
	/// <summary>
	/// Restores every loaded actor and pet to its starting condition by clearing it and re-running
	/// Init with the data it was first given; Replay depends on this.
	/// </summary>
	public void ResetHeros()
	{
		foreach (PvpActorAI current in this.leftActorList)
		{
			current.Clear();
			current.Init(true, current.thisHeroBean, current.thisStandPos, current.thisFightPos);
		}
		if (this.leftPet != null)
		{
			this.leftPet.Init(true, this.leftPet.thisRolePet, this.leftPet.thisStandPos);
		}
		foreach (PvpActorAI current2 in this.rightActorList)
		{
			current2.Clear();
			current2.Init(false, current2.thisHeroBean, current2.thisStandPos, current2.thisFightPos);
		}
		if (this.rightPet != null)
		{
			this.rightPet.Init(false, this.rightPet.thisRolePet, this.rightPet.thisStandPos);
		}
	}
	
	/// <summary>
	/// Returns null without loading when the slot is already filled. Actors are appended in order,
	/// so index must equal the side's list count for a new actor to land at that index. An existing
	/// object of the right type from GetHeroFromPreload is reused; otherwise a new GameObject with
	/// a PvpActorAI is built.
	/// </summary>
	public PvpActorAI LoadHero(bool isLeft, int index, HeroBean heroBean, TowerMark mark, Vector3 fightPos)
	{
		if (isLeft)
		{
			if (index < this.leftActorList.Count)
			{
				return null;
			}
		}
		else if (index < this.rightActorList.Count)
		{
			return null;
		}
		PvpActorAI pvpActorAI = this.GetHeroFromPreload(heroBean.heroId, true) as PvpActorAI;
		if (pvpActorAI == null)
		{
			GameObject gameObject = new GameObject();
			pvpActorAI = gameObject.AddComponent<PvpActorAI>();
		}
		if (isLeft)
		{
			this.leftActorList.Add(pvpActorAI);
			pvpActorAI.name = "Player_" + index;
		}
		else
		{
			this.rightActorList.Add(pvpActorAI);
			pvpActorAI.name = "Enemy_" + index;
		}
		if (LevelInfo.GetInstance() != null)
		{
			pvpActorAI.transform.parent = LevelInfo.GetInstance().dynamicRoot;
		}
		pvpActorAI.transform.localScale = Vector3.one;
		pvpActorAI.Init(isLeft, heroBean, mark.transform.position, fightPos);
		return pvpActorAI;
	}
	
	/// <summary>
	/// Returns null for petId 0 or a missing mark, and returns the side's existing pet if there is
	/// one, so repeated preload calls create at most one pet per side.
	/// </summary>
	public PvpPetAI LoadPet(bool isLeft, RolePet rolePet, TowerMark mark)
	{
		if (rolePet.petId == 0 || mark == null)
		{
			return null;
		}
		if (isLeft)
		{
			if (this.leftPet != null)
			{
				return this.leftPet;
			}
		}
		else if (this.rightPet != null)
		{
			return this.rightPet;
		}
		PvpPetAI pvpPetAI = this.GetHeroFromPreload(rolePet.petId, true) as PvpPetAI;
		if (pvpPetAI == null)
		{
			GameObject gameObject = new GameObject();
			pvpPetAI = gameObject.AddComponent<PvpPetAI>();
		}
		if (isLeft)
		{
			pvpPetAI.name = "Player_Pet";
		}
		else
		{
			pvpPetAI.name = "Enemy_Pet";
		}
		if (LevelInfo.GetInstance() != null)
		{
			pvpPetAI.transform.parent = LevelInfo.GetInstance().dynamicRoot;
		}
		pvpPetAI.transform.localScale = Vector3.one;
		pvpPetAI.Init(isLeft, rolePet, mark.transform.position);
		return pvpPetAI;
	}
	
	/// <summary>
	/// Fills the left half of the panel for the hero at leftCurIndex, including its buffs, and
	/// makes it the active left actor. The actor is linked to the right actor as mutual enemies
	/// only when a right actor exists. CreateRightHero links them in the other order.
	/// </summary>
	public void CreateLeftHero()
	{
		PvpPlayerInfo leftInfo = PvpDataCenter.leftInfo;
		if (leftInfo.heroBeanList.Count > this.leftCurIndex)
		{
			HeroBean heroBean = leftInfo.heroBeanList[this.leftCurIndex];
			HeroTemplateVO heroTemplate = StaticDataCenter.GetHeroTemplate(heroBean.heroId);
			List<int> buffList = null;
			if (this.myBuffList.ContainsKey(this.leftCurIndex))
			{
				buffList = this.myBuffList[this.leftCurIndex];
			}
			// The panel is filled before the actor list is checked. A missing actor therefore
			// still leaves the hero info shown, but leftActorAI stays unchanged.
			LevelManagerPVP.pvpPanel.InitHeroInfo(true, leftInfo.name, heroBean.baseHp, heroBean.traitLv, (int)heroBean.fightCap, heroBean.skillNum, heroTemplate, buffList, 0);
			if (this.leftCurIndex >= this.leftActorList.Count)
			{
				UnityEngine.Debug.LogError(string.Concat(new object[]
				{
					"My Hero (",
					this.leftCurIndex,
					") is not in leftActorList Count=",
					this.leftActorList.Count
				}));
				return;
			}
			this.leftActorAI = this.leftActorList[this.leftCurIndex];
			if (this.rightActorAI != null)
			{
				this.rightActorAI.enemyActorAI = this.leftActorAI;
				this.leftActorAI.enemyActorAI = this.rightActorAI;
			}
		}
	}
	
	public void CreateRightHero()
	{
		PvpPlayerInfo rightInfo = PvpDataCenter.rightInfo;
		if (rightInfo.heroBeanList.Count > this.rightCurIndex)
		{
			HeroBean heroBean = rightInfo.heroBeanList[this.rightCurIndex];
			HeroTemplateVO heroTemplate = StaticDataCenter.GetHeroTemplate(heroBean.heroId);
			List<int> buffList = null;
			if (heroBean == null || heroTemplate == null)
			{
				Debug.LogError(string.Concat(new object[]
				{
					"Can't find enemy, index=",
					this.rightCurIndex,
					", heroID=",
					heroBean.heroId
				}));
				return;
			}
			if (this.enemyBuffList.ContainsKey(this.rightCurIndex))
			{
				buffList = this.enemyBuffList[this.rightCurIndex];
			}
			LevelManagerPVP.pvpPanel.InitHeroInfo(false, rightInfo.name, heroBean.baseHp, heroBean.traitLv, (int)heroBean.fightCap, heroBean.skillNum, heroTemplate, buffList, 0);
			if (this.rightCurIndex >= this.rightActorList.Count)
			{
				UnityEngine.Debug.LogError(string.Concat(new object[]
				{
					"Enemy Hero (",
					this.rightCurIndex,
					") is not in rightActorList Count=",
					this.rightActorList.Count
				}));
				return;
			}
			this.rightActorAI = this.rightActorList[this.rightCurIndex];
			if (this.leftActorAI != null)
			{
				this.rightActorAI.enemyActorAI = this.leftActorAI;
				this.leftActorAI.enemyActorAI = this.rightActorAI;
			}
		}
	}
	
	/// <summary>
	/// Removes the current hero's icon, then deactivates and clears the actor. The object stays in
	/// leftActorList, so Release can still free it later.
	/// </summary>
	public void ClearLeftHero()
	{
		LevelManagerPVP.pvpPanel.ClearOneHeroIcon(true, this.leftCurIndex);
		if (this.leftActorAI != null)
		{
			this.leftActorAI.Clear();
			this.leftActorAI.gameObject.SetActive(false);
			this.leftActorAI = null;
		}
	}
	
	public void ClearRightHero()
	{
		LevelManagerPVP.pvpPanel.ClearOneHeroIcon(false, this.rightCurIndex);
		if (this.rightActorAI != null)
		{
			this.rightActorAI.Clear();
			this.rightActorAI.gameObject.SetActive(false);
			this.rightActorAI = null;
		}
	}
	
	/// <summary>
	/// Also called by Replay, so every counter is reset here and each side's buff lists are emptied
	/// or created fresh.
	/// </summary>
	public override void StartLevel()
	{
		this.state = 1;
		this.leftCurIndex = (this.rightCurIndex = 0);
		this.isEnemyTurn = false;
		this.battleIndex = 0;
		if (PvpDataCenter.pvpBattleList.Count > 0)
		{
			this.pvpBattleInfo = PvpDataCenter.pvpBattleList[this.battleIndex];
		}
		else
		{
			UnityEngine.Debug.LogError("PvpDataCenter.pvpBattleList.Count==0");
			this.pvpBattleInfo = null;
		}
		AudioMgr.PlaySound(34);
		AudioMgr.PlayBackGround(100003);
		FbWaveDetailPanel.isGoingToPvpInPve = false;
		FbSpecialWaveDetailPanel.isGoingToPvpInPve = false;
		UIOrnamentPickChoosePlayerPanel.isGoingToPvp = false;
		for (int i = 0; i < PvpDataCenter.rightInfo.heroBeanList.Count; i++)
		{
			if (!this.enemyBuffList.ContainsKey(i))
			{
				this.enemyBuffList.Add(i, new List<int>());
			}
			else
			{
				this.enemyBuffList[i].Clear();
			}
		}
		for (int j = 0; j < PvpDataCenter.leftInfo.heroBeanList.Count; j++)
		{
			if (!this.myBuffList.ContainsKey(j))
			{
				this.myBuffList.Add(j, new List<int>());
			}
			else
			{
				this.myBuffList[j].Clear();
			}
		}
		// The panel must exist before CreateLeftHero and CreateRightHero, which write hero info
		// into it.
		LevelManagerPVP.pvpPanel = (UIPanelManagerLocal.instance.OpenPanel("Battle/PvpPanel", new object[0]) as PvpPanel);
		LevelManagerPVP.pvpPanel.Init();
		this.CreateLeftHero();
		this.CreateRightHero();
		// With no battle data, pvpBattleInfo stays null and no rounds are set up. HeroBornOver
		// later ends the fight on this case.
		if (this.pvpBattleInfo != null)
		{
			this.InitBattle();
		}
		if (PvpDataCenter.pvpType == EmPVPType.PVE)
		{
			this.TryOpenDialog(Main.waveID, EmDialogueType.startBattleDlg);
		}
	}
	
	public void StartScreen()
	{
		LevelManagerPVP.pvpPanelStart = (UIPanelManagerGlobal.instance.OpenPanelIndependent("Battle/PvpPanelStart", new object[0]) as PvpPanelStart);
	}
	
	/// <summary>
	/// The state check makes a second call a no-op, so heroes are not born twice.
	/// </summary>
	public void StartScreenOver()
	{
		if (this.state != 2)
		{
			this.state = 2;
			this.AllHeroBorn();
		}
	}
	
	public void AllHeroBorn()
	{
		foreach (PvpActorAI current in this.leftActorList)
		{
			if (current != null)
			{
				current.StartBorn();
			}
		}
		foreach (PvpActorAI current2 in this.rightActorList)
		{
			if (current2 != null)
			{
				current2.StartBorn();
			}
		}
	}
	
	/// <summary>
	/// Pets are born only once both current heroes report isActionEnd, so whichever finishes last
	/// starts the pets. With no battle data the fight jumps straight to the end.
	/// </summary>
	public void HeroBornOver()
	{
		if (PvpDataCenter.pvpBattleList.Count > 0)
		{
			if (this.leftActorAI.isActionEnd && this.rightActorAI.isActionEnd)
			{
				this.AllPetBorn();
			}
		}
		else
		{
			UnityEngine.Debug.LogError("PVP StartGame: PvpDataCenter.pvpBattleList.Count == 0");
			this.AllBattleOver();
		}
	}
	
	/// <summary>
	/// With no pet on either side, PetBornOver runs immediately, so battle still starts.
	/// </summary>
	public void AllPetBorn()
	{
		if (this.leftPet != null || this.rightPet != null)
		{
			if (this.leftPet != null)
			{
				this.leftPet.StartBorn();
			}
			if (this.rightPet != null)
			{
				this.rightPet.StartBorn();
			}
		}
		else
		{
			this.PetBornOver();
		}
	}
	
	/// <summary>
	/// Applies the opening round to one side when its pet is born; it does nothing unless the first
	/// round carries the init flag (128). On a defend round (64), the left actor gets enemymp and
	/// the right gets mymp; otherwise the left gets mymp. Only added buffs (type 1) for the given
	/// side are applied. It always reads roundInfoList[0], whatever roundIndex is.
	/// </summary>
	public void PetBuff(bool isLeft)
	{
		if (this.roundInfoList.Count == 0)
		{
			return;
		}
		PVPRoundInfo pVPRoundInfo = this.roundInfoList[0];
		if ((pVPRoundInfo.attackType & 128) == 0)
		{
			return;
		}
		if ((pVPRoundInfo.attackType & 64) != 0)
		{
			if (isLeft)
			{
				this.leftActorAI.InitRoundMp(pVPRoundInfo.enemymp);
			}
			else
			{
				this.rightActorAI.InitRoundMp(pVPRoundInfo.mymp);
			}
		}
		else if (isLeft)
		{
			this.leftActorAI.InitRoundMp(pVPRoundInfo.mymp);
		}
		else
		{
			this.rightActorAI.InitRoundMp(pVPRoundInfo.enemymp);
		}
		foreach (PVPBuffInfo current in pVPRoundInfo.buffList)
		{
			if (current.type == 1)
			{
				if (current.isMe == 0)
				{
					if (isLeft)
					{
						this.AddLeftBuff(current);
					}
				}
				else if (!isLeft)
				{
					this.AddRightBuff(current);
				}
			}
		}
	}
	
	/// <summary>
	/// Entering state 3 enables CheckAddBuff and lets InitBattle start rounds in live mode.
	/// </summary>
	public void PetBornOver()
	{
		if (this.state != 3)
		{
			this.state = 3;
			this.leftActorAI.StartBattle();
			this.rightActorAI.StartBattle();
		}
	}
	
	/// <summary>
	/// Order matters: icons and current actors are cleared first, then actors are reset to their
	/// initial data before StartLevel picks them again.
	/// </summary>
	public void Replay()
	{
		LevelManagerPVP.pvpPanel.ClearHeroList();
		this.ClearLeftHero();
		this.ClearRightHero();
		this.StartScreen();
		this.ResetHeros();
		this.StartLevel();
	}
	
	/// <summary>
	/// Like HeroBornOver, this proceeds only when both current actors have finished their action.
	/// </summary>
	public void StartFight()
	{
		if (this.leftActorAI.isActionEnd && this.rightActorAI.isActionEnd)
		{
			this.StartRound();
		}
	}
	
	public bool IsLastRound()
	{
		return this.roundIndex == this.roundInfoList.Count - 1;
	}
	
	/// <summary>
	/// True if this is the last round, or the next round switches acting side, or the next round is
	/// not a skill round (flag 1). Example: the left is acting and the next attackType is 1; all
	/// three tests fail, so this returns false.
	/// </summary>
	public bool IsLastSkillRound()
	{
		return this.roundIndex == this.roundInfoList.Count - 1 || this.isEnemyTurn != ((this.roundInfoList[this.roundIndex + 1].attackType & 64) != 0) || (this.roundInfoList[this.roundIndex + 1].attackType & 1) == 0;
	}
	
	/// <summary>
	/// Ignored after the battle is over or while either actor is still acting. This keeps
	/// roundIndex from skipping a round.
	/// </summary>
	public void NextRound()
	{
		if (this.state == 4)
		{
			return;
		}
		if (!this.leftActorAI.isActionEnd || !this.rightActorAI.isActionEnd)
		{
			return;
		}
		this.roundIndex++;
		this.StartRound();
	}
	
	/// <summary>
	/// Past the last round, StopRound ends the battle. Otherwise the defend flag (64) decides who
	/// plays: set means the right actor plays and the left stops. Buff removals run after the round
	/// starts.
	/// </summary>
	public void StartRound()
	{
		if (this.state == 4)
		{
			return;
		}
		if (this.roundIndex >= this.roundInfoList.Count)
		{
			this.StopRound();
			return;
		}
		PVPRoundInfo pVPRoundInfo = this.roundInfoList[this.roundIndex];
		LevelManagerPVP.pvpPanel.SetRound(pVPRoundInfo.round);
		if ((pVPRoundInfo.attackType & 64) != 0)
		{
			this.leftActorAI.StopRound();
			this.rightActorAI.PlayRound(pVPRoundInfo);
			this.isEnemyTurn = true;
		}
		else
		{
			this.rightActorAI.StopRound();
			this.leftActorAI.PlayRound(pVPRoundInfo);
			this.isEnemyTurn = false;
		}
		this.CheckRemoveBuff(pVPRoundInfo);
	}
	
	/// <summary>
	/// Entries whose type is not 1 are removals. heroIndex is 1-based, so heroIndex 2 touches key
	/// 1. isMe 0 means the left side; removing an absent id leaves the list unchanged.
	/// </summary>
	public void CheckRemoveBuff(PVPRoundInfo roundInfo)
	{
		foreach (PVPBuffInfo current in roundInfo.buffList)
		{
			if (current.type != 1)
			{
				bool flag = current.isMe == 0;
				int num = current.heroIndex - 1;
				if (flag)
				{
					if (this.myBuffList.ContainsKey(num))
					{
						this.myBuffList[num].Remove(current.buffId);
						this.leftActorList[num].RemoveBuff(current.buffId);
						LevelManagerPVP.pvpPanel.ChangeHeroBuff(flag, this.myBuffList[num]);
					}
				}
				else if (this.enemyBuffList.ContainsKey(num))
				{
					this.enemyBuffList[num].Remove(current.buffId);
					this.rightActorList[num].RemoveBuff(current.buffId);
					LevelManagerPVP.pvpPanel.ChangeHeroBuff(flag, this.enemyBuffList[num]);
				}
			}
		}
	}
	
	/// <summary>
	/// Adds buffs only while in battle (state 3), so calls during birth or after the end are
	/// ignored.
	/// </summary>
	public void CheckAddBuff(PVPRoundInfo roundInfo)
	{
		if (this.state != 3)
		{
			return;
		}
		foreach (PVPBuffInfo current in roundInfo.buffList)
		{
			if (current.type == 1)
			{
				if (current.isMe == 0)
				{
					this.AddLeftBuff(current);
				}
				else
				{
					this.AddRightBuff(current);
				}
			}
		}
	}
	
	/// <summary>
	/// heroIndex is 1-based; buff ids are appended without a duplicate check, so a repeated id is
	/// stored twice.
	/// </summary>
	public void AddLeftBuff(PVPBuffInfo buff)
	{
		int num = buff.heroIndex - 1;
		if (this.myBuffList.ContainsKey(num))
		{
			this.myBuffList[num].Add(buff.buffId);
			this.leftActorList[num].AddBuff(buff.buffId);
			LevelManagerPVP.pvpPanel.ChangeHeroBuff(buff.isMe == 0, this.myBuffList[num]);
		}
	}
	
	public void AddRightBuff(PVPBuffInfo buff)
	{
		int num = buff.heroIndex - 1;
		if (this.enemyBuffList.ContainsKey(num))
		{
			this.enemyBuffList[num].Add(buff.buffId);
			this.rightActorList[num].AddBuff(buff.buffId);
			LevelManagerPVP.pvpPanel.ChangeHeroBuff(buff.isMe == 0, this.enemyBuffList[num]);
		}
	}
	
	/// <summary>
	/// A draw (win 2) resets the round display to 0; in a draw both actors get WinLose(false).
	/// </summary>
	public void StopRound()
	{
		if (this.pvpBattleInfo.win == 2)
		{
			LevelManagerPVP.pvpPanel.SetRound(0);
		}
		if (this.leftActorAI != null)
		{
			this.leftActorAI.StopRound();
			this.leftActorAI.WinLose(this.pvpBattleInfo.win == 0);
		}
		if (this.rightActorAI != null)
		{
			this.rightActorAI.StopRound();
			this.rightActorAI.WinLose(this.pvpBattleInfo.win == 1);
		}
	}
	
	/// <summary>
	/// Reads the first round of the current battle. If it carries the init flag (128), that round
	/// is applied at once through InitRound and roundIndex moves to 1. StartRound then begins with
	/// the second entry. The second argument of InitRound is true only when battle is already
	/// running.
	/// </summary>
	public void InitBattle()
	{
		this.roundIndex = 0;
		this.roundInfoList = this.pvpBattleInfo.roundInfoList;
		if (this.state == 4)
		{
			return;
		}
		PVPRoundInfo pVPRoundInfo = this.roundInfoList[this.roundIndex];
		LevelManagerPVP.pvpPanel.SetRound(pVPRoundInfo.round);
		if ((pVPRoundInfo.attackType & 128) != 0)
		{
			if ((pVPRoundInfo.attackType & 64) != 0)
			{
				this.leftActorAI.StopRound();
				this.rightActorAI.InitRound(pVPRoundInfo, this.state == 3);
				this.isEnemyTurn = true;
			}
			else
			{
				this.rightActorAI.StopRound();
				this.leftActorAI.InitRound(pVPRoundInfo, this.state == 3);
				this.isEnemyTurn = false;
			}
			this.roundIndex++;
		}
		this.CheckRemoveBuff(pVPRoundInfo);
	}
	
	/// <summary>
	/// In a draw, nothing happens while either current actor is still in its lose state. Otherwise
	/// the next battle loads. A side swaps hero when its current index differs from the battle's
	/// 1-based hero index, and then advances by exactly one. Example: rightCurIndex 0 and
	/// enemyHeroIndex 2 clears hero 0 and creates hero 1. Past the last battle, AllBattleOver runs.
	/// </summary>
	public void NextBattle(bool isHero)
	{
		if (this.pvpBattleInfo.win == 2 && ((this.leftActorAI != null && this.leftActorAI.InLoseState()) || (this.rightActorAI != null && this.rightActorAI.InLoseState())))
		{
			return;
		}
		this.battleIndex++;
		if (this.battleIndex < PvpDataCenter.pvpBattleList.Count)
		{
			this.pvpBattleInfo = PvpDataCenter.pvpBattleList[this.battleIndex];
			if (this.rightCurIndex != this.pvpBattleInfo.enemyHeroIndex - 1)
			{
				this.ClearRightHero();
				this.rightCurIndex++;
				this.CreateRightHero();
				this.rightActorAI.StartBattle();
			}
			if (this.leftCurIndex != this.pvpBattleInfo.heroIndex - 1)
			{
				this.ClearLeftHero();
				this.leftCurIndex++;
				this.CreateLeftHero();
				this.leftActorAI.StartBattle();
			}
			this.InitBattle();
		}
		else
		{
			this.AllBattleOver();
		}
	}
	
	/// <summary>
	/// Skipping is allowed only while heroes are being born or fighting.
	/// </summary>
	public void SkipBattle()
	{
		if (this.state == 2 || this.state == 3)
		{
			this.AllBattleOver();
		}
	}
	
	/// <summary>
	/// Stops both current actors from updating and defers the result screen to Update; the state
	/// check makes repeat calls no-ops.
	/// </summary>
	public void AllBattleOver()
	{
		if (this.state != 4)
		{
			this.state = 4;
			if (this.leftActorAI != null)
			{
				this.leftActorAI.canUpdate = false;
			}
			if (this.rightActorAI != null)
			{
				this.rightActorAI.canUpdate = false;
			}
			this.preSkipBattle = true;
		}
	}
	
	/// <summary>
	/// Polls each frame until asset loading is over, then marks the last battle as current and
	/// closes any skill close-up before showing the result.
	/// </summary>
	private void Update()
	{
		if (!this.preSkipBattle)
		{
			return;
		}
		if (AssetBundleLoader.IsLoadAssetOver())
		{
			this.preSkipBattle = false;
			this.battleIndex = PvpDataCenter.pvpBattleList.Count - 1;
			if (LevelManagerPVP.inCastSkillScreenEffect)
			{
				this.CastSkillScreenEffects(false, null);
			}
			this.OnBattleEndAnimationFinished();
		}
	}
	
	/// <summary>
	/// Chooses one result panel in priority order: club PVP, then a PVP result, world boss result,
	/// and dungeon settlement message. pvpPanelInit is cleared only in the PVP result branch, and
	/// the settlement message is cleared after use.
	/// </summary>
	public void OnBattleEndAnimationFinished()
	{
		if (Main.IsInClubPvpBattle())
		{
			UIPanelManagerLocal.instance.OpenPanel(PvpDataCenter.pvpType == EmPVPType.ClubBoss ? "Battle/WorldBossResultPanel" : "Battle/PVPResultPanel", new object[]
			{
				LevelManagerPVP.pvpPanelInit
			});
		}
		else if (PvpDataCenter.pvpBattleResult != null)
		{
			UIPanelManagerLocal.instance.OpenPanel("Battle/PVPResultPanel", new object[]
			{
				LevelManagerPVP.pvpPanelInit
			});
			BeginnersGuideLogic.ProcessEvent(EmGuideEvent.BattleAccount, 0);
			LevelManagerPVP.pvpPanelInit = false;
		}
		else if (PvpDataCenter.worldBossBattleResult != null)
		{
			UIPanelManagerLocal.instance.OpenPanel("Battle/WorldBossResultPanel", new object[0]);
		}
		else if (BattleFieldDataCenter.battleJieSuanMsg != null)
		{
			UIPanelManagerLocal.instance.OpenPanel("Battle/FbJieSuanUIpanel", new object[]
			{
				BattleFieldDataCenter.battleJieSuanMsg
			});
			BattleFieldDataCenter.battleJieSuanMsg = null;
		}
		else
		{
			UnityEngine.Debug.LogError("PVP Battle End has no result.");
		}
	}
	
	/// <summary>
	/// Skips the lookup once both cameras are known. "PlayOneCamera" becomes enemyCamera and
	/// "PlayTwoCamera" becomes myCamera. When both exist, myCamera renders both cameras' layers and
	/// enemyCamera is turned off. Example: masks 0110 and 0011 give shared layers 0010 and a
	/// myCamera mask of 0111.
	/// </summary>
	private void GetTwoCamera()
	{
		if (this.myCamera != null & this.enemyCamera != null)
		{
			return;
		}
		Camera[] allCameras = Camera.allCameras;
		for (int i = 0; i < allCameras.Length; i++)
		{
			Camera camera = allCameras[i];
			if (camera.name == "PlayOneCamera")
			{
				this.enemyCamera = camera;
			}
			if (camera.name == "PlayTwoCamera")
			{
				this.myCamera = camera;
			}
		}
		if (this.myCamera != null && this.enemyCamera != null)
		{
			this.layerMaskEffects = (this.myCamera.cullingMask & this.enemyCamera.cullingMask);
			this.myCamera.cullingMask |= this.enemyCamera.cullingMask;
			this.enemyCamera.enabled = false;
		}
	}
	
	/// <summary>
	/// Puts the chosen camera on top with depth 15 against 1, and turns the Grayscale effect on the
	/// other camera on or off by isChange.
	/// </summary>
	public void ChangeCamera(bool isMe, bool isChange)
	{
		if (isMe)
		{
			this.myCamera.depth = 15f;
			this.enemyCamera.depth = 1f;
			Grayscale component = this.enemyCamera.gameObject.GetComponent<Grayscale>();
			if (component != null)
			{
				component.enabled = isChange;
			}
		}
		else
		{
			this.myCamera.depth = 1f;
			this.enemyCamera.depth = 15f;
			Grayscale component2 = this.myCamera.gameObject.GetComponent<Grayscale>();
			if (component2 != null)
			{
				component2.enabled = isChange;
			}
		}
	}
	
	/// <summary>
	/// The early return stops repeated calls from stacking mask changes. On show, game speed drops
	/// to the cast scale and both cameras render, with the caster's camera on top. Using the masks
	/// above with a left-side caster, myCamera goes 0111 to 0100 to 0110 and enemyCamera goes 0011
	/// to 0001. On hide, myCamera takes back enemyCamera's layers and enemyCamera is turned off.
	/// skillCaster must be non-null when show is true.
	/// </summary>
	public void CastSkillScreenEffects(bool show, PvpActorAI skillCaster = null)
	{
		if (LevelManagerPVP.inCastSkillScreenEffect == show)
		{
			return;
		}
		LevelManagerPVP.inCastSkillScreenEffect = show;
		LevelManagerPVP.pvpPanel.ShowCastSkillBlack(show);
		if (show)
		{
			Main.SetGameSlow(true, 0.1f);
			// Inside this branch show is true, so num is always 15.
			int num = (!show) ? 2 : 15;
			if (skillCaster.isCampHero)
			{
				this.myCamera.depth = (float)num;
				this.myCamera.cullingMask &= ~this.enemyCamera.cullingMask;
				this.myCamera.cullingMask |= this.layerMaskEffects;
				this.enemyCamera.depth = 1f;
				this.enemyCamera.cullingMask &= ~this.layerMaskEffects;
			}
			else
			{
				this.myCamera.depth = 1f;
				this.myCamera.cullingMask &= ~this.enemyCamera.cullingMask;
				this.enemyCamera.depth = (float)num;
				this.enemyCamera.cullingMask |= this.layerMaskEffects;
			}
			this.enemyCamera.enabled = true;
		}
		else
		{
			Main.SetGameSlow(false, 0.1f);
			this.myCamera.depth = 1f;
			this.myCamera.cullingMask |= this.enemyCamera.cullingMask;
			this.enemyCamera.enabled = false;
		}
	}
	
	/// <summary>
	/// Only start and win dialogs map to template ids. Any other type logs a warning and passes id
	/// 0 to PlayDialog.
	/// </summary>
	public bool TryOpenDialog(int waveID, EmDialogueType dialogType)
	{
		WaveDialogueTemplateVO templateVO = WaveDialogueTemplateVODataCenter.GetTemplateVO(waveID, false);
		if (templateVO == null)
		{
			return false;
		}
		int templateId = 0;
		if (dialogType == EmDialogueType.startBattleDlg)
		{
			templateId = templateVO.warBegan;
		}
		else if (dialogType == EmDialogueType.battleWinDlg)
		{
			templateId = templateVO.warEnd;
		}
		else
		{
			UnityEngine.Debug.LogWarning("Unsupport dialog type: " + dialogType);
		}
		return DialogueLogic.PlayDialog(templateId, true, null);
	}
	
	public void OnDialogPlayFinished()
	{
	}
	
	/// <summary>
	/// Cameras are re-enabled, counters reset and enemy actors always unloaded. On a half release,
	/// the left actors and pet are moved back to the preload store instead of being freed. A full
	/// release frees them and the preloaded hero resources.
	/// </summary>
	public override void Release(bool half = false)
	{
		base.Release(half);
		if (this.myCamera != null)
		{
			this.myCamera.enabled = true;
			this.myCamera = null;
		}
		if (this.enemyCamera != null)
		{
			this.enemyCamera.enabled = true;
			this.enemyCamera = null;
		}
		this.leftCurIndex = 0;
		this.rightCurIndex = 0;
		this.battleIndex = 0;
		this.roundIndex = 0;
		if (LevelManagerPVP.pvpPanel != null)
		{
			LevelManagerPVP.pvpPanel.ClearHeroList();
			LevelManagerPVP.pvpPanel = null;
		}
		this.UnloadEnemyAssets();
		if (half)
		{
			for (int i = 0; i < this.leftActorList.Count; i++)
			{
				this.MoveHeroToPreload(this.leftActorList[i]);
			}
			this.leftActorList.Clear();
			this.leftActorAI = null;
			if (this.leftPet != null)
			{
				this.MoveHeroToPreload(this.leftPet);
				this.leftPet = null;
			}
		}
		else
		{
			this.UnloadMyAssets();
			this.UnloadPreloadHeroRes();
		}
		EffectPoolManager.DestroyAllEffect();
	}
	
	/// <summary>
	/// Releases each left actor and the left pet and empties the list, so later loads start from an
	/// empty side.
	/// </summary>
	private void UnloadMyAssets()
	{
		for (int i = 0; i < this.leftActorList.Count; i++)
		{
			if (this.leftActorList[i] != null)
			{
				this.leftActorList[i].Release();
			}
		}
		this.leftActorList.Clear();
		this.leftActorAI = null;
		if (this.leftPet != null)
		{
			this.leftPet.Release();
			this.leftPet = null;
		}
	}
	
	/// <summary>
	/// Same as UnloadMyAssets for the right side; Release runs it on every path.
	/// </summary>
	private void UnloadEnemyAssets()
	{
		for (int i = 0; i < this.rightActorList.Count; i++)
		{
			if (this.rightActorList[i] != null)
			{
				this.rightActorList[i].Release();
			}
		}
		this.rightActorList.Clear();
		this.rightActorAI = null;
		if (this.rightPet != null)
		{
			this.rightPet.Release();
			this.rightPet = null;
		}
	}
}
