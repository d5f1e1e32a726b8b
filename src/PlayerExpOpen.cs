/// <summary>
/// Serializable row with three numbered slots. Each slot holds an opentitle, opentxt and openlv
/// string plus an int openicon.
/// </summary>
[System.Serializable]
public class PlayerExpOpen
{
	public int ID;
	public string opentitle1;
	public string opentitle2;
	public string opentitle3;
	public string opentxt1;
	public string opentxt2;
	public string opentxt3;
	public int openicon1;
	public int openicon2;
	public int openicon3;
	public string openlv1;
	public string openlv2;
	public string openlv3;
}
