// Stand-in for the server that feeds the cross-promotion: at Awake it reads the JSON file that the
// environment setting PUSH_ADS names, as the server's answer; with no setting nothing is pending.
using System;
using System.IO;
using UnityEngine;

public class PushAdsManager : MonoBehaviour
{
    public static PushAdsManager InstancePush;

    public GamePush gamePush = new GamePush();

    public bool isHorizontal { get { return Screen.width > Screen.height; } }

    void Awake()
    {
        InstancePush = this;
        string path = Environment.GetEnvironmentVariable("PUSH_ADS");
        if (!string.IsNullOrEmpty(path))
        {
            gamePush = JsonUtility.FromJson<GamePush>(File.ReadAllText(path));
        }
    }
}
