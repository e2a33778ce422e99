/*
 * The pickups that the RAD spawner drops.
 */
public enum PlayerPickUps
{
	HealthPack, SpeedBoost, ElectricalField, Nuke
}
