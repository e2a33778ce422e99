/*
 * The levels in the order they are played, numbered implicitly from 0.
 */
public enum Levels
{
	Courtyard, Mountain, Falls, Citadel
}
