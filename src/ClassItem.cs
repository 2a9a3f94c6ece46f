/*
 * Wraps TypeItem, the item kinds that UseItem switches on, in a static class.
 */
using UnityEngine;

public static class ClassItem
{
    public enum TypeItem
    {
        Meat,
        Water,
        Conserve,
        Beer,
        MedicineChest,
        Injection
    }
}
