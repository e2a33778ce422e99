/// <summary>
/// Two placement choices: TOP is 0 and BOTTOM is 1.
/// </summary>
public enum iAdGravity {
	TOP, BOTTOM
};
