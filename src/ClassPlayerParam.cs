/*
 * Wraps TypeParam, which names the four hero stats, in a static class.
 */
using UnityEngine;

public static class ClassPlayerParam
{
    public enum TypeParam
    {
        Strength,
        Agility,
        Intellect,
        Charisma
    }
}
