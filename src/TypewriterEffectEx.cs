/*
 * Typewriter that restarts only through BeginEffect, not on enable.
 */
using UnityEngine;

public class TypewriterEffectEx : TypewriterEffect {
    void OnEnable()
    {
    }

    public void BeginEffect()
    {
        ResetToBeginning();
    }
}
