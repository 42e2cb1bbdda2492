using System;
using System.IO;

namespace NetCallerID
{
    //Constants holds the paths that every part of the program shares: the settings file and the
    //folder of saved lookup reports, both under the user's documents.
    public class Constants
    {
        private static string dataDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "NetCallerID");

        public static string configFile = Path.Combine(dataDirectory, "Configuration.xml");
        public static string callLogDirectory = Path.Combine(dataDirectory, "CallLogs");

        //The reports folder is made before anything is written into it.
        static Constants()
        {
            Directory.CreateDirectory(callLogDirectory);
        }
    }
}
