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
    private LocationImage LocationImage;
    private void Start()
    {
        LocationImage = GameObject.Find("LocationImage").GetComponent<LocationImage>();
        for (int a = 0; a < ImageMas.Length; a++)
        {
            ImageMas[a].sprite = LocationImage.TakeImageLoc();
        }
    }

    public void UpdateImage(int num)
    {
        ImageMas[num].sprite = LocationImage.TakeImageLoc();
    }
    public void UpdateImageInStartLocation()
    {
        for (int a = 0; a < ImageMas.Length; a++)
        {
            ImageMas[a].sprite = LocationImage.TakeImageLoc();
        }
    }
}
