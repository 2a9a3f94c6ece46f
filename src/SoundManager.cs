/*
 * Plays a music clip chosen by active scene on this object's AudioSource, only when the saved
 * Music setting is on; Awake must first take PlayerSave from that scene's file manager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SoundManager : MonoBehaviour
{
    public FileManagerMainMenu FileManagerMainMenu;
    public FileManager FileManager;
    public PlayerSave PlayerSave;
	public AudioClip[] AudioClipMas = new AudioClip[3];
    /// <summary>
    /// In scenes other than these two names, PlayerSave keeps its Inspector value.
    /// </summary>
    private void Awake()
    {
        string ActiveScene = SceneManager.GetActiveScene().name;

        if (ActiveScene == "MeinMenu")
        {
            PlayerSave = FileManagerMainMenu.PlayerSave;
        }
        if (ActiveScene == "MainScene")
        {
            PlayerSave = FileManager.PlayerSave;
        }
    }
    public void StartAudioClip()
    {
        if (PlayerSave.Music)
        {
            string ActiveScene = SceneManager.GetActiveScene().name;
            if (ActiveScene == "MeinMenu")
            {
                // Slot 0 serves "MeinMenu", slot 1 "MainScene"; slot 2 isn't read here.
                transform.GetComponent<AudioSource>().clip = AudioClipMas[0];
                transform.GetComponent<AudioSource>().Play();
            }
            if (ActiveScene == "MainScene")
            {
                transform.GetComponent<AudioSource>().clip = AudioClipMas[1];
                transform.GetComponent<AudioSource>().Play();
            }
        }
    }
    public void StopAudioClip()
    {
        // Stops regardless of the Music setting.
        transform.GetComponent<AudioSource>().Stop();
    }
}
