/*
 * Models one weekend meeting read from XML: assignments, home talk, outgoing talks, study and an
 * optional service talk. It renders the meeting as a calendar item body using SettingsMWB label
 * templates. The owning EventWeek, assigned after deserialization, decides whether the event is
 * all-day and whether any body is produced. The location comes from this meeting's own Location
 * element. The body is built in a single pass by appending sections through
 * EventWeek.AddToEventItemBody, with blank lines between sections and several sections switched on
 * by flags from the XML.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using OutlookCalIFConsole.Interface.Event;
using OutlookCalIFConsole.Interface.Settings;

namespace OutlookCalIFConsole.MWBData.WeekendMeeting
{
    public class EventWeekendMeeting : EventBase
    {
        #region Attributes
        private bool _Included;
        private bool _AwayTalksAssigned;
        private bool _CircuitVisit;
        private bool _VideoconferenceEvent;
        #endregion

        #region Elements
        private string _Location;
        private string _VideoconferenceTitle;
        private string _VideoconferenceTextBefore;
        private string _VideoconferenceTextAfter;
        private Assignments _Assignments;
        private Discourse _HomeTalk;
        private List<Discourse> _AwayTalks;
        private WatchtowerStudy _WatchtowerStudy;
        private Discourse _ServiceTalk;
        #endregion
        
        #region Properties
        /// <summary>
        /// Not read from XML. IsAllDayEvent and GetBodyString both dereference it, so it must be
        /// assigned before either is called.
        /// </summary>
        [XmlIgnore()]
        public EventWeek Week
        {
            get { return _Week; }
            set { _Week = value; }
        }
        #endregion

        #region Variables
        private EventWeek _Week;
        #endregion

        #region Methods
        #region Public
        /// <summary>
        /// Uses this meeting's own Location, unlike the special events, which ask the week for
        /// their location.
        /// </summary>
        public override string GetEventLocation()
        {
            return _Location;
        }
        public override bool IsSpecialEvent()
        {
            return false;
        }
        public override bool IsAllDayEvent()
        {
            return Week.EventAllDay;
        }
        /// <summary>
        /// Casts to SettingsMWB; any other settings type throws InvalidCastException.
        /// </summary>
        public override string GetBodyString(SettingsBase oSettings)
        {
            return GetBodyString((SettingsMWB)oSettings);
        }
        #endregion

        #region Private
        public string GetBodyString(SettingsMWB oSettings)
        {
            string Body = string.Empty;

            // No body is produced when the week is all-day, or when Week.Memorial is set and
            // Week.MidweekEvent is not. For example, Memorial true with MidweekEvent false returns
            // "", while Memorial true with MidweekEvent true builds the full body.
            if (Week.EventAllDay || (Week.Memorial && !Week.MidweekEvent)) { return string.Empty; }

            // Assignment lines come first. The chairman uses a PTS template, while the prayer and
            // host roles use MWB templates.
            EventWeek.AddToEventItemBody(ref Body, "IDS_TPL_PTS_OUTLOOK_CHAIRMAN", oSettings, Assignments.Chairman);
            EventWeek.AddToEventItemBody(ref Body, "IDS_TPL_MWB_GOOGLE_PRAYER", oSettings, Assignments.PrayerOpen);

            EventWeek.AddToEventItemBody(ref Body, "IDS_TPL_MWB_GOOGLE_HOST", oSettings, Assignments.VideoConferenceHost);
            EventWeek.AddToEventItemBody(ref Body, "IDS_TPL_MWB_GOOGLE_COHOST", oSettings, Assignments.VideoConferenceCohost);
            EventWeek.AddToEventItemBody(ref Body, "IDS_TPL_MWB_GOOGLE_ZOOM_ATTENDANT", oSettings, Assignments.ZoomAttendant);
            
            EventWeek.AddToEventItemBody(ref Body, "IDS_TPL_PTS_OUTLOOK_INTERPRETER", oSettings, Assignments.Interpreter);
            EventWeek.AddToEventItemBody(ref Body, "IDS_TPL_PTS_OUTLOOK_HOSPITALITY", oSettings, Assignments.Hospitality);
            EventWeek.AddToEventItemBody(ref Body, "IDS_TPL_PTS_OUTLOOK_MISC", oSettings, Assignments.Misc);

            Body += Environment.NewLine;

            // The home talk heading, theme, speaker and congregation are written only when a
            // speaker is recorded. An empty speaker drops the whole group.
            if (_HomeTalk.Speaker != string.Empty)
            {
                EventWeek.AddToEventItemBody(ref Body, "IDS_TPL_PTS_OUTLOOK_TALK",oSettings);
                EventWeek.AddToEventItemBody(ref Body, "IDS_TPL_PTS_OUTLOOK_THEME", oSettings, _HomeTalk.Theme);
                EventWeek.AddToEventItemBody(ref Body, "IDS_TPL_PTS_OUTLOOK_SPEAKER", oSettings, _HomeTalk.Speaker);
                EventWeek.AddToEventItemBody(ref Body, "IDS_TPL_PTS_OUTLOOK_CONGREGATION", oSettings, _HomeTalk.Congregation);
            }

                // This blank line is added whether or not the home talk section was written.
                Body += Environment.NewLine;
                // Away talks print only when AwayTalksAssigned is set, however many AwayTalk
                // elements were read.
                if (AwayTalksAssigned)
                {
                    EventWeek.AddToEventItemBody(ref Body, "IDS_TPL_PTS_OUTLOOK_AWAY_TALKS", oSettings);
                    foreach (Discourse Talk in _AwayTalks)
                    {
                        // With a theme number, the SPEAKER_EX template receives both speaker and
                        // number. Without one, only the speaker is shown through the plain SPEAKER
                        // template.
                        if (Talk.ThemeNumber != "")
                        {
                            EventWeek.AddToEventItemBody(ref Body, "IDS_TPL_PTS_OUTLOOK_SPEAKER_EX", oSettings, Talk.Speaker, Talk.ThemeNumber);
                        }
                        else
                        {
                            EventWeek.AddToEventItemBody(ref Body, "IDS_TPL_PTS_OUTLOOK_SPEAKER", oSettings, Talk.Speaker);
                        }
                        EventWeek.AddToEventItemBody(ref Body, "IDS_TPL_PTS_OUTLOOK_CONGREGATION", oSettings, Talk.Congregation);
                        // A blank line after each talk separates the talks from each other and
                        // from the study section that follows.
                        Body += Environment.NewLine;
                    }
                }
            
            // The study section is always written, even when its theme, conductor and reader are
            // empty.
            EventWeek.AddToEventItemBody(ref Body, "IDS_TPL_PTS_OUTLOOK_WATCHTOWER", oSettings);
            EventWeek.AddToEventItemBody(ref Body, "IDS_TPL_PTS_OUTLOOK_THEME", oSettings, _WatchtowerStudy.Theme);
            EventWeek.AddToEventItemBody(ref Body, "IDS_TPL_PTS_OUTLOOK_CONDUCTOR", oSettings, _WatchtowerStudy.Conductor);
            EventWeek.AddToEventItemBody(ref Body, "IDS_TPL_PTS_OUTLOOK_READER", oSettings, _WatchtowerStudy.Reader);

            //Add Service Talk if there is one
            if (CircuitVisit)
            {
                // Reached only when CircuitVisit is set; otherwise the ServiceTalk element's
                // contents are not shown.
                Body += Environment.NewLine;
                EventWeek.AddToEventItemBody(ref Body, "IDS_TPL_PTS_OUTLOOK_SERVICE_TALK", oSettings);
                EventWeek.AddToEventItemBody(ref Body, "IDS_TPL_PTS_OUTLOOK_THEME", oSettings, _ServiceTalk.Theme);
                EventWeek.AddToEventItemBody(ref Body, "IDS_TPL_PTS_OUTLOOK_SPEAKER", oSettings, _ServiceTalk.Speaker);
                EventWeek.AddToEventItemBody(ref Body, "IDS_TPL_PTS_OUTLOOK_CONGREGATION", oSettings, _ServiceTalk.Congregation);
            }

            Body += Environment.NewLine;
            // The closing prayer reuses the PRAYER template after a blank line.
            EventWeek.AddToEventItemBody(ref Body, "IDS_TPL_MWB_GOOGLE_PRAYER", oSettings, Assignments.PrayerClose);

            // The videoconference text is appended verbatim rather than through templates. A
            // heading label is followed by the text before, the title and the text after, each
            // ending with a newline.
            if (VideoconferenceEvent)
            {
                Body += Environment.NewLine;
                EventWeek.AddToEventItemBody(ref Body, "IDS_STR_VIDEOCONFERENCE", oSettings);
                Body += _VideoconferenceTextBefore;
                Body += Environment.NewLine;
                Body += _VideoconferenceTitle;
                Body += Environment.NewLine;
                Body += _VideoconferenceTextAfter;
                Body += Environment.NewLine;
            }

            return Body;
        }
        #endregion
        #endregion

        #region Elements
        [XmlAttribute]
        public bool Included
        {
            get { return _Included; }
            set { _Included = value; }
        }
        [XmlAttribute]
        public bool AwayTalksAssigned
        {
            get { return _AwayTalksAssigned; }
            set { _AwayTalksAssigned = value; }
        }
        [XmlAttribute]
        public bool CircuitVisit
        {
            get { return _CircuitVisit; }
            set
            {
                _CircuitVisit = value;
            }
        }
        [XmlAttribute]
        public bool VideoconferenceEvent
        {
            get { return _VideoconferenceEvent; }
            set { _VideoconferenceEvent = value; }
        }
        [XmlElement]
        public string Location
        {
            get { return _Location; }
            set { _Location = value; }
        }
        [XmlElement]
        public string VideoconferenceTitle
        {
            get { return _VideoconferenceTitle; }
            set { _VideoconferenceTitle = value; }
        }
        [XmlElement]
        public string VideoconferenceTextBefore
        {
            get { return _VideoconferenceTextBefore; }
            set { _VideoconferenceTextBefore = value; }
        }
        [XmlElement]
        public string VideoconferenceTextAfter
        {
            get { return _VideoconferenceTextAfter; }
            set { _VideoconferenceTextAfter = value; }
        }
        [XmlElement]
        public Assignments Assignments
        {
            get { return _Assignments; }
            set { _Assignments = value; }
        }
        [XmlElement]
        public Discourse HomeTalk
        {
            get { return _HomeTalk; }
            set { _HomeTalk = value; }
        }
        /// <summary>
        /// With XmlElement on a list, each talk is a repeated &lt;AwayTalk&gt; child directly under
        /// the meeting, with no wrapping list element.
        /// </summary>
        [XmlElement(ElementName = "AwayTalk")]
        public List<Discourse> AwayTalks
        {
            get { return _AwayTalks; }
            set { _AwayTalks = value; }
        }
        [XmlElement]
        public WatchtowerStudy WatchtowerStudy
        {
            get { return _WatchtowerStudy; }
            set { _WatchtowerStudy = value; }
        }
        [XmlElement]
        public Discourse ServiceTalk
        {
            get { return _ServiceTalk; }
            set { _ServiceTalk = value; }
        }
        #endregion
        #region Constructor
        /// <summary>
        /// Child objects are created up front. A meeting whose XML lacks Assignments, HomeTalk,
        /// WatchtowerStudy or ServiceTalk therefore still has objects for GetBodyString to read.
        /// </summary>
        public EventWeekendMeeting()
        {
            _Included = false;
            _AwayTalksAssigned = false;
            _CircuitVisit = false;
            _VideoconferenceEvent = false;
            _VideoconferenceTitle = "";
            _VideoconferenceTextBefore = "";
            _VideoconferenceTextAfter = "";
            _Location = "";
            _Assignments = new Assignments();
            _HomeTalk = new Discourse();
            _AwayTalks = new List<Discourse>();
            _WatchtowerStudy = new WatchtowerStudy();
            _ServiceTalk = new Discourse();
        }
        #endregion
    }
}
