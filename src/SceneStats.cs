/*
 * Runs the day-by-day loop of one location. It reads the location's stats and event ID lists from
 * XML, rolls which kind of event happens each day, resolves it against the player's stats, hands
 * out weighted loot and writes a localized line to an on-screen log. Start takes every XML
 * document and helper component from FileManager, then LoadStatLocation and UpdateArrayEvent fill
 * the weight, requirement and event-list fields that SelectEvent and the Start methods read. Each
 * SelectEvent call advances Day, runs one event and then UpdateDay, which drains thirst and
 * hunger, adds infection, pays the daily reward and may call LvLUp. Open-ended events span two
 * calls: StartOpenEndedEvent stores the chosen event ID and shows the choices, and
 * VerificationOpenEndedEvent later resolves the picked choice with that stored ID. Loot reaches
 * the log through the shared NameRevard field, which each event clears before TakeLoot may fill
 * it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Linq;

public class SceneStats : MonoBehaviour
{
    /// <summary>
    /// Picks the Location_N element in the location file and the XML attribute names built from it;
    /// GoToLocation changes it, and the daily reward scales with NumLocation + 1.
    /// </summary>
    public int NumLocation;                                                                                                 //номер локации

    /// <summary>
    /// These four values are relative weights summed in SelectEvent, so they need not add up to
    /// 100; LoadStatLocation overwrites them from the location file.
    /// </summary>
    public int ProbabilitySimpleEvent;                                                                                      //вероятность простого события на локации
    public int ProbabilityLatentEvent;                                                                                      //вероятность скрытого события на локации
    public int ProbabilityOpenEndedEvent;                                                                                   //вероятность открытого события на локации
    public int ProbabilityСombat;                                                                                           //вероятность боевого события на локации

    /// <summary>
    /// VerificationResultLatentEvent compares a random roll below the player's stat against these
    /// thresholds; a failed open-ended choice reads the same-named XML attribute again, this time
    /// as damage.
    /// </summary>
    public int ТecessaryStrength;                                                                                           //требуемая сила
    public int ТecessaryAgility;                                                                                            //требуемая ловкость
    public int ТecessaryIntellect;                                                                                          //требуемый интеллект
    public int ТecessaryCharisma;                                                                                           //требуемая харизма

    /// <summary>
    /// Copied from PlayerSave.LivDay in Start and raised once per SelectEvent before the event
    /// runs. UpdateDay writes it back only while PlayerDead is false.
    /// </summary>
    public int Day;                                                                                                         //текущий свет жизни в днях

    /// <summary>
    /// MonsterDamageModifier scales damage only on a lost combat. LocationDamageModifier scales the
    /// requirement value used as damage on a failed open-ended choice. Neither is read from XML in
    /// this class.
    /// </summary>
    public float MonsterDamageModifier;                                                                                     //компенсация урона монстрами
    public float LocationDamageModifier;                                                                                    //компенсация урона от локации

    /// <summary>
    /// RewardForTheDay multiplies these by NumLocation + 1 to get the centre of the daily coin and
    /// experience ranges.
    /// </summary>
    public float EXPModifier;                                                                                               //множитель опыта
    public float CoinsModifier;                                                                                             //множитель монет

    /// <summary>
    /// These bounds go into the int overload of UnityEngine.Random.Range, so each Max is exclusive:
    /// Min 2 and Max 5 give a loss of 2, 3 or 4 per day.
    /// </summary>
    public int MinLossThirst;                                                                                               //минимальная потеря жажды
    public int MaxLossThirst;                                                                                               //максимальная потеря жажды
    public int MinLossHunger;                                                                                               //минимальная потеря голода
    public int MaxLossHunger;                                                                                               //максимальная потеря голода
    public int MinInfection;                                                                                                //минимальное заражение
    public int MaxInfection;                                                                                                //максимальное заражение

    /// <summary>
    /// TakeLoot sets this to a localized suffix such as the coin count and it is appended to the
    /// log line. Each event clears it first, so an earlier reward is not shown again.
    /// </summary>
    public string NameRevard;                                                                                               //название вознаграждения за простые и скрытые события

    /// <summary>
    /// When true, UpdateDay still applies the passive and infection damage but skips the need
    /// changes, the daily reward and saving the day.
    /// </summary>
    public bool PlayerDead;

    /// <summary>
    /// UpdateArrayEvent fills these with event ID suffixes. The Start methods pick one at random
    /// and put the type prefix, such as SimpleEventID_, in front of it to find the event element.
    /// </summary>
    public List<string> ArraySimpleEvent = new List<string>();                                                              //массив простых событий локации
    public List<string> ArrayLatentEvent = new List<string>();                                                              //массив скрытых событий локации
    public List<string> ArrayOpenEndedEvent = new List<string>();                                                           //массив открытых событий локации
    public List<string> ArrayСombat = new List<string>();                                                                   //массив боевых событий локации

    /// <summary>
    /// Each log line is a new TextPref instance under TextPos, moved to sibling index 0 so the
    /// newest line comes first.
    /// </summary>
    public Transform TextPos;
    public GameObject TextPref;

    /// <summary>
    /// Start copies FileManager's documents and components into the fields below, so those fields
    /// only hold their working values after Start has run.
    /// </summary>
    public FileManager FileManager;
    public PlayerSave PlayerSave;
    public UIActiv UIActiv;
    public Localization LocalizationS;                                                                                      //код подключения скрипта для локализации
    private Achievements Achievements;
    private UpdateLocationImage UpdateLocationImage;

    /// <summary>
    /// Start replaces these empty initial documents with the ones FileManager loaded.
    /// </summary>
    public XDocument Event = new XDocument();                                                                               //подключение файла с событиями
    public XDocument LocationStat = new XDocument();                                                                        //подключение файла со статистикой локации
    public XDocument Localization = new XDocument();                                                                        //подключение файла с локализацией
    public XDocument Mobs = new XDocument();                                                                                //подключение файла с монстрами
    public XDocument LootTable = new XDocument();                                                                           //подключение файла с таблицами лута
    public XDocument LvLConfig = new XDocument();                                                                           //подключение файла с настройкой уровня
    public XDocument ConfigurationMeanings = new XDocument();                                                               //подключение файла с основными настройками

    public GameObject OpenEndedEventWindow;                                                                                 //окно открытого события
    public Text OpenEndedEventText;                                                                                         //описание открытого события
    /// <summary>
    /// Three choice buttons. StartOpenEndedEvent shows slots 0 to Choice inclusive, so an event's
    /// Choice attribute can be at most 2; VerificationOpenEndedEvent hides all three.
    /// </summary>
    public GameObject[] ChoiceMas = new GameObject[3];                                                                      //массив возможных выборов открытого события
    /// <summary>
    /// Full element name of the open-ended event now on screen. StartOpenEndedEvent writes it and
    /// VerificationOpenEndedEvent reads it when a choice is picked.
    /// </summary>
    private string OpenEndedEventID = string.Empty;                                                                         //ID открытого события

    /// <summary>
    /// Order matters here: PlayerSave and LocationStat must be copied before Day is read and before
    /// LoadStatLocation and UpdateArrayEvent query the location file.
    /// </summary>
    private void Start()
    {
        Event = FileManager.Event;
        LocationStat = FileManager.LocationStat;
        Localization = FileManager.Localization;
        LocalizationS = FileManager.LocalizationM;
        Mobs = FileManager.Mobs;
        Achievements = FileManager.Achievements;
        LootTable = FileManager.LootTable;
        UIActiv = FileManager.UIActiv;
        PlayerSave = FileManager.PlayerSave;
        LvLConfig = FileManager.LvLConfig;
        ConfigurationMeanings = FileManager.ConfigurationMeanings;

        Day = PlayerSave.LivDay;

        UpdateLocationImage = FileManager.UpdateLocationImage;

        LoadStatLocation(NumLocation);                                                                                      //подгружаем статистику локации

        UpdateArrayEvent();
    }

    /// <summary>
    /// Rebuilds the event ID lists for the current NumLocation from Location/Location_N. For each
    /// category the loop runs from 0 to the Count attribute inclusive, so Count 2 reads
    /// SimpleEvent_0, SimpleEvent_1 and SimpleEvent_2, three entries. A list is cleared just before
    /// its category is read, so after a location change each category present in the file is
    /// replaced rather than appended to.
    /// </summary>
    public void UpdateArrayEvent()
    {
        foreach (XElement Location in LocationStat.Elements("Location"))                                                    //проходимся по всем локациям и выбираем события из нужной нам локации
        {
            foreach (XElement LocationM in Location.Elements("Location_" + NumLocation))
            {
                foreach (XElement Simple in LocationM.Elements("SimpleEvent"))
                {
                    ArraySimpleEvent.Clear();
                    for (int i = 0; i <= (int)LocationM.Element("SimpleEvent").Attribute("Count"); i++)
                    {
                        ArraySimpleEvent.Add(Simple.Element("SimpleEvent_" + i).Value);
                    }
                }
            }
        }
        foreach (XElement Location in LocationStat.Elements("Location"))
        {
            foreach (XElement LocationM in Location.Elements("Location_" + NumLocation))
            {
                foreach (XElement Latent in LocationM.Elements("LatentEvent"))
                {
                    ArrayLatentEvent.Clear();
                    for (int i = 0; i <= (int)LocationM.Element("LatentEvent").Attribute("Count"); i++)
                    {
                        ArrayLatentEvent.Add(Latent.Element("LatentEvent_" + i).Value);
                    }
                }
            }
        }
        foreach (XElement Location in LocationStat.Elements("Location"))
        {
            foreach (XElement LocationM in Location.Elements("Location_" + NumLocation))
            {
                foreach (XElement OpenEnded in LocationM.Elements("OpenEndedEvent"))
                {
                    ArrayOpenEndedEvent.Clear();
                    for (int i = 0; i <= (int)LocationM.Element("OpenEndedEvent").Attribute("Count"); i++)
                    {
                        ArrayOpenEndedEvent.Add(OpenEnded.Element("OpenEndedEvent_" + i).Value);
                    }
                }
            }
        }
        foreach (XElement Location in LocationStat.Elements("Location"))
        {
            foreach (XElement LocationM in Location.Elements("Location_" + NumLocation))
            {
                // The tag name is matched character for character, so the location file must spell
                // СombatEvent exactly this way, first letter included.
                foreach (XElement Combat in LocationM.Elements("СombatEvent"))
                {
                    ArrayСombat.Clear();
                    for (int i = 0; i <= (int)LocationM.Element("СombatEvent").Attribute("Count"); i++)
                    {
                        ArrayСombat.Add(Combat.Element("СombatEvent_" + i).Value);
                    }
                }
            }
        }
    }

    /// <summary>
    /// A day passes only while the carried weight is below the maximum. Otherwise only a localized
    /// MaxWeight line is logged, and Day, the needs and the rewards stay unchanged.
    /// </summary>
    public void SelectEvent()
    {
        if (PlayerSave.CurrentWeight < PlayerSave.MaxWeight)
        {
            // The days-lived achievement is checked with the value before this day's increment.
            Achievements.GetAchievementDaysLived(Day);

            Day++;

            // Rolls over the summed weights, and the int Range excludes its upper bound. With
            // weights 40, 20, 20, 20 the roll is 0–99: 0–39 simple, 40–59 latent, 60–79
            // open-ended, 80–99 combat. If all weights are 0, Range returns 0, none of the first
            // three tests holds and combat runs. Inside this method the local Event hides the
            // XDocument field of the same name.
            int Event = UnityEngine.Random.Range(0, ProbabilitySimpleEvent + ProbabilityLatentEvent + ProbabilityOpenEndedEvent + ProbabilityСombat);

            if (Event < ProbabilitySimpleEvent)
            {
                StartSimpleEvent();
            }
            else if (Event >= ProbabilitySimpleEvent && Event < ProbabilitySimpleEvent + ProbabilityLatentEvent)
            {
                StartLatentEvent();
            }
            else if (Event >= ProbabilitySimpleEvent + ProbabilityLatentEvent && Event < ProbabilitySimpleEvent + ProbabilityLatentEvent + ProbabilityOpenEndedEvent)
            {
                StartOpenEndedEvent();
            }
            else
            {
                StartСombat();
            }
            // Runs right after an open-ended event is shown, before the player chooses, so that
            // day's needs and rewards are settled before VerificationOpenEndedEvent.
            UpdateDay();
        }
        else
        {
            // Only the weight warning is logged; no event is rolled.
            GameObject T = Instantiate(TextPref, TextPos);
            T.transform.SetSiblingIndex(0);
            T.GetComponent<Text>().text = LocalizationS.TakeTextLocalization("Interface", "MaxWeight");
        }
    }

    /// <summary>
    /// Simple events always succeed: the chosen event's WinResponse text is shown, its loot table
    /// is rolled and each of its achievement types is progressed.
    /// </summary>
    private void StartSimpleEvent()                                                                                                 //запускает простое событие
    {
        string StringEvent = string.Empty;
        string FullID = string.Empty;
        NameRevard = string.Empty;

        GameObject T = Instantiate(TextPref, TextPos);
        T.transform.SetSiblingIndex(0);

        foreach (var allEvent in Event.Elements("Event"))                                                                           //проходимся по всем событиям и выбираем события из нужной нам локации
        {
            foreach (var simpleEvent in allEvent.Elements("SimpleEvent"))                                                           //проходимся по всем простым событиям и выбираем события
            {
                // Element(...).Name returns the same name that was built, so FullID is
                // SimpleEventID_ plus a random entry from the list; because the upper bound is
                // exclusive, any index from 0 to Count − 1 can be picked.
                FullID = simpleEvent.Element("SimpleEventID_" + ArraySimpleEvent[UnityEngine.Random.Range(0, ArraySimpleEvent.Count)]).Name.ToString();

                StringEvent = (string)simpleEvent.Element(FullID).Attribute("WinResponse");                                             //записываем ответ события

                TakeLoot((string)simpleEvent.Element(FullID).Attribute("LootTable"));                                                   //проверяем лутанул ли игрок, если да, выдаём лут

                // Unlike the Count attributes, AchievementCount is an exclusive bound: 2 reads
                // Achievement_0 and Achievement_1. Each value must be a TypeEventAchieve name or
                // Enum.Parse throws.
                for (int i = 0; i < (int)simpleEvent.Element(FullID).Attribute("AchievementCount"); i++)
                {
                    Achievements.ProgressAchievementType((ClassTypeEventAchieve.TypeEventAchieve)Enum.Parse(typeof(ClassTypeEventAchieve.TypeEventAchieve), (string)simpleEvent.Element(FullID).Attribute("Achievement_" + i)));
                }
            }
        }

        foreach (XElement Localization in Localization.Elements("Localization"))                                                  //Выбираем язык
        {
            foreach (var Events in Localization.Elements("Event"))                                                                //выбираем текст события
            {
                // The line is the localized DayText, the day number, a space, the text keyed
                // EventID_ plus the response ID, and then any reward suffix from TakeLoot.
                T.GetComponent<Text>().text = LocalizationS.TakeTextLocalization("Interface", "DayText") + Day + " " + Events.Element("EventID_" + StringEvent).Value + NameRevard;
            }
        }
    }

    /// <summary>
    /// Latent events test the one player stat named by the event's VerifiableAttribute. Success
    /// shows WinResponse and rolls loot; failure shows LoseResponse with no reward suffix. No
    /// achievements are progressed here.
    /// </summary>
    private void StartLatentEvent()                                                                                                 //запускает скрытое событие
    {
        bool Verification = true;
        string StringEvent = string.Empty;
        string FullID = string.Empty;
        NameRevard = string.Empty;

        GameObject T = Instantiate(TextPref, TextPos);
        T.transform.SetSiblingIndex(0);

        foreach (XElement allEvent in Event.Elements("Event"))                                                                      //проходимся по всем событиям и выбираем события из нужной нам локации
        {
            foreach (XElement latentEvent in allEvent.Elements("LatentEvent"))                                                      //проходимся по всем скрытым событиям и выбираем события
            {
                FullID = latentEvent.Element("LatentEventID_" + ArrayLatentEvent[UnityEngine.Random.Range(0, ArrayLatentEvent.Count)]).Name.ToString();

                // VerifiableAttribute must be the name of a TypeParam value;
                // VerificationResultLatentEvent compares the matching location requirement.
                if (VerificationResultLatentEvent((ClassPlayerParam.TypeParam)Enum.Parse(typeof(ClassPlayerParam.TypeParam), (string)latentEvent.Element(FullID).Attribute("VerifiableAttribute"))))
                {                                                                                                                   //проверяем какой атрибут проверяется в событии, если его проверка пройдена, то игрок выйграл
                    StringEvent = (string)latentEvent.Element(FullID).Attribute("WinResponse");                                         //записываем ответ события

                    TakeLoot((string)latentEvent.Element(FullID).Attribute("LootTable"));                                               //проверяем лутанул ли игрок, если да, выдаём лут

                    Verification = true;
                }
                else
                {
                    StringEvent = (string)latentEvent.Element(FullID).Attribute("LoseResponse");                                        //записываем ответ события
                    Verification = false;
                }
            }
        }
        foreach (XElement Localization in Localization.Elements("Localization"))                                                  //Выбираем язык
        {
            foreach (var Events in Localization.Elements("Event"))                                                                //выбираем текст события
            {
                if (Verification)
                {
                    T.GetComponent<Text>().text = LocalizationS.TakeTextLocalization("Interface", "DayText") + Day + " " + Events.Element("EventID_" + StringEvent).Value + NameRevard;
                }
                else
                {
                    T.GetComponent<Text>().text = LocalizationS.TakeTextLocalization("Interface", "DayText") + Day + " " + Events.Element("EventID_" + StringEvent).Value;
                }
            }
        }
    }

    /// <summary>
    /// Only opens and fills the choice window. No log line is written and nothing is resolved until
    /// a choice calls VerificationOpenEndedEvent.
    /// </summary>
    private void StartOpenEndedEvent()                                                                                                  //устанавливаем открытое событие
    {
        string EndedEvent = string.Empty;
        int NumChoice = 0;

        OpenEndedEventWindow.SetActive(true);

        foreach (var allEvent in Event.Elements("Event"))                                                                               //проходимся по всем событиям
        {
            foreach (var openEnded in allEvent.Elements("OpenEndedEvent"))                                                              //проходимся по всем открытым событиям
            {
                // Stored in the field so the later choice call resolves this same event.
                OpenEndedEventID = openEnded.Element("OpenEndedEventID_" + ArrayOpenEndedEvent[UnityEngine.Random.Range(0, ArrayOpenEndedEvent.Count)]).Name.ToString();

                EndedEvent = (string)openEnded.Element(OpenEndedEventID).Attribute("EndedEventDescription");                              //берём ID какой будет выводится
                // Choice is the highest choice index, not a count: Choice 1 shows ChoiceMas[0] and
                // ChoiceMas[1].
                NumChoice = (int)openEnded.Element(OpenEndedEventID).Attribute("Choice");                                                 //берём максимальное количество возможных выборов

                foreach (var Localization in Localization.Elements("Localization"))                                                  //Выбираем язык
                {
                    foreach (var Events in Localization.Elements("Event"))                                                            //выбираем текст события
                    {
                        OpenEndedEventText.text = Events.Element("EventID_" + EndedEvent).Value;                                    //записываем описание события в игровое окно собитяи

                        for (int i = 0; i <= NumChoice; i++)
                        {
                            ChoiceMas[i].SetActive(true);                                                                           //делаем видимыми выборы, согласно их количеству

                            // Each button label comes from the event's Choice_i attribute, used as
                            // an EventID_ key in the localization file.
                            ChoiceMas[i].GetComponentInChildren<Text>().text = Events.Element("EventID_" + (string)openEnded.Element(OpenEndedEventID).Attribute("Choice_" + i)).Value;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// A combat event looks up the monster's Strength through the event's MobID, rolls
    /// VerificationResultCombatEvent and deals damage to the player whether the fight is won or
    /// lost.
    /// </summary>
    private void StartСombat()                                                                                                                  //запускает боевое событие
    {
        bool Verification = true;
        string StringEvent = string.Empty;
        string FullID = string.Empty;
        int MobStrength = 0;
        NameRevard = string.Empty;

        GameObject T = Instantiate(TextPref, TextPos);
        T.transform.SetSiblingIndex(0);

        foreach (XElement allEvent in Event.Elements("Event"))                                                                                  //проходимся по всем событиям 
        {
            foreach (var Combat in allEvent.Elements("СombatEvent"))                                                                            //проходимся по всем боевым событиям 
            {
                FullID = Combat.Element("СombatEventID_" + ArrayСombat[UnityEngine.Random.Range(0, ArrayСombat.Count)]).Name.ToString();

                foreach (var Mobs in Mobs.Elements("Mobs"))
                {
                    // The mobs file maps MobsID_ plus the event's MobID to a Strength that serves
                    // both as the difficulty and as the damage.
                    MobStrength = (int)Mobs.Element("MobsID_" + (string)Combat.Element(FullID).Attribute("MobID")).Attribute("Strength");       //берём мобов из файла и определяем текущего моба
                }

                // This call also spends ammo and updates its counters before the roll is decided.
                if (VerificationResultCombatEvent(MobStrength))
                {
                    StringEvent = (string)Combat.Element(FullID).Attribute("WinResponse");                                                          //записываем ответ события

                    TakeLoot((string)Combat.Element(FullID).Attribute("LootTable"));                                                                //проверяем лутанул ли игрок, если да, выдаём лут

                    Verification = true;

                    // On a win the player still takes the monster's full Strength as damage; loot
                    // and achievements come only with a win.
                    UIActiv.TakeDamage(MobStrength);

                    for (int i = 0; i < (int)Combat.Element(FullID).Attribute("AchievementCount"); i++)
                    {
                        Achievements.ProgressAchievementType((ClassTypeEventAchieve.TypeEventAchieve)Enum.Parse(typeof(ClassTypeEventAchieve.TypeEventAchieve), (string)Combat.Element(FullID).Attribute("Achievement_" + i)));
                    }
                }
                else
                {
                    StringEvent = (string)Combat.Element(FullID).Attribute("LoseResponse");                                                         //записываем ответ события

                    Verification = false;

                    // On a loss the damage is Strength times MonsterDamageModifier: Strength 12
                    // with modifier 1.5 gives 18.
                    UIActiv.TakeDamage(MobStrength * MonsterDamageModifier);
                }
            }
        }
        foreach (XElement Localization in Localization.Elements("Localization"))                                                                //Выбираем язык
        {
            foreach (var Events in Localization.Elements("Event"))                                                                              //выбираем текст события
            {
                if (Verification)
                {
                    T.GetComponent<Text>().text = LocalizationS.TakeTextLocalization("Interface", "DayText") + Day + " " + Events.Element("EventID_" + StringEvent).Value + NameRevard;
                }
                else
                {
                    T.GetComponent<Text>().text = LocalizationS.TakeTextLocalization("Interface", "DayText") + Day + " " + Events.Element("EventID_" + StringEvent).Value;
                }
            }
        }
    }

    /// <summary>
    /// Rolls from 0 to stat − 1 and passes if the roll reaches the location requirement. Strength
    /// 10 against requirement 7 passes on 7, 8 or 9, a 30% chance. A stat at or below its
    /// requirement never passes, except when both are 0, because Range(0, 0) returns 0. A TypeParam
    /// not listed in the switch returns false.
    /// </summary>
    public bool VerificationResultLatentEvent(ClassPlayerParam.TypeParam Tparam)
    {
        bool Verification = false;

        switch (Tparam)
        {
            case ClassPlayerParam.TypeParam.Strength:                                                                       //сила                                               
                if (UnityEngine.Random.Range(0, PlayerSave.Strength) >= ТecessaryStrength)
                {
                    Verification = true;
                }
                break;
            case ClassPlayerParam.TypeParam.Intellect:                                                                      //интеллект
                if (UnityEngine.Random.Range(0, PlayerSave.Intellect) >= ТecessaryIntellect)
                {
                    Verification = true;
                }
                break;
            case ClassPlayerParam.TypeParam.Charisma:                                                                       //харизма
                if (UnityEngine.Random.Range(0, PlayerSave.Charisma) >= ТecessaryCharisma)
                {
                    Verification = true;
                }
                break;
            case ClassPlayerParam.TypeParam.Agility:                                                                        //ловкость
                if (UnityEngine.Random.Range(0, PlayerSave.Agility) >= ТecessaryAgility)
                {
                    Verification = true;
                }
                break;
        }
        return Verification;
    }

    /// <summary>
    /// With ammo, each fight spends 10–29 rounds, capped at what is left, and PlayerSave.Damage
    /// widens the roll range. Without ammo only Strength counts. The spent ammo, the total counter
    /// and its save, the achievement check and the ammo UI all happen before the roll, so they
    /// apply whether the fight is won or lost.
    /// </summary>
    public bool VerificationResultCombatEvent(int MobStrength)
    {
        bool Verification = false;

        if (PlayerSave.Ammo > 0)
        {
            // With 15 rounds left and a roll of 22, 15 rounds are spent and Ammo becomes 0.
            int Ammo = Math.Min(UnityEngine.Random.Range(10, 30), PlayerSave.Ammo);

            PlayerSave.Ammo -= Ammo;
            PlayerSave.TotalSpentAmmo += Ammo;

            PlayerSave.SaveTotalSpentAmmo();
            Achievements.GetAchievementSpentAmmo();

            if (PlayerSave.Ammo < 0)
            {
                PlayerSave.Ammo = 0;
            }

            UIActiv.TextAmmoUpdateUI();

            // The fight is won if a roll from 0 to Strength + Damage − 1 reaches the monster's
            // Strength. With Strength 8, Damage 12 and a mob of 15, rolls 15–19 win, 5 chances in
            // 20.
            if (UnityEngine.Random.Range(0, (PlayerSave.Strength + PlayerSave.Damage)) >= MobStrength)
            {
                Verification = true;
            }
        }
        else if (UnityEngine.Random.Range(0, PlayerSave.Strength) >= MobStrength)
        {
            Verification = true;
        }
        return Verification;
    }

    /// <summary>
    /// Resolves choice num of the open-ended event stored in OpenEndedEventID, so
    /// StartOpenEndedEvent must have run first. The choice's VerifiableAttribute_num picks the stat
    /// test shared with latent events. Success uses WinResponse_num, the event-wide LootTable and
    /// the event's achievements; failure uses LoseResponse_num plus damage. The log line is written
    /// afterwards, and the choices and window are hidden.
    /// </summary>
    public void VerificationOpenEndedEvent(int num)
    {
        string Response = string.Empty;
        bool Verification = false;
        NameRevard = string.Empty;
        GameObject T = Instantiate(TextPref, TextPos);
        T.transform.SetSiblingIndex(0);

        foreach (var allEvent in Event.Elements("Event"))                                                                                    //проходимся по всем событиям
        {
            foreach (var openEnded in allEvent.Elements("OpenEndedEvent"))                                                                   //проходимся по всем открытым событиям
            {
                if (VerificationResultLatentEvent((ClassPlayerParam.TypeParam)Enum.Parse(typeof(ClassPlayerParam.TypeParam), (string)openEnded.Element(OpenEndedEventID).Attribute("VerifiableAttribute_" + num))))
                {                                                                                                                            //проверяем какой атрибут проверяется в событии, если его проверка пройдена, то игрок выйграл
                    Response = (string)openEnded.Element(OpenEndedEventID).Attribute("WinResponse_" + num);                                  //записываем ответ события

                    TakeLoot((string)openEnded.Element(OpenEndedEventID).Attribute("LootTable"));                                            //проверяем лутанул ли игрок, если да, выдаём лут

                    Verification = true;

                    for (int i = 0; i < (int)openEnded.Element(OpenEndedEventID).Attribute("AchievementCount"); i++)
                    {
                        Achievements.ProgressAchievementType((ClassTypeEventAchieve.TypeEventAchieve)Enum.Parse(typeof(ClassTypeEventAchieve.TypeEventAchieve), (string)openEnded.Element(OpenEndedEventID).Attribute("Achievement_" + i)));
                    }
                }
                else
                {
                    Response = (string)openEnded.Element(OpenEndedEventID).Attribute("LoseResponse_" + num);                                 //записываем ответ события

                    Verification = false;
                    foreach (XElement Loc in LocationStat.Elements("Location"))
                    {
                        // The damage attribute name is Тecessary plus the tested stat name, the
                        // same attributes LoadStatLocation reads: for Agility with
                        // ТecessaryAgility 8 and LocationDamageModifier 1.5, the damage is 12.
                        UIActiv.TakeDamage((int)Loc.Element("Location_" + NumLocation).Attribute("Тecessary" + (string)openEnded.Element(OpenEndedEventID).Attribute("VerifiableAttribute_" + num)) * LocationDamageModifier);
                    }
                }
            }
        }
        foreach (XElement Localization in Localization.Elements("Localization"))                                                            //Выбираем язык
        {
            foreach (var Events in Localization.Elements("Event"))                                                                          //выбираем текст события
            {
                if (Verification)
                {
                    T.GetComponent<Text>().text = LocalizationS.TakeTextLocalization("Interface", "DayText") + Day + " " + Events.Element("EventID_" + Response).Value + NameRevard;
                }
                else
                {
                    T.GetComponent<Text>().text = LocalizationS.TakeTextLocalization("Interface", "DayText") + Day + " " + Events.Element("EventID_" + Response).Value;
                }
            }
        }
        // Hides all three slots, however many were shown.
        for (int i = 0; i <= 2; i++)
        {
            ChoiceMas[i].SetActive(false);                                                                                                  //делаем невидимыми выборы
        }
        OpenEndedEventWindow.SetActive(false);
    }

    /// <summary>
    /// Picks at most one entry from a weighted table and grants it, setting NameRevard to its
    /// localized label. If no TableID_ element matches LootTableID, nothing is granted and
    /// NameRevard stays empty.
    /// </summary>
    private void TakeLoot(string LootTableID)                                                                                             //функция определения получения лута
    {
        int Max = 0;
        int Roll = 0;
        int LootRoll = 0;
        foreach (XElement Loot in LootTable.Elements("LootTable"))
        {
            foreach (XElement Table in Loot.Elements("TableID_" + LootTableID))
            {
                // Item_0 through Item_Count inclusive; their Chance values are weights summed into
                // Max.
                for (int i = 0; i <= (int)Loot.Element("TableID_" + LootTableID).Attribute("Count"); i++)                           //высчитываем шанс
                {
                    Max += (int)Table.Element("Item_" + i).Attribute("Chance");
                }
                // With chances 50, 30 and 20, Max is 100. A roll of 65 misses item 0 (0–49) and
                // falls in item 1 (50–79).
                Roll = UnityEngine.Random.Range(0, Max);                                                                            //бросаем куб на предмет удачи игрока
                for (int i = 0; i <= (int)Loot.Element("TableID_" + LootTableID).Attribute("Count"); i++)
                {
                    if ((LootRoll <= Roll) && (Roll < LootRoll + (int)Table.Element("Item_" + i).Attribute("Chance")))              //проверяем какое значение куба выпало
                    {
                        switch ((string)Table.Element("Item_" + i).Attribute("TypeLoot"))                                           //проверяем чо выдать аддициону
                        {
                            case "Coins":

                                // Coins land between 75% and 125% of the item's Count, upper end
                                // exclusive: Count 20 gives 15 to 24.
                                int Coins = UnityEngine.Random.Range((int)((float)Table.Element("Item_" + i).Attribute("Count") * 0.75f), (int)((float)Table.Element("Item_" + i).Attribute("Count") * 1.25f));

                                PlayerSave.Coins += Coins;
                                PlayerSave.TotalEarnedCoins += Coins;

                                PlayerSave.SaveTotalEarnedCoins();

                                Achievements.GetAchievementCollectedCoins();

                                foreach (XElement Localization in Localization.Elements("Localization"))                                //Выбираем таблицу перевода
                                {
                                    foreach (XElement Int in Localization.Elements("Interface"))                                        //Выбираем таблицу перевода интерфейс
                                    {
                                        NameRevard = " " + (string)Int.Element("Coins") + ": " + Coins;                              //НАЗВАНИЕ НАГРАДЫ ЗА СОБЫТИЕ
                                    }
                                }

                                break;
                            case "Item":

                                // The item's Count is added to the stack at index ItemID and also
                                // to CurrentWeight, so each unit weighs 1.
                                PlayerSave.ItemMas[(int)Table.Element("Item_" + i).Attribute("ItemID")] += (int)Table.Element("Item_" + i).Attribute("Count");
                                PlayerSave.CurrentWeight += (int)Table.Element("Item_" + i).Attribute("Count");

                                foreach (XElement Loc in Localization.Elements("Localization"))
                                {
                                    foreach (XElement It in Loc.Elements("Item"))
                                    {
                                        NameRevard = " " + (string)It.Element("ItemID_" + (int)Table.Element("Item_" + i).Attribute("ItemID")).Attribute("Name") + ": " + (int)Table.Element("Item_" + i).Attribute("Count");   //НАЗВАНИЕ НАГРАДЫ ЗА СОБЫТИЕ
                                    }
                                }

                                UIActiv.TextWeightUpdateUI();
                                PlayerSave.SaveCurrentWeight();
                                PlayerSave.SaveItemMas();

                                break;
                            case "EXP":

                                // Experience is added without a level check here; RewardForTheDay
                                // makes that check.
                                int Exp = UnityEngine.Random.Range((int)((float)Table.Element("Item_" + i).Attribute("Count") * 0.75f), (int)((float)Table.Element("Item_" + i).Attribute("Count") * 1.25f));

                                PlayerSave.CurrentEXP += Exp;

                                foreach (XElement Localization in Localization.Elements("Localization"))                                //Выбираем таблицу перевода
                                {
                                    foreach (XElement Int in Localization.Elements("Interface"))                                        //Выбираем таблицу перевода интерфейс
                                    {
                                        NameRevard = " " + (string)Int.Element("EXP") + ": " + Exp;                                  //НАЗВАНИЕ НАГРАДЫ ЗА СОБЫТИЕ
                                    }
                                }

                                break;
                        }
                        // Leaves the item loop once an entry has been granted, so each call awards
                        // at most one item.
                        break;
                    }
                    // Moves the lower edge on to the start of the next item's slice of the roll
                    // range.
                    LootRoll += (int)Table.Element("Item_" + i).Attribute("Chance");
                }
            }
        }
    }

    /// <summary>
    /// Runs after every event. It applies need and infection damage, then, while alive, drains the
    /// needs, adds infection, pays the daily reward and saves the day.
    /// </summary>
    private void UpdateDay()
    {
        // Passive damage is judged on the needs as they stood before today's loss, so a need that
        // first reaches 0 today only causes damage from the next day on. Each empty need deals its
        // damage separately.
        if (PlayerSave.Thirst <= 0)
        {
            PlayerSave.Thirst = 0;
            UIActiv.TakePassiveDamage();
        }
        if (PlayerSave.Hunger <= 0)
        {
            PlayerSave.Hunger = 0;
            UIActiv.TakePassiveDamage();
        }
        UIActiv.TakeInfectionDamage();

        if (!PlayerDead)
        {
            // Int ranges with exclusive maxima. After subtraction both needs are clamped at 0, but
            // infection is not capped here.
            PlayerSave.Thirst -= UnityEngine.Random.Range(MinLossThirst, MaxLossThirst);                    //удаляем жажду
            PlayerSave.Hunger -= UnityEngine.Random.Range(MinLossHunger, MaxLossHunger);                    //удаляем голод
            PlayerSave.Infection += UnityEngine.Random.Range(MinInfection, MaxInfection);                   //добавляем заражение

            if (PlayerSave.Thirst < 0)
            {
                PlayerSave.Thirst = 0;
            }
            if (PlayerSave.Hunger < 0)
            {
                PlayerSave.Hunger = 0;
            }

            UIActiv.TextThirstUpdateUI();
            UIActiv.TextHungerUpdateUI();
            UIActiv.TextInfectionUpdateUI();

            // LivDay is saved only after the reward, so a day that ends with the player dead is
            // not stored.
            RewardForTheDay();                                                                              //расчёт награды за выжитый день
            PlayerSave.LivDay = Day;
            PlayerSave.SaveDay();
        }
    }

    /// <summary>
    /// Pays coins and experience scaled by location. For CoinsModifier 10 at location 2 the centre
    /// is 30 and the range is Range(22, 37), so 22 to 36 coins, since both bounds are truncated and
    /// the top is exclusive.
    /// </summary>
    private void RewardForTheDay()                                                                          //расчёт награды за выжитый день
    {
        int Coins = UnityEngine.Random.Range((int)(CoinsModifier * (NumLocation + 1) * 0.75f), (int)(CoinsModifier * (NumLocation + 1) * 1.25f));
        PlayerSave.CurrentEXP += UnityEngine.Random.Range((int)(EXPModifier * (NumLocation + 1) * 0.75f), (int)(EXPModifier * (NumLocation + 1) * 1.25f));
        PlayerSave.Coins += Coins;
        PlayerSave.TotalEarnedCoins += Coins;
        Achievements.GetAchievementCollectedCoins();
        PlayerSave.SaveTotalEarnedCoins();

        UIActiv.TextCoinsUpdateUI();
        UIActiv.TextEXPUpdateUI();

        // At most one level can be gained per call even if the experience covers more; the surplus
        // stays in CurrentEXP for the next check.
        if (PlayerSave.CurrentEXP >= PlayerSave.MaxEXP)                                                     //проверка на повышение игрока в уровне и сброс опыта
        {
            LvLUp();
        }

        PlayerSave.SaveState();
        PlayerSave.SaveExp();
    }

    /// <summary>
    /// NumLocation must be set first because UpdateArrayEvent reads the field rather than the
    /// argument.
    /// </summary>
    public void GoToLocation(int NumLoc)                                                                        //функция перехода на другую локацию
    {
        NumLocation = NumLoc;                                                                                   //номнер локации ставим тот, что передали

        LoadStatLocation(NumLocation);                                                                          //подгружаем статистику локации

        UpdateArrayEvent();

        UIActiv.UpdateTextLocationName();                                                                       //обновление имени локации

        UpdateLocationImage.UpdateImageInStartLocation();                                                       //обновляем картинку локации в начале
    }

    /// <summary>
    /// Returns the Exp attribute of LvL_n in the level file, or 0 if the file has no LvLConfig
    /// root. A missing LvL_n element makes Element return null, and the attribute read then throws.
    /// </summary>
    public int DefinitionMaxExperience(int LvL)
    {
        int MEXP = 0;

        foreach (XElement LvLC in LvLConfig.Elements("LvLConfig"))
        {
            MEXP = (int)LvLC.Element("LvL_" + LvL).Attribute("Exp");
        }

        return MEXP;
    }

    /// <summary>
    /// Carries surplus experience over: with CurrentEXP 130 and LvL_3 needing 100, the player
    /// reaches level 4 with 30 left, MaxEXP becomes LvL_4's value and HP is refilled.
    /// </summary>
    public void LvLUp()                                                                                                 //функция повышение игрока в уровне
    {
        PlayerSave.CurrentEXP = PlayerSave.CurrentEXP - DefinitionMaxExperience(PlayerSave.PlayerLvL);                  //минусуем опыт
        PlayerSave.PlayerLvL++;                                                                                         //повышаем уровень на 1

        PlayerSave.PassingPoints++;                                                                                     //выдаём очки на прокачку

        PlayerSave.MaxEXP = DefinitionMaxExperience(PlayerSave.PlayerLvL);                                              //делаем корректировку в настройках опыта
        PlayerSave.CurrentHP = PlayerSave.MaxHP;

        UIActiv.TextHPUpdateUI();
        UIActiv.TextEXPUpdateUI();

        PlayerSave.SaveLvLUp();

        Achievements.GetAchievementLvLUp(PlayerSave.PlayerLvL);
    }

    /// <summary>
    /// Reads only the four weights and the four requirements; the damage modifiers, reward
    /// multipliers and need ranges are not loaded here. Without a Location root the fields keep
    /// their previous values.
    /// </summary>
    public void LoadStatLocation(int LocNum)
    {
        foreach (XElement Locations in LocationStat.Elements("Location"))
        {
            ProbabilitySimpleEvent = (int)Locations.Element("Location_" + LocNum).Attribute("ProbabilitySimpleEvent");
            ProbabilityLatentEvent = (int)Locations.Element("Location_" + LocNum).Attribute("ProbabilityLatentEvent");
            ProbabilityOpenEndedEvent = (int)Locations.Element("Location_" + LocNum).Attribute("ProbabilityOpenEndedEvent");
            ProbabilityСombat = (int)Locations.Element("Location_" + LocNum).Attribute("ProbabilityСombat");
            ТecessaryStrength = (int)Locations.Element("Location_" + LocNum).Attribute("ТecessaryStrength");
            ТecessaryAgility = (int)Locations.Element("Location_" + LocNum).Attribute("ТecessaryAgility");
            ТecessaryIntellect = (int)Locations.Element("Location_" + LocNum).Attribute("ТecessaryIntellect");
            ТecessaryCharisma = (int)Locations.Element("Location_" + LocNum).Attribute("ТecessaryCharisma");
        }
    }

    /// <summary>
    /// Logs the localized ADS text with every "%" replaced by value, so value 50 turns "%" into
    /// "50".
    /// </summary>
    public void RewardText(int value)
    {
        GameObject T = Instantiate(TextPref, TextPos);
        T.transform.SetSiblingIndex(0);
        T.GetComponent<Text>().text = LocalizationS.TakeTextLocalization("Interface", "ADS").Replace("%", value.ToString());
    }
}
