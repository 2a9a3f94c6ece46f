/*
 * The start's part of the engine: builds the two scenes, MeinMenu and MainScene, as the editor
 * would hold them: the objects in the order of their Awake and Start, the inspector values, the
 * UI objects that the scripts fill, and what is shown first. Public, so that tests build the same
 * scenes.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static class Scenes
    {
        /// <summary>
        /// One entry per map button: the length sets how many LocationStats are made, each entry
        /// that button's MinLvL, so tests can read them too.
        /// </summary>
        public static readonly int[] MapMinLevels = { 1, 3, 5, 8, 12, 16 };

        /// <summary>
        /// Needed before Engine.LoadScene; while a builder runs the engine queues Awake instead of
        /// calling it, so every field set below is in place before any Awake.
        /// </summary>
        public static void Register()
        {
            Engine.RegisterScene("MeinMenu", BuildMenu);
            Engine.RegisterScene("MainScene", BuildGame);
        }

        public static void BuildMenu()
        {
            GameObject playerSave = new GameObject("PlayerSave");
            GameObject canvas = new GameObject("Canvas");
            GameObject startMenu = Child("StartMenu", canvas.transform);
            // PumpingHero and OptionsWindow start hidden, StartMenu shown.
            GameObject pumpingHero = Child("PumpingHero", canvas.transform, false);
            GameObject options = Child("OptionsWindow", canvas.transform, false);
            GameObject sound = new GameObject("SoundManager");

            // The order of AddComponent calls is the order of Awake and later of Start: PlayerSave
            // first, then the canvas scripts in turn, then SoundManager.
            playerSave.AddComponent<PlayerSave>();
            FileManagerMainMenu fileManager = canvas.AddComponent<FileManagerMainMenu>();
            LocalizationMainMenu localization = canvas.AddComponent<LocalizationMainMenu>();
            UIActivMainMenu ui = canvas.AddComponent<UIActivMainMenu>();
            SoundManager soundManager = sound.AddComponent<SoundManager>();
            sound.AddComponent<AudioSource>();

            localization.FileManagerMainMenu = fileManager;
            // Each name must be a public field of the component's type; the widgets made here sit
            // under StartMenu, so Put has to run before Fill.
            Put(localization, startMenu.transform, "TextGoPumpingHero", "OPTIONS");
            Put(localization, options.transform, "Settings", "ChangeLanguage", "CLOSE");
            // Fill then gives every widget field still empty a child of PumpingHero.
            Fill(localization, pumpingHero.transform);

            ui.StartMenu = startMenu;
            ui.PumpingHero = pumpingHero;
            ui.OptionsWindow = options;
            ui.FileManagerMainMenu = fileManager;
            ui.SoundManager = soundManager;
            Put(ui, pumpingHero.transform, "Name");
            // Name went under PumpingHero; every other empty widget field of UIActivMainMenu goes
            // under OptionsWindow.
            Fill(ui, options.transform);

            soundManager.FileManagerMainMenu = fileManager;
            // Each scene gets its own blank clips; their names are what the host prints as
            // "playing <name>".
            soundManager.AudioClipMas = Clips();
        }

        public static void BuildGame()
        {
            // SceneStats on the camera is the first component added, so its Awake runs first in
            // this scene.
            GameObject camera = new GameObject("Main Camera");
            GameObject locationImage = new GameObject("LocationImage");
            GameObject transLoc = Child("TransLoc", locationImage.transform);
            GameObject canvas = new GameObject("Canvas");
            GameObject sound = new GameObject("SoundManager");

            SceneStats stats = camera.AddComponent<SceneStats>();
            LocationImage images = locationImage.AddComponent<LocationImage>();
            UpdateLocationImage updateImage = locationImage.AddComponent<UpdateLocationImage>();
            FileManager fileManager = canvas.AddComponent<FileManager>();
            Localization localization = canvas.AddComponent<Localization>();
            UIActiv ui = canvas.AddComponent<UIActiv>();
            BuyItem buyItem = canvas.AddComponent<BuyItem>();
            canvas.AddComponent<ADS>();
            canvas.AddComponent<Achievements>();
            SoundManager soundManager = sound.AddComponent<SoundManager>();
            sound.AddComponent<AudioSource>();

            // HUD and EventLogWindow start shown, every other window hidden.
            GameObject hud = Child("HUD", canvas.transform);
            ui.PlayerStartWindow = Child("PlayerStartWindow", canvas.transform, false);
            ui.InventoryWindow = Child("InventoryWindow", canvas.transform, false);
            ui.ShopWindow = Child("ShopWindow", canvas.transform, false);
            ui.MapWindow = Child("MapWindow", canvas.transform, false);
            ui.OptionsWindow = Child("OptionsWindow", canvas.transform, false);
            ui.EventLogWindow = Child("EventLogWindow", canvas.transform);
            ui.ArmorWindow = Child("ArmorWindow", canvas.transform, false);
            ui.BagWindow = Child("BagWindow", canvas.transform, false);
            ui.WeaponsWindow = Child("WeaponsWindow", canvas.transform, false);
            ui.FractionsWindow = Child("FractionsWindow", canvas.transform, false);
            ui.AllShopWindow = Child("AllShopWindow", canvas.transform, false);
            ui.PlayerDeadWindow = Child("PlayerDeadWindow", canvas.transform, false);
            ui.ButtonEventLogWindow = Child("ButtonEventLogWindow", canvas.transform, false);
            // Not a field of UIActiv; only SceneStats gets it.
            GameObject openEnded = Child("OpenEndedEventWindow", canvas.transform, false);

            stats.NumLocation = 0;
            stats.MonsterDamageModifier = 2;
            stats.LocationDamageModifier = 5;
            stats.EXPModifier = 10;
            stats.CoinsModifier = 10;
            stats.MinLossThirst = 5;
            stats.MaxLossThirst = 15;
            stats.MinLossHunger = 5;
            stats.MaxLossHunger = 10;
            stats.MinInfection = 0;
            stats.MaxInfection = 3;
            stats.FileManager = fileManager;
            stats.TextPos = Child("TextPos", ui.EventLogWindow.transform).transform;
            // An asset, not a scene object; Engine.Added wakes no component of it.
            stats.TextPref = Engine.NewAsset("TextPref");
            stats.TextPref.AddComponent<Text>();
            stats.OpenEndedEventWindow = openEnded;
            stats.OpenEndedEventText = Child("OpenEndedEventText", openEnded.transform).AddComponent<Text>();
            // ChoiceMas must already be an array from SceneStats itself; its length sets how many
            // hidden choices are made, each with a child named Text.
            for (int i = 0; i < stats.ChoiceMas.Length; i++)
            {
                stats.ChoiceMas[i] = Child("ChoiceMas[" + i + "]", openEnded.transform, false);
                Child("Text", stats.ChoiceMas[i].transform).AddComponent<Text>();
            }

            images.TransLoc = transLoc.transform;
            images.LocPref = Engine.NewAsset("LocPref");
            images.LocPref.AddComponent<Image>();
            // Blank sprites whose names the host prints, such as "picture Location_0_a".
            images.DefoltImage = Blank<Sprite>("DefoltImage");
            images.Location_0 = Sprites(0);
            images.Location_1 = Sprites(1);
            images.Location_2 = Sprites(2);
            images.Location_3 = Sprites(3);
            images.Location_4 = Sprites(4);
            images.Location_5 = Sprites(5);
            // Widget fields of UpdateLocationImage become children of LocationImage.
            Fill(updateImage, locationImage.transform);

            ui.FileManager = fileManager;
            // These named fields go under PlayerStartWindow, those in the next lines under their
            // windows; Fill below then puts every remaining widget field of UIActiv under HUD, so
            // it must come after them.
            Put(ui, ui.PlayerStartWindow.transform, "SliderHP", "SliderWeight", "SliderHunger", "SliderThirst", "TextHP", "TextWeight",
                "TextHunger", "TextThirst", "TextStrength", "TextAgility", "TextIntellect", "TextCharisma", "TextLvL", "TextName",
                "TextInfection", "TextDay", "TextPassingPoints", "ButtonUp", "InfectionPlayerStatWindow", "WeightPlayerStatWindow",
                "HungerPlayerStatWindow", "ThirstPlayerStatWindow", "DaysLivedPlayerStatWindow", "LvLPlayerStatWindow", "STR", "AGI",
                "INT", "CHA", "StatSTR", "StatAGI", "StatINT", "StatCHA", "TextStatWeapon", "TextStatBag", "TextStatArmor");
            Put(ui, ui.OptionsWindow.transform, "ButtonMusic", "ButtonSound", "Settings", "ChangeLanguage");
            Put(ui, ui.WeaponsWindow.transform, "ButtonBayAmmo", "AMMUNITION", "AmmunitionDescription");
            Put(ui, ui.AllShopWindow.transform, "Consumables", "Begging", "BuyWeapons", "BuyClothes", "BuyBag");
            Put(ui, ui.PlayerDeadWindow.transform, "TextDaysLived", "TextButtonMenu", "TextDaysLivedCount");
            Fill(ui, hud.transform);
            // Fill left these arrays alone, as InventoryItem is not a widget type; counts: 6
            // inventory, 6 shop, 11 weapon, 6 armor, 4 bag slots.
            ui.InventoryItemMas = Items("InventoryItemMas", 6, ui.InventoryWindow.transform);
            ui.ShopItemMas = Items("ShopItemMas", 6, ui.ShopWindow.transform);
            ui.WeaponItemMas = Items("WeaponItemMas", 11, ui.WeaponsWindow.transform);
            ui.ArmorItemMas = Items("ArmorItemMas", 6, ui.ArmorWindow.transform);
            ui.BagItemMas = Items("BagItemMas", 4, ui.BagWindow.transform);
            // Six map buttons, from MapMinLevels.
            ui.LocationStatsButton = new LocationStats[MapMinLevels.Length];
            for (int i = 0; i < MapMinLevels.Length; i++)
            {
                ui.LocationStatsButton[i] = Child("LocationStatsButton[" + i + "]", ui.MapWindow.transform).AddComponent<LocationStats>();
                ui.LocationStatsButton[i].MinLvL = MapMinLevels[i];
                // Each button's widget fields become its own children.
                Fill(ui.LocationStatsButton[i], ui.LocationStatsButton[i].transform);
            }

            // The same arrays, not copies, so Localization and UIActiv reach the same slots.
            localization.InventoryItemMas = ui.InventoryItemMas;
            localization.ShopItemMas = ui.ShopItemMas;
            localization.WeaponItemMas = ui.WeaponItemMas;
            localization.ArmorItemMas = ui.ArmorItemMas;
            localization.BagItemMas = ui.BagItemMas;
            localization.LocationMas = ui.LocationStatsButton;

            buyItem.CostAmmo = 50;

            soundManager.FileManager = fileManager;
            soundManager.AudioClipMas = Clips();

            // Slot i gets the TypeItem whose value is i, so the six inventory slots take values 0
            // to 5.
            for (int i = 0; i < ui.InventoryItemMas.Length; i++)
            {
                UseItem use = ui.InventoryItemMas[i].gameObject.AddComponent<UseItem>();
                use.TItem = (ClassItem.TypeItem)i;
                use.FileManager = fileManager;
            }

            // Created last, so CreateLocation wakes and starts after every other script of the
            // scene.
            GameObject picture = Child("Location", transLoc.transform);
            picture.AddComponent<Image>();
            picture.AddComponent<CreateLocation>();
        }

        /// <summary>
        /// Active by default; pass false for an object that starts hidden.
        /// </summary>
        private static GameObject Child(string name, Transform parent, bool active = true)
        {
            GameObject go = new GameObject(name);
            go.transform.parent = parent;
            go.SetActive(active);
            return go;
        }

        /// <summary>
        /// A bare object with only a name, such as a sprite or clip with no content; T needs a
        /// public parameterless constructor.
        /// </summary>
        private static T Blank<T>(string name) where T : UnityEngine.Object, new()
        {
            return new T { name = name };
        }

        private static Sprite[] Sprites(int location)
        {
            // Two sprites per location: Location_3 gives Location_3_a and Location_3_b.
            return new[] { Blank<Sprite>("Location_" + location + "_a"), Blank<Sprite>("Location_" + location + "_b") };
        }

        private static AudioClip[] Clips()
        {
            // Index 0 is MenuMusic, 1 GameMusic, 2 Clip_2.
            return new[] { Blank<AudioClip>("MenuMusic"), Blank<AudioClip>("GameMusic"), Blank<AudioClip>("Clip_2") };
        }

        /// <summary>
        /// Each slot is a child named like ShopItemMas[2]; its widget fields become its children,
        /// then its IconСonfirmation is hidden, which needs Fill to have made it.
        /// </summary>
        private static InventoryItem[] Items(string field, int count, Transform parent)
        {
            InventoryItem[] items = new InventoryItem[count];
            for (int i = 0; i < count; i++)
            {
                items[i] = Child(field + "[" + i + "]", parent).AddComponent<InventoryItem>();
                Fill(items[i], items[i].transform);
                items[i].IconСonfirmation.gameObject.SetActive(false);
            }
            return items;
        }

        /// <summary>Gives the named UI fields of a component plain child objects under a parent.</summary>
        private static void Put(Component owner, Transform parent, params string[] fields)
        {
            foreach (string field in fields)
            {
                // GetField finds only a public instance field of exactly that name.
                MakeField(owner, owner.GetType().GetField(field), parent);
            }
        }

        /// <summary>Gives every UI field of a component that is still empty a plain child object.</summary>
        private static void Fill(Component owner, Transform parent)
        {
            foreach (FieldInfo field in owner.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                MakeField(owner, field, parent);
            }
        }

        private static void MakeField(Component owner, FieldInfo field, Transform parent)
        {
            // For an array field the element type decides whether it holds widgets.
            Type type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
            // Fields that are not widgets, such as script references and numbers, are left as they
            // are.
            if (!IsWidget(type)) return;
            if (!field.FieldType.IsArray)
            {
                // Only an empty field is filled, so one already set by Put or by hand stays.
                if (field.GetValue(owner) == null) field.SetValue(owner, Widget(type, field.Name, parent));
                return;
            }
            // The array must already exist; only its null slots are filled, slot 2 of TextMas
            // becoming an object named TextMas[2].
            Array array = (Array)field.GetValue(owner);
            for (int i = 0; i < array.Length; i++)
            {
                if (array.GetValue(i) == null) array.SetValue(Widget(type, field.Name + "[" + i + "]", parent), i);
            }
        }

        private static bool IsWidget(Type type)
        {
            // The five widget types; only fields of these get objects.
            return type == typeof(Text) || type == typeof(Image) || type == typeof(Button) || type == typeof(Slider) || type == typeof(InputField);
        }

        private static Component Widget(Type type, string name, Transform parent)
        {
            GameObject go = Child(name, parent);
            // The type is known only at run time, so AddComponent<T> is built for it by
            // reflection.
            MethodInfo add = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type);
            return (Component)add.Invoke(go, null);
        }
    }
}
