using System;
using System.IO;

using SimpleLogger;
using Xunit;

// Program.Options is static, so tests that run Program.Main must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OutlookCalIFConsole.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void UnreadableEventsFileReturnsOneAndIsLogged()
        {
            string notEvents = Path.GetTempFileName();
            File.WriteAllText(notEvents, "<NotAnEventsFile/>");
            string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            File.Delete(SimpleLog.LogFile);

            Assert.Equal(1, Program.Main(new[] { "--events", missing }));
            Assert.Equal(1, Program.Main(new[] { "--events", notEvents, "--type", "SRR" }));

            string log = File.ReadAllText(SimpleLog.LogFile);
            Assert.Contains("FileNotFoundException", log);
            Assert.Contains("InvalidOperationException", log);
        }
    }
}
