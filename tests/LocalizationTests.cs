/*
 * Checks that each of the six localization XML files under Resources/XML has a non-empty value for
 * every entry the test lists. Entries are built as (group, key, attribute) triples: the fixed
 * Interface keys, location names, numbered item, weapon, armor and bag names and descriptions, the
 * 99 IDs, and event keys taken from EventList.xml. Read resolves one triple to text, and any text
 * that is null or empty counts as missing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

public class LocalizationTests
{
    /// <summary>The Interface keys that src/*.cs reads as text.</summary>
    private static readonly string[] Interface =
    {
        "MainMenuTextGoPumpingHero", "MainMenuTextName", "MainMenuTextParam", "MainMenuTextPassingPoints", "MainMenuTextButtonStart",
        "StrengthStat", "IntellectStat", "CharismaStat", "AgilityStat", "StrengthStatDescription", "IntellectStatDescription",
        "CharismaStatDescription", "AgilityStatDescription", "Settings", "ChangeLanguage", "OPTIONS", "CLOSE", "MusicActiv",
        "MusicDeactivation", "SoundActiv", "SoundDeactivation", "InventoryItemButton", "DayText", "Coins", "EXP", "MaxWeight", "ADS",
        "BuyCostItem", "SellCostItem", "TextDaysLived", "TextButtonMenu", "TextStatWeapon", "TextDamage", "TextWeight",
        "TextStartWeapon", "TextStatBag", "TextStatArmor", "InfectionPlayerStatWindow", "WeightPlayerStatWindow",
        "HungerPlayerStatWindow", "ThirstPlayerStatWindow", "DaysLivedPlayerStatWindow", "LvLPlayerStatWindow", "STR", "AGI", "INT",
        "CHA", "StatSTR", "StatAGI", "StatINT", "StatCHA", "PlayerStats", "INVENTORY", "SCORE", "MAP", "FRACTIONS", "Consumables",
        "Begging", "BuyWeapons", "BuyClothes", "BuyBag", "AMMUNITION", "AmmunitionDescription", "SURVIVE",
    };

    [Fact]
    public void EachLanguageFileHoldsEveryNameTheCodeReads()
    {
        string folder = Path.Combine(AppContext.BaseDirectory, "Resources", "XML");
        // A null attribute means the element's own text is checked rather than one of its
        // attributes.
        List<(string Group, string Key, string Attribute)> names = Interface.Select(key => ("Interface", key, (string)null)).ToList();
        for (int i = 0; i <= 5; i++)
        {
            // Each location is checked twice: once for its element text and once for its Name
            // attribute.
            names.Add(("Interface", "LocationName_" + i, null));
            names.Add(("Interface", "LocationName_" + i, "Name"));
        }
        // Each tuple gives an ID prefix, the last ID (inclusive) and whether a Description is
        // required, so WeaponID_ adds 11 names, 0 to 10, and no descriptions.
        foreach (var (item, last, described) in new[] { ("ItemID_", 5, true), ("WeaponID_", 10, false), ("ArmorID_", 5, true), ("BagID_", 3, true) })
        {
            for (int i = 0; i <= last; i++)
            {
                names.Add(("Item", item + i, "Name"));
                if (described) names.Add(("Item", item + i, "Description"));
            }
        }
        foreach (string nothing in new[] { "WeaponID_99", "ArmorID_99", "BagID_99" })
        {
            names.Add(("Item", nothing, "Name"));
            // For WeaponID_99 the second entry has a null attribute, so the element's text is
            // checked instead of a Description.
            names.Add(("Item", nothing, nothing == "WeaponID_99" ? null : "Description"));
        }
        // Keys come from attribute values, not names. An attribute named WinResponse_2 with value
        // 7 adds Event/EventID_7. Names such as Choice_10 do not match, because the pattern allows
        // exactly one digit.
        names.AddRange(XDocument.Load(Path.Combine(folder, "EventList.xml")).Descendants().SelectMany(e => e.Attributes())
            .Where(a => Regex.IsMatch(a.Name.LocalName, @"^(WinResponse|LoseResponse|EndedEventDescription)$|^(WinResponse|LoseResponse|Choice)_\d$"))
            .Select(a => ("Event", "EventID_" + a.Value, (string)null)));

        foreach (string language in new[] { "EN", "RU", "FR", "GN", "ES", "PR" })
        {
            XElement file = XDocument.Load(Path.Combine(folder, "Localization" + language + ".xml")).Element("Localization");
            // Distinct merges repeats, for example an event ID used by several attributes, so each
            // gap is listed only once per language in the failure message.
            string[] missing = names.Where(n => string.IsNullOrEmpty(Read(file, n.Group, n.Key, n.Attribute)))
                .Select(n => language + ": " + n.Group + "/" + n.Key + " " + n.Attribute).Distinct().ToArray();
            Assert.Empty(missing);
        }
    }

    private static string Read(XElement file, string group, string key, string attribute)
    {
        XElement element = file?.Element(group)?.Element(key);
        // A missing group, key or attribute gives null, which the caller treats as missing.
        return attribute == null ? element?.Value : (string)element?.Attribute(attribute);
    }
}
