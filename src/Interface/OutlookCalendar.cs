using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Xml.Serialization;

using Microsoft.Graph;
using Microsoft.Graph.Models;
using CultureInfo = System.Globalization.CultureInfo;
using GraphEvent = Microsoft.Graph.Models.Event;

using OutlookCalIFConsole.Interface.Event;
using OutlookCalIFConsole.Interface.Settings;
using OutlookCalIFConsole.OutlookCalendarInfo;

namespace OutlookCalIFConsole.Interface
{
    /// <summary>
    /// What the program does in the user's Outlook calendars through Microsoft Graph.
    /// </summary>
    public static class OutlookCalendar
    {
        /// <summary>
        /// Lists every calendar of the user, all pages, into a CalendarInfo file.
        /// </summary>
        public static async Task WriteCalendarInfo(GraphServiceClient oClient, string strPath)
        {
            CalendarInfo oCalendarInfo = new CalendarInfo();

            CalendarCollectionResponse oCalendars = await oClient.Me.Calendars.GetAsync();
            PageIterator<Calendar, CalendarCollectionResponse> oPages = PageIterator<Calendar, CalendarCollectionResponse>
                .CreatePageIterator(oClient, oCalendars, oCalendar => { oCalendarInfo.AddCalendarEntry(oCalendar.Name, oCalendar.Id); return true; });
            await oPages.IterateAsync();

            XmlSerializer ser = new XmlSerializer(typeof(CalendarInfo));
            using (StreamWriter sw = new StreamWriter(strPath))
            {
                ser.Serialize(sw, oCalendarInfo);
            }
            Console.WriteLine("Calendar info written to " + strPath);
        }

        /// <summary>
        /// Replaces what an earlier run wrote for the same date range and entry type in the
        /// settings' calendar with the given events.
        /// </summary>
        public static async Task WriteEvents(GraphServiceClient oClient, SettingsBase oSettings, List<EventBase> listEvents)
        {
            int iRemoved = await RemoveEvents(oClient, oSettings);
            int iAdded = 0;
            foreach (EventBase oEvent in listEvents)
            {
                if (oSettings.ExcludeSpecialEvents && oEvent.IsSpecialEvent()) continue;
                await oClient.Me.Calendars[oSettings.CalendarID].Events.PostAsync(GetEvent(oSettings, oEvent));
                iAdded++;
            }
            Console.WriteLine(string.Format("Removed {0} and added {1} calendar entries.", iRemoved, iAdded));
        }

        /// <summary>
        /// Removes the entries that the settings' filter finds, on every page, and returns how many.
        /// </summary>
        private static async Task<int> RemoveEvents(GraphServiceClient oClient, SettingsBase oSettings)
        {
            List<string> listIDs = new List<string>();
            EventCollectionResponse oEvents = await oClient.Me.Calendars[oSettings.CalendarID].Events
                .GetAsync(oRequest => oRequest.QueryParameters.Filter = oSettings.GetFilterString());
            PageIterator<GraphEvent, EventCollectionResponse> oPages = PageIterator<GraphEvent, EventCollectionResponse>
                .CreatePageIterator(oClient, oEvents, oEvent => { listIDs.Add(oEvent.Id); return true; });
            await oPages.IterateAsync();

            // Deleted only after every page is read, so that the pages do not shift while reading.
            foreach (string strID in listIDs)
                await oClient.Me.Calendars[oSettings.CalendarID].Events[strID].DeleteAsync();
            return listIDs.Count;
        }

        private static GraphEvent GetEvent(SettingsBase oSettings, EventBase oEvent)
        {
            DateTime dtStart = oEvent.Date.Date;
            DateTime dtEnd = dtStart.AddDays(1);
            if (!oEvent.IsAllDayEvent())
            {
                dtStart = dtStart + TimeSpan.Parse(oEvent.GetStartTime(), CultureInfo.InvariantCulture);
                dtEnd = dtStart.AddMinutes(oEvent.GetEventDuration());
            }

            return new GraphEvent
            {
                Subject = oEvent.GetSubject(),
                Body = new ItemBody { ContentType = BodyType.Text, Content = oEvent.GetBodyString(oSettings) },
                Location = new Location { DisplayName = oEvent.GetEventLocation() },
                IsAllDay = oEvent.IsAllDayEvent(),
                Start = GetDateTimeTimeZone(dtStart),
                End = GetDateTimeTimeZone(dtEnd),
                Sensitivity = oSettings.SetCalendarPrivate ? Sensitivity.Private : Sensitivity.Normal,
                // The event's own reminder wins; else the settings' reminder, on or off.
                IsReminderOn = oEvent.SetReminder || oSettings.Reminder.SetReminder,
                ReminderMinutesBeforeStart = oEvent.SetReminder ? oEvent.ReminderMinutes : oSettings.Reminder.ReminderMinutes,
                SingleValueExtendedProperties = oEvent.GetExtendedProperties(oSettings)
            };
        }

        private static DateTimeTimeZone GetDateTimeTimeZone(DateTime dt)
        {
            return new DateTimeTimeZone { DateTime = dt.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture), TimeZone = TimeZoneInfo.Local.Id };
        }
    }
}
