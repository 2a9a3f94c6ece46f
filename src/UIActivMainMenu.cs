/*
 * Runs the main menu: Start activates Play Games, begins sign-in with the result only logged,
 * caches PlayerSave and LocalizationMainMenu from FileManagerMainMenu and applies the saved music
 * and sound settings. The stat buttons trade single points between PassingPoints and Strength,
 * Intellect, Charisma or Agility, so free points plus the four stats keep the same sum, and each
 * call rewrites the affected labels. StartGame derives health and carrying weight from Strength,
 * stores the name, saves and loads MainScene. Every handler reads the fields cached in Start, so
 * FileManagerMainMenu must expose both objects before this Start runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GooglePlayGames;

public class UIActivMainMenu : MonoBehaviour
{
    public GameObject StartMenu;
    public GameObject PumpingHero;
    public InputField Name;
    public FileManagerMainMenu FileManagerMainMenu;
    public SoundManager SoundManager;
    public GameObject OptionsWindow;
    public Text ButtonMusic, ButtonSound;
    /// <summary>
    /// Set only in Start, along with LocalizationMainMenu; a handler called before Start runs would
    /// dereference null and throw.
    /// </summary>
    private PlayerSave PlayerSave;
    private LocalizationMainMenu LocalizationMainMenu;
    private void Start()
    {
        // Activate makes Play Games the platform behind Unity's Social API, so it must come before
        // the Authenticate call here and the Show...UI calls further down.
        PlayGamesPlatform.Activate();
        // Authentication finishes asynchronously and its outcome is only logged; no menu code
        // waits for it or checks it.
        Social.localUser.Authenticate((bool success) => {
            if (success)
            {
                Debug.Log("Подключился");
            }
            else
            {
                Debug.Log("Не подключился");
            }
        });
        PlayerSave = FileManagerMainMenu.PlayerSave;
        LocalizationMainMenu = FileManagerMainMenu.LocalizationMainMenu;
        // These apply the saved flags without toggling them, unlike MusicActiv and SoundActiv.
        StartMusicActiv();
        StartSoundActiv();
    }
    public void PumpingHeroActiv()
    {
        // StartGame sets IsPlay, so a hero that already exists skips stat allocation and goes
        // straight to MainScene.
        if(PlayerSave.IsPlay)
        {
            SceneManager.LoadScene("MainScene");
        }
        else
        {
            StartMenu.SetActive(false);
            PumpingHero.SetActive(true);
        }
    }

    public void IncreaseStrength()
    {
        // Spending needs a free point: PassingPoints 2 and Strength 3 become 1 and 4, and a call
        // made at 0 points does nothing.
        if (PlayerSave.PassingPoints > 0)
        {
            PlayerSave.Strength += 1;
            PlayerSave.PassingPoints -= 1;

            LocalizationMainMenu.TextStrengthStat.text = PlayerSave.Strength.ToString();
            // Besides the number, the shared name and description panel switches to the stat just
            // changed.
            LocalizationMainMenu.TextPassingPoints.text = LocalizationMainMenu.TakeTextLocalization("Interface", "MainMenuTextPassingPoints") + " " + PlayerSave.PassingPoints;
            LocalizationMainMenu.TextStatsName.text = LocalizationMainMenu.TakeTextLocalization("Interface", "StrengthStat");
            LocalizationMainMenu.TextStatsDescription.text = LocalizationMainMenu.TakeTextLocalization("Interface", "StrengthStatDescription");
        }
    }
    public void DecreaseStrength()
    {
        // Stats never go below 1, and the removed point is refunded to PassingPoints, so Strength
        // 1 cannot be lowered.
        if (PlayerSave.Strength > 1)
        {
            PlayerSave.Strength -= 1;
            PlayerSave.PassingPoints += 1;

            LocalizationMainMenu.TextStrengthStat.text = PlayerSave.Strength.ToString();
            LocalizationMainMenu.TextPassingPoints.text = LocalizationMainMenu.TakeTextLocalization("Interface", "MainMenuTextPassingPoints") + " " + PlayerSave.PassingPoints;
            LocalizationMainMenu.TextStatsName.text = LocalizationMainMenu.TakeTextLocalization("Interface", "StrengthStat");
            LocalizationMainMenu.TextStatsDescription.text = LocalizationMainMenu.TakeTextLocalization("Interface", "StrengthStatDescription");
        }
    }

    /// <summary>
    /// The Intellect, Charisma and Agility pairs repeat the Strength pair with their own field,
    /// label and localization keys, so a rule change must be made in all eight methods.
    /// </summary>
    public void IncreaseIntellect()
    {
        if (PlayerSave.PassingPoints > 0)
        {
            PlayerSave.Intellect += 1;
            PlayerSave.PassingPoints -= 1;

            LocalizationMainMenu.TextIntellectStat.text = PlayerSave.Intellect.ToString();
            LocalizationMainMenu.TextPassingPoints.text = LocalizationMainMenu.TakeTextLocalization("Interface", "MainMenuTextPassingPoints") + " " + PlayerSave.PassingPoints;
            LocalizationMainMenu.TextStatsName.text = LocalizationMainMenu.TakeTextLocalization("Interface", "IntellectStat");
            LocalizationMainMenu.TextStatsDescription.text = LocalizationMainMenu.TakeTextLocalization("Interface", "IntellectStatDescription");
        }
    }
    public void DecreaseIntellect()
    {
        if (PlayerSave.Intellect > 1)
        {
            PlayerSave.Intellect -= 1;
            PlayerSave.PassingPoints += 1;

            LocalizationMainMenu.TextIntellectStat.text = PlayerSave.Intellect.ToString();
            LocalizationMainMenu.TextPassingPoints.text = LocalizationMainMenu.TakeTextLocalization("Interface", "MainMenuTextPassingPoints") + " " + PlayerSave.PassingPoints;
            LocalizationMainMenu.TextStatsName.text = LocalizationMainMenu.TakeTextLocalization("Interface", "IntellectStat");
            LocalizationMainMenu.TextStatsDescription.text = LocalizationMainMenu.TakeTextLocalization("Interface", "IntellectStatDescription");
        }
    }

    public void IncreaseCharisma()
    {
        if (PlayerSave.PassingPoints > 0)
        {
            PlayerSave.Charisma += 1;
            PlayerSave.PassingPoints -= 1;

            LocalizationMainMenu.TextCharismaStat.text = PlayerSave.Charisma.ToString();
            LocalizationMainMenu.TextPassingPoints.text = LocalizationMainMenu.TakeTextLocalization("Interface", "MainMenuTextPassingPoints") + " " + PlayerSave.PassingPoints;
            LocalizationMainMenu.TextStatsName.text = LocalizationMainMenu.TakeTextLocalization("Interface", "CharismaStat");
            LocalizationMainMenu.TextStatsDescription.text = LocalizationMainMenu.TakeTextLocalization("Interface", "CharismaStatDescription");
        }
    }
    public void DecreaseCharisma()
    {
        if (PlayerSave.Charisma > 1)
        {
            PlayerSave.Charisma -= 1;
            PlayerSave.PassingPoints += 1;

            LocalizationMainMenu.TextCharismaStat.text = PlayerSave.Charisma.ToString();
            LocalizationMainMenu.TextPassingPoints.text = LocalizationMainMenu.TakeTextLocalization("Interface", "MainMenuTextPassingPoints") + " " + PlayerSave.PassingPoints;
            LocalizationMainMenu.TextStatsName.text = LocalizationMainMenu.TakeTextLocalization("Interface", "CharismaStat");
            LocalizationMainMenu.TextStatsDescription.text = LocalizationMainMenu.TakeTextLocalization("Interface", "CharismaStatDescription");
        }
    }

    public void IncreaseAgility()
    {
        if (PlayerSave.PassingPoints > 0)
        {
            PlayerSave.Agility += 1;
            PlayerSave.PassingPoints -= 1;

            LocalizationMainMenu.TextAgilityStat.text = PlayerSave.Agility.ToString();
            LocalizationMainMenu.TextPassingPoints.text = LocalizationMainMenu.TakeTextLocalization("Interface", "MainMenuTextPassingPoints") + " " + PlayerSave.PassingPoints;
            LocalizationMainMenu.TextStatsName.text = LocalizationMainMenu.TakeTextLocalization("Interface", "AgilityStat");
            LocalizationMainMenu.TextStatsDescription.text = LocalizationMainMenu.TakeTextLocalization("Interface", "AgilityStatDescription");
        }
    }
    public void DecreaseAgility()
    {
        if (PlayerSave.Agility > 1)
        {
            PlayerSave.Agility -= 1;
            PlayerSave.PassingPoints += 1;

            LocalizationMainMenu.TextAgilityStat.text = PlayerSave.Agility.ToString();
            LocalizationMainMenu.TextPassingPoints.text = LocalizationMainMenu.TakeTextLocalization("Interface", "MainMenuTextPassingPoints") + " " + PlayerSave.PassingPoints;
            LocalizationMainMenu.TextStatsName.text = LocalizationMainMenu.TakeTextLocalization("Interface", "AgilityStat");
            LocalizationMainMenu.TextStatsDescription.text = LocalizationMainMenu.TakeTextLocalization("Interface", "AgilityStatDescription");
        }
    }

    public void StartGame()
    {
        // HP is 50 plus 10 per Strength, and weight capacity is 5 plus Strength: Strength 3 gives
        // 80 HP and a MaxWeight of 8.
        PlayerSave.CurrentHP = 50 + PlayerSave.Strength * 10;
        PlayerSave.MaxWeight = 5 + PlayerSave.Strength;

        // Only an exactly empty field gets the default name; a name made of spaces is kept as
        // typed.
        if (Name.text == string.Empty)
        {
            PlayerSave.PlayerName = "Survived";
        }
        else
        {
            PlayerSave.PlayerName = Name.text;
        }
        // MaxHP copies CurrentHP so the hero begins at full health.
        PlayerSave.MaxHP = PlayerSave.CurrentHP;

        PlayerSave.SaveHPStats();
        PlayerSave.SaveMaxWeight();
        PlayerSave.SaveName();
        // IsPlay is set before PlayStart and SaveStats run, and every save call finishes before
        // LoadScene leaves this menu.
        PlayerSave.IsPlay = true;
        PlayerSave.PlayStart();
        PlayerSave.SaveStats();
        SceneManager.LoadScene("MainScene");
    }
    /// <summary>
    /// Only relabels the sound button from the saved flag; no audio call is made here.
    /// </summary>
    public void StartSoundActiv()
    {
        if(PlayerSave.Sound)
        {
            ButtonSound.text = LocalizationMainMenu.TakeTextLocalization("Interface", "SoundActiv");
        }
        else
        {
            ButtonSound.text = LocalizationMainMenu.TakeTextLocalization("Interface", "SoundDeactivation");
        }
    }
    public void StartMusicActiv()
    {
        // Music also starts or stops the SoundManager clip to match the saved flag.
        if (PlayerSave.Music)
        {
            ButtonMusic.text = LocalizationMainMenu.TakeTextLocalization("Interface", "MusicActiv");
            SoundManager.StartAudioClip();
        }
        else
        {
            ButtonMusic.text = LocalizationMainMenu.TakeTextLocalization("Interface", "MusicDeactivation");
            SoundManager.StopAudioClip();
        }
    }

    public void SwitchLanguage(string Language)
    {
        // The language is stored, applied and saved before Destroy removes the PlayerSave object,
        // and the active scene is then reloaded without this PlayerSave instance.
        PlayerSave.Language = Language;
        LocalizationMainMenu.UpdateLocalization();
        PlayerSave.SaveLanguage();
        Destroy(PlayerSave.gameObject);
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void MusicActiv()
    {
        // The flag flips first, so the branch below sees the new state; both branches call the
        // same PlayerSave.MusicActiv, and only the label and the clip action differ.
        PlayerSave.Music = !PlayerSave.Music;

        if (PlayerSave.Music)
        {
            ButtonMusic.text = LocalizationMainMenu.TakeTextLocalization("Interface", "MusicActiv");
            PlayerSave.MusicActiv();
            SoundManager.StartAudioClip();
        }
        else
        {
            ButtonMusic.text = LocalizationMainMenu.TakeTextLocalization("Interface", "MusicDeactivation");
            PlayerSave.MusicActiv();
            SoundManager.StopAudioClip();
        }
    }
    public void SoundActiv()
    {
        // Same flip-then-save pattern as music, but with no audio call: only the flag and the
        // label change.
        PlayerSave.Sound = !PlayerSave.Sound;

        if (PlayerSave.Sound)
        {
            ButtonSound.text = LocalizationMainMenu.TakeTextLocalization("Interface", "SoundActiv");
            PlayerSave.SoundActiv();
        }
        else
        {
            ButtonSound.text = LocalizationMainMenu.TakeTextLocalization("Interface", "SoundDeactivation");
            PlayerSave.SoundActiv();
        }
    }
    public void OptionActiv()
    {
        // Each call flips the window between shown and hidden.
        OptionsWindow.SetActive(!OptionsWindow.activeSelf);
    }

    public void ShowAchievementsUI()
    {
        // Goes through the Social platform set in Start; what appears when sign-in failed is
        // decided by that platform.
        Social.ShowAchievementsUI();
    }
    public void ShowLeaderboardUI()
    {
        Social.ShowLeaderboardUI();
    }
    public void OpenPrivacyPolicy()
    {
        // Opens the ad provider's privacy policy page outside the app.
        Application.OpenURL("https://www.appodeal.com/privacy-policy");
    }
}
