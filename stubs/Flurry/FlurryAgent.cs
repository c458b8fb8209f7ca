// Stand-in for the Flurry analytics agent: the service is not reached; an event is printed.
using System;

public class FlurryAgent
{
    public static readonly FlurryAgent Instance = new FlurryAgent();

    public void logEvent(string eventId)
    {
        Console.WriteLine("Flurry " + eventId);
    }
}
