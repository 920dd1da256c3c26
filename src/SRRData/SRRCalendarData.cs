/*
 * Gives the XML shape of an SRR events file and the one event kind it holds. SRRCalendarData is
 * read with XmlSerializer, and its Events list goes to OutlookCalendar.WriteEvents as EventBase
 * entries under the file's SettingsSRR. EventSRR keeps every duty as a timed, non-special entry
 * whose location and body are the file's text. It also adds the schedule type to the base class's
 * extended properties, so that entries can be told apart by schedule type as well as by entry
 * type.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

using Microsoft.Graph.Models;

using OutlookCalIFConsole.Interface.Event;
using OutlookCalIFConsole.Interface.Settings;

namespace OutlookCalIFConsole.SRRData
{
    /// <summary>
    /// Root of an SRR (duty schedule) events file: the settings and the events.
    /// </summary>
    [XmlRoot(ElementName = "SRRCalendarData")]
    public class SRRCalendarData
    {
        #region Variables
        private SettingsSRR _Settings;
        private List<EventSRR> _Events;
        #endregion

        #region Elements
        [XmlElement]
        public SettingsSRR Settings
        {
            get { return _Settings; }
            set { _Settings = value; }
        }
        [XmlArray, XmlArrayItem(ElementName = "Event")]
        public List<EventSRR> Events
        {
            get { return _Events; }
            set { _Events = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Both start non-null, so a file without Settings or Events still reads, giving default
        /// settings or no duties.
        /// </summary>
        public SRRCalendarData()
        {
            _Settings = new SettingsSRR();
            _Events = new List<EventSRR>();
        }
        #endregion
    }

    /// <summary>
    /// One duty: location and body come as they are from the file.
    /// </summary>
    public class EventSRR : EventBase
    {
        #region Variables
        private string _Location;
        private string _Body;
        #endregion

        #region Elements
        [XmlElement]
        public string Location
        {
            get { return _Location; }
            set { _Location = value; }
        }
        [XmlElement]
        public string Body
        {
            get { return _Body; }
            set { _Body = value; }
        }
        #endregion

        #region Constructor
        public EventSRR()
        {
            _Location = "";
            _Body = "";
        }
        #endregion

        #region Overrides
        public override string GetBodyString(SettingsBase oSettings)
        {
            return _Body;
        }
        /// <summary>
        /// Since no duty is special, ExcludeSpecialEvents never drops one in WriteEvents.
        /// </summary>
        public override bool IsSpecialEvent()
        {
            return false;
        }
        /// <summary>
        /// Never all day, so GetEvent always parses GetStartTime's text as a TimeSpan and ends the
        /// entry after GetEventDuration minutes.
        /// </summary>
        public override bool IsAllDayEvent()
        {
            return false;
        }
        public override string GetEventLocation()
        {
            return _Location;
        }
        /// <summary>
        /// Tagged with the schedule type as well, under the second property ID that
        /// SettingsSRR.GetFilterString searches.
        /// </summary>
        public override List<SingleValueLegacyExtendedProperty> GetExtendedProperties(SettingsBase oSettings)
        {
            // The cast needs the SettingsSRR of an SRR file. The base properties come first and
            // the schedule type is added after them; with entry type SRR and schedule type Sound
            // the values read SRR, Sound.
            List<SingleValueLegacyExtendedProperty> extendedProperties = base.GetExtendedProperties(oSettings);
            extendedProperties.Add(new SingleValueLegacyExtendedProperty
            {
                Id = SettingsBase.Property_GarriRia2,
                Value = ((SettingsSRR)oSettings).ScheduleType
            });
            return extendedProperties;
        }
        #endregion
    }
}
