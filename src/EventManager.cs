using System;
using System.Collections.Generic;

/// <summary>
/// Named global events; TriggerEvent runs the one registered under the name, if any.
/// </summary>
public class EventManager {

	private static Dictionary<string, Action> events = new Dictionary<string, Action> ();

	public static void TriggerEvent (string eventName) {
		Action thisEvent;
		if (events.TryGetValue (eventName, out thisEvent)) {
			thisEvent ();
		}
	}
}
