// Stand-in for the ELAN local-notification plug-in, not the real service: scheduled notifications are kept in a list.
using System.Collections.Generic;

public static class ELANManager
{
	public class Notification
	{
		public string title;
		public string body;
		public long delaySeconds;
	}

	public static List<Notification> scheduled = new List<Notification>();

	public static void CancelAllNotifications()
	{
		scheduled.Clear();
	}

	public static void SendNotification(string title, string body, long delaySeconds)
	{
		scheduled.Add(new Notification { title = title, body = body, delaySeconds = delaySeconds });
	}
}
