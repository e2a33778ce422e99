/*
 * Numbers the four player types explicitly, from 0 to 3.
 */
using UnityEngine;

public enum Characters
{
	UltraCircuit = 0,
	Dozer = 1,
	Bolts = 2,
	TripleA = 3
}
