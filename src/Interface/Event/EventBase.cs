/*
 * Defines the common shape of a calendar event that is read from XML and turned into a calendar
 * item. The date, start time, title, duration and reminder settings are XML attributes, and each
 * subclass supplies the body text, the location and the all-day and special flags.
 * GetExtendedProperties tags every item with the settings' CalendarEntryType under
 * SettingsBase.Property_GarriRia1. SettingsBase.GetFilterString queries that same property ID, so
 * items written with one entry type can later be found by filtering on that type.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using Microsoft.Graph;
using Microsoft.Graph.Models;

using OutlookCalIFConsole.Interface.Settings;

namespace OutlookCalIFConsole.Interface.Event
{
    public abstract class EventBase
    {
        #region Methods
        public abstract string GetBodyString(SettingsBase oSettings);
        public abstract bool IsSpecialEvent();
        public abstract bool IsAllDayEvent();
        public abstract string GetEventLocation();
        public virtual int GetEventDuration() { return _EventDuration; }
        public virtual string GetSubject() { return _Title; }
        public virtual string GetStartTime() { return _StartTime; }
        /// <summary>
        /// Builds a new one-element list on each call. It pairs the GarriRia1 property ID with the
        /// current CalendarEntryType, which is exactly the ID and value that
        /// SettingsBase.GetFilterProperty1 matches on.
        /// </summary>
        public virtual List<SingleValueLegacyExtendedProperty> GetExtendedProperties (SettingsBase oSettings)
        {
            List<SingleValueLegacyExtendedProperty> extendedProperties = 
                new List<SingleValueLegacyExtendedProperty>{
                        new SingleValueLegacyExtendedProperty
                        {
                            Id = SettingsBase.Property_GarriRia1,
                            Value = oSettings.CalendarEntryType
                        }
                    };
            return extendedProperties;
        }
        #endregion

        #region Elements
        /// <summary>
        /// DataType "date" writes only the xs:date part, so the time of day is dropped in XML. The
        /// clock time is kept separately in StartTime.
        /// </summary>
        [XmlAttribute(DataType = "date")]
        public DateTime Date
        {
            get { return _Date; }
            set { _Date = value; }
        }
        [XmlAttribute]
        public string StartTime
        {
            get { return _StartTime; }
            set { _StartTime = value; }
        }
        [XmlAttribute]
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
        [XmlAttribute]
        public int EventDuration
        {
            get { return _EventDuration; }
            set { _EventDuration = value; }
        }
        [XmlAttribute]
        public bool SetReminder
        {
            get { return _SetReminder; }
            set { _SetReminder = value; }
        }
        [XmlAttribute]
        public int ReminderMinutes
        {
            get { return _ReminderMinutes; }
            set { _ReminderMinutes = value; }
        }
        /// <summary>
        /// This property has no XmlAttribute, so XmlSerializer reads and writes it as a child
        /// element rather than an attribute.
        /// </summary>
        public bool SpecialEvent
        {
            get { return _SpecialEvent; }
            set { _SpecialEvent = value; }
        }
        #endregion

        #region Variables
        private DateTime _Date;
        private string _StartTime;
        private string _Title;
        private int _EventDuration;
        private bool _SetReminder;
        private int _ReminderMinutes;
        private bool _SpecialEvent;
        #endregion

        /// <summary>
        /// Defaults used when the XML gives no value: the event is dated now, starts at 19:00,
        /// lasts 105 minutes and has no reminder.
        /// </summary>
        public EventBase()
        {
            _SetReminder = false;
            _ReminderMinutes = 0;
            _Title = "";
            _Date = DateTime.Now;
            _StartTime = "19:00";
            _EventDuration = 105;
            _SpecialEvent = false;
        }
    }

    /// <summary>
    /// Reminder offsets in minutes. 1440 is 24 × 60 (one day), 2880 is two days, 10080 is 7 × 1440
    /// (one week) and 20160 is two weeks.
    /// </summary>
    enum ReminderMinutes : int
    {
        Hour1 = 60,
        Day1 = 1440,
        Days2 = 2880,
        Week1 = 10080,
        Weeks2 = 20160
    }

}
