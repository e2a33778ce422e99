/*
 * The direction of a swipe across a menu that cycles.
 */
public enum SwipeDirection
{
	Left, Right
}
