/*
 * Base menu screen: a menu type plus Load, Unload and Cycle hooks that do nothing unless
 * overridden.
 */
using UnityEngine;

public class KSMenu : MonoBehaviour {
	
	public MenuState menuType;
	
	public virtual void Load() {
	}
	
	public virtual void Unload() {
	}
	
	public virtual void Cycle(SwipeDirection direction)
	{
	}
}
