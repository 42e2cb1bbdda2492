using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using NetCallerID;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// What every test starts from: the sample call log, the lookup-sites stand-in on a free port of
// this machine as the web proxy, and the settings and reports in a folder of their own.
public static class Phone
{
    public static readonly int port;
    // Where the programs keep their reports and settings, before the tests move them.
    public static readonly string reportsFolder = Constants.callLogDirectory;
    public static readonly string settingsFile = Constants.configFile;

    static Phone()
    {
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        new LookupSites.LookupSitesServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sites.txt")).Start(port);
        Environment.SetEnvironmentVariable("CallLogFile", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "calllog.txt"));
    }

    // An idle phone with a data connection, no settings file and an empty reports folder.
    public static void Reset()
    {
        WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
        foreach (string name in new[] { "PhoneRadioOff", "PhoneNoSim", "ConnMgrConnectionStatus", "PhoneCallInProgress", "CellularSystemConnectedEdge", "CellularSystemConnectedGprs" })
        {
            Environment.SetEnvironmentVariable(name, null);
        }
        string folder = Path.Combine(Path.GetTempPath(), "NetCallerIDTests");
        if (Directory.Exists(folder))
        {
            Directory.Delete(folder, true);
        }
        Constants.callLogDirectory = Directory.CreateDirectory(Path.Combine(folder, "CallLogs")).FullName;
        Constants.configFile = Path.Combine(folder, "Configuration.xml");
    }

    // What the action prints on the console.
    public static string Printed(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    // Answers each message box that the action opens with the next answer, and returns the boxes' texts.
    public static List<string> AnswerMessageBoxes(Action action, params DialogResult[] answers)
    {
        List<string> texts = new List<string>();
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += delegate
        {
            foreach (Form box in Application.OpenForms)
            {
                if (box.GetType().Name == "MessageBoxForm" && box.Visible)
                {
                    texts.Add((string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box));
                    box.DialogResult = texts.Count <= answers.Length ? answers[texts.Count - 1] : DialogResult.Cancel;
                    break;
                }
            }
        };
        timer.Start();
        try
        {
            action();
        }
        finally
        {
            timer.Dispose();
        }
        return texts;
    }
}
