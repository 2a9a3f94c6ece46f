/*
 * Wraps EventType in a static class, and callers import it with using static.
 */
using UnityEngine;

public static class ClassEventType
{
    public enum EventType
    {
        SimpleEvent,
        LatentEvent,
        OpenEndedEvent,
        Сombat
    }
}
