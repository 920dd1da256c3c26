using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

using Azure.Identity;
using CommandLine;
using Microsoft.Graph;
using Microsoft.Graph.Models.ODataErrors;
using SimpleLogger;

using OutlookCalIFConsole.Interface;
using OutlookCalIFConsole.Interface.Event;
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

        public static async Task<int> Main(string[] args)
        {
            ParserResult<Options> parsed = Parser.Default.ParseArguments<Options>(args);
            if (parsed.Tag == ParserResultType.NotParsed) return 1;
            Options = parsed.Value;

            // The user signs in in the browser when Graph first asks for a token; the SDK sends no
            // token to a host other than Graph's own.
            GraphServiceClient oClient = new GraphServiceClient(new InteractiveBrowserCredential(), new[] { "Calendars.ReadWrite" }, Options.GraphUrl);

            try
            {
                if (Options.CalendarInfoPath != "")
                {
                    await OutlookCalendar.WriteCalendarInfo(oClient, Options.CalendarInfoPath);
                    return 0;
                }

                if (Options.EventsType == EventsFileType.SRR)
                {
                    SRRCalendarData oDataSRR = null;
                    if (!Utilities.ReadSRRData(ref oDataSRR)) return 1;
                    await OutlookCalendar.WriteEvents(oClient, oDataSRR.Settings, new List<EventBase>(oDataSRR.Events));
                }
                else
                {
                    MWBCalendarData oDataMWB = null;
                    if (!Utilities.ReadMWBData(ref oDataMWB)) return 1;
                    // The file's labels stand first, so the defaults only fill in the IDs it lacks.
                    oDataMWB.Settings.SetDefaultLabels();
                    await OutlookCalendar.WriteEvents(oClient, oDataMWB.Settings, oDataMWB.GetEvents());
                }
            }
            catch (Exception Ex) when (Ex is ODataError || Ex is HttpRequestException)
            {
                SimpleLog.Log(Ex);
                Console.WriteLine("Microsoft Graph: " + Ex.Message + " See error log.");
                return 1;
            }

            return 0;
        }
    }
}
