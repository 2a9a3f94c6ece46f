/*
 * Wraps TypeEventAchieve in a static class; its members name kill, cache and encounter event
 * kinds.
 */
using UnityEngine;

public static class ClassTypeEventAchieve
{
    public enum TypeEventAchieve
    {
        KillZombies,
        KillButcher,
        KillInfectedFlockCrows,
        KillInfectedDog,
        KillInfectedSoldier,
        KillInfectedDoctor,
        KillKliKli,
        FindCache,
        CasualEncounter
    }
}
