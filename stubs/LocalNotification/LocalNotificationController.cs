// Stand-in for LocalNotificationController, the local (device) notification plugin's controller. There is no
// device here: it keeps the schedule (one entry per id; adding an id again replaces it) and prints each change
// through Debug.Log.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LocalNotificationController : MonoBehaviour {
    public class Notif {
        public string id;
        public DateTime time;
        public string text;
        public string tag;
    }

    private static LocalNotificationController _instance;

    public static LocalNotificationController Instance {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType(typeof(LocalNotificationController)) as LocalNotificationController;
                if (_instance == null) {
                    _instance = new GameObject("LocalNotification").AddComponent<LocalNotificationController>();
                }
            }
            return _instance;
        }
    }

    // The notifications scheduled now, in the order they were added.
    public readonly List<Notif> schedule = new List<Notif>();

    void Awake() {
        DontDestroyOnLoad(gameObject);
    }

    public void AddNotif(string id, DateTime time, string text, string tag) {
        schedule.RemoveAll(n => n.id == id);
        schedule.Add(new Notif { id = id, time = time, text = text, tag = tag });
        Debug.Log("[notification] scheduled " + id + " at " + time.ToString("yyyy-MM-dd HH:mm") + " (" + tag + "): " + text);
    }

    public void ClearNotif(string id) {
        schedule.RemoveAll(n => n.id == id);
        Debug.Log("[notification] cleared " + id);
    }

    public void ClearNotifAll() {
        schedule.Clear();
        Debug.Log("[notification] cleared all");
    }
}
