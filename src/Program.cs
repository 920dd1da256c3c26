using System;

using CommandLine;

using OutlookCalIFConsole.Interface;
using OutlookCalIFConsole.MWBData;
using OutlookCalIFConsole.SRRData;

namespace OutlookCalIFConsole
{
    public static class Program
    {
        /// <summary>
        /// The parsed command line; Utilities reads the events file path from it.
        /// </summary>
        public static Options Options;

        public static int Main(string[] args)
        {
            ParserResult<Options> parsed = Parser.Default.ParseArguments<Options>(args);
            if (parsed.Tag == ParserResultType.NotParsed) return 1;
            Options = parsed.Value;

            if (Options.EventsType == EventsFileType.SRR)
            {
                SRRCalendarData oDataSRR = null;
                if (!Utilities.ReadSRRData(ref oDataSRR)) return 1;
            }
            else
            {
                MWBCalendarData oDataMWB = null;
                if (!Utilities.ReadMWBData(ref oDataMWB)) return 1;
                // The file's labels stand first, so the defaults only fill in the IDs it lacks.
                oDataMWB.Settings.SetDefaultLabels();
            }

            return 0;
        }
    }
}
