/*
 * Spawns battle boxes on a timer at free BoxMark slots and returns them to the level manager's
 * object queue when destroyed. The constructor reads the wave's box template and converts its
 * millisecond times to seconds. UpdateBoxGeneration is called with the elapsed battle time: it
 * switches to the second interval once that time reaches time2, then calls GenerateBox.
 * GenerateBox looks for a mark whose id is 0 (free), and CalculateBoxID draws the box type.
 * CreateBox builds the object, and DestroyBox frees the mark and pools the object.
 */
using UnityEngine;
using System.Collections.Generic;
using FengBao_StaticData;

public class BoxManager
{
	private LevelManagerBattle levelManager;

	private int boxMarkCount;
	private Transform boxRoot;

	private List<BoxAI> boxList = new List<BoxAI>();

	private BattleBoxVO battleBoxTemp;
	
	private float boxTime2;//2阶段倒计时
	private bool isInTime1;//是否1阶段准备
	private float boxInterval;//掉落箱速度
	private float boxInterval1;//掉落箱速度
	private float boxInterval2;//掉落箱速度
	private float boxTimer;//计时器

	public int box1Counter;
	public int box2Counter;
	public int box3Counter;
	public int boxTotal;

	public BoxManager(LevelManagerBattle lm)
	{
		levelManager = lm;

		// The first box mark's parent becomes the root for newly built box objects, so boxMarkList
		// must be filled (LevelInfo.InitMark) and must not be empty before this runs.
		boxMarkCount = levelManager.levelInfo.boxMarkList.Count;
		boxRoot = levelManager.levelInfo.boxMarkList[0].transform.parent;

		battleBoxTemp = BattleBoxVODataCenter.GetTemplateVO(Main.waveID, true);
		boxTime2 = battleBoxTemp.time2/1000f;
		isInTime1 = true;
		boxInterval1 = battleBoxTemp.interval1/1000f;
		boxInterval2 = battleBoxTemp.interval2/1000f;
		boxInterval = boxInterval1;
	}

	public void Release()
	{
		isInTime1 = true;
		boxInterval = boxInterval1;//掉落箱速度
		
		// Passing false stops DestroyBox from removing entries while this loop enumerates the
		// list; the list is cleared in one step afterwards.
		foreach(BoxAI boxAI in boxList)
		{
			if(boxAI != null)
				DestroyBox(boxAI,false);
		}
		boxList.Clear();
	}

	public void DestroyBox(BoxAI boxAI,bool removeList = true)
	{
		// Setting the mark id back to 0 marks the slot as free for GenerateBox.
		boxAI.boxMark.id = 0;
		boxAI.boxMark = null;
		boxAI.gameObject.SetActive(false);
		levelManager.BackupGameObjectToQueue(boxAI.boxTemp.boxID,boxAI.gameObject);
		if(removeList)
			boxList.Remove(boxAI);
	}

	public void UpdateBoxGeneration(float battleTime)
	{
		if(isInTime1 && boxTime2 <= battleTime)
		{
			boxInterval = boxInterval2;
		}
		
		boxTimer += Time.deltaTime;
		if(boxTimer >= boxInterval)
		{
			// Subtracting the interval keeps the leftover time for the next box. With an interval
			// of 2 s and 2.3 s accumulated, 0.3 s carries over. At most one box spawns per call,
			// however long the frame was.
			boxTimer -= boxInterval;
			GenerateBox();
		}
	}

	private void GenerateBox()
	{
		// A random mark is tried first. If it is taken, the following marks are probed with
		// wraparound, and the method returns without spawning once the counter passes boxMarkCount
		// without finding a mark whose id is 0.
		int markId = Random.Range(0,boxMarkCount);
		BoxMark boxMark = levelManager.levelInfo.boxMarkList[markId];
		int cnt = 0;
		while(boxMark.id != 0)
		{
			if(cnt++ >= boxMarkCount) return;
			markId = (markId + 1) % boxMarkCount;
			boxMark = levelManager.levelInfo.boxMarkList[markId];
		}
		int id = CalculateBoxID();
		boxMark.id = id;
		CreateBox(boxMark);
	}

	private int CalculateBoxID()
	{
		// Draws 0..9999 against cumulative weights. With weight1 3000 and weight2 5000, values
		// 0–2999 give type 1, 3000–7999 give type 2, and 8000–9999 give type 3.
		int temp = Random.Range(0,10000);
		int id = 0;
		if(temp < battleBoxTemp.weight1)
		{
			id = 1;
			box1Counter++;
		}
		else if(temp < battleBoxTemp.weight1+battleBoxTemp.weight2)
		{
			id = 2;
			box2Counter++;
		}
		else
		{
			id = 3;
			box3Counter++;
		}
		boxTotal++;
		return id;
	}

	public BoxAI CreateBox(BoxMark mark)
	{
		if(mark == null) return null;
		// The mark id (box type) is the pool key here; a new empty object on the Enemy layer is
		// made only when the queue has nothing for that key.
		GameObject objBox = levelManager.RestoreGameObjectFromQueue(mark.id);
		if(objBox == null)
		{
			objBox = new GameObject();
			objBox.transform.parent = boxRoot;
			objBox.transform.localScale = Vector3.one;
			objBox.layer = LayerMask.NameToLayer("Enemy");
		}
		
		objBox.transform.position = mark.transform.position;
		objBox.name = mark.name + mark.id + "_" + boxTotal;

		BoxAI boxAI = objBox.GetComponent<BoxAI>();
		if(boxAI == null)
		{
			boxAI = objBox.AddComponent<BoxAI>();
		}

		boxList.Add(boxAI);
		boxAI.isCampHero = false;
		boxAI.boxMark = mark;
		boxAI.Init(mark.id);
		return boxAI;
	}
}
