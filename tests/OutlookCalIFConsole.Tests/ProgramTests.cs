using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

using OutlookCalIFConsole.OutlookCalendarInfo;
using SimpleLogger;
using Xunit;

// Program.Options is static, so tests that run Program.Main must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OutlookCalIFConsole.Tests
{
    /// <summary>
    /// The jobs, run through Program.Main as from the command line.
    /// </summary>
    public class ProgramTests
    {
        private static int Run(params string[] args)
        {
            return Program.Main(args).GetAwaiter().GetResult();
        }

        [Fact]
        public void UnreadableEventsFileReturnsOneAndIsLogged()
        {
            string notEvents = Path.GetTempFileName();
            File.WriteAllText(notEvents, "<NotAnEventsFile/>");
            string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            File.Delete(SimpleLog.LogFile);

            Assert.Equal(1, Run("--events", missing));
            Assert.Equal(1, Run("--events", notEvents, "--type", "SRR"));

            string log = File.ReadAllText(SimpleLog.LogFile);
            Assert.Contains("FileNotFoundException", log);
            Assert.Contains("InvalidOperationException", log);
        }

        [Fact]
        public void CalendarInfoListsEveryCalendar()
        {
            using GraphStandIn graph = new GraphStandIn("Calendar;Meetings");
            string path = Path.GetTempFileName();

            Assert.Equal(0, Run("--graphurl", graph.Url, "--calendarinfo", path));

            CalendarInfo info;
            using (StreamReader sr = new StreamReader(path))
                info = (CalendarInfo)new XmlSerializer(typeof(CalendarInfo)).Deserialize(sr);
            Assert.Equal(new[] { "Calendar", "Meetings" }, info.ListCalendars.Select(c => c.Name));
            Assert.Equal(new[] { graph.CalendarId("Calendar"), graph.CalendarId("Meetings") }, info.ListCalendars.Select(c => c.Id));
        }

        [Fact]
        public void GraphNotAnsweringReturnsOne()
        {
            Assert.Equal(1, Run("--graphurl", "http://127.0.0.1:" + GraphStandIn.FreePort() + "/v1.0", "--calendarinfo", Path.GetTempFileName()));
        }
    }
}
