/*
 * Keeps the player's progress in one persistent object that is mirrored to Save.json under
 * Application.persistentDataPath. Awake reads the file, or writes defaults when it is missing,
 * then StartLoad copies the Save instance sv into the public fields that other code reads and
 * edits. After editing a field, callers invoke the matching Save method, which copies just that
 * subset back into sv and rewrites the whole file; a field changed without that call is not
 * stored. OnApplicationPause also writes sv but takes nothing from the public fields. Instance
 * refers to the component whose Awake ran last.
 */
using UnityEngine;
using System.IO;
using System;

public class PlayerSave : MonoBehaviour
{
    /// <summary>
    /// Language code that LocalizationMainMenu appends to its resource path; persisted by
    /// SaveLanguage.
    /// </summary>
    public string Language;

    /// <summary>
    /// In-memory copy of the file contents; every write serializes this object, not the public
    /// fields.
    /// </summary>
    Save sv = new Save();
    public static PlayerSave Instance;
    string path;

    public string PlayerName;
    public int Coins, PassingPoints;
    public int Strength, Agility, Intellect, Charisma;
    public int PlayerLvL;
    public int MaxHP, CurrentHP;
    public int Ammo;
    public int Infection;
    public int Hunger;
    public int Thirst, MaxWeight, CurrentWeight;
    public int MaxEXP, CurrentEXP;
    /// <summary>
    /// These lengths drive the copy loops in StartLoad and the array save methods, which index sv's
    /// arrays with them, so sv's arrays must be at least as long.
    /// </summary>
    public int[] ItemMas = new int[6];
    public bool[] WeaponsMas = new bool[12];
    public bool[] ArmorMas = new bool[7];
    public bool[] BagMas = new bool[4];
    public int Damage;
    public int Armor;
    public int LivDay;
    public int NumberOfDeaths, TotalKilledZombies, TotalEarnedCoins, TotalKillZombies,
     TotalKillButcher, TotalKillInfectedFlockCrows, TotalKillInfectedDog, TotalKillInfectedSoldier, 
     TotalKillInfectedDoctor, TotalKillKliKli, TotalFindCache, TotalCasualEncounter, TotalEatFood,
      TotalDrunkWater, TotalSpentAmmo;
    public bool Music;
    public bool Sound;
    public bool IsPlay;

    private void Awake()
    {
        // Keeps this object alive across scene loads so the loaded values stay available to later
        // scenes.
        DontDestroyOnLoad(this.transform.gameObject);
        Instance = this;
        path = Path.Combine(Application.persistentDataPath, "Save.json");
        if (File.Exists(path))
        {
            // JsonUtility builds a new Save from the file text, replacing the default sv.
            sv = JsonUtility.FromJson<Save>(File.ReadAllText(path));
        }
        else
        {
            // Creates and writes defaults, so StartLoad below has data on both branches.
            FirstCreateSave();
        }
        StartLoad();
    }
    void OnApplicationPause(bool pause)
    {
        // Only sv is written here, so edits to public fields not yet pushed by a Save method are
        // not included.
        if (pause)
        {
            File.WriteAllText(path, JsonUtility.ToJson(sv));
        }
    }

    /// <summary>
    /// Copies the stored values from sv into the public fields. Arrays are copied element by
    /// element, so the public arrays stay separate objects from sv's, and later edits reach sv only
    /// through SaveItemMas, SaveWeaponsMas, SaveArmorMas or SaveBagMas.
    /// </summary>
    public void StartLoad()
    {
        IsPlay = sv.IsPlay;
        PlayerName = sv.PlayerName;
        PlayerLvL = sv.PlayerLvL;
        MaxHP = sv.MaxHP;
        CurrentHP = sv.CurrentHP;
        Ammo = sv.Ammo;
        Infection = sv.Infection;
        Hunger = sv.Hunger;
        Thirst = sv.Thirst;
        MaxWeight = sv.MaxWeight;
        CurrentWeight = sv.CurrentWeight;
        CurrentEXP = sv.CurrentEXP;
        Damage = sv.Damage;
        Armor = sv.Armor;
        Coins = sv.Coins;
        Language = sv.Language;
        Music = sv.Music;
        Sound = sv.Sound;
        PassingPoints = sv.PassingPoints;
        LivDay = sv.LivDay;
        NumberOfDeaths = sv.NumberOfDeaths;
        TotalEarnedCoins = sv.TotalEarnedCoins;
        TotalKilledZombies = sv.TotalKilledZombies;
        TotalKillButcher = sv.TotalKillButcher;
        TotalKillInfectedFlockCrows = sv.TotalKillInfectedFlockCrows;
        TotalKillInfectedDog = sv.TotalKillInfectedDog;
        TotalKillInfectedSoldier = sv.TotalKillInfectedSoldier;
        TotalKillInfectedDoctor = sv.TotalKillInfectedDoctor;
        TotalKillKliKli = sv.TotalKillKliKli;
        TotalFindCache = sv.TotalFindCache;
        TotalCasualEncounter = sv.TotalCasualEncounter;
        TotalEatFood = sv.TotalEatFood;
        TotalDrunkWater = sv.TotalDrunkWater;
        TotalSpentAmmo = sv.TotalSpentAmmo;

        Strength = sv.Strength;
        Agility = sv.Agility;
        Intellect = sv.Intellect;
        Charisma = sv.Charisma;

        for (int i = 0; i < ItemMas.Length; i++)
        {
            ItemMas[i] = sv.ItemMas[i];
        }
        for (int i = 0; i < WeaponsMas.Length; i++)
        {
            WeaponsMas[i] = sv.WeaponsMas[i];
        }
        for (int i = 0; i < ArmorMas.Length; i++)
        {
            ArmorMas[i] = sv.ArmorMas[i];
        }
        for (int i = 0; i < BagMas.Length; i++)
        {
            BagMas[i] = sv.BagMas[i];
        }
    }

    #region CalendarForStats

    /// <summary>
    /// Sets first-run defaults, including language, music, sound and the lifetime counters, then
    /// writes the file. It updates only sv, so Awake calls StartLoad afterwards to fill the public
    /// fields.
    /// </summary>
    public void FirstCreateSave()
    {
        #region PlayerStats

        sv.IsPlay = false;
        sv.PlayerName = "Survived";
        sv.PlayerLvL = 1;
        sv.MaxHP = 50;
        sv.CurrentHP = 50;
        sv.Ammo = 0;
        sv.Infection = 0;
        sv.Hunger = 100;
        sv.Thirst = 100;
        sv.MaxWeight = 5;
        sv.CurrentWeight = 0;
        sv.CurrentEXP = 0;
        sv.Damage = 1;
        sv.Armor = 0;
        sv.Coins = 0;
        // Fallback code, replaced by LanguageDefinition when the system language is one of the
        // five it maps.
        sv.Language = "EN";
        sv.Strength = 5;
        sv.Agility = 5;
        sv.Intellect = 5;
        sv.Charisma = 5;
        sv.PassingPoints = 5;

        sv.LivDay = 0;
        sv.Music = true;
        sv.Sound = true;
        sv.NumberOfDeaths = 0;
        sv.TotalEarnedCoins = 0;
        sv.TotalKilledZombies = 0;
        sv.TotalKillButcher = 0;
        sv.TotalKillInfectedFlockCrows = 0;
        sv.TotalKillInfectedDog = 0;
        sv.TotalKillInfectedSoldier = 0;
        sv.TotalKillInfectedDoctor = 0;
        sv.TotalKillKliKli = 0;
        sv.TotalFindCache = 0;
        sv.TotalCasualEncounter = 0;
        sv.TotalEatFood = 0;
        sv.TotalDrunkWater = 0;
        sv.TotalSpentAmmo = 0;

        // Must run after the default above, because it only overwrites the code for matched
        // languages.
        LanguageDefinition();

        #endregion

        
        #region ItemMas

        // Leaves the inventory empty: all counts are zero and all flags are false.
        for (int i = 0; i < sv.ItemMas.Length; i++)
        {
            sv.ItemMas[i] = 0;
        }
        
        #endregion
        #region WeaponsMas

        for (int i = 0; i < sv.WeaponsMas.Length; i++)
        {
            sv.WeaponsMas[i] = false;
        }

        #endregion
        #region ArmorMas

        for (int i = 0; i < sv.ArmorMas.Length; i++)
        {
            sv.ArmorMas[i] = false;
        }

        #endregion
        #region BagMas
        for (int i = 0; i < sv.BagMas.Length; i++)
        {
            sv.BagMas[i] = false;
        }
        #endregion
        File.WriteAllText(path, JsonUtility.ToJson(sv));
    }

    /// <summary>
    /// Resets the character to the same starting values as FirstCreateSave but keeps Language,
    /// Music, Sound, NumberOfDeaths and the Total counters. Only sv and the file change; the public
    /// fields keep their old values until StartLoad is called.
    /// </summary>
    public void CreateSave()
    {
        #region PlayerStats

        sv.IsPlay = false;
        sv.PlayerName = "Survived";
        sv.PlayerLvL = 1;
        sv.MaxHP = 50;
        sv.CurrentHP = 50;
        sv.Ammo = 0;
        sv.Infection = 0;
        sv.Hunger = 100;
        sv.Thirst = 100;
        sv.MaxWeight = 5;
        sv.CurrentWeight = 0;
        sv.CurrentEXP = 0;
        sv.Damage = 1;
        sv.Armor = 0;
        sv.Coins = 0;
        sv.Strength = 5;
        sv.Agility = 5;
        sv.Intellect = 5;
        sv.Charisma = 5;
        sv.PassingPoints = 5;
        sv.LivDay = 0;

        #endregion

        #region ItemMas
        for (int i = 0; i < sv.ItemMas.Length; i++)
        {
            sv.ItemMas[i] = 0;
        }
        #endregion
        #region WeaponsMas

        for (int i = 0; i < sv.WeaponsMas.Length; i++)
        {
            sv.WeaponsMas[i] = false;
        }

        #endregion
        #region ArmorMas

        for (int i = 0; i < sv.ArmorMas.Length; i++)
        {
            sv.ArmorMas[i] = false;
        }

        #endregion
        #region BagMas
        for (int i = 0; i < sv.BagMas.Length; i++)
        {
            sv.BagMas[i] = false;
        }
        #endregion
        File.WriteAllText(path, JsonUtility.ToJson(sv));
    }

    /// <summary>
    /// Persists whatever IsPlay value the caller set beforehand.
    /// </summary>
    public void PlayStart()
    {
        sv.IsPlay = IsPlay;
        File.WriteAllText(path, JsonUtility.ToJson(sv));
    }

    /// <summary>
    /// Stores the four attributes and PassingPoints in a single write.
    /// </summary>
    public void SaveStats()
    {
        sv.Strength = Strength;
        sv.Agility = Agility;
        sv.Intellect = Intellect;
        sv.Charisma = Charisma;
        sv.PassingPoints = PassingPoints;
        File.WriteAllText(path, JsonUtility.ToJson(sv));
    }

    /// <summary>
    /// Writes experience, level, HP and points in a single file write.
    /// </summary>
    public void SaveLvLUp()
    {
        sv.MaxEXP = MaxEXP;
        sv.CurrentEXP = CurrentEXP;
        sv.PassingPoints = PassingPoints;
        sv.PlayerLvL = PlayerLvL;
        sv.CurrentHP = CurrentHP;
        sv.MaxHP = MaxHP;
        File.WriteAllText(path, JsonUtility.ToJson(sv));
    }

    /// <summary>
    /// Coins and TotalEarnedCoins have separate save methods, so changing both values needs both
    /// calls for both to persist.
    /// </summary>
    public void SaveCoins()
    {
        sv.Coins = Coins;
        File.WriteAllText(path, JsonUtility.ToJson(sv));
    }

    public void SaveTotalEarnedCoins()
    {
        sv.TotalEarnedCoins = TotalEarnedCoins;
        File.WriteAllText(path, JsonUtility.ToJson(sv));
    }

    public void SaveExp()
    {
        sv.MaxEXP = MaxEXP;
        sv.CurrentEXP = CurrentEXP;
        File.WriteAllText(path, JsonUtility.ToJson(sv));
    }

    /// <summary>
    /// Stores coins, ammo and the survival values together.
    /// </summary>
    public void SaveState()
    {
        sv.Coins = Coins;
        sv.Ammo = Ammo;
        sv.Infection = Infection;
        sv.Hunger = Hunger;
        sv.Thirst = Thirst;
        sv.CurrentWeight = CurrentWeight;
        File.WriteAllText(path, JsonUtility.ToJson(sv));
    }

    public void MusicActiv()
    {
        sv.Music = Music;
        File.WriteAllText(path, JsonUtility.ToJson(sv));
    }

    public void SoundActiv()
    {
        sv.Sound = Sound;
        File.WriteAllText(path, JsonUtility.ToJson(sv));
    }

    /// <summary>
    /// Stores the code only; nothing is reloaded here.
    /// </summary>
    public void SaveLanguage()
    {
        sv.Language = Language;
        File.WriteAllText(path, JsonUtility.ToJson(sv));
    }

    public void SaveHPStats()
    {
        sv.MaxHP = MaxHP;
        sv.CurrentHP = CurrentHP;
        File.WriteAllText(path, JsonUtility.ToJson(sv));
    }

    /// <summary>
    /// Each inventory array save also stores CurrentWeight, so the array contents and the carried
    /// weight reach the file together; the weapon, armor and bag methods below do the same.
    /// </summary>
    public void SaveItemMas()
    {
        for (int i = 0; i < ItemMas.Length; i++)
        {
            sv.ItemMas[i] = ItemMas[i];
        }
        sv.CurrentWeight = CurrentWeight;
        File.WriteAllText(path, JsonUtility.ToJson(sv));
    }

    public void SaveName()
    {
        sv.PlayerName = PlayerName;
        File.WriteAllText(path, JsonUtility.ToJson(sv));
    }

    public void SaveAmmo()
    {
        sv.Ammo = Ammo;
        File.WriteAllText(path, JsonUtility.ToJson(sv));
    }

    public void SaveDamage()
    {
        sv.Damage = Damage;
        File.WriteAllText(path, JsonUtility.ToJson(sv));
    }

    public void SaveArmor()
    {
        sv.Armor = Armor;
        File.WriteAllText(path, JsonUtility.ToJson(sv));
    }

    public void SaveDay()
    {
        sv.LivDay = LivDay;
        File.WriteAllText(path, JsonUtility.ToJson(sv));
    }

    public void SaveCurrentWeight()
    {
        sv.CurrentWeight = CurrentWeight;
        File.WriteAllText(path, JsonUtility.ToJson(sv));
    }

    public void SaveMaxWeight()
    {
        sv.MaxWeight = MaxWeight;
        File.WriteAllText(path, JsonUtility.ToJson(sv));
    }

    public void SaveWeaponsMas()
    {
        for (int i = 0; i < WeaponsMas.Length; i++)
        {
            sv.WeaponsMas[i] = WeaponsMas[i];
        }
        sv.CurrentWeight = CurrentWeight;
        File.WriteAllText(path, JsonUtility.ToJson(sv));
    }

    public void SaveArmorMas()
    {
        for (int i = 0; i < ArmorMas.Length; i++)
        {
            sv.ArmorMas[i] = ArmorMas[i];
        }
        sv.CurrentWeight = CurrentWeight;
        File.WriteAllText(path, JsonUtility.ToJson(sv));
    }

    public void SaveBagMas()
    {
        for (int i = 0; i < BagMas.Length; i++)
        {
            sv.BagMas[i] = BagMas[i];
        }
        sv.CurrentWeight = CurrentWeight;
        File.WriteAllText(path, JsonUtility.ToJson(sv));
    }

    /// <summary>
    /// Each counter method from here down persists one lifetime statistic; the caller updates the
    /// public field first, then calls the method.
    /// </summary>
    public void SaveNumberOfDeaths()
    {
        sv.NumberOfDeaths = NumberOfDeaths;
        File.WriteAllText(path, JsonUtility.ToJson(sv));
    }

    public void SaveTotalKilledZombies()
    {
        sv.TotalKilledZombies = TotalKilledZombies;
        File.WriteAllText(path, JsonUtility.ToJson(sv));
    }

    public void SaveTotalKillButcher()
    {
        sv.TotalKillButcher = TotalKillButcher;
        File.WriteAllText(path, JsonUtility.ToJson(sv));
    }

    public void SaveTotalKillInfectedFlockCrows()
    {
        sv.TotalKillInfectedFlockCrows = TotalKillInfectedFlockCrows;
        File.WriteAllText(path, JsonUtility.ToJson(sv));
    }

    public void SaveTotalKillInfectedDog()
    {
        sv.TotalKillInfectedDog = TotalKillInfectedDog;
        File.WriteAllText(path, JsonUtility.ToJson(sv));
    }

    public void SaveTotalKillInfectedSoldier()
    {
        sv.TotalKillInfectedSoldier = TotalKillInfectedSoldier;
        File.WriteAllText(path, JsonUtility.ToJson(sv));
    }

    public void SaveTotalKillInfectedDoctor()
    {
        sv.TotalKillInfectedDoctor = TotalKillInfectedDoctor;
        File.WriteAllText(path, JsonUtility.ToJson(sv));
    }

    public void SaveTotalKillKliKli()
    {
        sv.TotalKillKliKli = TotalKillKliKli;
        File.WriteAllText(path, JsonUtility.ToJson(sv));
    }

    public void SaveTotalFindCache()
    {
        sv.TotalFindCache = TotalFindCache;
        File.WriteAllText(path, JsonUtility.ToJson(sv));
    }

    public void SaveTotalCasualEncounter()
    {
        sv.TotalCasualEncounter = TotalCasualEncounter;
        File.WriteAllText(path, JsonUtility.ToJson(sv));
    }

    public void SaveTotalEatFood()
    {
        sv.TotalEatFood = TotalEatFood;
        File.WriteAllText(path, JsonUtility.ToJson(sv));
    }

    public void SaveTotalDrunkWater()
    {
        sv.TotalDrunkWater = TotalDrunkWater;
        File.WriteAllText(path, JsonUtility.ToJson(sv));
    }

    public void SaveTotalSpentAmmo()
    {
        sv.TotalSpentAmmo = TotalSpentAmmo;
        File.WriteAllText(path, JsonUtility.ToJson(sv));
    }

    #endregion

    /// <summary>
    /// Maps the device language to a code in sv.Language; any other language leaves the current
    /// value, so on first run it stays "EN". For example, a Russian system gives "RU".
    /// </summary>
    void LanguageDefinition()
    {
        switch (Application.systemLanguage)
        {
            case SystemLanguage.French:  sv.Language = "FR"; break;
            case SystemLanguage.Russian: sv.Language = "RU"; break;
            case SystemLanguage.German:  sv.Language = "GN"; break;
            case SystemLanguage.Spanish: sv.Language = "ES"; break;
            case SystemLanguage.Portuguese: sv.Language = "PR"; break;
        }
    }

    #region ClassSave 
    /// <summary>
    /// Serialized by JsonUtility, which uses the public field names as JSON keys, so renaming a
    /// field causes the value stored under the old name to be ignored on load.
    /// </summary>
    [Serializable]
    public class Save
    {
        public string PlayerName;
        public int Coins, PassingPoints;
        public bool Music;
        public bool Sound;
        public string Language;
        public int Strength, Agility, Intellect, Charisma;
        public int PlayerLvL;
        public int MaxHP, CurrentHP;
        public int Ammo;
        public int Infection;
        public int Hunger;
        public int Thirst, MaxWeight, CurrentWeight;
        public int MaxEXP, CurrentEXP;
        public bool IsPlay;
        public int[] ItemMas = new int[6];
        public bool[] WeaponsMas = new bool[12];
        public bool[] ArmorMas = new bool[7];
        public bool[] BagMas = new bool[4];
        public int Damage;
        public int Armor;
        public int LivDay;
        public bool WeaponBuy;
        public int NumberOfDeaths, TotalEarnedCoins, TotalKilledZombies,
     TotalKillButcher, TotalKillInfectedFlockCrows, TotalKillInfectedDog, TotalKillInfectedSoldier,
     TotalKillInfectedDoctor, TotalKillKliKli, TotalFindCache, TotalCasualEncounter, TotalEatFood,
      TotalDrunkWater, TotalSpentAmmo;
    }
    #endregion ClassSave
}
