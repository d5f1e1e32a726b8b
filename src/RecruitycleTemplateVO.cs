/// <summary>
/// Serializable row of ints for recruitType, Num, boxID, isCycle and probability; willBe is a
/// string.
/// </summary>
[System.Serializable]
public class RecruitycleTemplateVO
{
	public int ID;
	public int recruitType;
	public int Num;
	public int boxID;
	public string willBe;
	public int isCycle;
	public int probability;
}
