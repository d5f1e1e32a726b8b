/*
 * Plays a scale and fade animation once on a card: Play sets the direction and resets the timer,
 * and Update samples scaleCurve and alphaCurve by elapsed time over animationTime. The result is
 * applied as a uniform scale on trans and as the panel alpha.
 */
using UnityEngine;

public class HeroCardAttrAnima : MonoBehaviour
{
    public float animationTime; //动画时间
    public AnimationCurve scaleCurve; //缩放曲线
    public AnimationCurve alphaCurve; //透明度曲线
    public UIPanel panel;
    public Transform trans;

    float timer;
    bool isPlaying;
    bool isRevert;
    bool hideGameObjectOnFinished;

    // Update is called once per frame
    void Update()
    {
        if (!isPlaying)
            return;
        //当画面不足每秒25帧的时候使用最低帧数
        if (Time.deltaTime < 0.04f)
        {
            timer += Time.deltaTime;
        }
        else
        {
            timer += 0.04f;
        }

        // percent is timer over animationTime, held at 1 once time is up; with animationTime 0.5
        // and timer 0.2 it is 0.4, or 0.6 when reversed.
        float percent = 1;
        if (timer < animationTime)
        {
            percent = timer/animationTime;
        }
        else
        {
            isPlaying = false;
            // The last frame still applies the end values before the object is kept active or
            // hidden.
            gameObject.SetActive(hideGameObjectOnFinished == false);
        }
        if (isRevert)
            percent = 1 - percent;
        float scale = scaleCurve.Evaluate(percent);
        trans.localScale = new Vector3(scale, scale, scale);
        panel.alpha = alphaCurve.Evaluate(percent);
    }

    public void Play(bool revert, bool _hideGameObjectOnFinished)
    {
        isRevert = revert;
        isPlaying = true;
        timer = 0;
        hideGameObjectOnFinished = _hideGameObjectOnFinished;
    }
}
