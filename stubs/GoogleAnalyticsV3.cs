// Stand-in for the Google Analytics plug-in: nothing is sent anywhere; each hit is printed as one line.
using System;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public void LogEvent(EventHitBuilder builder) { Console.WriteLine("analytics: event " + builder.hit); }
	public void LogScreen(AppViewHitBuilder builder) { Console.WriteLine("analytics: screen " + builder.screenName); }
	/// <summary>
	/// Does nothing here, whereas the plug-in sends its queued hits.
	/// </summary>
	public void DispatchHits() { }
}

public class EventHitBuilder
{
	internal string hit = "";

	public EventHitBuilder SetEventCategory(string category) { hit += category; return this; }
	public EventHitBuilder SetEventAction(string action) { hit += " / " + action; return this; }
	public EventHitBuilder SetEventLabel(string label) { hit += " / " + label; return this; }
	public EventHitBuilder SetEventValue(long value) { hit += " / " + value; return this; }
}

public class AppViewHitBuilder
{
	internal string screenName;

	public AppViewHitBuilder SetScreenName(string name) { screenName = name; return this; }
}
