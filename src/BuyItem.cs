/*
 * Loads shop prices and item stats from the shared configuration XML at Start and writes them into
 * UIActiv's shop entries. It then handles shop button actions: each checks coins against a price,
 * changes fields on PlayerSave, refreshes UIActiv texts and persists through PlayerSave's save
 * calls. All collaborators come from FileManager, whose Awake assigns this component's FileManager
 * field. Start therefore depends on that assignment having happened first. The purchase methods in
 * turn depend on Start having filled the price arrays and UI entries.
 */
using UnityEngine;
using System.Xml.Linq;

public class BuyItem : MonoBehaviour
{
    [HideInInspector]
    public FileManager FileManager;
    [HideInInspector]
    private PlayerSave PlayerSave;
    [HideInInspector]
    private UIActiv UIActiv;
    private Localization Localization;
    private Achievements Achievements;

    /// <summary>
    /// Start does not read this from the XML, so BuyAmmo charges whatever value the serialized
    /// field holds.
    /// </summary>
    public int CostAmmo; //Цена за 100 патрон
    /// <summary>
    /// Start fills indices 0 to 5 from Item_0 to Item_5, and ButtonBuyItem and ButtonSellItem index
    /// these arrays directly by ItemNum.
    /// </summary>
    public int[] CostItemBuy = new int[6];     //Массив цен на покупку предметов
    public int[] CostItemSell = new int[6];    //Массив цен на продажу предметов

    /// <summary>
    /// Start fills indices 0 to 10 from Weapons_0 to Weapons_10, and WeaponsBuy also treats a
    /// higher index as a higher-ranked weapon.
    /// </summary>
    public int[] CostWeapons = new int[11];   //Массив оружия

    public int[] CostArmor = new int[6];   //Массив брони

    public int[] CostBag = new int[4]; //Массив сумок 

    /// <summary>
    /// Replaced in Start by the document FileManager parsed, so the empty initial document is only
    /// a placeholder before Start.
    /// </summary>
    public XDocument ConfigurationMeanings = new XDocument();

    #region Конфигурация LOAD/SAVE

    /// <summary>
    /// Unity runs every Awake before any Start for objects present at load, so FileManager has
    /// already parsed its XML and assigned itself here.
    /// </summary>
    void Start() //Конфигурация из XML
    {
        ConfigurationMeanings = FileManager.ConfigurationMeanings; //Получение XML 
        PlayerSave = FileManager.PlayerSave;
        UIActiv = FileManager.UIActiv;
        Localization = FileManager.LocalizationM;
        Achievements = FileManager.Achievements;

        //Цены на покупку/продажу предметов
        foreach (XElement x in ConfigurationMeanings.Elements("Configuration"))
        {
            foreach (XElement config in x.Elements("Cost"))
            {
                foreach (XElement config_item in config.Elements("Item"))
                {
                    // Expects Configuration/Cost/Item/Item_i with CostBuy and CostSell attributes.
                    // If several Item elements exist, the last one's values win. A missing element
                    // or attribute throws, which stops the rest of Start.
                    for (int i = 0; i <= 5; i++)
                    {
                        CostItemBuy[i] = (int)config_item.Element("Item_" + i).Attribute("CostBuy");
                        CostItemSell[i] = (int)config_item.Element("Item_" + i).Attribute("CostSell");
                    }
                }
            }
        }
        //Цены, урон и тд оружия
        foreach (XElement x in ConfigurationMeanings.Elements("Configuration"))
        {
            foreach (XElement config in x.Elements("Cost"))
            {
                foreach (XElement config_weapons in config.Elements("Weapons"))
                {
                    for (int i = 0; i <= 10; i++)
                    {
                        CostWeapons[i] = (int)config_weapons.Element("Weapons_" + i).Attribute("Cost");

                        // Damage and weight go straight to the weapon window together with the
                        // owned flag. WeaponsBuy later reads them back from UIActiv.WeaponItemMas,
                        // not from this XML.
                        UIActiv.UpdateWeaponWindow(i, CostWeapons[i], (int)config_weapons.Element("Weapons_" + i).Attribute("Damage"),
                        (int)config_weapons.Element("Weapons_" + i).Attribute("Weight"), PlayerSave.WeaponsMas[i]);
                    }
                }
            }
        }
        // Called once, after all 11 weapon windows are filled.
        UIActiv.UpdateTextStatWeapon();
        //Цены, броня, и вес, и тд брони
        foreach (XElement x in ConfigurationMeanings.Elements("Configuration"))
        {
            foreach (XElement config in x.Elements("Cost"))
            {
                foreach (XElement config_armor in config.Elements("Armor"))
                {
                    for (int i = 0; i <= 5; i++)
                    {
                        CostArmor[i] = (int)config_armor.Element("Armor_" + i).Attribute("Cost");
                        // The button caption is the localized BuyCostItem text, then " $", then
                        // the price; a cost of 250 ends the caption with " $250".
                        UIActiv.ArmorItemMas[i].TextButton.text = Localization.TakeTextLocalization("Interface", "BuyCostItem") + " $" + CostArmor[i];
                        // ArmorsBuy reads the armor value and weight capacity back from this UI
                        // entry.
                        UIActiv.ArmorItemMas[i].ItemArmor = (int)config_armor.Element("Armor_" + i).Attribute("Armor");
                        UIActiv.ArmorItemMas[i].MaxWeight = (int)config_armor.Element("Armor_" + i).Attribute("MaxWeight");
                        if (PlayerSave.ArmorMas[i])
                        {
                            UIActiv.ArmorItemMas[i].IconСonfirmation.gameObject.SetActive(true);
                        }
                    }
                }
            }
        }
        //Цены, броня, и вес, и тд сумки
        foreach (XElement x in ConfigurationMeanings.Elements("Configuration"))
        {
            foreach (XElement config in x.Elements("Cost"))
            {
                foreach (XElement config_bag in config.Elements("Bag"))
                {
                    for (int i = 0; i <= 3; i++)
                    {
                        // Only cost and weight capacity are read for bags; BagBuy takes MaxWeight
                        // from this UI entry.
                        CostBag[i] = (int)config_bag.Element("Bag_" + i).Attribute("Cost");
                        UIActiv.BagItemMas[i].TextButton.text = Localization.TakeTextLocalization("Interface", "BuyCostItem") + " $" + CostBag[i];
                        UIActiv.BagItemMas[i].MaxWeight = (int)config_bag.Element("Bag_" + i).Attribute("MaxWeight");
                    }
                }
            }
        }


    }
    #endregion

    /// <summary>
    /// Each item counts as weight 1, and weight must be strictly below the limit. With
    /// CurrentWeight 9 and MaxWeight 10, a buy is allowed and sets weight to 10, and the next buy
    /// is refused. With Coins 100 and a price of 30, coins drop to 70.
    /// </summary>
    public void ButtonBuyItem(int ItemNum) //Функция для покупки предметов в магазине
    {
        if ((PlayerSave.Coins - CostItemBuy[ItemNum]) >= 0 && PlayerSave.CurrentWeight < PlayerSave.MaxWeight) //Если монет хватает на покупку
        {
            PlayerSave.ItemMas[ItemNum]++; //Колличество предметов +1
            PlayerSave.Coins -= CostItemBuy[ItemNum]; //-Монетки
            PlayerSave.CurrentWeight++;

            // The UI is refreshed before the new values are saved.
            UIActiv.ShopItemMas[ItemNum].CountItem.text = PlayerSave.ItemMas[ItemNum].ToString(); //Текстовое отображение колличества предметов
            UIActiv.TextCoinsUpdateUI(); //Обновление монет
            UIActiv.TextWeightUpdateUI();
            PlayerSave.SaveCurrentWeight();
            PlayerSave.SaveCoins(); //Сохранение монет в файл
            PlayerSave.SaveItemMas(); //Сохранение кол-ва предметов
        }
    }
    /// <summary>
    /// Selling needs at least one item. It adds the sell price to both Coins and TotalEarnedCoins
    /// and frees one unit of weight.
    /// </summary>
    public void ButtonSellItem(int ItemNum) //Функция для продажи предметов в магазине
    {
        if (PlayerSave.ItemMas[ItemNum] > 0)
        {
            PlayerSave.ItemMas[ItemNum]--;
            PlayerSave.Coins += CostItemSell[ItemNum];
            PlayerSave.TotalEarnedCoins += CostItemSell[ItemNum];
            PlayerSave.CurrentWeight--;

            UIActiv.ShopItemMas[ItemNum].CountItem.text = PlayerSave.ItemMas[ItemNum].ToString();
            UIActiv.TextCoinsUpdateUI();
            UIActiv.TextWeightUpdateUI();
            // Runs after TotalEarnedCoins has been raised, so the achievement check sees the new
            // total.
            Achievements.GetAchievementCollectedCoins();

            PlayerSave.SaveTotalEarnedCoins();
            PlayerSave.SaveCurrentWeight();
            PlayerSave.SaveCoins();
            PlayerSave.SaveItemMas();
        }

    }
    /// <summary>
    /// Each purchase adds a fixed 100 ammo and does not change weight.
    /// </summary>
    public void BuyAmmo() //Покупка 100 патрон
    {
        if ((PlayerSave.Coins - CostAmmo) >= 0) //Если монет хватает на покупку
        {
            PlayerSave.Coins -= CostAmmo;
            PlayerSave.Ammo += 100;
            UIActiv.TextCoinsUpdateUI();
            UIActiv.TextAmmoUpdateUI();
            PlayerSave.SaveCoins();
            PlayerSave.SaveAmmo();
        }
    }
    //Оружие
    public void WeaponsBuy(int WeaponNum) //Покупка оружия
    {
        if ((PlayerSave.Coins - CostWeapons[WeaponNum]) >= 0) //Если монет хватает на покупку
        {
            int CurrentWeapon = -1; //Текущее оружие
            // After the loop, CurrentWeapon is the highest owned index, or -1 if nothing is owned.
            for (int i = 0; i < PlayerSave.WeaponsMas.Length; i++)
            {
                if (PlayerSave.WeaponsMas[i] == true)
                {
                    CurrentWeapon = i;
                }
            }

            // Only a weapon at or above the highest owned index replaces Damage and swaps carried
            // weight. Owning 0 and 3 and buying 5 gives weight - w3 + w5 and damage d5. Buying 2
            // instead only spends coins and marks it owned.
            if (WeaponNum >= CurrentWeapon) //Если оружие выбранное с магазина равно Текущему или больше
            {
                PlayerSave.Damage = UIActiv.WeaponItemMas[WeaponNum].DamageItem; //Буст Урона
                PlayerSave.SaveDamage();
                // With no weapon owned there is no previous weight to subtract.
                if (CurrentWeapon != -1)
                {
                    PlayerSave.CurrentWeight -= UIActiv.WeaponItemMas[CurrentWeapon].ItemWeight; // Вес пистолет - вес нóжа
                    PlayerSave.CurrentWeight += UIActiv.WeaponItemMas[WeaponNum].ItemWeight; // Вес нóжа
                    PlayerSave.SaveCurrentWeight();
                }
                else
                {
                    PlayerSave.CurrentWeight += UIActiv.WeaponItemMas[WeaponNum].ItemWeight;
                    PlayerSave.SaveCurrentWeight();
                }
            }
            // Coins are spent and ownership is set whether or not the stats changed above.
            PlayerSave.Coins -= CostWeapons[WeaponNum];
            PlayerSave.WeaponsMas[WeaponNum] = true;

            UIActiv.WeaponItemMas[WeaponNum].IconСonfirmation.gameObject.SetActive(true); //Обновление иконки, куплено
            UIActiv.WeaponItemMas[WeaponNum].ButtonBuy.gameObject.SetActive(false); //Обновление кнопки, куплено

            UIActiv.TextCoinsUpdateUI();
            UIActiv.TextWeightUpdateUI();
            UIActiv.UpdateTextStatWeapon();
            PlayerSave.SaveCoins();
            PlayerSave.SaveWeaponsMas();
        }
    }
    //Броня
    public void ArmorsBuy(int ArmorsNum) //Покупка брони
    {
        // Follows the same ranking as WeaponsBuy, but armor sets the Armor stat and shifts weight
        // capacity (MaxWeight) instead of carried weight.
        if ((PlayerSave.Coins - CostArmor[ArmorsNum]) >= 0) //Если монет хватает на покупку
        {
            int CurrentArmor = -1; //Текущее броня
            for (int i = 0; i < PlayerSave.ArmorMas.Length; i++)
            {
                if (PlayerSave.ArmorMas[i] == true)
                {
                    CurrentArmor = i;
                }
            }

            // Owning armor 1 and buying 4 gives MaxWeight - m1 + m4, and Armor becomes armor 4's
            // value.
            if (ArmorsNum >= CurrentArmor) //Если броня выбранное с магазина равно Текущему,
            {
                PlayerSave.Armor = UIActiv.ArmorItemMas[ArmorsNum].ItemArmor;
                PlayerSave.SaveArmor();

                if (CurrentArmor != -1)
                {
                    PlayerSave.MaxWeight -= UIActiv.ArmorItemMas[CurrentArmor].MaxWeight; // Вес куртка голубая - вес оранж
                    PlayerSave.MaxWeight += UIActiv.ArmorItemMas[ArmorsNum].MaxWeight; // Вес оранж
                    PlayerSave.SaveMaxWeight();
                }
                else
                {
                    PlayerSave.MaxWeight += UIActiv.ArmorItemMas[ArmorsNum].MaxWeight;
                    PlayerSave.SaveMaxWeight();
                }
            }
            PlayerSave.Coins -= CostArmor[ArmorsNum];
            PlayerSave.ArmorMas[ArmorsNum] = true;

            UIActiv.ArmorItemMas[ArmorsNum].IconСonfirmation.gameObject.SetActive(true); //Обновление иконки, куплено
            UIActiv.ArmorItemMas[ArmorsNum].ButtonBuy.gameObject.SetActive(false); //Обновление кнопки, куплено

            UIActiv.TextCoinsUpdateUI();
            UIActiv.TextWeightUpdateUI();
            UIActiv.UpdateTextStatArmor();
            PlayerSave.SaveCoins();
            PlayerSave.SaveArmorMas();
        }
    }
    //Сумка
    public void BagBuy(int BagNum) //Покупка сумок
    {
        // Bags use the same highest-owned ranking but only shift MaxWeight; there is no combat
        // stat.
        if ((PlayerSave.Coins - CostBag[BagNum]) >= 0) //Если монет хватает на покупку
        {
            int CurrentBag = -1; //Текущео сумка
            for (int i = 0; i < PlayerSave.BagMas.Length; i++)
            {
                if (PlayerSave.BagMas[i] == true)
                {
                    CurrentBag = i;
                }
            }

            // Owning bag 2 and buying 3 gives MaxWeight - b2 + b3; buying a lower bag changes
            // capacity not at all.
            if (BagNum >= CurrentBag) //Если Сумка выбранная с магазина равно Текущей
            {
                if (CurrentBag != -1)
                {
                    PlayerSave.MaxWeight -= UIActiv.BagItemMas[CurrentBag].MaxWeight; // Вес Сумка большая - вес средняя
                    PlayerSave.MaxWeight += UIActiv.BagItemMas[BagNum].MaxWeight; // Вес средняя
                    PlayerSave.SaveMaxWeight();
                }
                else
                {
                    PlayerSave.MaxWeight += UIActiv.BagItemMas[BagNum].MaxWeight;
                    PlayerSave.SaveMaxWeight();
                }
            }

            PlayerSave.Coins -= CostBag[BagNum];
            PlayerSave.BagMas[BagNum] = true;

            UIActiv.BagItemMas[BagNum].IconСonfirmation.gameObject.SetActive(true); //Обновление иконки, куплено
            UIActiv.BagItemMas[BagNum].ButtonBuy.gameObject.SetActive(false); //Обновление кнопки, куплено

            UIActiv.TextCoinsUpdateUI();
            UIActiv.TextWeightUpdateUI();
            UIActiv.UpdateTextStatBag();
            PlayerSave.SaveCoins();
            PlayerSave.SaveBagMas();
        }
    }

}
