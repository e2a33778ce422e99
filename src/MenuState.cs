/*
 * The screens of the main menu.
 */
public enum MenuState
{
	Title, Options, Credits, Characters, Weapons, Hacks, Levels, Store, Menu
}
