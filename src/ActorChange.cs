/*
 * Recolors an actor's model from a single integer variant. Start caches every Renderer under the
 * object and applies the resChange of the nearest ActorAIBase found on it or its parents. Change
 * then sets a tint, a grey flag and a main-texture offset on each cached renderer's material, each
 * step running only if its public switch is on.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ActorChange : MonoBehaviour
{
    private const float GREY_CHANGE_0 = 0f;
    private const float GREY_CHANGE_1 = 2f;
    private static Color COLOR_CHANGE_0 = Color.black;
    private static Color COLOR_CHANGE_1 = new Color(0.05f, 0.05f, 0.5f);

    public bool changeColor;
    public bool changeGrey;
    public bool changeMainTexOff;

    public int change;

    /// <summary>
    /// Filled once by Init and never refreshed, so renderers added to the hierarchy afterwards are
    /// not affected.
    /// </summary>
    Renderer[] renders;

    void Start()
    {
        Init();
        ActorAIBase template =  gameObject.GetComponentInParent<ActorAIBase>();
        if (template != null)
        {
            Change(template.resChange);
        }
    }

    public void Init()
    {
        if (renders == null)
        {
            renders = gameObject.GetComponentsInChildren<Renderer>();
        }
    }

    public void Change(int c)
    {
		change = c;

        Init();

        if (changeColor)
        {
            SetColor(change > 0 ? COLOR_CHANGE_1 : COLOR_CHANGE_0);
        }

        if (changeGrey)
        {
            SetGrey(change > 0 ? GREY_CHANGE_1 : GREY_CHANGE_0);
        }

        if (changeMainTexOff)
        {
            Vector2 offset = Vector2.zero;
            // Picks a cell in a 4x4 grid of quarter-size tiles. The division and remainder are
            // integer operations done before the float conversion, so change 6 gives x 1 and y 2,
            // which scales to (0.25, 0.5).
            offset.x = change / 4;
            offset.y = change % 4;
            offset *= 0.25f;
            SetMainTexOffset(offset);
        }
    }

    public void SetMainTexOffset(Vector2 offset)
    {
        if (renders != null)
        {
            foreach (Renderer render in renders)
            {
                // Renderer.material makes a per-renderer copy, so the offset stays local to this
                // actor.
                render.material.SetTextureOffset("_MainTex", offset);
            }
        }
    }

    public void SetGrey(float grey)
    {
        if (renders != null)
        {
            foreach (Renderer render in renders)
            {
                render.material.SetFloat("_IsGray", grey);
            }
        }
    }

    public void SetColor(Color c)
    {
        if (renders != null)
        {
            foreach (Renderer render in renders)
            {
                render.material.SetColor("_TintColor", c);
            }
        }
    }
}
