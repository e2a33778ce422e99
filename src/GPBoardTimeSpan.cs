/// <summary>
/// Board time windows: daily is 0, weekly is 1 and all time is 2.
/// </summary>
public enum GPBoardTimeSpan {
		TIME_SPAN_DAILY = 0,
		TIME_SPAN_WEEKLY = 1,
		TIME_SPAN_ALL_TIME = 2
};
