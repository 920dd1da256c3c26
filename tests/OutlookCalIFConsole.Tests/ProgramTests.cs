/*
 * Exercises Program.Main end to end against the GraphServer app run in process: the calendar-info
 * job, both kinds of events file, and the failure exits. Each test writes its input to temp files,
 * runs Main with command-line arguments and then reads back what the server holds or what was
 * logged. The events tests run the same files several times to check that a run replaces only the
 * entries tagged with its own entry type or schedule type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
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
        /// <summary>
        /// Blocks on Main and returns its exit code, 0 for a finished job and 1 for a parse
        /// failure, an unreadable file or a Graph error.
        /// </summary>
        private static int Run(params string[] args)
        {
            return Program.Main(args).GetAwaiter().GetResult();
        }

        [Fact]
        public void UnreadableEventsFileReturnsOneAndIsLogged()
        {
            // One run gets a path that does not exist, the other an XML file whose root fits
            // neither file type; the log is deleted first so that both exception names found in it
            // come from these two runs.
            string notEvents = Path.GetTempFileName();
            File.WriteAllText(notEvents, "<NotAnEventsFile/>");
            string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            File.Delete(SimpleLog.LogFile);

            Assert.Equal(1, Run("--events", missing));
            Assert.Equal(1, Run("--events", notEvents, "--type", "SRR"));

            string log = File.ReadAllText(SimpleLog.LogFile);
            // An unexpected root element makes XmlSerializer throw InvalidOperationException, and
            // the missing file gives FileNotFoundException.
            Assert.Contains("FileNotFoundException", log);
            Assert.Contains("InvalidOperationException", log);
        }

        [Fact]
        public void CalendarInfoListsEveryCalendar()
        {
            using GraphStandIn graph = new GraphStandIn("Calendar;Meetings");
            string path = Path.GetTempFileName();

            // The calendar list is written by the program and read back here with the same
            // XmlSerializer type.
            Assert.Equal(0, Run("--graphurl", graph.Url, "--calendarinfo", path));

            CalendarInfo info;
            using (StreamReader sr = new StreamReader(path))
                info = (CalendarInfo)new XmlSerializer(typeof(CalendarInfo)).Deserialize(sr);
            Assert.Equal(new[] { "Calendar", "Meetings" }, info.ListCalendars.Select(c => c.Name));
            // Ids must equal those the server gives, which it derives from the calendar names.
            Assert.Equal(new[] { graph.CalendarId("Calendar"), graph.CalendarId("Meetings") }, info.ListCalendars.Select(c => c.Id));
        }

        [Fact]
        public void GraphNotAnsweringReturnsOne()
        {
            // Nothing listens on a fresh free port, so the first Graph call fails with
            // HttpRequestException, which Main catches and turns into 1.
            Assert.Equal(1, Run("--graphurl", "http://127.0.0.1:" + GraphStandIn.FreePort() + "/v1.0", "--calendarinfo", Path.GetTempFileName()));
        }

        private static string EventsFile(string xml)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, xml);
            return path;
        }

        private static string Tag(JsonNode calendarEvent)
        {
            // The first extended property holds the entry type, as the base class writes it before
            // any others; the SRR test sees SRR before the schedule type.
            return (string)calendarEvent["singleValueExtendedProperties"][0]["value"];
        }

        [Fact]
        public void MWBFileReplacesItsOwnEntriesOnly()
        {
            using GraphStandIn graph = new GraphStandIn("Calendar");
            string calendarId = graph.CalendarId("Calendar");
            // {0} is the entry type and {1} ExcludeSpecialEvents, filled by string.Format; the XML
            // holds no other braces.
            string mwb = @"<MWBCalendarData>
  <Settings StartDate='2027-03-01' EndDate='2027-03-31'><CalendarID>" + calendarId + @"</CalendarID><CalendarEntryType>{0}</CalendarEntryType><ExcludeSpecialEvents>{1}</ExcludeSpecialEvents></Settings>
  <Weeks>
    <Week Date='2027-03-10' Title='Midweek Meeting'>
      <Chairman>Mark White</Chairman><VideoConferenceHost>Luke Grey</VideoConferenceHost>
      <WeekendMeeting Included='true' Date='2027-03-14' StartTime='10:00' Title='Weekend Meeting'/>
    </Week>
    <Week Date='2027-03-17' EventAllDay='true' Memorial='true'>
      <Note>Circuit Assembly</Note>
      <MemorialInfo Date='2027-03-18' StartTime='19:30' EventDuration='60' SetReminder='true' ReminderMinutes='1440'/>
    </Week>
  </Weeks>
</MWBCalendarData>";
            string ours = EventsFile(string.Format(mwb, "MWB", "false")), other = EventsFile(string.Format(mwb, "Other", "true"));

            // Run order matters: the first run writes four MWB entries, the second adds the other
            // file's two non-special ones, and the third must remove only the four MWB entries
            // before writing them again, leaving six in all.
            Assert.Equal(0, Run("--graphurl", graph.Url, "--events", ours));
            Assert.Equal(0, Run("--graphurl", graph.Url, "--events", other));
            Assert.Equal(0, Run("--graphurl", graph.Url, "--events", ours));

            JsonArray events = graph.Events(calendarId);
            // The other file leaves out its special events: the all-day week and the Memorial.
            Assert.Equal(new[] { "Midweek Meeting", "Weekend Meeting" }, events.Where(e => Tag(e) == "Other").Select(e => (string)e["subject"]).OrderBy(k => k));
            Dictionary<string, JsonNode> written = events.Where(e => Tag(e) == "MWB").ToDictionary(e => (string)e["subject"]);
            Assert.Equal(new[] { "Circuit Assembly", "Memorial", "Midweek Meeting", "Weekend Meeting" }, written.Keys.OrderBy(k => k));

            JsonNode midweek = written["Midweek Meeting"];
            Assert.Contains("Chairman: Mark White", (string)midweek["body"]["content"]);
            Assert.Contains("Host: Luke Grey", (string)midweek["body"]["content"]);
            Assert.Equal("2027-03-10T19:00:00", (string)midweek["start"]["dateTime"]);
            Assert.Equal("2027-03-10T20:45:00", (string)midweek["end"]["dateTime"]);
            Assert.False((bool)midweek["isAllDay"]);
            Assert.False((bool)midweek["isReminderOn"]);
            Assert.Equal("normal", (string)midweek["sensitivity"]);
            Assert.Equal("2027-03-14T10:00:00", (string)written["Weekend Meeting"]["start"]["dateTime"]);
            // The Memorial ends at its StartTime 19:30 plus EventDuration 60 minutes, 20:30; its
            // own reminder of 1440 minutes wins over the settings' reminder.
            Assert.Equal("2027-03-18T20:30:00", (string)written["Memorial"]["end"]["dateTime"]);
            Assert.True((bool)written["Memorial"]["isReminderOn"]);
            Assert.Equal(1440, (int)written["Memorial"]["reminderMinutesBeforeStart"]);

            JsonNode allDay = written["Circuit Assembly"];
            Assert.True((bool)allDay["isAllDay"]);
            // An all-day entry runs from midnight of its date to midnight of the next day, as
            // GetEvent sets it.
            Assert.Equal("2027-03-17T00:00:00", (string)allDay["start"]["dateTime"]);
            Assert.Equal("2027-03-18T00:00:00", (string)allDay["end"]["dateTime"]);
            // The full property id is compared, since the server's filter matches it exactly.
            Assert.Equal("String {686AF6C0-6843-49A9-B09D-BDFB45F535EA} Name GarriRia1", (string)allDay["singleValueExtendedProperties"][0]["id"]);
        }

        [Fact]
        public void SRRFileReplacesOnlyItsOwnScheduleType()
        {
            using GraphStandIn graph = new GraphStandIn("Calendar");
            string calendarId = graph.CalendarId("Calendar");
            // Eleven duties a file, so that what a run removes spans two of the stand-in's pages.
            Func<string, string> srr = scheduleType => EventsFile(
                "<SRRCalendarData><Settings StartDate='2027-03-01' EndDate='2027-03-31'><CalendarID>" + calendarId +
                "</CalendarID><CalendarEntryType>SRR</CalendarEntryType><SetCalendarPrivate>true</SetCalendarPrivate><ScheduleType>" + scheduleType + "</ScheduleType></Settings><Events>" +
                string.Concat(Enumerable.Range(1, 11).Select(day => "<Event Date='2027-03-" + day.ToString("00") + "' StartTime='18:30' Title='" + scheduleType +
                                                                    "'><Location>Hall</Location><Body>Duty " + day + "</Body></Event>")) +
                "</Events></SRRCalendarData>");
            string sound = srr("Sound"), video = srr("Video");

            // On the third run the filter finds the first run's 11 Sound entries: the first page
            // holds 10 and its nextLink, with $skip=10, holds the eleventh, and all are read
            // before any is deleted.
            Assert.Equal(0, Run("--graphurl", graph.Url, "--events", sound, "--type", "SRR"));
            Assert.Equal(0, Run("--graphurl", graph.Url, "--events", video, "--type", "SRR"));
            Assert.Equal(0, Run("--graphurl", graph.Url, "--events", sound, "--type", "SRR"));

            JsonArray events = graph.Events(calendarId);
            // Eleven each: the third run replaced the 11 Sound entries and left Video's untouched.
            Assert.Equal(11, events.Count(e => (string)e["subject"] == "Sound"));
            Assert.Equal(11, events.Count(e => (string)e["subject"] == "Video"));
            JsonNode first = events.Single(e => (string)e["subject"] == "Sound" && (string)e["start"]["dateTime"] == "2027-03-01T18:30:00");
            Assert.Equal("Duty 1", (string)first["body"]["content"]);
            Assert.Equal("Hall", (string)first["location"]["displayName"]);
            // SetCalendarPrivate true in the settings gives private sensitivity.
            Assert.Equal("private", (string)first["sensitivity"]);
            Assert.Equal(new[] { "SRR", "Sound" }, first["singleValueExtendedProperties"].AsArray().Select(p => (string)p["value"]));
        }
    }
}
