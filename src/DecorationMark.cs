/*
 * Decoration marker whose render queue is 2000 + layer*100 + depth, so layer 2 with depth 5 gives
 * 2205.
 */
using UnityEngine;

[ExecuteInEditMode]
public class DecorationMark : InstanceMark
{
    public int layer = 0;
    public int depth = 0;


    public void SetRenderQueue()
    {
        SetRenderQueue(DEFAULT_RENDER_QUEUE + layer * 100 + depth);
    }
}
