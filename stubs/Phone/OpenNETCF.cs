// Stand-in for the phone's OpenNETCF.Net and OpenNETCF.Phone (a device, not rebuilt here).
// The call log is read from the text file that the CallLogFile environment variable names:
// one call a line, newest first, "type|name|number|start time", the name left empty when the
// caller is not in the address book. Dialing prints the number.
using System;
using System.Collections;
using System.Globalization;
using System.IO;

namespace OpenNETCF.Net
{
    public class ConnectionManager
    {
        // Marks the data connection as connected for this process.
        public void Connect()
        {
            Environment.SetEnvironmentVariable("ConnMgrConnectionStatus", "1");
        }
    }
}

namespace OpenNETCF.Phone
{
    public enum CallType
    {
        Incoming,
        Outgoing,
        Missed
    }

    public class CallLogEntry
    {
        public CallType CallType { get; set; }
        public string Name { get; set; }
        public string Number { get; set; }
        public DateTime StartTime { get; set; }
    }

    public class CallLog : IEnumerable
    {
        public IEnumerator GetEnumerator()
        {
            ArrayList entries = new ArrayList();
            string path = Environment.GetEnvironmentVariable("CallLogFile");
            if (path != null)
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] fields = line.Split('|');
                    if (line.StartsWith("#") || fields.Length < 4)
                    {
                        continue;
                    }
                    CallLogEntry entry = new CallLogEntry();
                    entry.CallType = (CallType)Enum.Parse(typeof(CallType), fields[0]);
                    entry.Name = fields[1].Length == 0 ? null : fields[1];
                    entry.Number = fields[2];
                    entry.StartTime = DateTime.Parse(fields[3], CultureInfo.InvariantCulture);
                    entries.Add(entry);
                }
            }
            return entries.GetEnumerator();
        }
    }

    public class Phone
    {
        public static void MakeCall(string number, bool prompt)
        {
            Console.WriteLine("Dialing " + number);
        }
    }
}
