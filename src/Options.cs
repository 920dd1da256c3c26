using CommandLine;

namespace OutlookCalIFConsole
{
    public enum EventsFileType
    {
        MWB,
        SRR
    }

    /// <summary>
    /// The command line, parsed with CommandLineParser.
    /// </summary>
    public class Options
    {
        #region Variables
        private string _CalendarEventsPath;
        private EventsFileType _EventsType;
        #endregion

        #region Options
        [Option("events", Required = true, HelpText = "The events file (XML) to write into the calendar.")]
        public string CalendarEventsPath
        {
            get { return _CalendarEventsPath; }
            set { _CalendarEventsPath = value; }
        }
        [Option("type", Default = EventsFileType.MWB, HelpText = "The kind of events file: MWB (meeting weeks) or SRR (duty schedule).")]
        public EventsFileType EventsType
        {
            get { return _EventsType; }
            set { _EventsType = value; }
        }
        #endregion

        #region Constructor
        public Options()
        {
            _CalendarEventsPath = "";
            _EventsType = EventsFileType.MWB;
        }
        #endregion
    }
}
