/*
 * Drives the stand-alone window much as a user would. Each test runs Phone.Reset and then shows a
 * new MainStandAloneForm, which fills its list from the sample call log. Buttons are pressed
 * either with PerformClick or by calling their "_Click" handlers through reflection. A lookup
 * leaves the caller's data in form.callInformation, and the later button tests read it from there.
 * Phone.Printed captures console output, and Phone.AnswerMessageBoxes answers the message boxes.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NetCallerID;
using NetCallerIDStandAlone;
using Xunit;

// The stand-alone program's jobs, through its window as Program starts it.
public class StandAloneTests : IDisposable
{
    /// <summary>
    /// The field initializer runs before the constructor, so the form is built before Reset runs
    /// but shown only after it.
    /// </summary>
    private readonly MainStandAloneForm form = new MainStandAloneForm();

    public StandAloneTests()
    {
        Phone.Reset();
        form.Show();
    }

    public void Dispose()
    {
        form.Dispose();
    }

    private void click(string control)
    {
        // Works for public and non-public handlers and passes the form as the sender. An unknown
        // name makes GetMethod return null, and Invoke then throws.
        typeof(MainStandAloneForm).GetMethod(control + "_Click", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
    }

    private void lookup(int call)
    {
        // The row is focused before the click because the test expects the lookup to act on that
        // row.
        form.pastCallListView.Items[call].Focused = true;
        ((Button)form.Controls["lookupButton"]).PerformClick();
    }

    [Fact]
    public void StartListsTheLastFiveCalls()
    {
        // By default five calls are listed. Row 0 is the missed caller who is not in the address
        // book, and the image indices 2, 0 and 1 tell the three rows apart.
        Assert.Equal(5, form.pastCallListView.Items.Count);
        ListViewItem missed = form.pastCallListView.Items[0];
        Assert.Equal(new[] { "<Not in Address Book>", "(415) 555-1212", new DateTime(2026, 12, 12, 18, 5, 10).ToString("t"), new DateTime(2026, 12, 12).ToString("d") },
            new[] { missed.SubItems[0].Text, missed.SubItems[1].Text, missed.SubItems[2].Text, missed.SubItems[3].Text });
        Assert.Equal(2, missed.ImageIndex);
        Assert.Equal("Mary Jones", form.pastCallListView.Items[1].Text);
        Assert.Equal(0, form.pastCallListView.Items[1].ImageIndex);
        Assert.Equal(1, form.pastCallListView.Items[2].ImageIndex);
    }

    [Fact]
    public void RescanListsAsManyCallsAsAsked()
    {
        ((NumericUpDown)form.Controls["pastCallsUpDown"]).Value = 10;
        ((Button)form.Controls["updateListButton"]).PerformClick();
        // After a rescan with 10 in the spin box, the view and callInformationList both hold ten
        // entries. The tenth shows its number raw, with +1.
        Assert.Equal(10, form.pastCallListView.Items.Count);
        Assert.Equal(10, form.callInformationList.Count);
        Assert.Equal("+13125550175", form.pastCallListView.Items[9].SubItems[1].Text);
    }

    [Fact]
    public void LookupShowsTheCallersPage()
    {
        lookup(0);
        string page = form.callInformation.toXML();
        Assert.Contains("Reliable</FONT>", page);
        Assert.Contains("<b>Name:</b> John Smith", page);
        Assert.Contains("1212 Geary St, San Francisco CA", page);
        Assert.Contains("Carrier name:   </b>Pacific Bell", page);
        Assert.Contains("No caller or FTC Complaints", page);
        Assert.Contains("Barbara Smith (Age 52)<br>Tony Smith (Age 23)", page);
    }

    [Fact]
    public void CallButtonDialsTheLookedUpCaller()
    {
        // Before any lookup there is no caller, so the click prints nothing.
        Assert.Equal("", Phone.Printed(() => click("callBox")));
        lookup(0);
        Assert.Equal("Dialing 415 555-1212", Phone.Printed(() => click("callBox")).Trim());
    }

    [Fact]
    public void ContactButtonAddsTheCallerOnce()
    {
        lookup(0);
        string printed = null;
        // Printed runs inside AnswerMessageBoxes, so output is captured while the timer answers
        // the box.
        var texts = Phone.AnswerMessageBoxes(() => printed = Phone.Printed(() => click("contactBox")), DialogResult.OK);
        Assert.Equal(new[] { "John Smith added to contact book." }, texts);
        Assert.Contains("Contact added: John Smith, 415 555-1212", printed);

        // Answering No to the duplicate warning adds nothing and prints nothing.
        texts = Phone.AnswerMessageBoxes(() => printed = Phone.Printed(() => click("contactBox")), DialogResult.No);
        Assert.Equal(new[] { "John Smith is already in contacts. Add anyways?" }, texts);
        Assert.Equal("", printed);

        var contact = form.callInformation.toPIMContact();
        Assert.Equal("1212 Geary St", contact.HomeAddressStreet);
        // The note lines are joined by carriage returns only.
        Assert.Equal("Notes by Advanced Network Caller ID \rNo caller or FTC Complaints\rAssociated Relatives:\rBarbara Smith (Age 52)\rTony Smith (Age 23)\r", contact.Body);
    }

    [Fact]
    public void ContactButtonRefusesACallerWithNoName()
    {
        // Row 3's caller has no name.
        lookup(3);
        var texts = Phone.AnswerMessageBoxes(() => click("contactBox"), DialogResult.OK);
        Assert.Equal(new[] { "No name found. Unable to add to contact book." }, texts);
    }

    [Fact]
    public void SettingsDialogSavesWhatIsTickedAndShowsItAgain()
    {
        var dialog = new NetCallerIDConfig.ConfigForm();
        dialog.Show();
        Assert.False(((CheckBox)dialog.Controls["saveReportsCheckBox"]).Checked);
        ((CheckBox)dialog.Controls["saveReportsCheckBox"]).Checked = true;
        ((CheckBox)dialog.Controls["interceptCallsCheckBox"]).Checked = true;
        ((Button)dialog.Controls["saveButton"]).PerformClick();

        // Reads back the Configuration.xml that Reset placed in the temp folder. The flags are
        // stored as the strings "true" and "false".
        Configuration saved = new Configuration();
        Common.loadConfiguration(ref saved);
        Assert.Equal(new[] { "false", "true", "false", "true" }, new[] { saved.debug, saved.saveReports, saved.interceptSMS, saved.interceptCalls });

        dialog = new NetCallerIDConfig.ConfigForm();
        dialog.Show();
        Assert.True(((CheckBox)dialog.Controls["saveReportsCheckBox"]).Checked);
        Assert.True(((CheckBox)dialog.Controls["interceptCallsCheckBox"]).Checked);
        Assert.False(((CheckBox)dialog.Controls["debugCheckBox"]).Checked);
        dialog.Dispose();
    }

    [Fact]
    public void CallLogsButtonShowsTheSharedReportsFolder()
    {
        // These values were read before Reset moved the folders, so this checks the programs' own
        // default locations.
        Assert.True(Path.IsPathRooted(Phone.reportsFolder) && Directory.Exists(Phone.reportsFolder));
        Assert.True(Path.IsPathRooted(Phone.settingsFile));
        // Nothing is asserted, so the test passes if the handler does not throw.
        click("callLogsBox");
    }
}
