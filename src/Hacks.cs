/*
 * The hacks a player can switch on before a run, numbered implicitly from 0.
 */
public enum Hacks
{
	BuffedEnemies, InstaDeath, NoHUD, SuperSpeed, BigHeads, SuperSlow, GulliverMode, CatMode
}
