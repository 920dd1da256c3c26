/*
 * Holds the settings shared by both data kinds: date range, target calendar, entry type, privacy
 * flag and reminder. It also builds the OData filter expression used with Microsoft Graph to
 * select entries in that range that carry this program's extended property. Subclasses extend
 * GetFilterString and reuse FormatFilterProperty to add further property clauses.
 */
using System;
using System.Xml.Serialization;

using OutlookCalIFConsole.MWBData;

namespace OutlookCalIFConsole.Interface.Settings
{
    public abstract class SettingsBase
    {
        /// <summary>
        /// Full extended-property IDs in the "String {GUID} Name …" form. The same IDs are used
        /// when items are written (EventBase.GetExtendedProperties) and when they are filtered
        /// here. XmlIgnore keeps them out of the settings XML.
        /// </summary>
        [XmlIgnore()]
        public static readonly string Property_GarriRia1 = "String {686AF6C0-6843-49A9-B09D-BDFB45F535EA} Name GarriRia1";
        [XmlIgnore()]
        public static readonly string Property_GarriRia2 = "String {D55398FA-9B32-4418-93E6-90E24353A71A} Name GarriRia2";

        #region Variables
        private DateTime _StartDate;
        private DateTime _EndDate;
        private string _CalendarID;
        private string _CalendarEntryType;
        private bool _SetCalendarPrivate;
        private bool _ExcludeSpecialEvents;
        private Reminder _Reminder;
        #endregion

        #region Elements
        /// <summary>
        /// Only the date survives serialization; GetFilterDateRange supplies the times of day.
        /// </summary>
        [XmlAttribute(DataType = "date")]
        public DateTime StartDate
        {
            get { return _StartDate; }
            set { _StartDate = value; }
        }
        [XmlAttribute(DataType = "date")]
        public DateTime EndDate
        {
            get { return _EndDate; }
            set { _EndDate = value; }
        }
        
        public string CalendarID
        {
            get { return _CalendarID; }
            set { _CalendarID = value; }
        }
        
        public string CalendarEntryType
        {
            get { return _CalendarEntryType; }
            set { _CalendarEntryType = value; }
        }
        public bool SetCalendarPrivate
        {
            get { return _SetCalendarPrivate; }
            set { _SetCalendarPrivate = value; }
        }
        public bool ExcludeSpecialEvents
        {
            get { return _ExcludeSpecialEvents; }
            set { _ExcludeSpecialEvents = value; }
        }
        /// <summary>
        /// Written and read under the element name SetReminder, not Reminder.
        /// </summary>
        [XmlElement(ElementName ="SetReminder")]
        public Reminder Reminder
        {
            get { return _Reminder; }
            set { _Reminder = value; }
        }
        #endregion

        #region Constructor
        public SettingsBase()
        {
            _StartDate = DateTime.Now;
            _EndDate = DateTime.Now;
            _CalendarID = "";
            _CalendarEntryType = "";
            _SetCalendarPrivate = false;
            _ExcludeSpecialEvents = false;
            _Reminder = new Reminder();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Joins the date-range clause and the entry-type clause with "and", so an entry must
        /// satisfy both to match.
        /// </summary>
        public virtual string GetFilterString()
        {
            string FilterDateRange = GetFilterDateRange();
            string FilterProperty1 = GetFilterProperty1();
            return FilterDateRange + " and " + FilterProperty1;
        }
        private string GetFilterDateRange()
        {
            // Works in whole days. An entry passes when it starts at or after 00:00 on StartDate
            // and ends at or before 23:59 on EndDate. When both dates fall on the same day, only
            // entries that start and finish within that day match.
            return string.Format("start/dateTime ge '{0}T00:00' and end/dateTime le '{1}T23:59'",
                                 _StartDate.ToString("yyyy-MM-dd"), _EndDate.ToString("yyyy-MM-dd"));
        }
        private string GetFilterProperty1()
        {
            return FormatFilterProperty(Property_GarriRia1, _CalendarEntryType);
        }
        /// <summary>
        /// Builds an any() lambda over the item's singleValueExtendedProperties. Single quotes in
        /// the value are doubled, as OData string literals require, so O'Neil becomes 'O''Neil'. A
        /// null value becomes the empty literal ''.
        /// </summary>
        protected string FormatFilterProperty(string propertyID, string value)
        {
            return string.Format("singleValueExtendedProperties/Any(ep: ep/id eq '{0}' and ep/value eq '{1}')",
                                 propertyID, (value ?? "").Replace("'", "''"));
        }

        #endregion
    }
}
