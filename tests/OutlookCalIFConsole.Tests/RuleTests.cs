/*
 * xUnit tests that fill meeting weeks, weekend meetings, special events and filter settings with
 * sample data, then check the calendar entry bodies, subjects and filter strings these produce.
 * One static settings object holds the label templates that every rendering test passes in. Most
 * tests change one object step by step and render it again after each change, so each assertion
 * depends on the state left by the steps before it.
 */
using System;

using OutlookCalIFConsole.Interface.Settings;
using OutlookCalIFConsole.MWBData;
using OutlookCalIFConsole.MWBData.SpecialEvent;
using OutlookCalIFConsole.MWBData.WeekendMeeting;
using Xunit;

namespace OutlookCalIFConsole.Tests
{
    /// <summary>
    /// The rules that the bodies, subjects and filters of the calendar entries follow.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// The default labels, after the given ones as a file's labels would stand.
        /// </summary>
        private static SettingsMWB Settings(params string[] idsAndTexts)
        {
            // The arguments come in ID/text pairs, so the loop moves by two; an odd count makes
            // idsAndTexts[i + 1] throw IndexOutOfRangeException.
            SettingsMWB settings = new SettingsMWB();
            for (int i = 0; i < idsAndTexts.Length; i += 2)
                settings.Labels.Add(new Label() { ID = idsAndTexts[i], Text = idsAndTexts[i + 1] });
            // The given labels are added before SetDefaultLabels runs, and the expected output
            // below is built from the given template texts.
            settings.SetDefaultLabels();
            return settings;
        }

        /// <summary>
        /// Built once and shared by all tests. As an example, the Bible reading template with Tom
        /// and 5 gives "Bible Reading: Tom (study 5)", which the first test checks for.
        /// </summary>
        private static readonly SettingsMWB Labels = Settings(
            "IDS_TPL_MWB_GOOGLE_BIBLE_READING_MAIN_2019", "Bible Reading: {0} (study {1})",
            "IDS_TPL_MWB_GOOGLE_STUDENT_2023", "{0} ({1} min.): {2} / {3} (lesson {4})",
            "IDS_TPL_MWB_GOOGLE_STUDENT_TALK", "{0} ({1} min.): {2}",
            "IDS_TPL_PTS_OUTLOOK_THEME", "Theme: {0}",
            "IDS_TPL_PTS_OUTLOOK_SPEAKER", "Speaker: {0}",
            "IDS_TPL_PTS_OUTLOOK_AWAY_TALKS", "AWAY TALKS",
            "IDS_TPL_PTS_OUTLOOK_SERVICE_TALK", "SERVICE TALK");

        private static EventWeek Week()
        {
            EventWeek week = new EventWeek();
            // The weekend meeting gets a link back to its week, because its body also depends on
            // week flags such as Memorial and EventAllDay.
            week.WeekendMeeting.Week = week;
            return week;
        }

        [Fact]
        public void WeekBodyPrintsOnlySectionsAndClassesThatHaveParts()
        {
            EventWeek week = Week();
            // With only a Living as Christians item, the other two sections must not appear at
            // all.
            week.LACItems.Add(new ItemLAC() { Name = "Paul Black", Time = 15, Theme = "Local Needs" });
            string body = week.GetBodyString(Labels);
            Assert.Contains("LIVING AS CHRISTIANS", body);
            Assert.DoesNotContain("TREASURES", body);
            Assert.DoesNotContain("FIELD MINISTRY", body);

            week.Treasures.Add(new Item() { Name = "A", Time = 10, Theme = "One" });
            // This item has an empty name, so it is skipped. Item 3 still keeps the number 3, so
            // numbers follow list position, not the count of printed items.
            week.Treasures.Add(new Item() { Name = "", Time = 10, Theme = "Two" });
            week.Treasures.Add(new Item() { Name = "C", Time = 4, Theme = "Three" });
            // With two classes, Aux2 is left out even though it has a reading and a talk, as the
            // checks on Aux2 and Eve confirm.
            week.Classes.NumClasses = 2;
            week.Classes.Main.BibleReadingStudyPoint = 5;
            week.Classes.Main.BibleReading = "Tom";
            week.Classes.Aux1.BibleReading = "Ben";
            week.Classes.Aux2.BibleReading = "Sam";
            // This is traced through the 2023 student template. Type, time, student, householder
            // and lesson fill {0} to {4}, giving "Call (3 min.): Anna / Mary (lesson lmd 1)".
            week.Classes.Main.StudentTalks.Add(new StudentTalk() { Type = "Call", Time = 3, Student = "Anna", Householder = "Mary", LessonReference = "lmd 1" });
            week.Classes.Aux1.StudentTalks.Add(new StudentTalk() { Type = "Talk", Time = 5, Student = "Ruth" });
            week.Classes.Aux2.StudentTalks.Add(new StudentTalk() { Type = "Talk", Time = 5, Student = "Eve" });
            body = week.GetBodyString(Labels);

            Assert.Contains("Item 1 (10 min.): A (One)", body);
            Assert.Contains("Item 3 (4 min.): C (Three)", body);
            Assert.DoesNotContain("Item 2", body);
            Assert.Contains("Bible Reading: Tom (study 5)", body);
            Assert.Contains("Bible Reading (Aux1): Ben", body);
            Assert.Contains("Call (3 min.): Anna / Mary (lesson lmd 1)", body);
            // A talk with no householder uses the shorter student talk template and appears under
            // its class heading on the next line.
            Assert.Contains("Aux1:" + Environment.NewLine + "Talk (5 min.): Ruth", body);
            Assert.DoesNotContain("Aux2", body);
            Assert.DoesNotContain("Eve", body);

            // In the first week of the month, the field ministry section holds the presentations
            // item, and the Aux1 talk by Ruth is no longer printed.
            week.FirstWeekOfMonth = true;
            week.Presentations = new Item() { Name = "Anna", Time = 15, Theme = "Presentations" };
            body = week.GetBodyString(Labels);
            Assert.Contains("FIELD MINISTRY" + Environment.NewLine + "Item 1 (15 min.): Anna (Presentations)", body);
            Assert.DoesNotContain("Ruth", body);
        }

        [Fact]
        public void WeekBodyIsEmptyWhenATemplateFails()
        {
            EventWeek week = Week();
            week.Chairman = "Mark";
            // The chairman template here asks for two arguments. The test expects an empty body
            // rather than partial text.
            Assert.Equal("", week.GetBodyString(Settings("IDS_TPL_MWB_GOOGLE_CHAIRMAN", "{0} {1}")));
        }

        [Fact]
        public void WeekKindDecidesNormalMeetingAndSubject()
        {
            EventWeek week = Week();
            week.Title = "Midweek Meeting";
            week.Note = "Convention";
            Assert.True(week.IsNormalMeeting());
            Assert.Equal("Midweek Meeting", week.GetSubject());

            // Memorial alone keeps the week a normal meeting with its own title. Adding
            // MidweekEvent switches the subject to the note.
            week.Memorial = true;
            Assert.True(week.IsNormalMeeting());
            Assert.Equal("Midweek Meeting", week.GetSubject());
            week.MidweekEvent = true;
            Assert.False(week.IsNormalMeeting());
            Assert.Equal("Convention", week.GetSubject());

            week = Week();
            // A circuit assembly or convention week is not a normal meeting. As an all-day event
            // it takes the note as subject and has no body.
            week.CircuitAssemblyConference = true;
            Assert.False(week.IsNormalMeeting());
            week.EventAllDay = true;
            week.Note = "Convention";
            Assert.Equal("Convention", week.GetSubject());
            Assert.Equal("", week.GetBodyString(Labels));
        }

        [Fact]
        public void WeekendMeetingBodyFollowsItsFlags()
        {
            EventWeek week = Week();
            EventWeekendMeeting meeting = week.WeekendMeeting;
            meeting.AwayTalks.Add(new Discourse() { Speaker = "Away Speaker" });
            meeting.ServiceTalk.Speaker = "Circuit Overseer";
            meeting.VideoconferenceTitle = "Meeting 123";
            // While their flags are off, away talks, the service talk and the videoconference
            // title are left out even though they are filled in.
            string body = meeting.GetBodyString(Labels);
            Assert.DoesNotContain("Away Speaker", body);
            Assert.DoesNotContain("Circuit Overseer", body);
            Assert.DoesNotContain("Meeting 123", body);

            meeting.AwayTalksAssigned = true;
            meeting.CircuitVisit = true;
            meeting.VideoconferenceEvent = true;
            meeting.VideoconferenceTextBefore = "Join:";
            body = meeting.GetBodyString(Labels);
            Assert.Contains("AWAY TALKS" + Environment.NewLine + "Speaker: Away Speaker", body);
            Assert.Contains("SERVICE TALK", body);
            Assert.Contains("Speaker: Circuit Overseer", body);
            // The text before the link and the title each end with a new line.
            Assert.Contains("Join:" + Environment.NewLine + "Meeting 123" + Environment.NewLine, body);

            // Each of these week flags on its own empties the weekend body, so Memorial is reset
            // before EventAllDay is tested.
            week.Memorial = true;
            Assert.Equal("", meeting.GetBodyString(Labels));
            week.Memorial = false;
            week.EventAllDay = true;
            Assert.Equal("", meeting.GetBodyString(Labels));
        }

        [Fact]
        public void SpecialEventsTakeTheirTitleAndOnlyTheMemorialClosesWithPrayer()
        {
            MemorialInfo memorial = new MemorialInfo() { Speaker = "Peter", PrayerClose = "Mark", VideoConferenceHost = "Luke" };
            BethelSpeakerServiceTalk talk = new BethelSpeakerServiceTalk() { Speaker = "Peter", Theme = "Zeal", EventTitle = "Service Talk" };

            // The memorial subject is the fixed word "Memorial", while the service talk takes its
            // EventTitle.
            Assert.Equal("Memorial", memorial.GetSubject());
            Assert.Equal("Service Talk", talk.GetSubject());
            // The memorial body ends with the speaker, a blank line and the closing prayer. The
            // service talk body ends at the speaker.
            Assert.EndsWith("Speaker: Peter" + Environment.NewLine + Environment.NewLine + "Prayer: Mark" + Environment.NewLine, memorial.GetBodyString(Labels));
            Assert.Contains("Host: Luke", memorial.GetBodyString(Labels));
            Assert.EndsWith("Theme: Zeal" + Environment.NewLine + "Speaker: Peter" + Environment.NewLine, talk.GetBodyString(Labels));
        }

        [Fact]
        public void FilterCoversWholeDaysAndDoublesQuotes()
        {
            // A start time of 15:00 is widened to 00:00, and a midnight end date is widened to
            // 23:59, so the filter covers whole days. The apostrophe in O'Brien is doubled in the
            // quoted value, as OData string literals require.
            SettingsSRR settings = new SettingsSRR() { StartDate = new DateTime(2027, 3, 1, 15, 0, 0), EndDate = new DateTime(2027, 3, 31), CalendarEntryType = "O'Brien" };
            string entryType = "singleValueExtendedProperties/Any(ep: ep/id eq '" + SettingsBase.Property_GarriRia1 + "' and ep/value eq 'O''Brien')";
            Assert.Equal("start/dateTime ge '2027-03-01T00:00' and end/dateTime le '2027-03-31T23:59' and " + entryType, settings.GetFilterString());

            // Setting ScheduleType appends a second extended property clause with "and" after the
            // entry type clause.
            settings.ScheduleType = "Sound";
            Assert.EndsWith(entryType + " and singleValueExtendedProperties/Any(ep: ep/id eq '" + SettingsBase.Property_GarriRia2 + "' and ep/value eq 'Sound')", settings.GetFilterString());
        }
    }
}
