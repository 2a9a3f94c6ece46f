/*
 * Drives the in-game HUD and menu windows of a survival game, and applies every change to the
 * player's health, hunger, thirst, infection, experience and stats. It does not own any data:
 * Start pulls shared references to SceneStats, PlayerSave, Localization, BuyItem, SoundManager,
 * ADS and Achievements from the FileManager. Every stat change writes to PlayerSave first, clamps
 * where needed, then calls the matching Text…UpdateUI method so the panel shows the new value. The
 * window methods are meant for button clicks and all follow one pattern: close every window,
 * refresh the data the target window shows, then activate it. Localized strings come from
 * Localization, either by key lookup or by reading its XML directly.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Xml.Linq;
using UnityEngine.SocialPlatforms;

public class UIActiv : MonoBehaviour
{
    /// <summary>
    /// Scene references set in the Inspector; CloseAllWindows toggles all of these except
    /// PlayerStartWindow's siblings PlayerDeadWindow, which it never touches, so the death screen
    /// stays up once shown.
    /// </summary>
    public GameObject PlayerStartWindow; 
    public GameObject InventoryWindow; 
    public GameObject ShopWindow; 
    public GameObject MapWindow;  
    public GameObject OptionsWindow; 
    public GameObject EventLogWindow;
    public GameObject ArmorWindow; 
    public GameObject BagWindow; 
    public GameObject WeaponsWindow; 
    public GameObject FractionsWindow; 
    public GameObject AllShopWindow;
    public GameObject PlayerDeadWindow; 
    public GameObject ButtonEventLogWindow; 
    
    public Slider SliderHP, SliderWeight, SliderHunger, SliderThirst;
    public Text TextHP, TextWeight, TextHunger, TextThirst;
    public Text TextStrength, TextAgility, TextIntellect, TextCharisma;
    public Text TextLvL, TextName, TextInfection,TextDay;

    public Text ButtonMusic, ButtonSound;
    public Text TextPlayerName,TextAmmo ,TextCoins, TextEXP;
    public Text ButtonBayAmmo, TextPassingPoints;
    /// <summary>
    /// One raise button per attribute; DisplayButtonUp addresses indexes 0 to 3, so the array needs
    /// at least four entries.
    /// </summary>
    public Button[] ButtonUp = new Button[4];

    public Text InfectionPlayerStatWindow, WeightPlayerStatWindow, HungerPlayerStatWindow, ThirstPlayerStatWindow, DaysLivedPlayerStatWindow, LvLPlayerStatWindow;
    public Text STR, AGI, INT, CHA, StatSTR, StatAGI, StatINT, StatCHA;
    public Text PlayerStats, INVENTORY, SCORE, MAP, FRACTIONS, OPTIONS;
    public Text Consumables, Begging, BuyWeapons, BuyClothes, BuyBag, AMMUNITION;
    public Text AmmunitionDescription, Settings, ChangeLanguage, SURVIVE;
    public Text TextDaysLived, TextButtonMenu, TextDaysLivedCount;
    public Text TextStatWeapon, TextStatBag, TextStatArmor, TextLocationName;
    public Text TextPanelHP, TextPanelInfection, TextPanelWeight, TextPanelHunger, TextPanelThirst, TextPanelEXP;

    public LocationStats[] LocationStatsButton;
    /// <summary>
    /// Sizes here are only defaults; the Inspector can replace them, and the loops below rely on
    /// the counts they hard-code or on matching PlayerSave array lengths.
    /// </summary>
    public InventoryItem[] InventoryItemMas = new InventoryItem[6];
    public InventoryItem[] WeaponItemMas = new InventoryItem[11];
    public InventoryItem[] ShopItemMas = new InventoryItem[6];
    public InventoryItem[] ArmorItemMas = new InventoryItem[6];
    public InventoryItem[] BagItemMas = new InventoryItem[4];

    public FileManager FileManager;

    SceneStats SceneStats;
    PlayerSave PlayerSave;
    Localization Localization;
    BuyItem BuyItem;
    ADS ADS;
    Achievements Achievements;
    public SoundManager SoundManager;


    
    // Start is called before the first frame update
    void Start()
    {
        SceneStats = FileManager.SceneStats;
        PlayerSave = FileManager.PlayerSave;
        Localization = FileManager.LocalizationM;
        BuyItem = FileManager.BuyItem;
        SoundManager = FileManager.SoundManager;
        ADS = FileManager.ADS;
        Achievements = FileManager.Achievements;


        // MaxEXP is derived from the current level rather than loaded, so it always matches
        // SceneStats' level table when the scene starts.
        PlayerSave.MaxEXP = SceneStats.DefinitionMaxExperience(PlayerSave.PlayerLvL);
        TextPlayerName.text = PlayerSave.PlayerName;
        TextHPUpdateUI();
        TextAmmoUpdateUI();
        TextCoinsUpdateUI();
        TextInfectionUpdateUI();
        TextHungerUpdateUI();
        TextThirstUpdateUI();
        TextWeightUpdateUI();
        StartUpdateArmorAndBag();
        UpdateDeadWindow();
        TextEXPUpdateUI();
        StartSoundActiv();
        StartMusicActiv();
        UpdateTextStatWeapon();
        UpdateTextStatBag();
        UpdateTextStatArmor();
        UpdateTextLocationName();

        StartUpdateUI();
    }

    /// <summary>
    /// Hides every menu window so at most one is open after any *Activ method; PlayerDeadWindow is
    /// left as it is.
    /// </summary>
    public void CloseAllWindows()
    {
        PlayerStartWindow.SetActive(false);
        InventoryWindow.SetActive(false);
        ShopWindow.SetActive(false);
        MapWindow.SetActive(false);
        OptionsWindow.SetActive(false);
        EventLogWindow.SetActive(false);
        ArmorWindow.SetActive(false);
        BagWindow.SetActive(false);
        WeaponsWindow.SetActive(false);
        AllShopWindow.SetActive(false);
        ButtonEventLogWindow.SetActive(false);
        FractionsWindow.SetActive(false);
    }


    public void EventLogWindowActiv() 
    {
        CloseAllWindows();
        EventLogWindow.SetActive(true);
    }

    public void PlayerStartWindowActiv() 
    {
        CloseAllWindows();
        PlayerStartWindow.SetActive(true);
        ButtonEventLogWindow.SetActive(true);
        // Refreshed on each opening so the sliders and stat texts reflect changes made while the
        // window was closed.
        PlayerStartWindowUpdate();
    }
    
    public void AllShopWindowActiv()
    {
        CloseAllWindows();
        ButtonEventLogWindow.SetActive(true);
        AllShopWindow.SetActive(true);
    }

    public void FractionsWindowActiv()
    {
        CloseAllWindows();
        ButtonEventLogWindow.SetActive(true);
        FractionsWindow.SetActive(true);
    }

    public void WeaponsWindowActiv() 
    {
        CloseAllWindows();
        // The ammo price label is rebuilt on each opening from BuyItem.CostAmmo and the current
        // language.
        ButtonBayAmmo.text = Localization.TakeTextLocalization("Interface", "BuyCostItem") + " $" + BuyItem.CostAmmo;
        ButtonEventLogWindow.SetActive(true);
        WeaponsWindow.SetActive(true);
    }

    public void BagWindowActiv()
    {
        CloseAllWindows();
        ButtonEventLogWindow.SetActive(true);
        BagWindow.SetActive(true);
    }

    public void ArmorWindowActiv() 
    {
        CloseAllWindows();
        ButtonEventLogWindow.SetActive(true);
        ArmorWindow.SetActive(true);
    }

    public void InventoryWindowActiv() 
    {
        CloseAllWindows();
        UpdateInventoryItem();
        ButtonEventLogWindow.SetActive(true);
        InventoryWindow.SetActive(true);
    }

    public void ShopWindowActiv() 
    {
        CloseAllWindows();
        UpdateCostItem();
        ButtonEventLogWindow.SetActive(true);
        ShopWindow.SetActive(true);
    }

    public void MapWindowActiv() 
    {
        CloseAllWindows();
        ButtonEventLogWindow.SetActive(true);
        MapWindow.SetActive(true);

        // A location button is shown only when the player's level is at least the location's
        // MinLvL. For example, at level 3 a location with MinLvL 3 is shown and one with MinLvL 4
        // is hidden; the loop resets every button, so lowering the level also hides them again.
        for (int i = 0; i < LocationStatsButton.Length; i++)
        {
            if (LocationStatsButton[i].MinLvL <= PlayerSave.PlayerLvL)
            {
                LocationStatsButton[i].GoToLocation.gameObject.SetActive(true);
            }
            else 
            {
                LocationStatsButton[i].GoToLocation.gameObject.SetActive(false);
            } 
        }
    }

    public void OptionsWindowActiv() 
    {
        CloseAllWindows();
        ButtonEventLogWindow.SetActive(true);
        OptionsWindow.SetActive(true);
    }

    public void PlayerStartWindowUpdate() 
    {
        // The sliders show percentages: CurrentHP 37 of MaxHP 120 gives 37 / 120 * 100 = 30.83,
        // truncated to 30. Hunger and thirst are already stored on a 0 to 100 scale, so they are
        // assigned directly.
        SliderHP.value = (int)(((float)PlayerSave.CurrentHP / PlayerSave.MaxHP) * 100);
        SliderWeight.value = (int)(((float)PlayerSave.CurrentWeight / PlayerSave.MaxWeight) * 100);
        SliderHunger.value = PlayerSave.Hunger;
        SliderThirst.value = PlayerSave.Thirst;

        TextHP.text = PlayerSave.CurrentHP + "/" + PlayerSave.MaxHP;
        TextWeight.text = PlayerSave.CurrentWeight + "/" + PlayerSave.MaxWeight;
        TextHunger.text = (PlayerSave.Hunger + "/100"); 
        TextThirst.text = (PlayerSave.Thirst + "/100"); 

        TextStrength.text = PlayerSave.Strength.ToString(); 
        TextAgility.text = PlayerSave.Agility.ToString();
        TextIntellect.text = PlayerSave.Intellect.ToString();
        TextCharisma.text = PlayerSave.Charisma.ToString();

        TextLvL.text = PlayerSave.PlayerLvL.ToString();
        TextName.text = PlayerSave.PlayerName;
        TextInfection.text = PlayerSave.Infection.ToString();
        TextDay.text = SceneStats.Day.ToString();

        UpdateTextPassingPoints();
    }

    /// <summary>
    /// Stores the chosen language, refreshes the localization data and saves it, then reloads the
    /// active scene so Start runs again and every label is fetched in the new language.
    /// </summary>
    public void SwitchLanguage(string Language) 
    {
        PlayerSave.Language = Language;
        FileManager.UpdateLocalization();
        PlayerSave.SaveLanguage();
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// A lighter refresh than PlayerStartWindowUpdate, used after stat raises; it leaves hunger,
    /// thirst, level, name, infection and day untouched.
    /// </summary>
    public void UpdateСharacteristics() 
    {
        SliderHP.value = (int)(((float)PlayerSave.CurrentHP / PlayerSave.MaxHP) * 100);
        SliderWeight.value = (int)(((float)PlayerSave.CurrentWeight / PlayerSave.MaxWeight) * 100);

        TextHP.text = PlayerSave.CurrentHP + "/" + PlayerSave.MaxHP;
        TextWeight.text = PlayerSave.CurrentWeight + "/" + PlayerSave.MaxWeight;

        TextStrength.text = PlayerSave.Strength.ToString();
        TextAgility.text = PlayerSave.Agility.ToString();
        TextIntellect.text = PlayerSave.Intellect.ToString();
        TextCharisma.text = PlayerSave.Charisma.ToString();
    }

    /// <summary>
    /// Shows all four raise buttons while unspent points remain and hides them all at zero. The *UP
    /// methods below do not check PassingPoints themselves and do not call this method.
    /// </summary>
    public void DisplayButtonUp() 
    {
        if  (PlayerSave.PassingPoints > 0)
        {
            for (int i = 0; i <= 3; i++) ButtonUp[i].gameObject.SetActive(true);
        }
        else
        {
            for (int i = 0; i <= 3; i++) ButtonUp[i].gameObject.SetActive(false);
        }
    }

    public void UpdateDeadWindow() 
    {
        TextDaysLived.text = Localization.TakeTextLocalization("Interface", "TextDaysLived"); 
        TextButtonMenu.text = Localization.TakeTextLocalization("Interface", "TextButtonMenu"); 
    }
    
    public void UpdateCostItem() 
    {
        // Fills exactly six shop rows, so ShopItemMas, BuyItem.CostItemBuy, BuyItem.CostItemSell
        // and PlayerSave.ItemMas each need at least six entries.
        for (int i = 0; i <= 5; i++) 
        {
            ShopItemMas[i].ButtonBuyCost.text = Localization.TakeTextLocalization("Interface", "BuyCostItem") + " $" + BuyItem.CostItemBuy[i];
            ShopItemMas[i].ButtonSellCost.text = Localization.TakeTextLocalization("Interface", "SellCostItem") + " $" + BuyItem.CostItemSell[i];
            ShopItemMas[i].CountItem.text = PlayerSave.ItemMas[i].ToString();
        }
    }

    /// <summary>
    /// Only the owned counts change between openings, so only CountItem is rewritten.
    /// </summary>
    public void UpdateInventoryItem() 
    {
        for (int i = 0; i <= 5; i++) 
        {
            InventoryItemMas[i].CountItem.text = PlayerSave.ItemMas[i].ToString();
        }
    }

    /// <summary>
    /// Marks items already owned as bought by showing the confirmation icon and hiding the buy
    /// button. Unowned entries are not reset, and PlayerSave.ArmorMas and BagMas must be at least
    /// as long as the UI arrays they are indexed by.
    /// </summary>
    public void StartUpdateArmorAndBag() 
    {
        for (int i = 0; i < ArmorItemMas.Length; i++)
        {
            if (PlayerSave.ArmorMas[i])
            {
                ArmorItemMas[i].IconСonfirmation.gameObject.SetActive(true);
                ArmorItemMas[i].ButtonBuy.gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < BagItemMas.Length; i++)
        {
            if (PlayerSave.BagMas[i])
            {
                BagItemMas[i].IconСonfirmation.gameObject.SetActive(true);
                BagItemMas[i].ButtonBuy.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Besides updating the labels, it caches Damage and Weight on the slot; UpdateTextStatWeapon
    /// later reads these cached values for the equipped weapon.
    /// </summary>
    public void UpdateWeaponWindow(int NumWeapon, int Cost, int Damage, int Weight, bool Buy)
    {
        WeaponItemMas[NumWeapon].ButtonBuyCost.text = Localization.TakeTextLocalization("Interface", "BuyCostItem") + " $" + Cost;
        WeaponItemMas[NumWeapon].TextDamage.text = Damage.ToString();
        WeaponItemMas[NumWeapon].DamageItem = Damage;
        WeaponItemMas[NumWeapon].TextWeight.text = Weight.ToString();
        WeaponItemMas[NumWeapon].ItemWeight = Weight;

        if (Buy)
        {
            WeaponItemMas[NumWeapon].IconСonfirmation.gameObject.SetActive(true);
            WeaponItemMas[NumWeapon].ButtonBuy.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Flips the saved music flag first, so PlayerSave.MusicActiv, which is called in both
    /// branches, sees the new value; only the label text and whether the clip is started or stopped
    /// depend on the branch.
    /// </summary>
    public void MusicActiv()
    {
        PlayerSave.Music = !PlayerSave.Music;

        if (PlayerSave.Music) 
        {
            ButtonMusic.text = Localization.TakeTextLocalization("Interface", "MusicActiv");
            PlayerSave.MusicActiv();
            SoundManager.StartAudioClip();
        }
        else 
        {
            ButtonMusic.text = Localization.TakeTextLocalization("Interface", "MusicDeactivation");
            PlayerSave.MusicActiv(); 
            SoundManager.StopAudioClip();
        }
    }
    /// <summary>
    /// Same toggle pattern as MusicActiv, without touching SoundManager; only the button label
    /// differs between branches.
    /// </summary>
    public void SoundActiv()
    {
        PlayerSave.Sound = !PlayerSave.Sound;
        if (PlayerSave.Sound)
        {
            ButtonSound.text = Localization.TakeTextLocalization("Interface", "SoundActiv");
            PlayerSave.SoundActiv();
        }
        else 
        {
            ButtonSound.text = Localization.TakeTextLocalization("Interface", "SoundDeactivation");
            PlayerSave.SoundActiv();
        }
    }

    /// <summary>
    /// Every HP change in this class ends here, so this is also where HP is persisted through
    /// SaveHPStats.
    /// </summary>
    public void TextHPUpdateUI() 
    {
        TextPanelHP.text = PlayerSave.CurrentHP.ToString() + " / "  + PlayerSave.MaxHP.ToString();
        PlayerSave.SaveHPStats();
    }

    public void TextAmmoUpdateUI() 
    {
        TextAmmo.text = PlayerSave.Ammo.ToString();
    }

    public void TextCoinsUpdateUI() 
    {
        TextCoins.text = PlayerSave.Coins.ToString();
    }

    public void TextInfectionUpdateUI() 
    {
        TextPanelInfection.text = PlayerSave.Infection.ToString();
    }
    public void TextHungerUpdateUI()
    {
        TextPanelHunger.text = PlayerSave.Hunger.ToString();
    }
    public void TextThirstUpdateUI()
    {
        TextPanelThirst.text = PlayerSave.Thirst.ToString();
    }
    public void TextWeightUpdateUI()
    {
        TextPanelWeight.text = PlayerSave.CurrentWeight.ToString() + " / " + PlayerSave.MaxWeight.ToString();
    }

    public void TextEXPUpdateUI() 
    {
        TextPanelEXP.text = PlayerSave.CurrentEXP.ToString() + " / " + PlayerSave.MaxEXP.ToString();
    }

    /// <summary>
    /// Submits the days survived to the platform leaderboard; the result only reaches the callback,
    /// which logs it. The death flag and the day count for the death screen are then set, the save
    /// is written and reloaded, and the PlayerSave object is destroyed last, after these calls.
    /// </summary>
    public void PlayerDead() 
    {
        Social.ReportScore(PlayerSave.LivDay, "LEADERBOARD_ID", (bool success) =>
        {
            // handle success or failure
            if (success) Debug.Log("Отпавил");
            else Debug.Log("Не отправил");
        });
        SceneStats.PlayerDead = true;
        TextDaysLivedCount.text = SceneStats.Day.ToString();
        PlayerDeadWindow.SetActive(true);
        PlayerSave.CreateSave();
        PlayerSave.StartLoad();
        Destroy(PlayerSave.gameObject);
    }

    /// <summary>
    /// The incoming value is scaled by a random factor, then armor is subtracted. Unity's integer
    /// Random.Range excludes its upper bound, so the roll is -20 to 19, giving a factor of 1.20
    /// down to 0.81.
    /// </summary>
    public void TakeDamage(float value)
    {
        int PercentDamage = (int)((value * (1 - UnityEngine.Random.Range(-20, 20) / 100f)) - PlayerSave.Armor);

        // Damage never drops below half the raw value. With value 40 and armor 5, a roll of -20
        // gives 40 * 1.2 - 5 = 43, which is applied; with armor 30 the result is 18, below 20, so
        // 20 is applied instead.
        if (PercentDamage < (value/2)) PlayerSave.CurrentHP -= (int)(value / 2);
        else PlayerSave.CurrentHP -= PercentDamage;

        // HP is clamped at zero before the death handling runs, so zero is the lowest value saved
        // or displayed.
        if (PlayerSave.CurrentHP <= 0) 
        {
            PlayerSave.CurrentHP = 0;
            PlayerDead();
        }

        TextHPUpdateUI();
    }

    public void TakePassiveDamage() 
    {
        // Removes 3% to 5% of MaxHP, with the upper bound excluded: at MaxHP 100 the range is
        // Range(3, 5), so 3 or 4 HP is lost.
        PlayerSave.CurrentHP -= UnityEngine.Random.Range((int)(PlayerSave.MaxHP * 0.03f), (int)(PlayerSave.MaxHP * 0.05f));
        if (PlayerSave.CurrentHP <= 0) 
        {
            PlayerSave.CurrentHP = 0;
            PlayerDead();
        }
        TextHPUpdateUI();
    }

    public void TakeInfectionDamage() 
    {
        // Each call subtracts the full current infection value from HP, so infection 15 costs 15
        // HP.
        PlayerSave.CurrentHP -= PlayerSave.Infection;
        if (PlayerSave.CurrentHP <= 0) 
        {
            PlayerSave.CurrentHP = 0;
            PlayerDead();
        }
        TextHPUpdateUI();
    }

    /// <summary>
    /// Hunger is kept within 0 to 100 after any positive or negative change, which keeps it usable
    /// as a direct slider value.
    /// </summary>
    public void ChangeOfHunger(int value) 
    {
        PlayerSave.Hunger += value;
        if (PlayerSave.Hunger > 100)PlayerSave.Hunger = 100;
        if (PlayerSave.Hunger < 0) PlayerSave.Hunger = 0;

        TextHungerUpdateUI();
    }

    /// <summary>
    /// Raises current HP by the same amount as the maximum and does no clamping, so a negative
    /// value can lower both.
    /// </summary>
    public void ChangeOfMaxHP(int value)
    {
        PlayerSave.MaxHP += value;
        PlayerSave.CurrentHP += value;

        TextHPUpdateUI();
    }

    /// <summary>
    /// Healing cannot exceed MaxHP, and damage through this path stops at zero without calling
    /// PlayerDead.
    /// </summary>
    public void ChangeOfHP(int value)
    {
        PlayerSave.CurrentHP += value;
        if (PlayerSave.CurrentHP > PlayerSave.MaxHP) PlayerSave.CurrentHP = PlayerSave.MaxHP;
        if (PlayerSave.CurrentHP < 0) PlayerSave.CurrentHP = 0;

        TextHPUpdateUI();
    }

    public void ChangeOfThirst(int value)
    {
        PlayerSave.Thirst += value;
        if (PlayerSave.Thirst > 100) PlayerSave.Thirst = 100;
        if (PlayerSave.Thirst < 0) PlayerSave.Thirst = 0;

        TextThirstUpdateUI();
    }

    /// <summary>
    /// Only adds experience and refreshes the text; reaching MaxEXP is not handled here.
    /// </summary>
    public void ChangeOfEXP(int value)
    {
        PlayerSave.CurrentEXP += value;

        TextEXPUpdateUI();
    }

    /// <summary>
    /// Infection is clamped to 0 to 100; its value is also the HP lost per TakeInfectionDamage
    /// call.
    /// </summary>
    public void ChangeOfInfection(int value)
    {
        PlayerSave.Infection += value;
        if (PlayerSave.Infection > 100) PlayerSave.Infection = 100;
        if (PlayerSave.Infection < 0) PlayerSave.Infection = 0;

        TextInfectionUpdateUI();
    }

    /// <summary>
    /// Strength is the only attribute with side effects: each point adds 10 to both MaxHP and
    /// CurrentHP and 1 to MaxWeight, and those values are saved along with the stats.
    /// </summary>
    public void StrengthUP()
    {

        PlayerSave.Strength += 1;
        PlayerSave.PassingPoints -= 1;
        PlayerSave.MaxHP += 10;
        PlayerSave.CurrentHP += 10;
        PlayerSave.MaxWeight += 1;

        TextWeightUpdateUI();
        PlayerSave.SaveMaxWeight();
        PlayerSave.SaveHPStats();
        PlayerSave.SaveStats();
        TextHPUpdateUI();
        UpdateСharacteristics();
        UpdateTextPassingPoints();
    }

    /// <summary>
    /// Each attribute raise spends one passing point, saves the stats and refreshes the
    /// characteristics and the points label.
    /// </summary>
    public void AgilityUP()
    {

        PlayerSave.Agility += 1;
        PlayerSave.PassingPoints -= 1;
        PlayerSave.SaveStats();
        UpdateСharacteristics();
        UpdateTextPassingPoints();
    }

    public void IntellectUP()
    {
        PlayerSave.Intellect += 1;
        PlayerSave.PassingPoints -= 1;
        PlayerSave.SaveStats();
        UpdateСharacteristics();
        UpdateTextPassingPoints();
    }

    public void CharismaUP()
    {
        PlayerSave.Charisma += 1;
        PlayerSave.PassingPoints -= 1;
        PlayerSave.SaveStats();
        UpdateСharacteristics();
        UpdateTextPassingPoints();
    }

    /// <summary>
    /// Counts returns to the menu and shows an ad on every third one: the counter goes 0 to 1, then
    /// 1 to 2, and at 2 it resets to 0 and ADS.PlayerDead runs with NoRevard set. The counter is
    /// saved in both branches before the menu scene loads.
    /// </summary>
    public void GoToStartMenu() 
    {
        if (PlayerSave.NumberOfDeaths >= 2)
        {
            PlayerSave.NumberOfDeaths = 0;
            PlayerSave.SaveNumberOfDeaths();
            ADS.NoRevard = true;
            ADS.PlayerDead();
        }
        else
        {
            PlayerSave.NumberOfDeaths++;
            PlayerSave.SaveNumberOfDeaths();
        }
        
        SceneManager.LoadScene("MeinMenu");
    }

    public void UpdateTextStatWeapon()
    {
        // 99 marks "no weapon owned". The loop keeps the last owned index, so if several flags are
        // set, the highest index is the one shown.
        int NumberOfWeapon = 99;

        for (int i = 0; i < PlayerSave.WeaponsMas.Length; i++)
        {
            if (PlayerSave.WeaponsMas[i]) NumberOfWeapon = i;
        }

        // The owned-weapon branch reads the damage and weight cached by UpdateWeaponWindow, so
        // that method must have run for this slot first. Otherwise they show the InventoryItem
        // defaults.
        if (NumberOfWeapon != 99)
        {
            TextStatWeapon.text = Localization.TakeTextLocalization("Interface", "TextStatWeapon") + "\n" + 
                                  Localization.TakeTextLocalization("Item", "WeaponID_" + NumberOfWeapon, "Name") + "\n [" + 
                                  Localization.TakeTextLocalization("Interface", "TextDamage") + WeaponItemMas[NumberOfWeapon].DamageItem + "; " +
                                  Localization.TakeTextLocalization("Interface", "TextWeight") + WeaponItemMas[NumberOfWeapon].ItemWeight + "]";
        }
        else 
        {
            // With no weapon owned, the text is built from the Item entries for "WeaponID_99" plus
            // the start-weapon line.
            TextStatWeapon.text = Localization.TakeTextLocalization("Interface", "TextStatWeapon") + "\n" +
                                  Localization.TakeTextLocalization("Item", "WeaponID_" + NumberOfWeapon, "Name") +
                                  Localization.TakeTextLocalization("Item", "WeaponID_" + NumberOfWeapon) + "\n" +
                                  Localization.TakeTextLocalization("Interface", "TextStartWeapon");
        }
    }

    /// <summary>
    /// Same last-owned-index search as for weapons; with no bag owned, the lookup keys become
    /// "BagID_99".
    /// </summary>
    public void UpdateTextStatBag() 
    {
        int NumberOfBag = 99;

        for (int i = 0; i < PlayerSave.BagMas.Length; i++)
        {
            if (PlayerSave.BagMas[i]) NumberOfBag = i;
        }

        TextStatBag.text = Localization.TakeTextLocalization("Interface","TextStatBag") + "\n" +
                           Localization.TakeTextLocalization("Item","BagID_" + NumberOfBag, "Name") + "\n" +
                           Localization.TakeTextLocalization("Item", "BagID_" + NumberOfBag, "Description");
    }

    /// <summary>
    /// Same search again for armor; with no armor owned, the keys become "ArmorID_99".
    /// </summary>
    public void UpdateTextStatArmor()
    {
        int NumberOfArmor = 99;

        for (int i = 0; i < PlayerSave.ArmorMas.Length; i++)
        {
            if (PlayerSave.ArmorMas[i]) NumberOfArmor = i;
        }

        TextStatArmor.text = Localization.TakeTextLocalization("Interface", "TextStatArmor") + "\n" +
                             Localization.TakeTextLocalization("Item", "ArmorID_" + NumberOfArmor, "Name") + "\n" +
                             Localization.TakeTextLocalization("Item", "ArmorID_" + NumberOfArmor, "Description");
    }

    public void UpdateTextLocationName() 
    {
        // The location title key is built from SceneStats.NumLocation, so location 2 reads
        // "LocationName_2".
        TextLocationName.text = Localization.TakeTextLocalization("Interface", "LocationName_" + SceneStats.NumLocation, "Name");
    }

    public void UpdateTextPassingPoints() 
    {
        TextPassingPoints.text = Localization.TakeTextLocalization("Interface", "MainMenuTextPassingPoints") + " " + PlayerSave.PassingPoints;
    }

    /// <summary>
    /// Used at startup to set the label from the saved flag without flipping it, unlike SoundActiv.
    /// </summary>
    public void StartSoundActiv()
    {
        if (PlayerSave.Sound)
        {
            ButtonSound.text = Localization.TakeTextLocalization("Interface", "SoundActiv");
        }
        else
        {
            ButtonSound.text = Localization.TakeTextLocalization("Interface", "SoundDeactivation");
        }
    }
    /// <summary>
    /// Matches MusicActiv's branches without flipping or re-saving the flag, so the music state
    /// loaded from the save takes effect when the scene starts.
    /// </summary>
    public void StartMusicActiv()
    {
        if (PlayerSave.Music)
        {
            ButtonMusic.text = Localization.TakeTextLocalization("Interface", "MusicActiv");
            SoundManager.StartAudioClip();
        }
        else
        {
            ButtonMusic.text = Localization.TakeTextLocalization("Interface", "MusicDeactivation");
            SoundManager.StopAudioClip();
        }
    }


    /// <summary>
    /// Reads the static labels straight from the XML under each Localization/Interface node, not
    /// through TakeTextLocalization. If several Interface nodes exist, the last one wins. An
    /// explicit string cast of a missing element yields null, which leaves that label empty.
    /// </summary>
    public void StartUpdateUI() 
    {
        foreach (XElement node in Localization.LocalizationXML.Elements("Localization"))
        {
            foreach (XElement node2 in node.Elements("Interface"))
            {
                InfectionPlayerStatWindow.text = (string)node2.Element("InfectionPlayerStatWindow");
                WeightPlayerStatWindow.text = (string)node2.Element("WeightPlayerStatWindow");
                HungerPlayerStatWindow.text = (string)node2.Element("HungerPlayerStatWindow");
                ThirstPlayerStatWindow.text = (string)node2.Element("ThirstPlayerStatWindow");
                DaysLivedPlayerStatWindow.text = (string)node2.Element("DaysLivedPlayerStatWindow");
                LvLPlayerStatWindow.text = (string)node2.Element("LvLPlayerStatWindow");
                STR.text = (string)node2.Element("STR");
                AGI.text = (string)node2.Element("AGI");
                INT.text = (string)node2.Element("INT");
                CHA.text = (string)node2.Element("CHA");
                StatSTR.text = (string)node2.Element("StatSTR");
                StatAGI.text = (string)node2.Element("StatAGI");
                StatINT.text = (string)node2.Element("StatINT");
                StatCHA.text = (string)node2.Element("StatCHA");
                PlayerStats.text = (string)node2.Element("PlayerStats");
                INVENTORY.text = (string)node2.Element("INVENTORY");
                SCORE.text = (string)node2.Element("SCORE");
                MAP.text = (string)node2.Element("MAP");
                FRACTIONS.text = (string)node2.Element("FRACTIONS");
                OPTIONS.text = (string)node2.Element("OPTIONS");
                Consumables.text = (string)node2.Element("Consumables");
                Begging.text = (string)node2.Element("Begging");
                BuyWeapons.text = (string)node2.Element("BuyWeapons");
                BuyClothes.text = (string)node2.Element("BuyClothes");
                BuyBag.text = (string)node2.Element("BuyBag");
                AMMUNITION.text = (string)node2.Element("AMMUNITION");
                AmmunitionDescription.text = (string)node2.Element("AmmunitionDescription");
                Settings.text = (string)node2.Element("Settings");
                ChangeLanguage.text = (string)node2.Element("ChangeLanguage");
                SURVIVE.text = (string)node2.Element("SURVIVE");
            }
        }
    }

    /// <summary>
    /// Opens an external privacy policy page in the system browser or the platform's handler.
    /// </summary>
    public void OpenPrivacyPolicy()
    {
        Application.OpenURL("https://www.appodeal.com/privacy-policy");
    }
}
