/*
 * Loads the event XML at Program.Options.CalendarEventsPath into either the SRR or the MWB data
 * model with XmlSerializer. The two readers differ only in their target type. Each returns true on
 * success. On any exception it logs the exception, prints a pointer to the error log and returns
 * false instead of throwing.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace OutlookCalIFConsole.Interface
{
    public static class Utilities
    {
        public static bool ReadSRRData(ref OutlookCalIFConsole.SRRData.SRRCalendarData oDataSRR)
        {
            bool Result = true;

            try
            {
                // Assigned before reading. If opening or parsing fails, the caller's variable
                // keeps this empty instance rather than its earlier value.
                oDataSRR = new OutlookCalIFConsole.SRRData.SRRCalendarData();
                XmlSerializer ser = new XmlSerializer(oDataSRR.GetType());
                using (StreamReader sr = new StreamReader(Program.Options.CalendarEventsPath))
                {
                    oDataSRR = (OutlookCalIFConsole.SRRData.SRRCalendarData)ser.Deserialize(sr);
                }

            }
            catch (Exception Ex)
            {
                SimpleLogger.SimpleLog.Log(Ex);
                Console.WriteLine("ReadSRRData: See error log.");
                Result = false;
            }

            return Result;
        }
        public static bool ReadMWBData(ref OutlookCalIFConsole.MWBData.MWBCalendarData oDataMWB)
        {
            bool Result = true;

            try
            {
                // Same early assignment as the SRR reader: after a failure the caller receives an
                // empty MWBCalendarData, not null.
                oDataMWB = new OutlookCalIFConsole.MWBData.MWBCalendarData();
                XmlSerializer ser = new XmlSerializer(oDataMWB.GetType());
                using (StreamReader sr = new StreamReader(Program.Options.CalendarEventsPath))
                {
                    oDataMWB = (OutlookCalIFConsole.MWBData.MWBCalendarData)ser.Deserialize(sr);
                }
            }
            catch (Exception Ex)
            {
                SimpleLogger.SimpleLog.Log(Ex);
                Console.WriteLine("ReadMWBData: See error log.");
                Result = false;
            }
      
            return Result;
        }
    }
}
