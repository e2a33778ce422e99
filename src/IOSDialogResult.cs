/// <summary>
/// Dialog outcomes, matching AndroidDialogResult's first five values but without CLOSED.
/// </summary>
public enum IOSDialogResult {
	YES, NO, RATED, REMIND, DECLINED
};
