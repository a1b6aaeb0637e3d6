// Stand-in for the Google Analytics plugin: prints what it would report.
using UnityEngine;

public class GoogleAnalytics
{
	public static GoogleAnalytics instance = new GoogleAnalytics();

	public void LogEvent(string category, string action, string label, long value)
	{
		Host.Print("[analytics] event " + category + ": " + action + (label == "" ? "" : " (" + label + ")"));
	}

	public void LogScreen(string title)
	{
		Host.Print("[analytics] screen " + title);
	}
}
