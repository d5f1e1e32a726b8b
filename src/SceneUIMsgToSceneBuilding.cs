using UnityEngine;

/// <summary>
/// Forwards the press, drag-end and click events of a UI widget to the scene building named by
/// buildingName, so touching the overlay acts like touching the building.
/// </summary>
public class SceneUIMsgToSceneBuilding : MonoBehaviour
{
    public EmBuildingName buildingName;
    IrregularObject _building;
    public IrregularObject building {
        get {
            // The lookup is cached once it succeeds. If the building is missing, it is looked up
            // again and logged on every event.
            if (_building != null)
                return _building;
            _building = LevelInfo.GetInstance().GetBuildingByBuildingName(buildingName);
            if (_building == null)
            {
                Debug.LogErrorFormat("building = {0} is not found", buildingName);
            }
            return _building;
        }
    }

    void OnPress(bool isPress) {
        if (building != null) {
            building.OnPressEvent(isPress);
        }
    }

    void OnDragEnd() {
        if (building != null) {
            building.OnDragEndEvent();
        }
    }

    void OnClick() {
        if (building != null) {
            building.OnClick();
        }
    }
}
