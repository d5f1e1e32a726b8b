/*
 * Runs a looping credits scroll. Awake builds one label per line of a localized, pipe-separated
 * team list, stacked under a root transform. Update then moves the root upward each frame, and
 * once the whole block has passed the top it restarts from below. Holding a press on the panel
 * triples the scroll speed.
 */
using UnityEngine;

public class UITeamPanel : UIPanelCtrlBase 
{
    public const float SCROLL_SPEED = 100f; //文字以每秒Npx的速度移动
    public const int LINE_HEIGHT = 45;  //行高约为45px

    public UITextureCtrl bg;
    public UITextureCtrl roleImage; //头像

    public UIScrollView scrollView;
    public Transform teamLabelRoot;
    public GameObject teamGo;

    /// <summary>
    /// Half of the first UIRoot's active height: the start offset below the root and the extra
    /// distance travelled before the scroll restarts.
    /// </summary>
    private float halfScreenHeight;

    /// <summary>
    /// True on the first frame and after each completed pass; the next Update then resets the root
    /// to the start position.
    /// </summary>
    private bool isStart = true;
    private bool isPressing = false;

    private float scrollSpeed = SCROLL_SPEED;

    void Awake()
    {
        if (roleImage != null)
        {
            roleImage.SetTexture(9000046);
        }
        halfScreenHeight = UIRoot.list[0].activeHeight * 0.5f;
        CreateTeamLabels();
    }
    //将列表的文字划分成一行行
    public void CreateTeamLabels()
    {
        char[] splitchar = new char[] { '|' };
        string teamList = StormLocalization.Get("Production_Team_List");
        string[] teams = teamList.Split(splitchar);

        Vector3 v = teamGo.transform.localPosition;
        for (int i = 0; i < teams.Length; i++)
        {
            GameObject teamLabel;

            if (i == 0)
            {
                teamLabel = teamGo;
            }
            else
            {
                teamLabel = GameObject.Instantiate(teamGo) as GameObject;
                teamLabel.transform.parent = teamLabelRoot;
                teamLabel.transform.localScale = Vector3.one;
                v.y -= LINE_HEIGHT;
                teamLabel.transform.localPosition = v;
            }
            teamLabel.name = "Line " + i;

            UILabel lbl = teamLabel.GetComponent<UILabel>();
            lbl.text = teams[i];
        }
        // The layout is built with the root at zero, and Update then moves the root to
        // -halfScreenHeight on its first frame.
        teamLabelRoot.localPosition = Vector3.zero;
    }

    void OnPress(bool pressed)
    {
        isPressing = pressed;
    }

    void Update()
    {
        // Pressed speed is 300 px/s against the normal 100 px/s.
        scrollSpeed = isPressing ? (SCROLL_SPEED * 3) : SCROLL_SPEED;

        Vector3 v = teamLabelRoot.localPosition;

        if (isStart)
        {
            isStart = false;
            v.y = -halfScreenHeight;
        }
        else
        {
            float deltaTime = Time.deltaTime;
            if (deltaTime > 0.1f)
                deltaTime = 0.1f;   //就算是拖动，最大也是0.1秒，这样可以保证在打开面板的瞬间，画面滚动的连续性

            //文字向上运动，计算运动后的y值
            v.y += scrollSpeed * deltaTime;

            //如果文字底端已经运动到scrollView的上方，那么谢幕
            if (v.y > scrollView.bounds.size.y + halfScreenHeight)
            {
                isStart = true;
            }
        }

        teamLabelRoot.localPosition = v;
    }
}
