/*
 * Fills its UI images with sprites from the LocationImage component on the object named
 * LocationImage, calling TakeImageLoc once per image; UpdateImage refreshes one index, and the
 * other method refreshes all of them.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateLocationImage : MonoBehaviour
{
    public Image[] ImageMas = new Image[2];
    private LocationImage OB;
    private Sprite im;
    private void Start()
    {
        OB = GameObject.Find("LocationImage").GetComponent<LocationImage>();
        for (int a = 0; a < ImageMas.Length; a++)
        {
            ImageMas[a].sprite = OB.TakeImageLoc();
        }
    }

    public void UpdateImage(int num)
    {
        ImageMas[num].sprite = OB.TakeImageLoc();
    }
    public void UpdateImageInStartLocation()
    {
        for (int a = 0; a < ImageMas.Length; a++)
        {
            ImageMas[a].sprite = OB.TakeImageLoc();
        }
    }
}
