/*
 * The sounds of the main menu, played by MenuSoundManager.
 */
public enum menuSound
{
	none, Back, Forward, Chains, Steam, Horns, Flap1, Flap2, Flap3, Flap4, Gold, PageTurn
}
