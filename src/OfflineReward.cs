/*
 * Saves the current date and time through DataSaveLoad whenever the application is paused, and on
 * start logs a sample time difference.
 */
using UnityEngine;
using System;

public class OfflineReward : MonoBehaviour {
    [Serializable]
    public class ScoreEntry {
        public float offlineTime;
    }

    public bool paused;
    private float offlineTime;

    void Start()
    {
        DateTime Date1 = new DateTime(2010, 6, 12, 18, 32, 0);
        DateTime Date2 = new DateTime(2010, 6, 13, 23, 42, 30);
        TimeSpan travelTime = Date2 - Date1;
        // Hours is only the hour component, so a span of one day and five hours logs 5, not 29.
        Debug.Log("travelTime: " + travelTime.Hours);
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if(pauseStatus == true) {
            DataSaveLoad.SaveOnPauseDateTime();
        }
        else {

        }
    }
}
