/*
 * Two string constants, kept in one place so every caller spells each name the same way.
 */
using UnityEngine;

public class PlayerPreferEntries
{
	public const string hasEnteredClub = "HasEnteredClub";
	public const string hasBattleFailed = "HasBattleFailed";
}
