// Stand-in for the OneSignal push service with the game's ONE_NOTIFICATION addition: records the reminders asked for; sends nothing.
using System.Collections.Generic;

public static class OneSignal
{
	public static List<string> reminders = new List<string>();

	public static void ONE_NOTIFICATION(string tipo)
	{
		reminders.Add(tipo);
	}
}
