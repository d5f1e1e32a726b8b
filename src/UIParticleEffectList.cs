/*
 * Shows one effect from prefabList at a time, chosen by index. Init swaps the instance when the
 * index changes, parents it here and points every ParticleLayerControl below this object at
 * layerWidget. Play and Stop then only restart and show the instance, or stop and hide it.
 */
using UnityEngine;

public class UIParticleEffectList : MonoBehaviour {
    public UIWidget layerWidget;
    public GameObject[] prefabList;
    private GameObject particleGo;
    private ParticleSystem particleRoot;
    private int currentEffect = -1;

    public void Init(int effectIndex)
    {
        // Asking again for the index already loaded does nothing, so calling Init on every refresh
        // keeps the running instance.
        if (currentEffect == effectIndex || prefabList == null) return;

        if (particleGo != null)
        {
            Clear();
        }

        currentEffect = effectIndex;
        // An index outside the list is still stored, so a repeated call with it does nothing and
        // no effect is shown.
        if (currentEffect < 0 || currentEffect >= prefabList.Length) return;
        Load(prefabList[currentEffect]);
        UpdateLayerWidget();
    }

    public void Clear()
    {
        // Resetting to -1 lets the next Init reload even the same index.
        currentEffect = -1;
        if (particleGo != null)
        {
            GameObject.Destroy(particleGo);
            particleGo = null;
        }
        particleRoot = null;
    }

    public void Play()
    {
        // Does nothing until Init has loaded an instance.
        if (particleGo == null)
            return;

        particleGo.SetActive(true);
        if (null != particleRoot)
        {
            particleRoot.Stop(true);
            particleRoot.Play(true);
            TDDebug.LogUI("play particleGo " + Time.time);
        }
    }

    public void Load(GameObject prefab)
    {
        if (prefab != null)
        {
            particleGo = GameObject.Instantiate(prefab) as GameObject;

            if (particleGo != null)
            {
                particleGo.transform.parent = gameObject.transform;
                particleGo.transform.localScale = Vector3.one;
                particleGo.transform.localPosition = Vector3.zero;
                particleGo.transform.localRotation = Quaternion.identity;

                particleGo.layer = gameObject.layer;
                particleRoot = particleGo.GetComponent<ParticleSystem>();
            }
        }

    }
    public void UpdateLayerWidget()
    {
        if (layerWidget == null)
        {
            return;
        }

        // 为所有粒子设置依赖的渲染控件
        ParticleLayerControl[] emitters = gameObject.GetComponentsInChildren<ParticleLayerControl>(true);
        if (emitters != null)
        {
            for (int i = 0; i < emitters.Length; i++)
            {
                emitters[i].dependRenderObj = layerWidget;
            }
        }
    }

    public void Stop()
    {
        if (null != particleRoot)
            particleRoot.Stop(true);
        if (particleGo != null)
        {
            particleGo.SetActive(false);
        }
    }

}
