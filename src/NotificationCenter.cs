using System;
using System.Collections.Generic;

/// <summary>
/// Process-wide publish/subscribe keyed by notification name. An observer added with a sender
/// hears only that sender. Posting works on a copy of the observers, so a handler may add or
/// remove observers; one removed during the post is not called afterwards.
/// </summary>
public class NotificationCenter {

	public static readonly NotificationCenter instance = new NotificationCenter ();

	private class Observer {
		public Action<object,object> handler;
		public object sender;
	}

	private Dictionary<string, List<Observer>> table = new Dictionary<string, List<Observer>> ();

	public void PostNotification (string notificationName, object sender) {
		PostNotification (notificationName, sender, null);
	}

	public void PostNotification (string notificationName, object sender, object e) {
		List<Observer> observers;
		if (!table.TryGetValue (notificationName, out observers)) {
			return;
		}
		foreach (Observer observer in observers.ToArray ()) {
			if (observers.Contains (observer) && (observer.sender == null || observer.sender == sender)) {
				observer.handler (sender, e);
			}
		}
	}

	public void AddObserver (Action<object,object> handler, string notificationName) {
		AddObserver (handler, notificationName, null);
	}

	/// <summary>
	/// Adding the same handler for the same name and sender again has no effect.
	/// </summary>
	public void AddObserver (Action<object,object> handler, string notificationName, object sender) {
		List<Observer> observers;
		if (!table.TryGetValue (notificationName, out observers)) {
			observers = new List<Observer> ();
			table [notificationName] = observers;
		}
		if (observers.FindIndex (o => o.handler == handler && o.sender == sender) < 0) {
			observers.Add (new Observer { handler = handler, sender = sender });
		}
	}

	public void RemoveObserver (Action<object,object> handler, string notificationName) {
		RemoveObserver (handler, notificationName, null);
	}

	/// <summary>
	/// A handler that was never added is ignored.
	/// </summary>
	public void RemoveObserver (Action<object,object> handler, string notificationName, object sender) {
		List<Observer> observers;
		if (table.TryGetValue (notificationName, out observers)) {
			observers.RemoveAll (o => o.handler == handler && o.sender == sender);
		}
	}
}
