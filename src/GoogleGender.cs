/// <summary>
/// Explicitly numbered values: Female is 0, Male is 1 and Unknown is 2.
/// </summary>
public enum GoogleGender {
	Unknown=2, Male=1, Female=0
}
