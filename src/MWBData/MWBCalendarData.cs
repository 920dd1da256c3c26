/*
 * Gives the XML shapes of an MWB events file, read with XmlSerializer: the MWBCalendarData root
 * holds a SettingsMWB and a list of EventWeek, and the smaller classes hold the parts of a meeting
 * as plain values. XmlSerializer builds each object with its parameterless constructor and then
 * sets only what the file contains. The constructors' empty strings, zeros and new objects
 * therefore stand wherever an element is missing. GetEvents is the one method with logic: it turns
 * the weeks into the flat list of EventBase entries that Program hands to
 * OutlookCalendar.WriteEvents.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

using OutlookCalIFConsole.Interface.Event;
using OutlookCalIFConsole.Interface.Settings;

namespace OutlookCalIFConsole.MWBData
{
    /// <summary>
    /// A numbered item of the Treasures from God's Word section, also used for Presentations.
    /// </summary>
    public class Item
    {
        #region Variables
        /// <summary>
        /// Each property maps to a child element of the same name; Time must be integer text, since
        /// XmlSerializer stops the whole read with an InvalidOperationException on a value such as
        /// 5 min.
        /// </summary>
        private string _Name;
        private int _Time;
        private string _Theme;
        #endregion

        #region Elements
        [XmlElement]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        [XmlElement]
        public int Time
        {
            get { return _Time; }
            set { _Time = value; }
        }
        [XmlElement]
        public string Theme
        {
            get { return _Theme; }
            set { _Theme = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// XmlSerializer calls this constructor and then sets only the elements the file holds, so
        /// a missing Name or Theme reads as an empty string and a missing Time as 0, rather than
        /// null.
        /// </summary>
        public Item()
        {
            _Name = "";
            _Time = 0;
            _Theme = "";
        }
        #endregion
    }

    /// <summary>
    /// A numbered item of the Living as Christians section: the same parts as an Item.
    /// </summary>
    public class ItemLAC : Item
    {
    }

    /// <summary>
    /// The Congregation Bible Study. Time is kept as text.
    /// </summary>
    public class ItemCBS
    {
        #region Variables
        /// <summary>
        /// All four are strings, Time included, so any text the file holds is kept as written,
        /// while Item.Time must be a whole number.
        /// </summary>
        private string _Conductor;
        private string _Reader;
        private string _SourceMaterial;
        private string _Time;
        #endregion

        #region Elements
        [XmlElement]
        public string Conductor
        {
            get { return _Conductor; }
            set { _Conductor = value; }
        }
        [XmlElement]
        public string Reader
        {
            get { return _Reader; }
            set { _Reader = value; }
        }
        [XmlElement]
        public string SourceMaterial
        {
            get { return _SourceMaterial; }
            set { _SourceMaterial = value; }
        }
        [XmlElement]
        public string Time
        {
            get { return _Time; }
            set { _Time = value; }
        }
        #endregion

        #region Constructor
        public ItemCBS()
        {
            _Conductor = "";
            _Reader = "";
            _SourceMaterial = "";
            _Time = "";
        }
        #endregion
    }

    /// <summary>
    /// The classes of the Apply Yourself to the Field Ministry section; only the first NumClasses
    /// of Main, Aux1 and Aux2 are printed.
    /// </summary>
    public class Classes
    {
        #region Variables
        /// <summary>
        /// NumClasses is read from an attribute on the Classes element, and Main, Aux1 and Aux2
        /// from its child elements.
        /// </summary>
        private int _NumClasses;
        private Class _Main;
        private Class _Aux1;
        private Class _Aux2;
        #endregion

        #region Elements
        [XmlAttribute]
        public int NumClasses
        {
            get { return _NumClasses; }
            set { _NumClasses = value; }
        }
        [XmlElement]
        public Class Main
        {
            get { return _Main; }
            set { _Main = value; }
        }
        [XmlElement]
        public Class Aux1
        {
            get { return _Aux1; }
            set { _Aux1 = value; }
        }
        [XmlElement]
        public Class Aux2
        {
            get { return _Aux2; }
            set { _Aux2 = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// One class by default, and all three Class objects exist even when the file holds only
        /// Main, so Aux1 and Aux2 then read as empty classes rather than null.
        /// </summary>
        public Classes()
        {
            _NumClasses = 1;
            _Main = new Class();
            _Aux1 = new Class();
            _Aux2 = new Class();
        }
        #endregion
    }

    /// <summary>
    /// One class's Bible reading, the number of its study point and its student talks; the talks
    /// are written as a StudentTalks element holding one StudentTalk element each.
    /// </summary>
    public class Class
    {
        #region Variables
        private string _BibleReading;
        private int _BibleReadingStudyPoint;
        private List<StudentTalk> _StudentTalks;
        #endregion

        #region Elements
        [XmlElement]
        public string BibleReading
        {
            get { return _BibleReading; }
            set { _BibleReading = value; }
        }
        [XmlElement]
        public int BibleReadingStudyPoint
        {
            get { return _BibleReadingStudyPoint; }
            set { _BibleReadingStudyPoint = value; }
        }
        [XmlArray]
        public List<StudentTalk> StudentTalks
        {
            get { return _StudentTalks; }
            set { _StudentTalks = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// XmlSerializer adds the file's talks to the list made here, so a Class without a
        /// StudentTalks element keeps an empty list, not null.
        /// </summary>
        public Class()
        {
            _BibleReading = "";
            _BibleReadingStudyPoint = 0;
            _StudentTalks = new List<StudentTalk>();
        }
        #endregion
    }

    /// <summary>
    /// One student talk: its type, minutes, student, householder and lesson reference; Time must be
    /// integer text, as in Item, and the rest are kept as written.
    /// </summary>
    public class StudentTalk
    {
        #region Variables
        private string _Type;
        private int _Time;
        private string _Student;
        private string _Householder;
        private string _LessonReference;
        #endregion

        #region Elements
        [XmlElement]
        public string Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        [XmlElement]
        public int Time
        {
            get { return _Time; }
            set { _Time = value; }
        }
        [XmlElement]
        public string Student
        {
            get { return _Student; }
            set { _Student = value; }
        }
        [XmlElement]
        public string Householder
        {
            get { return _Householder; }
            set { _Householder = value; }
        }
        [XmlElement]
        public string LessonReference
        {
            get { return _LessonReference; }
            set { _LessonReference = value; }
        }
        #endregion

        #region Constructor
        public StudentTalk()
        {
            _Type = "";
            _Time = 0;
            _Student = "";
            _Householder = "";
            _LessonReference = "";
        }
        #endregion
    }

    /// <summary>
    /// A teaching part of the field ministry section. Names holds one name per class, indexed as
    /// Main, Aux1, Aux2; it is an array so that a file's Names replaces the three defaults.
    /// </summary>
    public class Teaching
    {
        #region Variables
        private string _Theme;
        private int _Time;
        private string _SourceMaterial;
        private string[] _Names;
        #endregion

        #region Elements
        [XmlElement]
        public string Theme
        {
            get { return _Theme; }
            set { _Theme = value; }
        }
        [XmlElement]
        public int Time
        {
            get { return _Time; }
            set { _Time = value; }
        }
        [XmlElement]
        public string SourceMaterial
        {
            get { return _SourceMaterial; }
            set { _SourceMaterial = value; }
        }
        [XmlArray, XmlArrayItem(ElementName = "Name")]
        public string[] Names
        {
            get { return _Names; }
            set { _Names = value; }
        }
        #endregion

        #region Constructor
        public Teaching()
        {
            _Theme = "";
            _Time = 0;
            _SourceMaterial = "";
            // A file without Names keeps these three empty names; with Names, the array becomes
            // exactly the file's Name elements, so two of them give a length of two and no entry
            // at index 2.
            _Names = new string[] { "", "", "" };
        }
        #endregion
    }

    /// <summary>
    /// Root of an MWB events file: the settings and the weeks.
    /// </summary>
    [XmlRoot(ElementName = "MWBCalendarData")]
    public class MWBCalendarData
    {
        #region Variables
        /// <summary>
        /// Both start non-null, so a file without Settings gives default settings and one without
        /// Weeks gives no entries.
        /// </summary>
        private SettingsMWB _Settings;
        private List<EventWeek> _Weeks;
        #endregion

        #region Elements
        [XmlElement]
        public SettingsMWB Settings
        {
            get { return _Settings; }
            set { _Settings = value; }
        }
        [XmlArray, XmlArrayItem(ElementName = "Week")]
        public List<EventWeek> Weeks
        {
            get { return _Weeks; }
            set { _Weeks = value; }
        }
        #endregion

        #region Constructor
        public MWBCalendarData()
        {
            _Settings = new SettingsMWB();
            _Weeks = new List<EventWeek>();
        }
        #endregion

        #region Methods
        /// <summary>
        /// The calendar entries of every week: the week itself (the midweek meeting) and the parts
        /// that it holds and has turned on, each joined to its week first.
        /// </summary>
        public List<EventBase> GetEvents()
        {
            List<EventBase> listEvents = new List<EventBase>();
            foreach (EventWeek oWeek in _Weeks)
            {
                // The link back to the week is set on all three parts whether or not each is
                // turned on, and again on every call, so these three members must not be null
                // here.
                oWeek.WeekendMeeting.Week = oWeek;
                oWeek.MemorialInfo.Week = oWeek;
                oWeek.BethelSpeakerServiceTalkInfo.Week = oWeek;

                // Each week gives itself first, then its weekend meeting, Memorial and Bethel
                // speaker talk in that order when turned on; for example two weeks, one with an
                // included weekend meeting and one with Memorial set, give four entries: week,
                // weekend meeting, week, MemorialInfo.
                listEvents.Add(oWeek);
                if (oWeek.WeekendMeeting.Included) listEvents.Add(oWeek.WeekendMeeting);
                if (oWeek.Memorial) listEvents.Add(oWeek.MemorialInfo);
                if (oWeek.BethelSpeakerServiceTalk) listEvents.Add(oWeek.BethelSpeakerServiceTalkInfo);
            }
            // With no weeks the list is empty, and WriteEvents then still removes the earlier
            // entries of the range but adds none.
            return listEvents;
        }
        #endregion
    }
}
