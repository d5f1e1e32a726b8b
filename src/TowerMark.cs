using UnityEngine;

/// <summary>
/// A tower slot where a hero is placed; point is where the hero stands guard, recommendHeroType
/// the kind of hero the slot suggests.
/// </summary>
public class TowerMark : InstanceMark
{
    public Transform point;
    public EmRecommendHeroType recommendHeroType;
}
