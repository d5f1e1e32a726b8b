/*
 * Static menu panel placed over a clicked tower. Start registers the single instance and hides it,
 * so ShowMenu works only after Start has run, while Hide does nothing when no instance exists.
 */
using UnityEngine;

public class TowerMenuPanel : MonoBehaviour {
	public Camera uiCamera;
	private static TowerMenuPanel _instance;

	void Start () {
		_instance = this;
		
		_instance.gameObject.SetActive(false);
	}

	//显示菜单
    public static void ShowMenu(Transform towerPoint)
    {
		_instance.gameObject.SetActive(true);

        //3d坐标转2d坐标
        Vector3 screenPoint = Camera.main.WorldToScreenPoint(towerPoint.position);
        // Depth is zeroed before projecting the point back through the UI camera.
        screenPoint.z = 0;
        Vector3 worldPoint = _instance.uiCamera.ScreenToWorldPoint(screenPoint);
        _instance.transform.position = worldPoint;
    }

	//隐藏
	public static void Hide(){
		if(_instance){
			_instance.gameObject.SetActive(false);
		}
	}

	public void OnClickTower(GameObject towerIcon){
		TDDebug.LogUI("OnClickTower");
	}

	public void OnClickSell(){
		TDDebug.LogUI("OnClickSell");
	}

	void OnDestroy(){
	   _instance =null;
	}

}
