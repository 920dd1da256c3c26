/*
 * Collects calendar names and IDs into a list that XmlSerializer writes under a CalendarInfo root
 * element in a fixed XML namespace.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace OutlookCalIFConsole.OutlookCalendarInfo
{
    [XmlRootAttribute(ElementName = "CalendarInfo", Namespace = "http://www.calendar-bridge.example/msa-outlook")]
    public class CalendarInfo
    {
        private List<CalendarEntry> _ListCalendars;

        public List<CalendarEntry> ListCalendars
        {
            get { return _ListCalendars; }
            set { _ListCalendars = value; }
        }
        
        public CalendarInfo()
        {
            _ListCalendars = new List<CalendarEntry>();
        }

        /// <summary>
        /// Appends without checking for an existing name or ID, so adding the same calendar twice
        /// lists it twice.
        /// </summary>
        public void AddCalendarEntry(string strName, string strID)
        {
            _ListCalendars.Add(new CalendarEntry() { Name = strName, Id = strID });
        }

    }

    /// <summary>
    /// There is no constructor, so Name and Id stay null until they are set.
    /// </summary>
    public class CalendarEntry
    {
        private string _Name;
        private string _Id;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

    }

}
