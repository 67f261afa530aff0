using UnityEngine;

/// <summary>
/// All useful members are static; the instance holds no state.
/// </summary>
public class DZNotifier {
	
	public DZNotifier(){
	}

	/// <summary>
	/// Cancels all local notifications.
	/// </summary>
	public static void CancelAllLocalNotifications() {
		DZDebug.Log("------CANCEL ALL NOTIFICATIONS");
		ELANManager.CancelAllNotifications();
	}

	/// <summary>
	/// Schedules the local notification with badge.
	/// </summary>
	/// <param name="actionName">Action name.</param>
	/// <param name="alertBody">Alert body.</param>
	/// <param name="badgeNumber">Badge number.</param>
	/// <param name="fireDate">Fire date.</param>
	/// <param name="soundFile">Sound file.</param>
	public static void ScheduleLocalNotificationWithBadge(string actionName, string alertBody,
		int badgeNumber, System.DateTime fireDate, string soundFile) {
		// Zero or negative badge counts are logged as -1.
		if (badgeNumber <= 0) {
			badgeNumber = -1;
		}
		
		DZDebug.Log("---SCHEDULE " + alertBody + " AND BADGE " + badgeNumber + " at " + fireDate.Ticks);
		ScheduleLocalNotification(actionName, alertBody, fireDate, soundFile);
	}
		
	/// <summary>
	/// Schedules the local notification.
	/// </summary>
	/// <param name="actionName">Action name.</param>
	/// <param name="alertBody">Alert body.</param>
	/// <param name="fireDate">Fire date.</param>
	/// <param name="soundFile">Sound file.</param>
	public static void ScheduleLocalNotification(string actionName, string alertBody, System.DateTime fireDate, string soundFile) {
		DZDebug.Log("---SCHEDULE " + alertBody + " at " + fireDate.Ticks);
		
		// fireDate is compared with DateTime.Now ticks, so it is expected in local time. Integer
		// division truncates: 90.5 seconds ahead schedules at 90, and anything under one second or
		// in the past is skipped.
		long ticksUntilFire = fireDate.Ticks - System.DateTime.Now.Ticks;
		long secondsUntilFire = ticksUntilFire / System.TimeSpan.TicksPerSecond;
		if (secondsUntilFire > 0) {
			ELANManager.SendNotification("Disco Zoo", alertBody, secondsUntilFire);
		}
	}
	
	/// <summary>
	/// Clears the badges.
	/// </summary>
	public static void ClearBadges() {
		// A badge of 0 is logged as -1.
		ScheduleBadge(0, System.DateTime.Now);
	}
	
	/// <summary>
	/// Schedules the badge.
	/// </summary>
	/// <param name="badgeNumber">Badge number.</param>
	/// <param name="fireDate">Fire date.</param>
	public static void ScheduleBadge(int badgeNumber, System.DateTime fireDate) {
		// Only logs; nothing is scheduled here.
		if (badgeNumber <= 0) {
			badgeNumber = -1;
		}
		
		DZDebug.Log("---SCHEDULE badge:" + badgeNumber + " at " + fireDate.Ticks);
	}
}
