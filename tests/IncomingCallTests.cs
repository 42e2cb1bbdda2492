using System;
using System.IO;
using System.Threading;
using NetCallerID;
using Xunit;

// The incoming-call start of NetCallerID and the phone's state that it rests on.
public class IncomingCallTests
{
    public IncomingCallTests()
    {
        Phone.Reset();
    }

    private static void saveReports(string value)
    {
        Configuration configuration = new Configuration();
        configuration.saveReports = value;
        Common.saveConfiguration(configuration);
    }

    [Fact]
    public void AnIncomingCallIsLookedUpAndReportedWhenAsked()
    {
        saveReports("false");
        string printed = Phone.Printed(() => NetCallerID.Program.Main(new[] { "(415) 555-1212" }));
        Assert.Contains("<b>Incoming Type: </b>Call<br><b>Carrier name:   </b>Pacific Bell<br><b>Name:</b> John Smith", printed);
        // A time of DateTime's default in the output would mean the call was never stamped.
        Assert.DoesNotContain(default(DateTime).ToLongTimeString(), printed);
        Assert.Empty(Directory.GetFiles(Constants.callLogDirectory));

        saveReports("true");
        printed = Phone.Printed(() => NetCallerID.Program.Main(new[] { "(312) 555-0175" }));
        // Assert.Single needs the reports folder to hold exactly one html file after this call.
        string report = File.ReadAllText(Assert.Single(Directory.GetFiles(Constants.callLogDirectory, "*.html")));
        Assert.Contains("Linda Carter", report);
        // The whole saved report must appear in what Main printed.
        Assert.Contains(report, printed);

        Assert.Contains("Richmond District", Phone.Printed(() => NetCallerID.Program.Main(new string[0])));
    }

    [Fact]
    public void PhoneStateDecidesWhetherToLookUp()
    {
        Assert.True(Common.checkStatus());
        // With no CellularSystemConnected flag set the type is "Cellular".
        Assert.Equal("Cellular", Common.GetCellularConnectionType());
        Environment.SetEnvironmentVariable("CellularSystemConnectedEdge", "1");
        Environment.SetEnvironmentVariable("CellularSystemConnectedGprs", "1");
        // With Edge and GPRS both set, the test expects "GPRS".
        Assert.Equal("GPRS", Common.GetCellularConnectionType());
        Environment.SetEnvironmentVariable("PhoneNoSim", "1");
        Assert.False(Common.checkStatus());
        // PhoneNoSim is cleared first, so the next failed check comes from the radio alone.
        Environment.SetEnvironmentVariable("PhoneNoSim", null);
        Environment.SetEnvironmentVariable("PhoneRadioOff", "1");
        Assert.False(Common.checkStatus());
        // Only the message is printed; no lookup output follows it.
        Assert.Equal("The phone's radio is off or there is no SIM: unable to look up 4155551212.", Phone.Printed(() => NetCallerID.Program.Main(new[] { "4155551212" })).Trim());
    }

    [Fact]
    public void WithoutDataTheCallIsLetEndBeforeConnecting()
    {
        Environment.SetEnvironmentVariable("ConnMgrConnectionStatus", "0");
        Environment.SetEnvironmentVariable("PhoneCallInProgress", "1");
        Assert.False(Common.checkNetworkStatus());
        // This thread ends the call after half a second, while processCall waits on the main
        // thread.
        new Thread(() => { Thread.Sleep(500); Environment.SetEnvironmentVariable("PhoneCallInProgress", "0"); }).Start();
        CallerInformation caller = new CallerInformation();
        caller.originalNumber = "4155551212";
        new Common().processCall(caller);
        // processCall must not return while the call is still in progress.
        Assert.Equal("0", Environment.GetEnvironmentVariable("PhoneCallInProgress"));
        Assert.True(Common.checkNetworkStatus());
        Assert.Equal("4155551212", caller.number);
        Assert.NotEqual(default(DateTime), caller.time);
    }
}
