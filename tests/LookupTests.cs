/*
 * Checks how Common splits a caller's number into area code, prefix and number, and what the
 * lookup then fills into CallerInformation and its toXML page. The constructor calls Phone.Reset,
 * which points the default web proxy at the local lookup server and clears settings and reports.
 * The lookup helper always parses before looking up. The last test swaps the proxy so the lookup's
 * web requests fail.
 */
using System.Net;
using NetCallerID;
using Xunit;

// The rules that the lookup rests on: number parsing, the White Pages fallback, unknown numbers
// and failed requests.
public class LookupTests
{
    public LookupTests()
    {
        // xUnit builds a new instance for each test, so this runs before every test and restores
        // the proxy that AFailedRequestShowsTheErrorLine replaces.
        Phone.Reset();
    }

    private static CallerInformation lookup(string number)
    {
        CallerInformation caller = new CallerInformation();
        caller.originalNumber = number;
        Common common = new Common();
        // Parsing must come before lookupCallerUSA, as in every test here.
        common.parseNumberUSA(caller);
        common.lookupCallerUSA(caller, false);
        return caller;
    }

    /// <summary>
    /// "(415) 555-1212" gives 415 and 555 and keeps "415 555-1212" as the number. A name with angle
    /// brackets gives the digits inside them. A leading 1 or +1 is dropped. Seven digits leave the
    /// area code and prefix empty.
    /// </summary>
    [Theory]
    [InlineData("(415) 555-1212", "415", "555", "415 555-1212")]
    [InlineData("Dentist <4155550100>", "415", "555", "4155550100")]
    [InlineData("14155551212", "415", "555", "4155551212")]
    [InlineData("+14155551212", "415", "555", "4155551212")]
    [InlineData("5551212", "", "", "5551212")]
    public void NumbersAreParsedInEveryForm(string original, string areaCode, string prefix, string number)
    {
        CallerInformation caller = new CallerInformation();
        caller.originalNumber = original;
        new Common().parseNumberUSA(caller);
        Assert.Equal(new[] { areaCode, prefix, number }, new[] { caller.areaCode, caller.prefix, caller.number });
    }

    [Fact]
    public void WhitePagesAnswersWhenThePhoneBookHasNothing()
    {
        CallerInformation caller = lookup("(312) 555-0175");
        Assert.Equal("high", caller.confidenceRating);
        Assert.Equal(new[] { "Linda Carter", "77", "Lake Shore Dr", "60611" }, new[] { caller.fullname, caller.streetAddress, caller.streetName, caller.zipcode });
        Assert.Equal(new[] { "2", "0" }, new[] { caller.callerComplaints, caller.FTCComplaints });
        Assert.Contains("Paul Carter (Age 61)", caller.toXML());
    }

    [Fact]
    public void AnUnknownNumberIsOnlySomewhatReliable()
    {
        CallerInformation caller = lookup("(800) 555-0199");
        // A number that is not found rates "medium" while errorStatus stays false, so it is kept
        // apart from a failed request.
        Assert.Equal("medium", caller.confidenceRating);
        Assert.False(caller.errorStatus);
        // The missing name reaches the page HTML-escaped.
        Assert.Contains("<b>Name:</b>&lt;Not Found&gt;", caller.toXML());
        Assert.Equal(new[] { "Toll Free", "Toll Free Service", "Toll Free" }, new[] { caller.cityLocation, caller.telcoName, caller.telcoType });
    }

    [Fact]
    public void AFailedRequestShowsTheErrorLine()
    {
        // Port 1 on loopback normally has no listener, so each request through this proxy fails.
        WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1");
        string page = lookup("(415) 555-1212").toXML();
        Assert.Contains("Problems looking up number: </FONT>", page);
        Assert.DoesNotContain("Other Searches", page);
    }
}
