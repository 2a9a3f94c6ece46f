/*
 * Fills the main-menu Text labels with strings from a per-language XML resource. Awake takes
 * PlayerSave from FileManagerMainMenu and loads the resource named by its Language code. It parses
 * that resource into Localization and calls StartUpdateUI, which writes the Interface strings and
 * the player's stat numbers. TakeTextLocalization serves single lookups from the same document.
 * UpdateLocalization reloads the document after a language change but leaves the labels as they
 * are, so StartUpdateUI has to be called afterwards to show the new language.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Linq;

public class LocalizationMainMenu : MonoBehaviour
{

    public Text TextGoPumpingHero;
    public Text TextName;
    public Text TextParam;
    public Text TextStrength;
    public Text TextIntellect;
    public Text TextCharisma;
    public Text TextAgility;
    public Text TextStrengthStat;
    public Text TextIntellectStat;
    public Text TextAgilityStat;
    public Text TextCharismaStat;
    public Text TextPassingPoints;
    public Text TextButtonStart;
    public Text TextStatsName;
    public Text TextStatsDescription;

    public Text Settings;
    public Text ChangeLanguage;
    public Text OPTIONS;
    public Text CLOSE;

    TextAsset DocLoad;
    public XDocument Localization = new XDocument();

    public FileManagerMainMenu FileManagerMainMenu;
    PlayerSave PlayerSave;

    void Awake()
    {
        PlayerSave = FileManagerMainMenu.PlayerSave;
        // The language code is appended to the resource path, so "EN" loads XML/LocalizationEN; if
        // no such resource exists, Resources.Load returns null and reading DocLoad.text throws.
        DocLoad = (TextAsset)Resources.Load("XML/Localization" + PlayerSave.Language, typeof(TextAsset));
        Localization = XDocument.Parse(DocLoad.text);
        StartUpdateUI();
    }

    public void StartUpdateUI()
    {
        // Each Interface group overwrites the same labels, so with several groups the last one
        // wins. A group that lacks any of these keys throws when .Value is read on the null
        // element.
        foreach (var language in Localization.Elements("Localization"))
        {
            foreach (var itemgroup in language.Elements("Interface"))
            {
                TextGoPumpingHero.text = itemgroup.Element("MainMenuTextGoPumpingHero").Value;
                TextName.text = itemgroup.Element("MainMenuTextName").Value;
                TextParam.text = itemgroup.Element("MainMenuTextParam").Value;
                TextStrength.text = itemgroup.Element("StrengthStat").Value;
                TextIntellect.text = itemgroup.Element("IntellectStat").Value;
                TextCharisma.text = itemgroup.Element("CharismaStat").Value;
                TextAgility.text = itemgroup.Element("AgilityStat").Value;
                // The unspent point count follows the localized caption after a single space, so a
                // caption "X" with 5 points shows "X 5".
                TextPassingPoints.text = itemgroup.Element("MainMenuTextPassingPoints").Value + " " + PlayerSave.PassingPoints;
                TextButtonStart.text = itemgroup.Element("MainMenuTextButtonStart").Value;
                Settings.text = itemgroup.Element("Settings").Value;
                ChangeLanguage.text = itemgroup.Element("ChangeLanguage").Value;
                OPTIONS.text = itemgroup.Element("OPTIONS").Value;
                CLOSE.text = itemgroup.Element("CLOSE").Value;
            }
        }
        // The stat numbers come from PlayerSave rather than the XML, so they are set even when no
        // Interface group exists.
        TextStrengthStat.text = PlayerSave.Strength.ToString();
        TextIntellectStat.text = PlayerSave.Intellect.ToString();
        TextCharismaStat.text = PlayerSave.Charisma.ToString();
        TextAgilityStat.text = PlayerSave.Agility.ToString();

        TextStatsName.text = string.Empty;
        TextStatsDescription.text = string.Empty;
    }

    /// <summary>
    /// Returns the key's value from the last group with the given name, or an empty string when the
    /// document has no such group; a group without the key throws.
    /// </summary>
    public string TakeTextLocalization(string group, string key)
    {
        string text = string.Empty;
        foreach (var game in Localization.Elements("Localization"))
        {
            foreach (var itemgroup in game.Elements(group))
            {
              text = itemgroup.Element(key).Value;
            }
        }
        return text;
    }
    public void UpdateLocalization()
    {
        DocLoad = (TextAsset)Resources.Load("XML/Localization" + PlayerSave.Language, typeof(TextAsset));
        Localization = XDocument.Parse(DocLoad.text);
    }
}
