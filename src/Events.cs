/// <summary>
/// Callback shapes for events: one takes no arguments, the other takes a CEvent.
/// </summary>
public delegate void EventHandlerFunction();
public delegate void DataEventHandlerFunction(CEvent e);
