/*
 * Places a list of models on a horizontal circle of radius r and turns the whole ring in fixed
 * steps when a model is swiped. EnhanceShowModel turns a quick horizontal drag into a call to
 * Roate. Roate flips the direction for models in the back half, moves centerModelIndex, notifies
 * LevelManagerWarhighest and starts the animation. Update then eases curRotate along rotateCurve
 * over rotateTime, and SetPosition places every model from curRotate, recording each model's angle
 * in polarlist for the next swipe.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class EnhanceShow : MonoBehaviour {
    /// <summary>
    /// 转动一次的角度
    /// </summary>
    public const float ROTATE_ANGLE = 51.42857f;
    /// <summary>
    /// 用于视角效果的因子,0表示关闭
    /// </summary>
    public float perspectiveFactor = 0f;
    /// <summary>
    /// 转动时用于曲线插值的曲线
    /// </summary>
    public AnimationCurve rotateCurve;

    //当前相对0度的偏移；
    float curRotate = 0;
    /// <summary>
    /// 需要旋转的角度
    /// </summary>
    float rotateAngle;
    /// <summary>
    /// 开始旋转时的角度偏移值
    /// </summary>
    float roateStartAngle = 0;
    /// <summary>
    /// 是否正在旋转
    /// </summary>
    bool isRoating = false;
    /// <summary>
    /// 计时器,仅用于过程计时
    /// </summary>
    float timer = 0;
    /// <summary>
    /// 从最左边数起，中心模型索引
    /// </summary>
    int centerModelIndex = 0;


    /// <summary>
    /// TRUE半径
    /// </summary>
    public float r = 2000;

    /// <summary>
    /// List order sets each model's index, which Start assigns, and its slot around the circle.
    /// </summary>
    public List<EnhanceShowModel> modelList = new List<EnhanceShowModel>();
    /// <summary>
    /// 极角数据
    /// </summary>
    public List<float> polarlist = new List<float>();

    /// <summary>
    /// Seconds one step takes; Update's timer counts up toward it.
    /// </summary>
    public float rotateTime = 1;

    void Awake() {
        instance = this;
    }

    void OnDestroy() {
        instance = null;
    }

    void Start() {
        for (int i = 0; i < modelList.Count; i++) {
            modelList[i].index = i;
        }
        ReSetPosition();
    }

    /// <summary>
    /// 采用插值的方法实现缓慢旋转
    /// </summary>
    void Update() {
        if (!isRoating) {
            return;
        }

        // Each frame advances the timer by at most 0.05 s, so after a long frame the ring still
        // passes through the middle of the curve.
        float rt = 0.05f;
        if (Time.deltaTime < 0.05f) {
            rt = Time.deltaTime;
        }
        timer += rt;
        //移动角度偏移设定
        if (timer >= rotateTime) {
            curRotate = roateStartAngle + rotateAngle;
        } else {
            // The curve maps the elapsed fraction to the turned fraction. The last frame snaps to
            // the exact target, so the curve's end value does not affect where the ring stops.
            curRotate = roateStartAngle + rotateCurve.Evaluate(timer / rotateTime) * rotateAngle;
        }

        //角度偏移范围归整
        if (curRotate >= 360) {
            curRotate -= 360;
        }
        if (curRotate < 0) {
            curRotate += 360;
        }

        SetPosition();
        if (timer >= rotateTime) {
            isRoating = false;
        }

    }

    /// <summary>
    /// 设置位置
    /// </summary>
    private void SetPosition() {
        int count = modelList.Count;                //实体数量
        // Model 0 starts at 270° plus the current offset, and the others follow at equal spacing.
        // Example with four models and offset 0: angles 270, 0, 90 and 180, so model 0 sits at (0,
        // 0, −r).
        float tempRotate = 270 + curRotate;         //起始角度(TRUE角度)
        float detaRotate = 360f / count;            //角度增量(TRUE角度)
        float tr = tempRotate * Mathf.Deg2Rad;      //将起始角度转化为弧度制
        float detaTr = 2 * Mathf.PI / count;        //角度增量(TRUE弧度制)

        for (int i = 0; i < count; i++) {
            //角度需要正向矫正下，避免出现负数
            if (tempRotate >= 360) {
                tempRotate -= 360;
                tr -= 2 * Mathf.PI;
            } else if (tempRotate < 0) {
                tempRotate += 360;
                tr += 2 * Mathf.PI;
            }
            //设置极角
            if (polarlist.Count > i) {
                polarlist[i] = tempRotate;
            } else {
                polarlist.Add(tempRotate);
            }
            //设置x和z
            Transform t = modelList[i].myTrans;
            t.localPosition = new Vector3(r * Mathf.Cos(tr), 0, r * Mathf.Sin(tr));

            //设置贴图的朝向四面向前
            t.eulerAngles = new Vector3(0, 180, 0);

            // Scale falls with the sine of the angle. At 270° the sine is −1 and the scale is 1;
            // at 90° it is 1 − perspectiveFactor, e.g. 0.6 for a factor of 0.4. A factor of 0
            // keeps every model at scale 1.
            float ratio = Mathf.Sin(tempRotate * Mathf.Deg2Rad);    //根据正弦曲线来平滑处理
            //设置视野特效
            ratio = 1 - (ratio + 1) * 0.5f * perspectiveFactor;
            t.localScale = new Vector3(ratio, ratio, ratio);

            tempRotate += detaRotate;
            tr += detaTr;
        }
    }

    /// <summary>
    /// 复位界面显示
    /// </summary>
    void ReSetPosition() {
        polarlist.Clear();
        isRoating = false;
        curRotate = 0;
        centerModelIndex = 0;
        SetPosition();
    }

    struct RotatePoint {
        public int index;
        public int signal;
        public float length;
        public static int Comparer(RotatePoint a, RotatePoint b) {
            return a.length.CompareTo(b.length);
        }
    }

    /// <summary>
    /// 找到距离一个角度最近的索引
    /// </summary>
    /// <param name="rotate">角度值</param>
    /// <returns>索引</returns>
    RotatePoint GetNearestRotate(float rotate) {
        //所有极角减去给定度数的值 即为距离
        List<RotatePoint> list = new List<RotatePoint>();
        for (int i = 0; i < polarlist.Count; i++) {
            RotatePoint point;
            point.index = i;
            // Distance is the plain difference in degrees with no wrap, so 350° and 10° are 340
            // apart. signal is 1 when the model's angle is above the given one.
            float result = polarlist[i] - rotate;
            point.signal = result > 0 ? 1 : -1;
            point.length = Mathf.Abs(result);
            list.Add(point);
        }
        //按绝对值排序
        list.Sort(RotatePoint.Comparer);
        return list[0];
    }

    //左右按钮点击的滑动效果
    public void Roate(bool isLeft, int index) {
        // Swipes during a turn are ignored, so steps never overlap.
        if (isRoating) {
            return;
        }

        // Direction is judged from the swiped model's own angle, so a swipe on a model in [180,
        // 360) turns the ring the other way.
        float r = polarlist[index];
        if (180 <= r && r < 360) {
            //第三侧象限时，方向矫正
            isLeft = !isLeft;
        }

        if (isLeft) {
            //更改滑动的方向
            rotateAngle = ROTATE_ANGLE;
            // The centre index wraps at both ends: turning left from 0 goes to the last model, and
            // turning right from the last model goes to 0.
            if (centerModelIndex == 0) {
                centerModelIndex = modelList.Count - 1;
            } else {
                centerModelIndex--;
            }

        } else {
            //更改滑动的方向
            rotateAngle = -ROTATE_ANGLE;
            if (centerModelIndex == modelList.Count - 1) {
                centerModelIndex = 0;
            } else {
                centerModelIndex++;
            }
        }

        OnFrontModelChanged();

        //更换旋转起始角度
        roateStartAngle = curRotate;
        isRoating = true;
        timer = 0;

    }

    public void OnFrontModelChanged() {
        LevelManagerWarhighest.instance.SelectedOnLevel(centerModelIndex);
        Debug.Log("OnCenterModelChanged: " + centerModelIndex);
    }

    public static EnhanceShow instance;
}

/// <summary>
/// 将整个MODEL当做一个对象
/// </summary>
public class EnhanceShowModel : MonoBehaviour {
    /// <summary>
    /// 划动的持续时间，一次划动的值必须不大于0.3s
    /// </summary>
    public const float SLIDE_TIME_THRESHOLD = 0.3f;
    /// <summary>
    /// 划动的最低余弦的绝对值
    /// </summary>
    public const float SLIDE_ANGLE_THRESHOLD = 0.9f;

    public EnhanceShow enhanceShow;

    public float stageRotateSpeed;

    public Transform stageTrans;

    private Vector3 dragStartPos;
    private float dragStartTime;
    [HideInInspector]
    public int index = 0;

    /// <summary>
    /// 所属Model身上的Transform
    /// </summary>
    private Transform _Trans;
    public Transform myTrans {
        get {
            if (_Trans == null) {
                _Trans = transform;
            }
            return _Trans;

        }
    }

    void Update() {
        float rt = 0.05f;
        if (Time.deltaTime < 0.05f) {
            rt = Time.deltaTime;
        }
        // Spins the stage about world Z at stageRotateSpeed degrees per second, using the same
        // 0.05 s frame cap.
        stageTrans.Rotate(new Vector3(0, 0, stageRotateSpeed * rt), Space.World);
    }

    public void OnMouseClickEvent() {
        Debug.Log("OnMouseClickEvent: " + index);
        LevelManagerWarhighest.instance.ClickOneLevel(index);
    }

    public void OnDragStartEvent() {
        dragStartPos = Input.mousePosition;
        dragStartTime = Time.realtimeSinceStartup;
    }

    public void OnDragEvent(Vector2 delta) {

    }

    public void OnDragEndEvent() {
        // Converting to Vector2 drops the z of the mouse positions.
        Vector2 ds = Input.mousePosition - dragStartPos;   //拖动的距离
        // A swipe counts only if it ends within 0.3 s, moves at least 50 pixels horizontally, and
        // points within about 25.8° of horizontal (cosine above 0.9). A right swipe calls Roate
        // with isLeft false; a left swipe calls it with true.
        if (Time.realtimeSinceStartup - dragStartTime <= SLIDE_TIME_THRESHOLD) {
            float dot = Vector2.Dot(ds.normalized, Vector2.right);
            if (Mathf.Abs(ds.x) >= 50) {
                if (dot > SLIDE_ANGLE_THRESHOLD)             //右滑
                {
                    enhanceShow.Roate(false, index);
                } else if (dot < -SLIDE_ANGLE_THRESHOLD)    //左划
                {
                    enhanceShow.Roate(true, index);
                }
            }
        }
    }


}
