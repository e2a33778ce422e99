/*
 * A TimedDestructor under another name, adding no state or behaviour.
 */
using UnityEngine;

public class Invisibility : TimedDestructor
{
	public Invisibility()
	{
		
	}
}
