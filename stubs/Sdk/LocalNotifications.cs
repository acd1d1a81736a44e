// Stand-in for the SimpleLocalNotifications plugin: keeps and prints each scheduled notification.
using System;
using System.Collections.Generic;

namespace SimpleLocalNotifications
{
    public static class LocalNotifications
    {
        // Every notification scheduled, as "in Nh: title: body" (for tests).
        public static readonly List<string> scheduled = new List<string>();

        public static void SchedulewithCallBack(int hours, string title, string body, bool repeat)
        {
            string notification = "in " + hours + "h: " + title + ": " + body;
            scheduled.Add(notification);
            Console.WriteLine("[notification] " + notification);
        }
    }
}
