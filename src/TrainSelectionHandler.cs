/*
 * Publishes itself as Instance on Awake; UnlockAllTrains hides every train lock image without
 * reading any stored count.
 */
using UnityEngine;

public class TrainSelectionHandler : MonoBehaviour
{
    public static TrainSelectionHandler Instance;
    public GameObject[] trainLockImages;

    void Awake()
    {
        Instance = this;
    }

    public void UnlockAllTrains()
    {
        foreach (GameObject trainLock in trainLockImages)
        {
            trainLock.SetActive(false);
        }
    }
}
