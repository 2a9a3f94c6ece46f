using UnityEngine;

public class CreateLocation : MonoBehaviour
{
    public Transform pos;
    public GameObject Loc;
    private LocationImage OB;
    private Sprite im;

    public void Awake() //Начало сцены
    {
        OB = GameObject.Find("LocationImage").GetComponent<LocationImage>(); //Находим нужный класс на сцене
        pos = OB.TransLoc;
        Loc = OB.LocPref;
    }

    public void CreateLoc() //Функция создающая ракурс локации
    {
        im = OB.TakeImageLoc();
        GameObject ob = Loc; //Сам префаб
        Transform pos1 = pos; //Трансформ префаба
        GameObject InsObj;//Создание
        gameObject.transform.parent = pos1; // Задается родитель для трансформа
        InsObj = Instantiate(ob, pos1); //Трансформ задается родительским, для того чтобы объект ставился в локальные координаты
        InsObj.transform.SetSiblingIndex(0); //Айди у дочерних объектов начинается с 0
        InsObj.GetComponent<UnityEngine.UI.Image>().sprite = im; //Изображение картинки
    }
    public void UpdateImage() //Функция обновления картинки
    {
        im = OB.TakeImageLoc();
        transform.GetComponent<UnityEngine.UI.Image>().sprite = im;
    }

    public void DestroyLoc() //Функция удаления префаба локации
    {
        Destroy(transform.gameObject);
    }
}
