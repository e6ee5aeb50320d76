namespace AerServ
{
    /// <summary>
    /// Represents a callback which receives AerServ plugin events.
    /// </summary>
    /// <param name="eventType">A number which describes the reason for the event.</param>
    /// <param name="args">A string containing further information about the event.</param>
    public delegate void OnAerServEvent(int eventType, string args);
}
