// Stand-in for Google Analytics for Unity (GoogleAnalyticsV4, EventHitBuilder), the outside
// analytics service. It sends nothing: it keeps and prints each event's category and action.
using System;
using System.Collections.Generic;
using UnityEngine;

public class EventHitBuilder
{
	public string Category, Action;
	public EventHitBuilder SetEventCategory (string category) { Category = category; return this; }
	public EventHitBuilder SetEventAction (string action) { Action = action; return this; }
}

public class GoogleAnalyticsV4 : MonoBehaviour
{
	public List<string> Events = new List<string>();

	public void LogEvent (EventHitBuilder builder)
	{
		Events.Add(builder.Category + ": " + builder.Action);
		Console.WriteLine("Analytics event " + Events[Events.Count - 1]);
	}
}
