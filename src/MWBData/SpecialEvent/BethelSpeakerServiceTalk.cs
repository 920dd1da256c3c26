/*
 * Represents a one-off meeting with a visiting speaker as a calendar event. The names of the
 * people involved come from XML, and the body is composed from SettingsMWB label templates. The
 * location is borrowed from the week the event belongs to. Because Week is not part of the XML, it
 * must be assigned after deserialization and before GetEventLocation is called.
 */
using System;

using OutlookCalIFConsole.Interface.Settings;
using OutlookCalIFConsole.Interface.Event;

namespace OutlookCalIFConsole.MWBData.SpecialEvent
{
    public class BethelSpeakerServiceTalk : EventBase
    {
        #region Private Variables
        private string _EventTitle;
        private string _Chairman;
        private string _PrayerOpen;
        private string _VideoConferenceHost;
        private string _VideoConferenceCohost;
        private string _Speaker;
        private string _Theme;
        #endregion
        #region Elements
        public string EventTitle
        {
            get { return _EventTitle; }
            set { _EventTitle = value; }
        }
        public string Chairman
        {
            get { return _Chairman; }
            set { _Chairman = value; }
        }
        public string PrayerOpen
        {
            get { return _PrayerOpen; }
            set { _PrayerOpen = value; }
        }
        public string VideoConferenceHost
        {
            get { return _VideoConferenceHost; }
            set { _VideoConferenceHost = value; }
        }
        public string VideoConferenceCohost
        {
            get { return _VideoConferenceCohost; }
            set { _VideoConferenceCohost = value; }
        }
        public string Speaker
        {
            get { return _Speaker; }
            set { _Speaker = value; }
        }
        public string Theme
        {
            get { return _Theme; }
            set { _Theme = value; }
        }
        #endregion

        #region Properties
        /// <summary>
        /// XmlIgnore means this is never filled from XML. GetEventLocation dereferences it, so it
        /// throws NullReferenceException until Week is assigned.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public EventWeek Week
        {
            get { return _Week; }
            set { _Week = value; }
        }
        #endregion
        #region Variables
        private EventWeek _Week;
        #endregion

        #region Constructor
        /// <summary>
        /// Empty-string defaults mean every value handed to the body builder is non-null when the
        /// XML omits an element.
        /// </summary>
        public BethelSpeakerServiceTalk()
        {
            _EventTitle = "Bethel Speaker Service Talk";
            _Chairman = "";
            _PrayerOpen = "";
            _VideoConferenceHost = "";
            _VideoConferenceCohost = "";
            _Speaker = "";
            _Theme = "";
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Casts to SettingsMWB, so passing any other settings type throws InvalidCastException.
        /// </summary>
        public override string GetBodyString(SettingsBase oSettings)
        {
            return GetBodyString((SettingsMWB)oSettings);
        }

        public override bool IsSpecialEvent()
        {
            return true;
        }
        public override bool IsAllDayEvent()
        {
            return false;
        }
        public override string GetEventLocation()
        {
            return Week.GetEventLocation();
        }
        /// <summary>
        /// The subject comes from EventTitle, not the inherited Title. Its default is "Bethel
        /// Speaker Service Talk".
        /// </summary>
        public override string GetSubject()
        {
            return _EventTitle;
        }
        #endregion
        #region private
        /// <summary>
        /// Body order is chairman, opening prayer, host and co-host, then a blank line, then theme
        /// and speaker. Each call passes Body by reference together with a label ID and the value
        /// for that label.
        /// </summary>
        private string GetBodyString(SettingsMWB oSettings)
        {
            string Body = string.Empty;

            EventWeek.AddToEventItemBody(ref Body, "IDS_TPL_MWB_GOOGLE_CHAIRMAN", oSettings, Chairman);
            EventWeek.AddToEventItemBody(ref Body, "IDS_TPL_MWB_GOOGLE_PRAYER", oSettings, PrayerOpen);

            EventWeek.AddToEventItemBody(ref Body, "IDS_TPL_MWB_GOOGLE_HOST", oSettings, VideoConferenceHost);
            EventWeek.AddToEventItemBody(ref Body, "IDS_TPL_MWB_GOOGLE_COHOST", oSettings, VideoConferenceCohost);

            Body += Environment.NewLine;

            EventWeek.AddToEventItemBody(ref Body, "IDS_TPL_PTS_OUTLOOK_THEME", oSettings, Theme);
            EventWeek.AddToEventItemBody(ref Body, "IDS_TPL_PTS_OUTLOOK_SPEAKER", oSettings, Speaker);

            return Body;
        }
        #endregion
    }



}
