/*
 * Keeps per-event counters on a shared PlayerSave and reports progress toward numbered achievement
 * targets through Unity's Social API. Counted events enter through ProgressAchievementType, which
 * raises and saves one counter and then calls the matching report method. The coin, food, water
 * and ammo reports only read totals that other code has already raised. The day and level reports
 * take the value directly and fire only on exact milestone numbers. Progress is sent as a
 * percentage of each target, and every report callback only logs the platform's answer, so nothing
 * here retries or remembers what was sent.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Needs a FileManager component on the same GameObject, and every public method assumes Start has
/// already run.
/// </summary>
public class Achievements : MonoBehaviour
{
    /// <summary>
    /// Shared save object that holds all the counters; this class raises the event totals on it but
    /// only reads the coin, food, water and ammo totals.
    /// </summary>
    private PlayerSave PlayerSave;

    private FileManager FileManager;

    /// <summary>
    /// Unity runs Start after the Awake of objects active at load, so a PlayerSave set in
    /// FileManager's Awake is visible here; one set in FileManager's Start may not be, because
    /// Start order between components is not fixed.
    /// </summary>
    private void Start()
    {
        // Looked up on this GameObject rather than set in the Inspector, so the two components
        // must sit together.
        FileManager = transform.GetComponent<FileManager>();
        // Read only once: if FileManager has not set its PlayerSave yet, or replaces it later,
        // this class keeps the null or old reference, and any call that reads a counter then
        // throws or works on stale data.
        PlayerSave = FileManager.PlayerSave;
    }

    /// <summary>
    /// Single entry point for counted events: each case adds one to its total, saves that total,
    /// then reports it against all of that event's targets. Enum values without a case fall through
    /// with no effect, so a new event type needs its own case here.
    /// </summary>
    public void ProgressAchievementType(ClassTypeEventAchieve.TypeEventAchieve TypeEventAchieve)
    {
        // There is no duplicate check: calling twice for one event counts it twice, and nothing
        // here can lower a saved total.
        switch (TypeEventAchieve)
        {
            // Order matters in every case. The report method reads the total, so raising it
            // afterwards would report one event too few. Saving comes before the report, so the
            // count persists whatever the platform answers.
            case ClassTypeEventAchieve.TypeEventAchieve.KillZombies:
                PlayerSave.TotalKilledZombies += 1;
                // Only the save method for the changed total is called here.
                PlayerSave.SaveTotalKilledZombies();
                GetAchievementKilledZombies();
                break;

            case ClassTypeEventAchieve.TypeEventAchieve.KillButcher:
                PlayerSave.TotalKillButcher += 1;
                PlayerSave.SaveTotalKillButcher();
                GetAchievementKillButcher();
                break;

            case ClassTypeEventAchieve.TypeEventAchieve.KillInfectedFlockCrows:
                PlayerSave.TotalKillInfectedFlockCrows += 1;
                PlayerSave.SaveTotalKillInfectedFlockCrows();
                GetAchievementKillInfectedFlockCrows();
                break;

            case ClassTypeEventAchieve.TypeEventAchieve.KillInfectedDog:
                PlayerSave.TotalKillInfectedDog += 1;
                PlayerSave.SaveTotalKillInfectedDog();
                GetAchievementKillInfectedDog();
                break;

            case ClassTypeEventAchieve.TypeEventAchieve.KillInfectedSoldier:
                PlayerSave.TotalKillInfectedSoldier += 1;
                PlayerSave.SaveTotalKillInfectedSoldier();
                GetAchievementKillInfectedSoldier();
                break;

            case ClassTypeEventAchieve.TypeEventAchieve.KillInfectedDoctor:
                PlayerSave.TotalKillInfectedDoctor += 1;
                PlayerSave.SaveTotalKillInfectedDoctor();
                GetAchievementKillInfectedDoctor();
                break;

            case ClassTypeEventAchieve.TypeEventAchieve.KillKliKli:
                PlayerSave.TotalKillKliKli += 1;
                PlayerSave.SaveTotalKillKliKli();
                GetAchievementKillKliKli();
                break;

            case ClassTypeEventAchieve.TypeEventAchieve.FindCache:
                PlayerSave.TotalFindCache += 1;
                PlayerSave.SaveTotalFindCache();
                GetAchievementFindCache();
                break;

            case ClassTypeEventAchieve.TypeEventAchieve.CasualEncounter:
                PlayerSave.TotalCasualEncounter += 1;
                PlayerSave.SaveTotalCasualEncounter();
                GetAchievementCasualEncounter();
                break;
        }
    }

    /// <summary>
    /// Reports one total against four targets; with 5 encounters, the targets 1, 10, 50 and 100
    /// receive 500, 50, 10 and 5.
    /// </summary>
    public void GetAchievementCasualEncounter()
    {
        // The float cast makes the division fractional, so 7 of 10 gives 0.7 and then 70, rather
        // than 0 from whole-number division. Totals past the target give values above 100, which
        // are passed on as they are.
        Social.ReportProgress("ACHIEVEMENT_ID_CASUAL_ENCOUNTER_1", (float)PlayerSave.TotalCasualEncounter / 1 * 100, (bool success) =>
        {
            // The callback only logs whether the platform accepted the report; a failed report is
            // neither retried nor stored.
            if (success)
            {
                Debug.Log("Достижение получено");
            }
            else
            {
                Debug.Log("Достижение не получено");
            }
        });
        // Every target logs the same two messages, so the log shows that a report succeeded or
        // failed but not which target it was for.
        Social.ReportProgress("ACHIEVEMENT_ID_CASUAL_ENCOUNTER_10", (float)PlayerSave.TotalCasualEncounter / 10 * 100, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Достижение получено");
            }
            else
            {
                Debug.Log("Достижение не получено");
            }
        });
        Social.ReportProgress("ACHIEVEMENT_ID_CASUAL_ENCOUNTER_50", (float)PlayerSave.TotalCasualEncounter / 50 * 100, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Достижение получено");
            }
            else
            {
                Debug.Log("Достижение не получено");
            }
        });
        Social.ReportProgress("ACHIEVEMENT_ID_CASUAL_ENCOUNTER_100", (float)PlayerSave.TotalCasualEncounter / 100 * 100, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Достижение получено");
            }
            else
            {
                Debug.Log("Достижение не получено");
            }
        });
    }

    /// <summary>
    /// Four cache targets; with 120 caches found, the reports are 12000, 120, 48 and 24, so only
    /// the first two are at or past full progress.
    /// </summary>
    public void GetAchievementFindCache()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_FIND_CACHE_1", (float)PlayerSave.TotalFindCache / 1 * 100, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Достижение получено");
            }
            else
            {
                Debug.Log("Достижение не получено");
            }
        });
        // This target reaches exactly full progress at 100 finds, since 100 / 100 * 100 is 100.
        Social.ReportProgress("ACHIEVEMENT_ID_FIND_CACHE_100", (float)PlayerSave.TotalFindCache / 100 * 100, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Достижение получено");
            }
            else
            {
                Debug.Log("Достижение не получено");
            }
        });
        Social.ReportProgress("ACHIEVEMENT_ID_FIND_CACHE_250", (float)PlayerSave.TotalFindCache / 250 * 100, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Достижение получено");
            }
            else
            {
                Debug.Log("Достижение не получено");
            }
        });
        Social.ReportProgress("ACHIEVEMENT_ID_FIND_CACHE_500", (float)PlayerSave.TotalFindCache / 500 * 100, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Достижение получено");
            }
            else
            {
                Debug.Log("Достижение не получено");
            }
        });
    }

    /// <summary>
    /// There is only a target of one, so a total of 1 reports 100, and each later kill reports 200,
    /// 300 and so on.
    /// </summary>
    public void GetAchievementKillKliKli()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_KILL_KLIKLI_1", (float)PlayerSave.TotalKillKliKli / 1 * 100, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Достижение получено");
            }
            else
            {
                Debug.Log("Достижение не получено");
            }
        });

    }

    /// <summary>
    /// Targets of 1 and 100; at 30 kills the reports are 3000 and 30.
    /// </summary>
    public void GetAchievementKillInfectedDoctor()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_KILL_DOCTOR_1", (float)PlayerSave.TotalKillInfectedDoctor / 1 * 100, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Достижение получено");
            }
            else
            {
                Debug.Log("Достижение не получено");
            }
        });
        Social.ReportProgress("ACHIEVEMENT_ID_KILL_DOCTOR_100", (float)PlayerSave.TotalKillInfectedDoctor / 100 * 100, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Достижение получено");
            }
            else
            {
                Debug.Log("Достижение не получено");
            }
        });
    }

    /// <summary>
    /// Targets of 1 and 200; at 50 kills the reports are 5000 and 25.
    /// </summary>
    public void GetAchievementKillInfectedSoldier()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_KILL_SOLDIER_1", (float)PlayerSave.TotalKillInfectedSoldier / 1 * 100, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Достижение получено");
            }
            else
            {
                Debug.Log("Достижение не получено");
            }
        });
        Social.ReportProgress("ACHIEVEMENT_ID_KILL_SOLDIER_200", (float)PlayerSave.TotalKillInfectedSoldier / 200 * 100, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Достижение получено");
            }
            else
            {
                Debug.Log("Достижение не получено");
            }
        });
    }

    /// <summary>
    /// Targets of 1 and 10; at 4 kills the reports are 400 and 40.
    /// </summary>
    public void GetAchievementKillInfectedDog()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_KILL_DOG_1", (float)PlayerSave.TotalKillInfectedDog / 1 * 100, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Достижение получено");
            }
            else
            {
                Debug.Log("Достижение не получено");
            }
        });
        Social.ReportProgress("ACHIEVEMENT_ID_KILL_DOG_10", (float)PlayerSave.TotalKillInfectedDog / 10 * 100, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Достижение получено");
            }
            else
            {
                Debug.Log("Достижение не получено");
            }
        });
    }

    /// <summary>
    /// Targets of 1 and 10, as with the dog reports; at 3 kills the reports are 300 and 30.
    /// </summary>
    public void GetAchievementKillInfectedFlockCrows()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_KILL_CROWS_1", (float)PlayerSave.TotalKillInfectedFlockCrows / 1 * 100, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Достижение получено");
            }
            else
            {
                Debug.Log("Достижение не получено");
            }
        });
        Social.ReportProgress("ACHIEVEMENT_ID_KILL_CROWS_10", (float)PlayerSave.TotalKillInfectedFlockCrows / 10 * 100, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Достижение получено");
            }
            else
            {
                Debug.Log("Достижение не получено");
            }
        });
    }

    /// <summary>
    /// Targets of 1 and 10; at 10 kills the reports are 1000 and 100.
    /// </summary>
    public void GetAchievementKillButcher()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_KILL_BUTCHER_1", (float)PlayerSave.TotalKillButcher / 1 * 100, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Достижение получено");
            }
            else
            {
                Debug.Log("Достижение не получено");
            }
        });
        Social.ReportProgress("ACHIEVEMENT_ID_KILL_BUTCHER_10", (float)PlayerSave.TotalKillButcher / 10 * 100, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Достижение получено");
            }
            else
            {
                Debug.Log("Достижение не получено");
            }
        });
    }

    /// <summary>
    /// There is no target of one here, so the first kill already sends small fractions: 2, 1, 0.4
    /// and 0.1 for the targets 50, 100, 250 and 1000.
    /// </summary>
    public void GetAchievementKilledZombies()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_KILLED_ZOMBIES_50", (float)PlayerSave.TotalKilledZombies / 50 * 100, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Достижение получено");
            }
            else
            {
                Debug.Log("Достижение не получено");
            }
        });
        // This target reaches full progress at 100 kills, and every later kill sends it again with
        // a larger value above 100.
        Social.ReportProgress("ACHIEVEMENT_ID_KILLED_ZOMBIES_100", (float)PlayerSave.TotalKilledZombies / 100 * 100, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Достижение получено");
            }
            else
            {
                Debug.Log("Достижение не получено");
            }
        });
        Social.ReportProgress("ACHIEVEMENT_ID_KILLED_ZOMBIES_250", (float)PlayerSave.TotalKilledZombies / 250 * 100, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Достижение получено");
            }
            else
            {
                Debug.Log("Достижение не получено");
            }
        });
        Social.ReportProgress("ACHIEVEMENT_ID_KILLED_ZOMBIES_1000", (float)PlayerSave.TotalKilledZombies / 1000 * 100, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Достижение получено");
            }
            else
            {
                Debug.Log("Достижение не получено");
            }
        });
    }

    /// <summary>
    /// Takes the day count directly instead of a stored total, and sends full progress only when it
    /// equals a listed milestone; day 29 or 31 sends nothing. A caller that skips a value, such as
    /// going from 29 straight to 31, never reports the 30-day target, and calling twice with the
    /// same value reports twice.
    /// </summary>
    public void GetAchievementDaysLived(int DayLived)
    {
        switch (DayLived)
        {
            case 1:
                // The whole number 100 marks the target as complete in one step; no fraction is
                // computed for these milestones.
                Social.ReportProgress("ACHIEVEMENT_ID_DAYS_LIVED_1", 100, (bool success) =>
                {
                    if (success)
                    {
                        Debug.Log("Достижение получено");
                    }
                    else
                    {
                        Debug.Log("Достижение не получено");
                    }
                });
                break;

            case 30:
                Social.ReportProgress("ACHIEVEMENT_ID_DAYS_LIVED_30", 100, (bool success) =>
                {
                    if (success)
                    {
                        Debug.Log("Достижение получено");
                    }
                    else
                    {
                        Debug.Log("Достижение не получено");
                    }
                });
                break;

            case 90:
                Social.ReportProgress("ACHIEVEMENT_ID_DAYS_LIVED_90", 100, (bool success) =>
                {
                    if (success)
                    {
                        Debug.Log("Достижение получено");
                    }
                    else
                    {
                        Debug.Log("Достижение не получено");
                    }
                });
                break;

            case 180:
                Social.ReportProgress("ACHIEVEMENT_ID_DAYS_LIVED_180", 100, (bool success) =>
                {
                    if (success)
                    {
                        Debug.Log("Достижение получено");
                    }
                    else
                    {
                        Debug.Log("Достижение не получено");
                    }
                });
                break;

            case 365:
                Social.ReportProgress("ACHIEVEMENT_ID_DAYS_LIVED_365", 100, (bool success) =>
                {
                    if (success)
                    {
                        Debug.Log("Достижение получено");
                    }
                    else
                    {
                        Debug.Log("Достижение не получено");
                    }
                });
                break;

            // 1825 is the largest day milestone; any later day sends nothing.
            case 1825:
                Social.ReportProgress("ACHIEVEMENT_ID_DAYS_LIVED_1825", 100, (bool success) =>
                {
                    if (success)
                    {
                        Debug.Log("Достижение получено");
                    }
                    else
                    {
                        Debug.Log("Достижение не получено");
                    }
                });
                break;
        }
    }

    /// <summary>
    /// Uses the same exact-match rule as the day milestones: only levels 2, 5, 10, 20, 25, 30 and
    /// 50 send a report, each as full progress. A level gain that jumps past one of them, such as
    /// from 4 to 6, never reports it.
    /// </summary>
    public void GetAchievementLvLUp(int LvL)
    {
        switch (LvL)
        {
            // Level 1 has no case, so the starting level never reports.
            case 2:
                Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_2", 100, (bool success) =>
                {
                    if (success)
                    {
                        Debug.Log("Достижение получено");
                    }
                    else
                    {
                        Debug.Log("Достижение не получено");
                    }
                });
                break;

            case 5:
                Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_5", 100, (bool success) =>
                {
                    if (success)
                    {
                        Debug.Log("Достижение получено");
                    }
                    else
                    {
                        Debug.Log("Достижение не получено");
                    }
                });
                break;

            case 10:
                Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_10", 100, (bool success) =>
                {
                    if (success)
                    {
                        Debug.Log("Достижение получено");
                    }
                    else
                    {
                        Debug.Log("Достижение не получено");
                    }
                });
                break;

            case 20:
                Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_20", 100, (bool success) =>
                {
                    if (success)
                    {
                        Debug.Log("Достижение получено");
                    }
                    else
                    {
                        Debug.Log("Достижение не получено");
                    }
                });
                break;

            case 25:
                Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_25", 100, (bool success) =>
                {
                    if (success)
                    {
                        Debug.Log("Достижение получено");
                    }
                    else
                    {
                        Debug.Log("Достижение не получено");
                    }
                });
                break;

            case 30:
                Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_30", 100, (bool success) =>
                {
                    if (success)
                    {
                        Debug.Log("Достижение получено");
                    }
                    else
                    {
                        Debug.Log("Достижение не получено");
                    }
                });
                break;

            // 50 is the highest listed level; any level beyond it sends nothing.
            case 50:
                Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_50", 100, (bool success) =>
                {
                    if (success)
                    {
                        Debug.Log("Достижение получено");
                    }
                    else
                    {
                        Debug.Log("Достижение не получено");
                    }
                });
                break;
        }
    }

    /// <summary>
    /// Reads TotalEarnedCoins without changing it, so the caller must raise the total first, as the
    /// rewarded-video handler does. At 750 coins, the five targets receive 150, 75, 37.5, 15 and
    /// 7.5.
    /// </summary>
    public void GetAchievementCollectedCoins()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_COINS_500", (float)PlayerSave.TotalEarnedCoins / 500 * 100, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Достижение получено");
            }
            else
            {
                Debug.Log("Достижение не получено");
            }
        });
        Social.ReportProgress("ACHIEVEMENT_ID_COINS_1000", (float)PlayerSave.TotalEarnedCoins / 1000 * 100, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Достижение получено");
            }
            else
            {
                Debug.Log("Достижение не получено");
            }
        });
        Social.ReportProgress("ACHIEVEMENT_ID_COINS_2000", (float)PlayerSave.TotalEarnedCoins / 2000 * 100, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Достижение получено");
            }
            else
            {
                Debug.Log("Достижение не получено");
            }
        });
        Social.ReportProgress("ACHIEVEMENT_ID_COINS_5000", (float)PlayerSave.TotalEarnedCoins / 5000 * 100, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Достижение получено");
            }
            else
            {
                Debug.Log("Достижение не получено");
            }
        });
        Social.ReportProgress("ACHIEVEMENT_ID_COINS_10000", (float)PlayerSave.TotalEarnedCoins / 10000 * 100, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Достижение получено");
            }
            else
            {
                Debug.Log("Достижение не получено");
            }
        });
    }

    /// <summary>
    /// Read-only like the coin report, so the food total must already be raised. At 100 meals, the
    /// targets 50, 200 and 500 receive 200, 50 and 20.
    /// </summary>
    public void GetAchievementEatFood()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_EAT_FOOD_50", (float)PlayerSave.TotalEatFood / 50 * 100, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Достижение получено");
            }
            else
            {
                Debug.Log("Достижение не получено");
            }
        });
        Social.ReportProgress("ACHIEVEMENT_ID_EAT_FOOD_200", (float)PlayerSave.TotalEatFood / 200 * 100, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Достижение получено");
            }
            else
            {
                Debug.Log("Достижение не получено");
            }
        });
        Social.ReportProgress("ACHIEVEMENT_ID_EAT_FOOD_500", (float)PlayerSave.TotalEatFood / 500 * 100, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Достижение получено");
            }
            else
            {
                Debug.Log("Достижение не получено");
            }
        });
    }

    /// <summary>
    /// Read-only; at 25 drinks, the targets 50, 200 and 500 receive 50, 12.5 and 5.
    /// </summary>
    public void GetAchievementDrunkWater()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_DRUNK_WATER_50", (float)PlayerSave.TotalDrunkWater / 50 * 100, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Достижение получено");
            }
            else
            {
                Debug.Log("Достижение не получено");
            }
        });
        Social.ReportProgress("ACHIEVEMENT_ID_DRUNK_WATER_200", (float)PlayerSave.TotalDrunkWater / 200 * 100, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Достижение получено");
            }
            else
            {
                Debug.Log("Достижение не получено");
            }
        });
        Social.ReportProgress("ACHIEVEMENT_ID_DRUNK_WATER_500", (float)PlayerSave.TotalDrunkWater / 500 * 100, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Достижение получено");
            }
            else
            {
                Debug.Log("Достижение не получено");
            }
        });
    }

    /// <summary>
    /// Read-only; at 300 rounds spent, the targets 200, 500, 1000 and 2000 receive 150, 60, 30 and
    /// 15.
    /// </summary>
    public void GetAchievementSpentAmmo()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_SPENT_AMMO_200", (float)PlayerSave.TotalSpentAmmo / 200 * 100, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Достижение получено");
            }
            else
            {
                Debug.Log("Достижение не получено");
            }
        });
        Social.ReportProgress("ACHIEVEMENT_ID_SPENT_AMMO_500", (float)PlayerSave.TotalSpentAmmo / 500 * 100, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Достижение получено");
            }
            else
            {
                Debug.Log("Достижение не получено");
            }
        });
        Social.ReportProgress("ACHIEVEMENT_ID_SPENT_AMMO_1000", (float)PlayerSave.TotalSpentAmmo / 1000 * 100, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Достижение получено");
            }
            else
            {
                Debug.Log("Достижение не получено");
            }
        });
        Social.ReportProgress("ACHIEVEMENT_ID_SPENT_AMMO_2000", (float)PlayerSave.TotalSpentAmmo / 2000 * 100, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Достижение получено");
            }
            else
            {
                Debug.Log("Достижение не получено");
            }
        });
    }

    /// <summary>
    /// Reads no counter and sends full progress on every call, so each call repeats the same
    /// report.
    /// </summary>
    public void GetAchievementPlayerDead()
    {
        Social.ReportProgress("", 100, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Достижение получено");
            }
            else
            {
                Debug.Log("Достижение не получено");
            }
        });
    }
}
