/*
 * Represents a clickable building in the scene and forwards its presses and clicks to the level
 * manager returned by Main.GetLevelManager(). On a press, buildings whose enum value is 100 or
 * more play their Animation. Other buildings call SetBorder(1) on a press and SetBorder(0) 0.1 s
 * after release, or at once when a drag ends. Clicks reach the level manager 0.2 s late through
 * Invoke. The child materials and the Animation component are looked up on first use and cached.
 */
using UnityEngine;

public class IrregularObject : MonoBehaviour {

    public EmBuildingName buldingName;

    /// <summary>
    /// 对应功能开启表的FunctionID
    /// </summary>
    public int functionID;

    /// <summary>
    /// 建筑物
    /// </summary>
    public Transform buildingObject;

    /// <summary>
    /// 碰撞区域
    /// </summary>
    public BoxCollider mainCollider;

    Material[] _meshRenderMats;
    /// <summary>
    /// Built on first access from the material of every MeshRenderer on this object and its
    /// children, then cached. Renderers added later are not included. Reading Renderer.material
    /// gives each renderer its own material instance rather than the shared asset.
    /// </summary>
    public Material[] meshRenderMats
    {
        get
        {
            if (_meshRenderMats != null)
                return _meshRenderMats;

            //赋值_meshRenderMats
            MeshRenderer[] m = GetComponentsInChildren<MeshRenderer>();
            _meshRenderMats = new Material[m.Length];
            for (int i = 0; i < m.Length; i++)
            {
                _meshRenderMats[i] = m[i].material;
            }
            return _meshRenderMats;
        }
    }

    private Animation _myAnimation;
    /// <summary>
    /// While no Animation component is found this retries GetComponent on each access, and it
    /// returns null, which OnPressEvent checks.
    /// </summary>
    private Animation myAnimation
    {
        get
        {
            if (_myAnimation == null)
            {
                _myAnimation = GetComponent<Animation>();
            }
            return _myAnimation;
        }
    }

    public bool isClubBuilding
    {
        get
        {
            // Compares the enum's integer value, so a value of 100 counts as a club building and
            // 99 does not.
            return (int)buldingName >= 100;
        }
    }

    //**************************** methods *****************************

    /// <summary>
    /// 设置边缘显示度
    /// </summary>
    public void SetBorder(float v)
    {
    }

    void HideBorder()
    {
        SetBorder(0f);
    }

    /// <summary>
    /// 场景上物体的按下事件
    /// </summary>
    public void OnPressEvent(bool tf)
    {
        // The level manager is told about both press and release before the local visual response
        // runs.
        Main.GetLevelManager().OnBuildingPress(this, tf);

        if (isClubBuilding == true)
        {
            if (tf == true && myAnimation != null)
            {
                myAnimation.Play();
            }
        }
        else
        {
            if (tf == true)
            {
                SetBorder(1.0f);
            }
            else
            {
                // Invoke finds the method by its string name, so renaming HideBorder would stop
                // this call without a compile error.
                Invoke("HideBorder" , 0.1f );
            }
        }
    }

    public void OnDragEndEvent()
    {
        if (isClubBuilding == false)
        {
            SetBorder(0.0f);
        }
    }

    public void OnClick()
    {
        // Each click schedules its own delayed call, so two clicks inside 0.2 s reach
        // OnBuildingClick twice.
        Invoke("OnFunClick", 0.2f);
    }

    void OnFunClick()
    {
        Main.GetLevelManager().OnBuildingClick();
    }

    /// <summary>
    /// 设置功能开启状态（false:锁，ture:解锁）
    /// </summary>
    public void SetLockStatus(bool isLock)
    {
    }

    void OnDrawGizmos()
    {
        Gizmos.color = new Color(1, 0, 0, 0.3f);
        var rotation = Matrix4x4.identity;
        // SetTRS overwrites the whole matrix. The unit cube is therefore placed at the object's
        // position, scaled by lossyScale and tilted 45 degrees about X, and the object's own
        // rotation is ignored.
        rotation.SetTRS(transform.position, Quaternion.Euler(45, 0, 0), transform.lossyScale);
        Gizmos.matrix = rotation;
        Gizmos.DrawWireCube(Vector3.zero, Vector3.one);
    }
}
