/*
 * Holds one week of meeting data as an XmlSerializer-friendly object and turns it into the text
 * body of a calendar event. The body is built from label templates looked up by ID in SettingsMWB:
 * flags decide whether any body is produced at all, GetMeetingSectionsToInclude decides which
 * sections appear, and the AddToEventItemBody overloads format and append each line. Subject,
 * location and all-day status come from the same week fields through the EventBase overrides. The
 * WeekendMeeting namespace types and Reminder are plain data holders whose constructors set every
 * string to empty, so that unset values serialize and compare as empty rather than null.
 */
using OutlookCalIFConsole.Interface;
using OutlookCalIFConsole.Interface.Event;
using OutlookCalIFConsole.Interface.Settings;
using OutlookCalIFConsole.MWBData.SpecialEvent;
using OutlookCalIFConsole.MWBData.WeekendMeeting;
using SimpleLogger;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace OutlookCalIFConsole.MWBData
{
    /// <summary>
    /// One meeting week: boolean flags for the kind of week, assignment names, and the nested
    /// programme parts that GetBodyString walks to build the event text.
    /// </summary>
    public class EventWeek : EventBase
    {
        /// <summary>
        /// Read by both IsSpecialEvent and IsAllDayEvent, so one flag marks a week as both special
        /// and all-day.
        /// </summary>
        bool _EventAllDay;
        /// <summary>
        /// Together with MidweekEvent this changes both IsNormalMeeting and GetSubject.
        /// </summary>
        bool _Memorial;                // Memorial invitation
        bool _MidweekEvent;
        bool _RegionalConventionConference;
        bool _CircuitAssemblyConference;
        bool _BethelSpeakerServiceTalk;
        /// <summary>
        /// Printed as the first body line, and also used as the event subject for special events
        /// and midweek Memorial weeks.
        /// </summary>
        string _Note;
        bool _FirstWeekOfMonth;
        bool _NoMeeting;
        bool _CircuitVisit;
        bool _CircuitVisitGroup;

        /// <summary>
        /// Returned unchanged by GetEventLocation.
        /// </summary>
        string _SpecialEventLocation;

        private string _PrayerOpen;
        private string _PrayerClose;

        // Assignments
        // Midweek
        private string _Chairman;
        private string _AuxCounsellor;
        private string _AuxCounsellor1;
        private string _AuxCounsellor2;

        private string _VideoConferenceHost;
        private string _VideoConferenceCohost;
        private string _ZoomAttendant;

        // Weekend
        private string _WeeklyBibleReading;
        private Teaching _Teaching;
        private Teaching _Teaching2;

        /// <summary>
        /// The position of an item in this list becomes its printed number in the body, counting
        /// from 1.
        /// </summary>
        List<Item> _Treasures;
        Item _Presentations;
        /// <summary>
        /// XmlSerializer uses a public bool named after a property plus "Specified" to decide
        /// whether to write that property. Because the constructor sets it false, Presentations is
        /// left out of the XML unless a caller sets this true. XmlIgnore keeps the flag itself out
        /// of the output.
        /// </summary>
        [XmlIgnore]
        public bool PresentationsSpecified;
        /// <summary>
        /// NumClasses on this object limits which of Main, Aux1 and Aux2 the body builder prints.
        /// </summary>
        Classes _Classes;
        List<ItemLAC> _LACItems;
        ItemCBS _ItemCBS;
        BethelSpeakerServiceTalk _BethelSpeakerServiceTalkInfo;
        MemorialInfo _MemorialInfo;

        EventWeekendMeeting _WeekendMeeting;

        // Properties
        [XmlAttribute]
        public bool EventAllDay
        {
            get { return _EventAllDay; }
            set { _EventAllDay = value; }
        }

        [XmlAttribute]
        public bool Memorial
        {
            get { return _Memorial; }
            set { _Memorial = value; }
        }

        [XmlAttribute]
        public bool MidweekEvent
        {
            get { return this._MidweekEvent; }
            set { this._MidweekEvent = value; }
        }

        [XmlAttribute]
        public bool RegionalConventionConference
        {
            get { return this._RegionalConventionConference; }
            set { this._RegionalConventionConference = value; }
        }

        [XmlAttribute]
        public bool CircuitAssemblyConference
        {
            get { return this._CircuitAssemblyConference; }
            set { this._CircuitAssemblyConference = value; }
        }

        [XmlAttribute]
        public bool BethelSpeakerServiceTalk
        {
            get { return this._BethelSpeakerServiceTalk; }
            set { this._BethelSpeakerServiceTalk = value; }
        }

        /// <summary>
        /// Has no XmlAttribute, so it is written as a child element, unlike the flag properties
        /// above, which are attributes.
        /// </summary>
        public string Note
        {
            get { return this._Note; }
            set { this._Note = value; }
        }

        public bool FirstWeekOfMonth
        {
            get { return this._FirstWeekOfMonth; }
            set { this._FirstWeekOfMonth = value; }
        }

        public bool NoMeeting
        {
            get { return this._NoMeeting; }
            set { this._NoMeeting = value; }
        }

        public bool CircuitVisit
        {
            get { return this._CircuitVisit; }
            set { this._CircuitVisit = value; }
        }

        public bool CircuitVisitGroup
        {
            get { return this._CircuitVisitGroup; }
            set { this._CircuitVisitGroup = value; }
        }

        public string SpecialEventLocation
        {
            get { return this._SpecialEventLocation; }
            set { this._SpecialEventLocation = value; }
        }

        public string PrayerOpen
        {
            get { return this._PrayerOpen; }
            set { this._PrayerOpen = value; }
        }

        public string PrayerClose
        {
            get { return this._PrayerClose; }
            set { this._PrayerClose = value; }
        }

        // Public methods
        public string Chairman
        {
            get { return this._Chairman; }
            set { this._Chairman = value; }
        }

        public string AuxCounsellor
        {
            get { return this._AuxCounsellor; }
            set { this._AuxCounsellor = value; }
        }

        public string AuxCounsellor1
        {
            get { return this._AuxCounsellor1; }
            set { this._AuxCounsellor1 = value; }
        }

        public string AuxCounsellor2
        {
            get { return this._AuxCounsellor2; }
            set { this._AuxCounsellor2 = value; }
        }

        public string VideoConferenceHost
        {
            get { return this._VideoConferenceHost; }
            set { this._VideoConferenceHost = value; }
        }

        public string VideoConferenceCohost
        {
            get { return this._VideoConferenceCohost; }
            set { this._VideoConferenceCohost = value; }
        }

        public string ZoomAttendant
        {
            get { return this._ZoomAttendant; }
            set { this._ZoomAttendant = value; }
        }

        public string WeeklyBibleReading
        {
            get { return this._WeeklyBibleReading; }
            set { this._WeeklyBibleReading = value; }
        }

        public Teaching Teaching
        {
            get { return this._Teaching; }
            set { this._Teaching = value; }
        }

        public Teaching Teaching2
        {
            get { return this._Teaching2; }
            set { this._Teaching2 = value; }
        }

        /// <summary>
        /// Renames the list's wrapper element; the entries keep their default element name.
        /// </summary>
        [XmlArray("TreasuresFromGodsWord")]
        public List<Item> Treasures
        {
            get { return this._Treasures; }
            set { this._Treasures = value; }
        }

        public Item Presentations
        {
            get { return this._Presentations; }
            set { this._Presentations = value; }
        }
        
        public Classes Classes
        {
            get { return this._Classes; }
            set { this._Classes = value; }
        }
        
        /// <summary>
        /// The wrapper becomes LivingAsChristians and each entry is written as Item instead of
        /// using its type name.
        /// </summary>
        [XmlArray(ElementName = "LivingAsChristians"), XmlArrayItem(ElementName = "Item")]
        public List<ItemLAC> LACItems
        {
            get { return this._LACItems; }
            set { this._LACItems = value; }
        }

        /// <summary>
        /// Serialized under the element name CongregationBibleStudy rather than the property name.
        /// </summary>
        [XmlElement(ElementName = "CongregationBibleStudy")]
        public ItemCBS ItemCBS
        {
            get { return this._ItemCBS; }
            set { this._ItemCBS = value; }
        }

        public BethelSpeakerServiceTalk BethelSpeakerServiceTalkInfo
        {
            get { return this._BethelSpeakerServiceTalkInfo; }
            set { this._BethelSpeakerServiceTalkInfo = value; }
        }
        public MemorialInfo MemorialInfo
        {
            get { return this._MemorialInfo; }
            set { this._MemorialInfo = value; }
        }

        public EventWeekendMeeting WeekendMeeting
        {
            get { return _WeekendMeeting; }
            set { this._WeekendMeeting = value; }
        }

        // Public methods
        public EventWeek()
        {
            // Strings start empty so the later "!= string.Empty" checks treat unset values as
            // absent instead of meeting null. Memorial, MidweekEvent and CircuitVisitGroup are not
            // set here and keep the default false.
            _EventAllDay = false;
            _Note = "";
            _WeeklyBibleReading = "";
            _NoMeeting = false;

            // Meeting events
            _CircuitVisit = false;
            _RegionalConventionConference = false;
            _CircuitAssemblyConference = false;
            _BethelSpeakerServiceTalk = false;
            _FirstWeekOfMonth = false;

            // Special event
            _SpecialEventLocation = "";

            // Assignments
            _PrayerOpen = "";
            _PrayerClose = "";
            _Chairman = "";
            _AuxCounsellor = "";
            _AuxCounsellor1 = "";
            _AuxCounsellor2 = "";
            _VideoConferenceHost = "";
            _VideoConferenceCohost = "";
            _ZoomAttendant = "";

            // Set up class items
            _Treasures = new List<Item>();
            // Every nested object is created up front so GetBodyString and
            // GetMeetingSectionsToInclude can dereference them without null checks. Teaching and
            // Teaching2 also start non-null, which matters for the class-block test in the AYFM
            // section.
            _Presentations = new Item();
            _Classes = new Classes();
            _LACItems = new List<ItemLAC>();
            _ItemCBS = new ItemCBS();
            _WeekendMeeting = new EventWeekendMeeting();
            _Teaching = new Teaching();
            _Teaching2 = new Teaching();
            _BethelSpeakerServiceTalkInfo = new BethelSpeakerServiceTalk();
            _MemorialInfo = new MemorialInfo();
            PresentationsSpecified = false;
        }

        /// <summary>
        /// The cast makes the call bind to the private SettingsMWB overload, so this does not
        /// recurse. If the settings object is not a SettingsMWB, an InvalidCastException is thrown
        /// here, outside the private method's try block.
        /// </summary>
        public override string GetBodyString(SettingsBase oSettings)
        {
            return (GetBodyString((SettingsMWB)oSettings));
        }

        /// <summary>
        /// True for a Memorial that is not a midweek event, or when none of the special-week flags
        /// (SpecialEvent from the base, circuit visit, circuit visit group, convention, assembly,
        /// Bethel talk, Memorial) is set. For example, CircuitVisit true with everything else false
        /// gives false.
        /// </summary>
        public bool IsNormalMeeting()
        {
            if (Memorial && !MidweekEvent) return true;
            else if (!this.SpecialEvent &&
                !CircuitVisit &&
                !CircuitVisitGroup &&
                !this.RegionalConventionConference &&
                !this.CircuitAssemblyConference &&
                !this.BethelSpeakerServiceTalk &&
                !Memorial) return true;
            return false;
        }

        /// <summary>
        /// Builds the body top to bottom: header assignments, then the TFGW, AYFM and LAC sections
        /// when flagged, then the closing prayer. Each part is separated by a blank line. Any
        /// exception yields an empty string.
        /// </summary>
        private string GetBodyString(SettingsMWB oSettings)
        {
            string eventBody = string.Empty;

            try
            {
                // Check to see if there is any data to print for this EventWeek - if not return an empty body to Google
                bool bClassesAssigned = false;
                bool bTFGW = false;
                bool bAYFM = false;
                bool bLAC = false;

                // Make sure the class items are set - Normal meeting
                if (IsNormalMeeting() || BethelSpeakerServiceTalk || CircuitVisit || RegionalConventionConference || (Memorial && !MidweekEvent))
                    bClassesAssigned = true;

                // A body is produced only for a normal meeting, Bethel talk, circuit visit,
                // regional convention or non-midweek Memorial. A week flagged only as
                // CircuitAssemblyConference, or only as CircuitVisitGroup, therefore returns an
                // empty body.
                if (!bClassesAssigned) return string.Empty;

                // The three flags are passed by reference and are overwritten whatever their
                // starting values.
                GetMeetingSectionsToInclude(ref bTFGW, ref bAYFM, ref bLAC);

                // Each of these lines is written only when its label exists and the value is
                // non-empty, and their order sets the order of the header in the body.
                AddToEventItemBody(ref eventBody, "IDS_TPL_MWB_GOOGLE_NOTE", oSettings, _Note);
                AddToEventItemBody(ref eventBody, "IDS_TPL_MWB_GOOGLE_PRAYER", oSettings, _PrayerOpen);
                AddToEventItemBody(ref eventBody, "IDS_TPL_MWB_GOOGLE_CHAIRMAN", oSettings, _Chairman);
                AddToEventItemBody(ref eventBody, "IDS_TPL_MWB_GOOGLE_AUX_CLASS_COUNSELLOR", oSettings, _AuxCounsellor);
                AddToEventItemBody(ref eventBody, "IDS_TPL_MWB_GOOGLE_AUX_CLASS1_COUNSELLOR", oSettings, _AuxCounsellor1);
                AddToEventItemBody(ref eventBody, "IDS_TPL_MWB_GOOGLE_AUX_CLASS2_COUNSELLOR", oSettings, _AuxCounsellor2);
                AddToEventItemBody(ref eventBody, "IDS_TPL_MWB_GOOGLE_HOST", oSettings, _VideoConferenceHost);
                AddToEventItemBody(ref eventBody, "IDS_TPL_MWB_GOOGLE_COHOST", oSettings, _VideoConferenceCohost);
                AddToEventItemBody(ref eventBody, "IDS_TPL_MWB_GOOGLE_ZOOM_ATTENDANT", oSettings, _ZoomAttendant);
                AddToEventItemBody(ref eventBody, "IDS_TPL_MWB_GOOGLE_WEEKLY_BIBLE_READING", oSettings, _WeeklyBibleReading);

                // Start of body generation
                // TFGW
                if (bTFGW)
                {
                    // A blank line separates this section from the header. The heading label that
                    // follows is skipped if its text is empty.
                    eventBody += Environment.NewLine;
                    AddToEventItemBody(ref eventBody, "IDS_TPL_MWB_GOOGLE_TFGW", oSettings);

                    // The counter goes up for every item, named or not, so numbering follows list
                    // position. For example, names [A, "", C] print as items 1 and 3.
                    int i = 0;
                    foreach (Item treasureItem in _Treasures)
                    {
                        i++;
                        if (treasureItem.Name != String.Empty)
                            AddToEventItemBody(ref eventBody, "IDS_TPL_MWB_GOOGLE_ITEM", oSettings, i.ToString(), treasureItem.Time.ToString(), treasureItem.Name, treasureItem.Theme);
                    }
                    // A study point greater than zero selects the template that has an extra
                    // placeholder for it.
                    if (_Classes.Main.BibleReading != String.Empty)
                    {
                        if (_Classes.Main.BibleReadingStudyPoint > 0)
                            AddToEventItemBody(ref eventBody, "IDS_TPL_MWB_GOOGLE_BIBLE_READING_MAIN_2019", oSettings, _Classes.Main.BibleReading, _Classes.Main.BibleReadingStudyPoint.ToString());
                        else
                            AddToEventItemBody(ref eventBody, "IDS_TPL_MWB_GOOGLE_BIBLE_READING_MAIN", oSettings, _Classes.Main.BibleReading);
                    }
                    // Aux1 is considered only when NumClasses is at least 2, and Aux2 below only
                    // when it is at least 3.
                    if (_Classes.NumClasses >= 2 && _Classes.Aux1.BibleReading != String.Empty)
                    {
                        if (_Classes.Aux1.BibleReadingStudyPoint > 0)
                            AddToEventItemBody(ref eventBody, "IDS_TPL_MWB_GOOGLE_BIBLE_READING_AUX1_2019", oSettings, _Classes.Aux1.BibleReading, _Classes.Aux1.BibleReadingStudyPoint.ToString());
                        else
                            AddToEventItemBody(ref eventBody, "IDS_TPL_MWB_GOOGLE_BIBLE_READING_AUX1", oSettings, _Classes.Aux1.BibleReading);
                    }
                    if (_Classes.NumClasses >= 3 && _Classes.Aux2.BibleReading != String.Empty)
                    {
                        if (_Classes.Aux2.BibleReadingStudyPoint > 0)
                            AddToEventItemBody(ref eventBody, "IDS_TPL_MWB_GOOGLE_BIBLE_READING_AUX2_2019", oSettings, _Classes.Aux2.BibleReading, _Classes.Aux2.BibleReadingStudyPoint.ToString());
                        else
                            AddToEventItemBody(ref eventBody, "IDS_TPL_MWB_GOOGLE_BIBLE_READING_AUX2", oSettings, _Classes.Aux2.BibleReading);
                    }
                }

                if (bAYFM)
                {
                    // AYFM/Classes
                    eventBody += Environment.NewLine;
                    AddToEventItemBody(ref eventBody, "IDS_TPL_MWB_GOOGLE_AYTFM", oSettings);
                    // In the first week of the month only the Presentations item is printed,
                    // numbered "1", and the per-class listing is skipped.
                    if (_FirstWeekOfMonth)
                    {
                        AddToEventItemBody(ref eventBody, "IDS_TPL_MWB_GOOGLE_ITEM", oSettings, "1", _Presentations.Time.ToString(), _Presentations.Name, _Presentations.Theme);
                    }
                    else
                    {
                        // className and classes are matched by index, and the loop runs from 1 to
                        // NumClasses. It therefore relies on NumClasses being at most 3.
                        string[] className = new[] { "IDS_TPL_MWB_GOOGLE_MAIN", "IDS_TPL_MWB_GOOGLE_AUX1", "IDS_TPL_MWB_GOOGLE_AUX2" };
                        List<Class> classes = new List<Class> { _Classes.Main, _Classes.Aux1, _Classes.Aux2 };
                        bool bSpaceNewLine = false;

                        for (int i = 1; i <= _Classes.NumClasses; i++)
                        {
                            // A class block is written when any student in that class is assigned,
                            // or when either Teaching object is non-null. With the constructor's
                            // non-null Teaching objects, every class up to NumClasses gets its
                            // heading unless both were set to null.
                            if (!classes[i - 1].StudentTalks.All(s => s.Student == string.Empty) || _Teaching != null || _Teaching2 != null)
                            {
                                // Puts a blank line between class blocks but not before the first
                                // one.
                                if (bSpaceNewLine)
                                    eventBody += Environment.NewLine;
                                bSpaceNewLine = true;

                                AddToEventItemBody(ref eventBody, className[i - 1], oSettings);

                                // Teaching.Names is indexed by class, so it needs at least
                                // NumClasses entries. A discussion line is printed only for
                                // classes with a name at that index.
                                if (_Teaching != null && _Teaching.Names[i - 1] != String.Empty)
                                    AddToEventItemBody(ref eventBody, "IDS_TPL_MWB_GOOGLE_DISCUSSION", oSettings, _Teaching.Theme, _Teaching.Time.ToString(), _Teaching.Names[i - 1], _Teaching.SourceMaterial);
                                if (_Teaching2 != null && _Teaching2.Names[i - 1] != String.Empty)
                                    AddToEventItemBody(ref eventBody, "IDS_TPL_MWB_GOOGLE_DISCUSSION", oSettings, _Teaching2.Theme, _Teaching2.Time.ToString(), _Teaching2.Names[i - 1], _Teaching2.SourceMaterial);

                                foreach (StudentTalk studentTalk in classes[i - 1].StudentTalks)
                                {
                                    if (studentTalk.Student != string.Empty)
                                    {
                                        // There are four templates: lesson reference present or
                                        // absent, times householder present or absent. For
                                        // example, a talk with a lesson reference and no
                                        // householder uses STUDENT_TALK_2023 with four values.
                                        if (studentTalk.LessonReference != "")
                                        {
                                            if (studentTalk.Householder == "")
                                                AddToEventItemBody(ref eventBody, "IDS_TPL_MWB_GOOGLE_STUDENT_TALK_2023", oSettings, studentTalk.Type, studentTalk.Time.ToString(), studentTalk.Student, studentTalk.LessonReference);
                                            else
                                                AddToEventItemBody(ref eventBody, "IDS_TPL_MWB_GOOGLE_STUDENT_2023", oSettings, studentTalk.Type, studentTalk.Time.ToString(), studentTalk.Student, studentTalk.Householder, studentTalk.LessonReference);
                                        }
                                        else
                                        {
                                            if (studentTalk.Householder == "")
                                                AddToEventItemBody(ref eventBody, "IDS_TPL_MWB_GOOGLE_STUDENT_TALK", oSettings, studentTalk.Type, studentTalk.Time.ToString(), studentTalk.Student);
                                            else
                                                AddToEventItemBody(ref eventBody, "IDS_TPL_MWB_GOOGLE_STUDENT", oSettings, studentTalk.Type, studentTalk.Time.ToString(), studentTalk.Student, studentTalk.Householder);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Items are numbered by list position in the same way as the treasures above.
                if (bLAC)
                {
                    // LAAC
                    eventBody += Environment.NewLine;
                    AddToEventItemBody(ref eventBody, "IDS_TPL_MWB_GOOGLE_LAC", oSettings);
                    int i = 0;
                    foreach (ItemLAC lac in _LACItems)
                    {
                        i++;
                        if (lac.Name != string.Empty)
                            AddToEventItemBody(ref eventBody, "IDS_TPL_MWB_GOOGLE_ITEM", oSettings, i.ToString(), lac.Time.ToString(), lac.Name, lac.Theme);
                    }
                    // CBS
                    if (!_CircuitVisit || _CircuitVisitGroup)
                    {
                        // The study is printed unless this is a circuit visit without the group
                        // flag, and only when a conductor is set. The reader and material lines
                        // are each skipped on their own if empty.
                        if (_ItemCBS.Conductor != String.Empty)
                        {
                            AddToEventItemBody(ref eventBody, "IDS_TPL_MWB_GOOGLE_CBS", oSettings, _ItemCBS.Time, _ItemCBS.Conductor);
                            AddToEventItemBody(ref eventBody, "IDS_TPL_MWB_GOOGLE_CBS_READER", oSettings, _ItemCBS.Reader);
                            AddToEventItemBody(ref eventBody, "IDS_TPL_MWB_GOOGLE_CBS_MATERIAL", oSettings, _ItemCBS.SourceMaterial);
                        }
                    }
                }

                // The closing prayer reuses the opening prayer label and is always attempted after
                // a final blank line.
                eventBody += Environment.NewLine;
                AddToEventItemBody(ref eventBody, "IDS_TPL_MWB_GOOGLE_PRAYER", oSettings, _PrayerClose);
            }
            catch (Exception e)
            {
                // Logs the exception, then drops any partly built text so the caller receives an
                // empty body rather than a truncated one.
                SimpleLog.Log(e, true, 0);
                eventBody = string.Empty;
            }

            return (eventBody);
        }


        /// <summary>
        /// Looks up the first label with this ID and appends its text unformatted. A missing label
        /// or empty text adds nothing.
        /// </summary>
        public static void AddToEventItemBody(ref string strItemBody, string strLabelID, SettingsMWB oSettings)
        {
            Label lbl = oSettings.Labels.FirstOrDefault(o => o.ID == strLabelID);
            if (lbl != null && lbl.Text != string.Empty)
            {
                strItemBody += lbl.Text;
                strItemBody += Environment.NewLine;
            }
        }
        /// <summary>
        /// Uses the label text as a format string with {0}. The line is skipped when the value is
        /// empty, so callers can pass unset fields directly.
        /// </summary>
        public static void AddToEventItemBody(ref string strItemBody, string strLabelID, SettingsMWB oSettings, string strValue)
        {
            Label currentLabel = oSettings.Labels.FirstOrDefault(o => o.ID == strLabelID);
            if (currentLabel != null)
            {
                if (strValue != string.Empty)
                {
                    // A label text with braces that are not valid placeholders makes string.Format
                    // throw FormatException, which the caller's try block catches.
                    strItemBody += String.Format(currentLabel.Text, strValue);
                    strItemBody += Environment.NewLine;
                }
            }
        }

        /// <summary>
        /// Unlike the one-value form, the values themselves are not checked. A line is skipped only
        /// when the formatted result is empty, for example when the label text is empty. Callers
        /// therefore check names before calling.
        /// </summary>
        public static void AddToEventItemBody(ref string strItemBody, string strLabelID, SettingsMWB oSettings,
                                                    string strValue1, string strValue2)
        {
            Label currentLabel = oSettings.Labels.FirstOrDefault(o => o.ID == strLabelID);
            if (currentLabel != null)
            {
                string newString = string.Format(currentLabel.Text, strValue1, strValue2);
                if (newString != string.Empty)
                {
                    strItemBody += newString;
                    strItemBody += Environment.NewLine;
                }
            }
        }
        /// <summary>
        /// Same rule as the two-value form, with three placeholders.
        /// </summary>
        public static void AddToEventItemBody(ref string strItemBody, string strLabelID, SettingsMWB oSettings,
                                                    string strValue1, string strValue2, string strValue3)
        {
            Label currentLabel = oSettings.Labels.FirstOrDefault(o => o.ID == strLabelID);
            if (currentLabel != null)
            {
                string newString = string.Format(currentLabel.Text, strValue1, strValue2, strValue3);
                if (newString != string.Empty)
                {
                    strItemBody += newString;
                    strItemBody += Environment.NewLine;
                }
            }
        }

        /// <summary>
        /// Used for numbered items and for discussions and student talks with four placeholders.
        /// Empty values still produce a line.
        /// </summary>
        public static void AddToEventItemBody(ref string strItemBody, string strLabelID, SettingsMWB oSettings,
                                                    string strValue1, string strValue2, string strValue3, string strValue4)
        {
            Label currentLabel = oSettings.Labels.FirstOrDefault(o => o.ID == strLabelID);
            if (currentLabel != null)
            {
                string newString = string.Format(currentLabel.Text, strValue1, strValue2, strValue3, strValue4);
                if (newString != string.Empty)
                {
                    strItemBody += newString;
                    strItemBody += Environment.NewLine;
                }
            }
        }
        /// <summary>
        /// Five placeholders, used for a student talk that has both a householder and a lesson
        /// reference.
        /// </summary>
        public static void AddToEventItemBody(ref string strItemBody, string strLabelID, SettingsMWB oSettings,
                                                    string strValue1, string strValue2, string strValue3, string strValue4, string strValue5)
        {
            Label currentLabel = oSettings.Labels.FirstOrDefault(o => o.ID == strLabelID);
            if (currentLabel != null)
            {
                string newString = string.Format(currentLabel.Text, strValue1, strValue2, strValue3, strValue4, strValue5);
                if (newString != string.Empty)
                {
                    strItemBody += newString;
                    strItemBody += Environment.NewLine;
                }
            }
        }

        /// <summary>
        /// Returns the same flag as IsAllDayEvent, so any all-day week counts as a special event.
        /// </summary>
        public override bool IsSpecialEvent()
        {
            return (_EventAllDay);
        }

        public override bool IsAllDayEvent()
        {
            return (_EventAllDay);
        }

        public override string GetEventLocation()
        {
            return (_SpecialEventLocation);
        }

        /// <summary>
        /// A special event or midweek Memorial uses the note as its subject; otherwise the base
        /// subject is used.
        /// </summary>
        public override string GetSubject()
        {
            if (IsSpecialEvent() || (Memorial && MidweekEvent))
                return (_Note);
            return (base.GetSubject());
        }

        /// <summary>
        /// Starts with every section on and switches off each one whose content is all empty. LINQ
        /// All returns true for an empty list, so an empty Treasures or LACItems list counts as
        /// having no content.
        /// </summary>
        public void GetMeetingSectionsToInclude(ref bool bTFGW, ref bool bAYFM, ref bool bLAC)
        {
            bTFGW = true;
            bAYFM = true;
            bLAC = true;

            // All three classes are checked here regardless of NumClasses, so a Bible reading in
            // an unused class still keeps TFGW on.
            List<Class> classes = new List<Class> { _Classes.Main, _Classes.Aux1, _Classes.Aux2 };

            // Determine which sections to include in the body.
            // TFGW section
            bool b1 = _Treasures.All(t => t.Name == string.Empty);
            bool b2 = classes.All(t => t.BibleReading == string.Empty);
            if (b1 && b2) bTFGW = false;

            // AYFM section
            b2 = classes.All(t => t.StudentTalks.All(s => s.Student == string.Empty));
            // With no students assigned anywhere, AYFM stays on only if Teaching and its Names
            // exist and at least one name is non-empty. Teaching2 is not consulted here.
            if (b2)
            { 
                if (_Teaching != null && _Teaching.Names != null)
                {
                    if (_Teaching.Names.All(t => t == string.Empty))
                        bAYFM = false;
                }
                else bAYFM = false;
            }

            // LAC section
            b1 = _LACItems.All(t => t.Name == string.Empty);
            // LAC is dropped only when every item is unnamed and no study conductor is set.
            if (b1 && _ItemCBS.Conductor == string.Empty) bLAC = false;
        }
    }
}

namespace OutlookCalIFConsole.MWBData.WeekendMeeting
{
    /// <summary>
    /// Assignment names held as separate child elements, each defaulting to empty.
    /// </summary>
    public class Assignments
    {
        string _Chairman;
        // Midweek
        string _VideoConferenceHost;
        string _VideoConferenceCohost;
        string _ZoomAttendant;

        // Weekend
        string _PrayerOpen;
        string _PrayerClose;
        string _Hospitality;
        string _Interpreter;
        string _Misc;

        // Public methods
        [XmlElement]
        public string Chairman
        {
            get { return this._Chairman; }
            set { this._Chairman = value; }
        }

        [XmlElement]
        public string VideoConferenceHost
        {
            get { return this._VideoConferenceHost; }
            set { this._VideoConferenceHost = value; }
        }

        [XmlElement]
        public string VideoConferenceCohost
        {
            get { return this._VideoConferenceCohost; }
            set { this._VideoConferenceCohost = value; }
        }

        [XmlElement]
        public string ZoomAttendant
        {
            get { return this._ZoomAttendant; }
            set { this._ZoomAttendant = value; }
        }

        [XmlElement]
        public string PrayerOpen
        {
            get { return this._PrayerOpen; }
            set { this._PrayerOpen = value; }
        }

        [XmlElement]
        public string PrayerClose
        {
            get { return this._PrayerClose; }
            set { this._PrayerClose = value; }
        }

        [XmlElement]
        public string Hospitality
        {
            get { return this._Hospitality; }
            set { this._Hospitality = value; }
        }

        [XmlElement]
        public string Interpreter
        {
            get { return this._Interpreter; }
            set { this._Interpreter = value; }
        }

        [XmlElement]
        public string Misc
        {
            get { return this._Misc; }
            set { this._Misc = value; }
        }

        public Assignments()
        {
            _Chairman = "";
            _VideoConferenceHost = "";
            _VideoConferenceCohost = "";
            _ZoomAttendant = "";
            _PrayerOpen = "";
            _PrayerClose = "";
            _Hospitality = "";
            _Interpreter = "";
            _Misc = "";
        }
    }

    /// <summary>
    /// Speaker, congregation, theme and theme number for a talk, all stored as strings and
    /// defaulting to empty.
    /// </summary>
    public class Discourse
    {
        string _Speaker;
        string _Congregation;
        string _Theme;
        string _ThemeNumber;

        // Public methods
        [XmlElement]
        public string Speaker
        {
            get { return this._Speaker; }
            set { this._Speaker = value; }
        }

        [XmlElement]
        public string Congregation
        {
            get { return this._Congregation; }
            set { this._Congregation = value; }
        }

        [XmlElement]
        public string Theme
        {
            get { return this._Theme; }
            set { this._Theme = value; }
        }

        [XmlElement]
        public string ThemeNumber
        {
            get { return this._ThemeNumber; }
            set { this._ThemeNumber = value; }
        }

        public Discourse()
        {
            _Speaker = "";
            _Congregation = "";
            _Theme = "";
            _ThemeNumber = "";
        }
    }

    /// <summary>
    /// Conductor, reader and theme for a study, all defaulting to empty.
    /// </summary>
    public class WatchtowerStudy
    {
        string _Conductor;
        string _Reader;
        string _Theme;

        // Public methods
        [XmlElement]
        public string Conductor
        {
            get { return this._Conductor; }
            set { this._Conductor = value; }
        }

        [XmlElement]
        public string Reader
        {
            get { return this._Reader; }
            set { this._Reader = value; }
        }

        [XmlElement]
        public string Theme
        {
            get { return this._Theme; }
            set { this._Theme = value; }
        }

        public WatchtowerStudy()
        {
            _Conductor = "";
            _Reader = "";
            _Theme = "";
        }
    }
}

namespace OutlookCalIFConsole.MWBData
{
    /// <summary>
    /// Serializes as an element whose text is the SetReminder value and whose ReminderMinutes is an
    /// attribute, for example ReminderMinutes="15" with text true.
    /// </summary>
    public class Reminder
    {
        int _ReminderMinutes;
        bool _SetReminder;

        [XmlAttribute]
        public int ReminderMinutes
        {
            get { return this._ReminderMinutes; }
            set { this._ReminderMinutes = value; }
        }

        [XmlText]
        public bool SetReminder
        {
            get { return this._SetReminder; }
            set { this._SetReminder = value; }
        }


        /// <summary>
        /// Starts with the reminder off and zero minutes.
        /// </summary>
        public Reminder()
        {
            _SetReminder = false;
            _ReminderMinutes = 0;
        }
    }
}
