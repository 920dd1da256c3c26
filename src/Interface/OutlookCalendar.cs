using System;
using System.IO;
using System.Threading.Tasks;
using System.Xml.Serialization;

using Microsoft.Graph;
using Microsoft.Graph.Models;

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
    }
}
