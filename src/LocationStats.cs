/*
 * Holds one location entry's image, labels, button and minimum level, with no logic.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocationStats : MonoBehaviour
{
    public Image ImageLocation;
    public Text TextLocationName;
    public Text TextButton;
    public int MinLvL;
    public Button GoToLocation;
}
