/// <summary>
/// Actions a menu button can trigger, numbered implicitly in listed order, starting with Back at 0.
/// </summary>
public enum ButtonAction
{
	 Back, openOptions,openCharacters,openHacks,openArmory, openLevelSelect, toggleSound, toggleHands, openCredits, CHARswitchCharacter, CHARupgradeCharacter,CHARscrollSkills,WEPopenInspector, WEPcloseInspector, WEPupgradeWeapon,WEPequipWeapon,WEPconfirmEquip,WEPscrollWeapons
}
