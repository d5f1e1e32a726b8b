/*
 * An HpSlider subclass with no members of its own.
 */
using UnityEngine;

public class EndMarkSlider : HpSlider
{
    
}
