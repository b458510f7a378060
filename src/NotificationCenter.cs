/*
 * Keeps a list of observer components for each notification name. Posting a name calls the method
 * of that name on each of that name's observers, passing a Notification that carries the sender.
 * DefaultCenter is created on first use and shared. An observer added after a post is not reached
 * by that post.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Calls observers' methods by the notification's name; destroyed observers are skipped and dropped.
/// </summary>
public class NotificationCenter
{
    public class Notification
    {
        public Component sender;
        public string name;

        public Notification(Component sender, string name)
        {
            this.sender = sender;
            this.name = name;
        }
    }

    private static NotificationCenter defaultCenter;
    public static NotificationCenter DefaultCenter
    {
        get
        {
            if (defaultCenter == null)
            {
                defaultCenter = new NotificationCenter();
            }
            return defaultCenter;
        }
    }

    private Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

    public void AddObserver(Component observer, string name)
    {
        List<Component> list;
        // A name seen for the first time gets its own list. Adding the same observer twice leaves
        // one entry, so it is called once per post.
        if (!observers.TryGetValue(name, out list))
        {
            list = new List<Component>();
            observers[name] = list;
        }
        if (!list.Contains(observer))
        {
            list.Add(observer);
        }
    }

    public void PostNotification(Component sender, string name)
    {
        List<Component> list;
        if (!observers.TryGetValue(name, out list))
        {
            return;
        }
        // Unity's == reports destroyed components as null, so destroyed observers are dropped from
        // the stored list here.
        list.RemoveAll(observer => observer == null);
        Notification note = new Notification(sender, name);
        // A receiver may add an observer to this same list while the post runs, so the loop walks
        // a copy.
        foreach (Component observer in list.ToArray())
        {
            if (observer != null)
            {
                observer.SendMessage(name, note, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
