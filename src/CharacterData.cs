/*
 * Holds a character's name and four integer stat arrays set in the Inspector; it has no behaviour
 * of its own.
 */
using UnityEngine;

public class CharacterData : MonoBehaviour
{
	public string characterName;
	public int[] attackStrengthValues;
	public int[] defenseScoreValues;
	public int[] overClockValues;
	public int[] AOEValues;

}
