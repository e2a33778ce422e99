/// <summary>
/// Menu sections: General, Characters and Weapons, numbered implicitly from 0.
/// </summary>
public enum MenuObject
{
	General,Characters,Weapons
}
