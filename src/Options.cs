/*
 * Declares the command line for CommandLineParser: --events and --calendarinfo are each required
 * in their own set, so a run gives one of them but not both, while --type and --graphurl belong to
 * no set and may go with either.
 */
using CommandLine;

namespace OutlookCalIFConsole
{
    /// <summary>
    /// MWB comes first and is also the --type default, so a run without --type reads a meeting
    /// weeks file.
    /// </summary>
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
        private string _GraphUrl;
        private string _CalendarInfoPath;
        #endregion

        #region Options
        [Option("events", Required = true, SetName = "events", HelpText = "The events file (XML) to write into the calendar.")]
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
        [Option("graphurl", Default = "https://graph.microsoft.com/v1.0", HelpText = "Where Microsoft Graph is.")]
        public string GraphUrl
        {
            get { return _GraphUrl; }
            set { _GraphUrl = value; }
        }
        [Option("calendarinfo", Required = true, SetName = "calendarinfo", HelpText = "List the user's calendars into this CalendarInfo file.")]
        public string CalendarInfoPath
        {
            get { return _CalendarInfoPath; }
            set { _CalendarInfoPath = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Program tells the two jobs apart by comparing CalendarInfoPath with the empty string set
        /// here.
        /// </summary>
        public Options()
        {
            _CalendarEventsPath = "";
            _EventsType = EventsFileType.MWB;
            _GraphUrl = "";
            _CalendarInfoPath = "";
        }
        #endregion
    }
}
