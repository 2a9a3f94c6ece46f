using UnityEngine;

public class CreateLocation : MonoBehaviour
{
    public Transform pos;
    public GameObject Loc;
    private LocationImage LocationImage;
    private Sprite im;

    public void Awake() //Начало сцены
    {
        LocationImage = GameObject.Find("LocationImage").GetComponent<LocationImage>(); //Находим нужный класс на сцене
        pos = LocationImage.TransLoc;
        Loc = LocationImage.LocPref;
    }

    public void CreateLoc() //Функция создающая ракурс локации
    {
        im = LocationImage.TakeImageLoc();
        gameObject.transform.parent = pos; // Задается родитель для трансформа
        GameObject InsObj = Instantiate(Loc, pos); //Трансформ задается родительским, для того чтобы объект ставился в локальные координаты
        InsObj.transform.SetSiblingIndex(0); //Айди у дочерних объектов начинается с 0
        InsObj.GetComponent<UnityEngine.UI.Image>().sprite = im; //Изображение картинки
    }
    public void UpdateImage() //Функция обновления картинки
    {
        im = LocationImage.TakeImageLoc();
        transform.GetComponent<UnityEngine.UI.Image>().sprite = im;
    }

    public void DestroyLoc() //Функция удаления префаба локации
    {
        Destroy(transform.gameObject);
    }
}
