/*
 * Takes the localization XDocument from FileManager in Start and writes names, descriptions and
 * button captions into inventory, shop and map UI slots set in the Inspector. TakeTextLocalization
 * returns single strings to other scripts; BuyItem uses it for price captions.
 * LanguageSwitchingUpdate refreshes UIActiv's stat texts and then reruns the local refreshes
 * against the document this component currently holds.
 */
using System.Xml.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Localization : MonoBehaviour
{
    [HideInInspector]
    public FileManager FileManager;
    [HideInInspector]
    public PlayerSave PlayerSave;
    [HideInInspector]
    private UIActiv UIActiv;

    /// <summary>
    /// ShopItemMas is filled in the same loop, bounded by this array's length, so it must be at
    /// least as long.
    /// </summary>
    public InventoryItem[] InventoryItemMas = new InventoryItem[6]; //Текст в инвентаре: Кол-во патрон, Нож
    public InventoryItem[] WeaponItemMas = new InventoryItem[11]; //Текст в магазине

    public InventoryItem[] ArmorItemMas = new InventoryItem[6]; //Текст в магазине броня

    public InventoryItem[] ShopItemMas = new InventoryItem[6]; //Текст в магазине 

    public InventoryItem[] BagItemMas = new InventoryItem[4]; //Текст в магазине сумки

    public LocationStats[] LocationMas = new LocationStats[6]; //Текст название локаций и на кнопке

    public XDocument LocalizationXML = new XDocument();  //Локализация

    void Start()
    {
        // FileManager has assigned itself here during its Awake, which runs before this Start.
        LocalizationXML = FileManager.Localization; //Получение XML Локализации
        PlayerSave = FileManager.PlayerSave;
        UIActiv = FileManager.UIActiv;

        UpdateUITextLocalizationInventoryItem();
        UpdateUITextLocalizationWeaponItem();
        UpdateUITextLocalizationArmorItem();
        UpdateUITextLocalizationBagItem();
        UpdateUITextLocalizationMap();
    }
    //Обновление текста в инвентаре и в магазине
    public void UpdateUITextLocalizationInventoryItem()
    {
        #region Обновление InventoryItem
        foreach (XElement x in LocalizationXML.Elements("Localization"))
        {
            foreach (XElement config in x.Elements("Item"))
            {
                // Expects Localization/Item/ItemID_i with Name and Description attributes; slot i
                // in both the inventory and the shop gets the same text.
                for (int i = 0; i < InventoryItemMas.Length; i++)
                {
                    InventoryItemMas[i].NameItem.text = (string)config.Element("ItemID_" + i).Attribute("Name");
                    InventoryItemMas[i].DescriptionItem.text = (string)config.Element("ItemID_" + i).Attribute("Description");

                    ShopItemMas[i].NameItem.text = (string)config.Element("ItemID_" + i).Attribute("Name");
                    ShopItemMas[i].DescriptionItem.text = (string)config.Element("ItemID_" + i).Attribute("Description");
                }
            }
            foreach (XElement config in x.Elements("Interface"))
            {
                // Every inventory button gets the one InventoryItemButton caption.
                for (int i = 0; i < InventoryItemMas.Length; i++)
                {
                    InventoryItemMas[i].TextButton.text = config.Element("InventoryItemButton").Value;
                }
            }
        }
        #endregion
    }

    public void UpdateUITextLocalizationWeaponItem()
    {
        #region Обновление WeaponItem
        foreach (XElement x in LocalizationXML.Elements("Localization"))
        {
            foreach (XElement config in x.Elements("Item"))
            {
                for (int i = 0; i < WeaponItemMas.Length; i++)
                {
                    WeaponItemMas[i].NameItem.text = (string)config.Element("WeaponID_" + i).Attribute("Name");
                }
            }
        }
        #endregion
    }

    public void UpdateUITextLocalizationArmorItem()
    {
        #region Обновление ArmorItem
        foreach (XElement x in LocalizationXML.Elements("Localization"))
        {
            foreach (XElement config in x.Elements("Item"))
            {
                for (int i = 0; i < ArmorItemMas.Length; i++)
                {
                    ArmorItemMas[i].NameItem.text = (string)config.Element("ArmorID_" + i).Attribute("Name");
                    ArmorItemMas[i].DescriptionItem.text = (string)config.Element("ArmorID_" + i).Attribute("Description");
                }
            }
        }
        #endregion
    }

    public void UpdateUITextLocalizationBagItem()
    {
        #region Обновление BagItem
        foreach (XElement x in LocalizationXML.Elements("Localization"))
        {
            foreach (XElement config in x.Elements("Item"))
            {
                for (int i = 0; i < BagItemMas.Length; i++)
                {
                    BagItemMas[i].NameItem.text = (string)config.Element("BagID_" + i).Attribute("Name");
                    BagItemMas[i].DescriptionItem.text = (string)config.Element("BagID_" + i).Attribute("Description");
                }
            }
        }
        #endregion
    }

    public void UpdateUITextLocalizationMap()
    {
        #region Обновление текста в Карте
        foreach (XElement x in LocalizationXML.Elements("Localization"))
        {
            foreach (XElement config in x.Elements("Interface"))
            {
                for (int i = 0; i < LocationMas.Length; i++)
                {
                    // Reads element text, so LocationName_0 to LocationName_5 must exist under
                    // Interface; a missing one throws.
                    LocationMas[i].TextLocationName.text = config.Element("LocationName_" + i).Value;
                }
            }
            foreach (XElement config in x.Elements("Interface"))
            {
                for (int i = 0; i < LocationMas.Length; i++)
                {
                    // Location buttons reuse the inventory button caption.
                    LocationMas[i].TextButton.text = config.Element("InventoryItemButton").Value;
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// If several group elements match, the last one wins; if none exist, the result is the empty
    /// string. A present group without the key throws.
    /// </summary>
    public string TakeTextLocalization(string group, string key) //Получение текста из XML
    {
        string Data = string.Empty;
        foreach (XElement x in LocalizationXML.Elements("Localization"))
        {
            foreach (XElement config in x.Elements(group))
            {
                Data = config.Element(key).Value;
            }
        }
        return Data;
    }

    /// <summary>
    /// Casting a missing attribute to string gives null, so this overload can return null where the
    /// other returns text.
    /// </summary>
    public string TakeTextLocalization(string group, string key, string attribute) //Получение атрибута из XML
    {
        string Data = string.Empty;
        foreach (XElement x in LocalizationXML.Elements("Localization"))
        {
            foreach (XElement config in x.Elements(group))
            {
                Data = (string)config.Element(key).Attribute(attribute);
            }
        }
        return Data;
    }
    /// <summary>
    /// UIActiv's stat texts are refreshed before this component's own slot texts.
    /// </summary>
    public void LanguageSwitchingUpdate()
    {
        UIActiv.UpdateTextStatWeapon();
        UIActiv.UpdateTextStatBag();
        UIActiv.UpdateTextStatArmor();
        UIActiv.UpdateTextLocationName();
        UpdateUITextLocalizationInventoryItem();
        UpdateUITextLocalizationWeaponItem();
        UpdateUITextLocalizationArmorItem();
        UpdateUITextLocalizationBagItem();
        UpdateUITextLocalizationBagItem();
        UpdateUITextLocalizationMap();
    }
}
