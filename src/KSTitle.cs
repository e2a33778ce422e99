/*
 * Title screen menu whose Load and Unload overrides do nothing.
 */
using UnityEngine;

public class KSTitle : KSMenu {
	
	public override void Load()
	{
	}
	public override void Unload()
	{
	}
}
