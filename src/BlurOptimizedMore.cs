/*
 * Blurs a camera's image. OnRenderImage downsamples the frame, runs a vertical and a horizontal
 * blur pass blurIterations times, then copies the result out. PlayBlurAnimation starts a timer
 * that Update uses to shrink curBlurSize, the strength actually rendered, from blurSize to 0 over
 * blurAnimaDuration. At the end the component disables itself and calls the callback.
 */
using System;
using UnityEngine;
using UnityStandardAssets.ImageEffects;

[ExecuteInEditMode]
[RequireComponent (typeof(Camera))]
public class BlurOptimizedMore : PostEffectsBase
{
    [Range(0.0f, 1.0f)]
    public float sampleDist = 0.5f;

    [Range(0.0f, 2.0f)]
    public int downsample = 1;

    // Blur spread for each iteration - larger value means more blur

    [Range(0.0f, 10.0f)]
    public float blurSize = 3.0f;
    /// <summary>
    /// Only Update changes this, and only during an animation, so once an animation ends it stays
    /// 0.
    /// </summary>
    private float curBlurSize = 3.0f;

    [Range(1, 4)]
    public int blurIterations = 2;
    
    public Shader blurShader = null; 
    private Material blurMaterial = null;
    private bool isPlayBlurAnima = false;
    public float blurAnimaDuration = 1f;
    private float blurAnimaTimer = 0f;
    private VoidDelegate playEndCallback = null;

    public override bool CheckResources () {
        CheckSupport (false);
        if (blurShader == null)
        {
            blurShader = UnityEngine.Shader.Find("Custom/MobileBlurSimple");
        }
        blurMaterial = CheckShaderAndCreateMaterial(blurShader, blurMaterial);

        if (!isSupported)
            ReportAutoDisable ();
        return isSupported;
    }
    
    private void Update()
    {
        if(!isPlayBlurAnima)
            return;
    
        // Each step is capped at 0.04 s, so a 1 s animation lasts at least 25 frames even across
        // frame hitches.
        blurAnimaTimer += (Time.deltaTime > 0.04f ? 0.04f : Time.deltaTime);
        // A duration of 0 or less fails this test on the first frame, which ends the animation
        // without dividing by it.
        if (blurAnimaTimer < blurAnimaDuration)
        {
            // With duration 1 and timer 0.25, percent is 0.75, so a blurSize of 3 becomes 2.25.
            float percent = 1 - blurAnimaTimer / blurAnimaDuration;

            curBlurSize = blurSize * percent;
            if (blurMaterial)
                blurMaterial.SetFloat("_SampleDist", sampleDist * percent);
        }
        else
        {
            curBlurSize = 0;
            if (blurMaterial)
                blurMaterial.SetFloat("_SampleDist", 0);
            isPlayBlurAnima = false;
            // This stops Update and rendering and runs OnDisable, which destroys the material;
            // CheckResources creates a new one on the next render.
            this.enabled = false;
            if (playEndCallback != null)
            {
                playEndCallback();
            }
        }
    }
    
    public void OnDisable () {
        if (blurMaterial)
            DestroyImmediate(blurMaterial);
    }

    public void  OnRenderImage ( RenderTexture source ,   RenderTexture destination  )
    {
        if (CheckResources () == false) {
            Graphics.Blit (source, destination);
            return;
        }
        
        // 1 / 2^downsample, e.g. 0.5 for downsample 1, which scales the offset to the smaller
        // texture.
        float widthMod = 1.0f / (1.0f * (1 << downsample));
        blurMaterial.SetVector ("_Parameter", new Vector4 (curBlurSize * widthMod, -curBlurSize * widthMod, 0.0f, 0.0f));
        
        source.filterMode = FilterMode.Bilinear;
        int rtW = source.width >> downsample;
        int rtH = source.height >> downsample;
        RenderTexture rt = RenderTexture.GetTemporary (rtW, rtH, 0,source.format);
        rt.filterMode = FilterMode.Bilinear;
        // downsample
        Graphics.Blit (source, rt, blurMaterial, 0);	
        
        // Each iteration adds i to the offset, e.g. 1.5 then 2.5 for blurSize 3 and downsample 1.
        // Each temporary texture is released as soon as the next one is filled.
        for(int i = 0; i < blurIterations; i++) {
            float iterationOffs = (i * 1.0f);
            blurMaterial.SetVector ("_Parameter", new Vector4 (curBlurSize * widthMod + iterationOffs , -curBlurSize * widthMod - iterationOffs, 0.0f, 0.0f));
            
            // vertical blur
            RenderTexture rt2 =  RenderTexture.GetTemporary (rtW, rtH, 0,source.format);
            rt2.filterMode = FilterMode.Bilinear;
            Graphics.Blit (rt, rt2, blurMaterial, 1);
            RenderTexture.ReleaseTemporary (rt);
            rt = rt2;
            
            // horizontal blur
            rt2 = RenderTexture.GetTemporary (rtW, rtH, 0, source.format );
            rt2.filterMode = FilterMode.Bilinear;
            Graphics.Blit (rt, rt2, blurMaterial, 2);
            RenderTexture.ReleaseTemporary (rt);
            rt = rt2;
        }			
        
        Graphics.Blit (rt, destination);
        RenderTexture.ReleaseTemporary (rt);
    }
    
    public void PlayBlurAnimation(VoidDelegate callback = null)
    {
        enabled = true;
        isPlayBlurAnima = true;
        blurAnimaTimer = 0;
        playEndCallback = callback;
    }
}
