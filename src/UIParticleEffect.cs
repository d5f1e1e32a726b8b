/*
 * Owns one particle effect instance under this object. Load creates it once, from the uiEffect
 * prefab or from Resources by uiEffectName, and Play and PlayLoop load it when needed before
 * restarting the root particle system. A timed Play also starts a countdown in Update, which stops
 * the effect and runs the end callback. With destroyOnEnd, Stop destroys the instance, so the next
 * play loads it again.
 */
using UnityEngine;

public class UIParticleEffect : MonoBehaviour
{

	public bool loadOnStart = false;
	public GameObject uiEffect;
	public string uiEffectName;
	public bool isDefaultPlay;
	public UIWidget layerWidget;
	
	public int audioID;
    public bool destroyOnEnd = false;

	private CommonDefine.voidfunc playEndFunc;

	void Start()
	{
		if (loadOnStart)
			Load();

		if (isDefaultPlay)
			Play();
	}

	public void SetLayerWidget(UIWidget widget)
	{
		layerWidget = widget;
		// Without an instance the widget is only stored; Init applies it after loading.
		if (particleGO == null) {
			return;
		}
		UpdateLayerWidget ();
	}

	public void UpdateLayerWidget()
	{
		if (layerWidget == null) {
			return;
		}


		// 为所有粒子设置依赖的渲染控件
		ParticleLayerControl[] emitters = gameObject.GetComponentsInChildren<ParticleLayerControl>(true);
		if (emitters != null) {
			for (int i = 0; i < emitters.Length; i++) {
				emitters [i].dependRenderObj = layerWidget;
			}
		}
	}

	public void Load()
	{
		// loaded is set before any failure can happen, so a missing prefab is reported once and
		// not tried again until Clear resets the flag.
		if (loaded) return;

		loaded = true;

		if( uiEffect != null )
		{
			particleGO = GameObject.Instantiate(uiEffect) as GameObject;
		}
		else if( string.IsNullOrEmpty( uiEffectName ) )
		{
			Debug.LogError("UIParticleEffect Load Error: Effect Prefab is missing in " + MUtils.GetTransformPath(transform));
			return;
		}
		else 
		{
			GameObject tgo = Resources.Load<GameObject>("Effect/" + uiEffectName);
			if (tgo == null)
			{
				Debug.LogError("UIParticleEffect Load Error: Prefab <Effect//" + uiEffectName + "> is missing in " + MUtils.GetTransformPath(transform));
				return;
			}
			particleGO = GameObject.Instantiate(tgo) as GameObject;
		}

		if (particleGO != null) {
			// Parenting with an identity local transform and copying the layer places the effect
			// at this object, drawn on the same layer.
			particleGO.transform.parent = gameObject.transform;
			particleGO.transform.localScale = Vector3.one;
			particleGO.transform.localPosition = Vector3.zero;
			particleGO.transform.localRotation = Quaternion.identity;

			particleGO.layer = gameObject.layer;
			particleTop = particleGO.GetComponent<ParticleSystem>();
		}

	}

	private GameObject particleGO;
	private ParticleSystem particleTop;
	private bool loaded = false;

	private bool isPlay = false;
	
	private void Init()
	{
		Load();
		UpdateLayerWidget();
	}

	private float playTime;

	public void Play(float time, CommonDefine.voidfunc endFunc)
	{
		isPlay = true;
		playTime = time;
		playEndFunc = endFunc;
		Play();
	}

	public void Play()
	{
		if (particleGO == null)
		{
			Init();
		}
		if (particleGO != null) {
			particleGO.SetActive(true);
		}

		if(null != particleTop) {
			particleTop.Stop(true);
			particleTop.Play();
			TDDebug.LogUI ("play particle " + Time.time);
		}

		AudioMgr.PlaySound(audioID);
	}

	/* 循环播放，粒子根据loop判断 */
	public void PlayLoop()
	{
		if (particleGO == null)
		{
			Init();
		}
		if (particleGO != null) {
			particleGO.SetActive(true);
		}
		if( null != particleTop )
		{
			particleTop.Stop(true);
			particleTop.loop = true;
			particleTop.Play(true);
			TDDebug.LogUI ("PlayLoop particle " + Time.time);
		}
	}

	public bool IsPlaying {
		get
		{
			return isPlay;
		}
	}

	void Update()
	{
		// Only the timed Play sets isPlay, so plain Play and PlayLoop never start the countdown.
		if (isPlay) {
			playTime -= Time.deltaTime;
			if (playTime <= 0)
			{
				Stop(true);
			}
		}
	}

	public void Stop(bool callFunc = false)
	{
		StopAnimation ();
		// The callback runs only for a timed play and only when asked for, and isPlay is cleared
		// right after, so it fires at most once per timed play.
		if (isPlay && callFunc && playEndFunc != null)
			playEndFunc ();
		isPlay = false;
        if (destroyOnEnd)
            Clear();
	}

	void StopAnimation()
	{
		if(null != particleTop)
			particleTop.Stop(true);
		if (particleGO != null) {
			particleGO.SetActive(false);
		}
	}

	public void Clear()
	{
        loaded = false;
        particleTop = null;
        if (particleGO != null)
        {
            GameObject.Destroy(particleGO);
            particleGO = null;
            // After the instance is destroyed, assets that nothing references any more are
            // unloaded.
            Resources.UnloadUnusedAssets();
        }
	}
}
