/*
 * Returns a random sprite for the current location. Start caches the SceneStats found on the
 * object named "Main Camera". TakeImageLoc switches on that component's NumLocation to pick from
 * one of six sprite arrays, so it can only be used after Start has run.
 */
using UnityEngine;

public class LocationImage : MonoBehaviour
{
    public GameObject LocPref;
    public Transform TransLoc;
    public Sprite DefoltImage;
    public Sprite[] Location_0;
    public Sprite[] Location_1;
    public Sprite[] Location_2;
    public Sprite[] Location_3;
    public Sprite[] Location_4;
    public Sprite[] Location_5;
    public SceneStats SceneStats;

    // Start is called before the first frame update
    public void Start()
    {
        SceneStats = GameObject.Find("Main Camera").GetComponent<SceneStats>();
    }

    public Sprite TakeImageLoc()
    {
        // Returned unchanged when NumLocation is outside 0 to 5.
        Sprite ImageLocation = DefoltImage;

        switch (SceneStats.NumLocation)
        {
            case 0:
                {
                    // The integer Random.Range excludes its upper bound, so an array of 4 sprites
                    // yields an index from 0 to 3.
                    ImageLocation = Location_0[Random.Range(0, Location_0.Length)];
                    break;
                }
            case 1:
                {
                    ImageLocation = Location_1[Random.Range(0, Location_1.Length)];
                    break;
                }
            case 2:
                {
                    ImageLocation = Location_2[Random.Range(0, Location_2.Length)];
                    break;
                }
            case 3:
                {
                    ImageLocation = Location_3[Random.Range(0, Location_3.Length)];
                    break;
                }
            case 4:
                {
                    ImageLocation = Location_4[Random.Range(0, Location_4.Length)];
                    break;
                }
            case 5:
                {
                    ImageLocation = Location_5[Random.Range(0, Location_5.Length)];
                    break;
                }
            
        }
        return ImageLocation;
    }
}
