// Stand-in for the device's local notifications: a notification is recorded and reported, not
// scheduled with a device.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GM_Notifications : MonoBehaviour
{
    public static GM_Notifications instance;
    public List<string> sent = new List<string>();

    void Awake()
    {
        instance = this;
    }

    public void SendNotification(string title, string text, int delaySeconds)
    {
        sent.Add(text);
        Console.WriteLine("Notification in " + delaySeconds + " s: " + title + " " + text);
    }
}
