using UnityEngine;
using UnityEngine.UI;

public class InventoryItem : MonoBehaviour {

    public Image IconItem; //Иконка предмета
    public Image IconСonfirmation; //Иконка куплено/нет
    public Text NameItem; //Название предмета
    public Text DescriptionItem; //Описание предмета в Инвентаре
    public Text TextButton; //Текст на кнопке инвентаря
    public Text CountItem; //Колчиество предмета 

    public Text ButtonBuyCost; // Цена покупки предмета с магазина
    public Text ButtonSellCost; // Цена продажи предмета с магазина

    public Text TextWeight; //Вес оружия с магазина
    public Text TextDamage; //Урон оружия с магазина

    public Button ButtonBuy; //Кнопка покупки с магазина оружия

    public int ItemWeight;
    public int DamageItem; 
    public int MaxWeight;
    public int ItemArmor; //Броня
  
}
