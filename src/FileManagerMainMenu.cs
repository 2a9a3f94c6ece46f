/*
 * Main-menu setup: in Awake it finds PlayerSave by object name and LocalizationMainMenu on this
 * GameObject.
 */
using UnityEngine;

public class FileManagerMainMenu : MonoBehaviour {

    public PlayerSave PlayerSave;
    public LocalizationMainMenu LocalizationMainMenu;
    void Awake()
    {
        //Задание скриптов
        PlayerSave = GameObject.Find("PlayerSave").GetComponent<PlayerSave>();
        LocalizationMainMenu = transform.GetComponent<LocalizationMainMenu>();
    }
}
