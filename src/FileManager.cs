/*
 * Gathers references to the scene's components in Awake and hands itself to ADS, BuyItem and
 * Localization, which pull shared data from it in their Start. It parses seven XML resources into
 * public XDocuments, picking the localization file by PlayerSave.Language. It then starts Google
 * Play Games sign-in.
 */
using UnityEngine;
using System.Xml.Linq;
using UnityEngine.UI;
using GooglePlayGames;

public class FileManager : MonoBehaviour
{
    [HideInInspector]
    public PlayerSave PlayerSave;
    [HideInInspector]
    public SceneStats SceneStats;
    [HideInInspector]
    public UIActiv UIActiv;
    [HideInInspector]
    public Localization LocalizationM;
    [HideInInspector]
    public BuyItem BuyItem;
    [HideInInspector]
    public SoundManager SoundManager;
    [HideInInspector]
    public ADS ADS;
    [HideInInspector]
    public UpdateLocationImage UpdateLocationImage;
    [HideInInspector]
    public Achievements Achievements;
    /*Datas*/
    private TextAsset DocLoad;

    public XDocument Event= new XDocument();
    public XDocument LocationStat= new XDocument();
    public XDocument Localization= new XDocument();
    public XDocument Mobs= new XDocument();
    public XDocument LootTable= new XDocument();
    public XDocument ConfigurationMeanings= new XDocument();
    public XDocument LvLConfig = new XDocument();
    /*Datas*/
    void Awake()
    {
        //Задание скриптов
        PlayerSave = GameObject.Find("PlayerSave").GetComponent<PlayerSave>();
        SceneStats = GameObject.Find("Main Camera").GetComponent<SceneStats>();
        // These components must sit on the same GameObject as this one.
        UIActiv = gameObject.transform.GetComponent<UIActiv>();
        LocalizationM = gameObject.transform.GetComponent<Localization>();
        BuyItem = gameObject.transform.GetComponent<BuyItem>();
        ADS = gameObject.transform.GetComponent<ADS>();
        UpdateLocationImage = GameObject.Find("LocationImage").GetComponent<UpdateLocationImage>();
        Achievements = gameObject.transform.GetComponent<Achievements>();
        SoundManager = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        // These components' FileManager fields are hidden from the Inspector and are set only
        // here, before their Start runs.
        ADS.FileManager = this;
        BuyItem.FileManager = this;
        LocalizationM.FileManager = this;
        //Задание данных
        DocLoad = Resources.Load("XML/EventList") as TextAsset; //Ивенты
        // The path is relative to a Resources folder; a missing asset makes the cast null and
        // reading text throws.
        Event = XDocument.Parse(DocLoad.text);

        DocLoad = Resources.Load("XML/LocationStats") as TextAsset; //Характеристики локаций
        LocationStat = XDocument.Parse(DocLoad.text);

        // The name is XML/Localization followed by PlayerSave.Language, so each language value
        // needs its own resource.
        DocLoad = Resources.Load("XML/Localization"+PlayerSave.Language) as TextAsset; //Локализация
        Localization = XDocument.Parse(DocLoad.text);

        DocLoad = Resources.Load("XML/MobsStats") as TextAsset; //Характеристики мобов
        Mobs = XDocument.Parse(DocLoad.text);

        DocLoad = Resources.Load("XML/LootTable") as TextAsset; //Лут
        LootTable = XDocument.Parse(DocLoad.text);

        DocLoad = Resources.Load("XML/ConfigurationMeanings") as TextAsset; //Конфигурация
        ConfigurationMeanings = XDocument.Parse(DocLoad.text);

        DocLoad = Resources.Load("XML/LvLConfig") as TextAsset; //Настройки уровней
        LvLConfig = XDocument.Parse(DocLoad.text);

        // The platform is activated before sign-in; the callback only logs the result and blocks
        // nothing.
        PlayGamesPlatform.Activate();
        Social.localUser.Authenticate(success =>
        {
            if (success)
            {
                Debug.Log("Подключился");
            }
            else
                Debug.Log("Не подключился");
        });
    }
    /// <summary>
    /// Only this field gets the new document. Localization.LocalizationXML keeps whatever reference
    /// it copied in its Start.
    /// </summary>
    public void UpdateLocalization()
    {
        DocLoad = Resources.Load("XML/Localization" + PlayerSave.Language) as TextAsset; //Локализация
        Localization = XDocument.Parse(DocLoad.text);
    }
}
