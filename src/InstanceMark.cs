/*
 * Base component for map markers. It keeps the marker's template id and a list of asset bundle
 * names with one main asset. In the editor it keeps the marker flat on y = 0. It can give the
 * marker's renderer a private material so that its render queue can be set per instance.
 * Subclasses call SetRenderQueue with a computed queue value.
 */
using System.Collections.Generic;
using UnityEngine;


public class InstanceMark : MonoBehaviour
{
    public const int DEFAULT_RENDER_QUEUE = 2000;
    /// <summary>
    /// 配置地图时的屏幕宽度
    /// </summary>
    public const float SCREEN_WIDTH = 1024;
    /// <summary>
    /// 配置地图时的屏幕高度
    /// </summary>
    public const float SCREEN_HEIGHT = 720;
    /// <summary>
    /// 人物宽度
    /// </summary>
    public const float PLAYER_WIDTH = 100;
    /// <summary>
    /// 人物高度
    /// </summary>
    public const float PLAYER_HEIGHT = 100;

    public int id;
    /// <summary>
    /// 是否已经加载完
    /// </summary>
    public bool isLoaded;

    /// <summary>
    /// 资源列表
    /// </summary>
    public List<string> assetNames = new List<string>();
    /// <summary>
    /// 主资源
    /// </summary>
    public string mainAsset = null;
    public bool useRenderQueue;
    /// <summary>
    /// Static counter shared by all markers; it only gives each generated material a distinct name.
    /// </summary>
    public static int matIndex = 0;
    public Material dynamicMat;
    protected Renderer render;

    /// <summary>
    /// 增加资源
    /// </summary>
    /// <param name="name"></param>
    /// <param name="isMain"></param>
    /// <returns></returns>
    public bool AddAsset(string name, bool isMain = false)
    {
        // Null or empty names are rejected with false, and a duplicate returns true without
        // changing mainAsset, even when isMain is passed.
        if (string.IsNullOrEmpty(name)) { return false; }

        for (int i = 0; i < assetNames.Count; i++)
        {
            if (assetNames[i] == name) { return true; }
        }

        assetNames.Add(name);

        if (isMain) { mainAsset = name; }

        return true;
    }

    /// <summary>
    /// 画面朝的正方形
    /// </summary>
    private void DrawQuad(Rect position, Color color)
    {
        Texture2D texture = new Texture2D(1, 1);
        texture.SetPixel(0, 0, color);
        texture.Apply();
        GUI.skin.box.normal.background = texture;
        GUI.Box(position, GUIContent.none);
    }

    void OnDrawGizmos()
    {
        // Gizmo drawing runs in the editor, so any marker moved off the ground plane is snapped
        // back to y = 0.
        if (transform.position.y != 0)
        {
            transform.position = new Vector3(transform.position.x, 0, transform.position.z);
        }
    }

    /// <summary>
    /// create clone material
    /// </summary>
    /// <param name="mat"></param>
    protected void CloneMaterial(Material mat)
    {
        if (mat != null)
        {
            // Each clone is named with an increasing counter plus the source name, so a third
            // clone of "Rock" is named "[Mark3] Rock".
            matIndex++;
            dynamicMat = new Material(mat);
            dynamicMat.name = "[Mark" + matIndex + "] " + mat.name;
            // These flags keep the material out of saved scenes and make it read-only in the
            // inspector.
            dynamicMat.hideFlags = HideFlags.DontSave | HideFlags.NotEditable;

            dynamicMat.CopyPropertiesFromMaterial(mat);
            string[] none = mat.shaderKeywords;

            // Every shader keyword from the source is turned on in the copy so that it renders
            // with the same variant.
            for (int i = 0; i < none.Length; i++)
            {
                dynamicMat.EnableKeyword(none[i]);
            }

            if (mat.shader != null)
            {
                dynamicMat.shader = mat.shader;
            }
        }
    }

    protected void CreateMaterial()
    {
        matIndex++;
        // Materials built from scratch use the same shader name that SetRenderQueue checks for
        // cloning.
        string shaderName = "Scene/Ground";
        Shader shader = Shader.Find(shaderName);
        dynamicMat = new Material(shader);
        dynamicMat.name = "[Mark" + matIndex + "] " + shader.name;
        dynamicMat.hideFlags = HideFlags.DontSave | HideFlags.NotEditable;
    }

    protected virtual void SetRenderQueue(int newRQ)
    {
        // Only the first Renderer found on this object or its children is handled.
        render = GetComponentInChildren<Renderer>();
        if (render != null)
        {
            if (render.sharedMaterial != null)
            {
                if (render.sharedMaterial.shader.name == "Scene/Ground")
                {
                    useRenderQueue = true;
                    // The clone is made only once, so later calls reuse dynamicMat and only change
                    // its queue.
                    if (dynamicMat == null)
                    {
                        CloneMaterial(render.sharedMaterial);
                    }
                }
                else
                {
                    // A renderer with any other shader is left as it is and keeps its own queue.
                    useRenderQueue = false;
                    return;
                }
            }
            else
            {
                useRenderQueue = true;
                if (dynamicMat == null)
                {
                    CreateMaterial();
                }
            }

            if (useRenderQueue)
            {
                if (render.sharedMaterial != dynamicMat)
                {
                    // Replaces the whole material array with the one private material, so a
                    // renderer that had several materials ends up with one.
                    render.sharedMaterials = new Material[] { dynamicMat };
                }

                if (dynamicMat != null)
                {
                    dynamicMat.renderQueue = newRQ;
                }
            }
        }
    }
}
