/*
 * The nine weapons, numbered implicitly from 0; the number indexes the weapon prefab lists.
 */
public enum Weapons
{
	BallAndChain, BattleAxe, FlabbyBass, Americannon, HandCatapult, JavelinBow, LongSword, MagicWand, RobotArm
}
