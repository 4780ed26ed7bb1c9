/*
 * Publishes itself as Instance on Awake and shows lock images only for levels that are still
 * locked.
 */
using UnityEngine;

public class LevelSelectionHandler : MonoBehaviour
{
    public static LevelSelectionHandler Instance;
    public GameObject[] levelLockImages;

    void Awake()
    {
        Instance = this;
    }

    public void SetLockForImages()
    {
        int unlockedLevels = PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels, 1);
        for (int i = 0; i < levelLockImages.Length; i++)
        {
            // With unlockedLevels at 6, images 0 to 5 hide and image 6 onward shows.
            levelLockImages[i].SetActive(i >= unlockedLevels);
        }
    }
}
