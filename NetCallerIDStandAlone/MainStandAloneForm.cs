/*
 * Fills a list view with recent phone call-log entries and keeps a CallerInformation object for
 * each one in callInformationList. Rows and list entries are inserted at the same counter
 * position, so the focused row's index also selects its list entry. Lookup parses and looks up
 * that entry, then shows its XML in the embedded browser. It also stores the result in
 * callInformation, which the call and contact picture boxes read afterwards.
 */
using System;
using System.Collections;
using System.Windows.Forms;


namespace NetCallerIDStandAlone
{
  public partial class MainStandAloneForm : Form
  {
    /// <summary>
    /// Cleared and refilled together with pastCallListView's items in populatePastCallList;
    /// lookupButton_Click reads it by the focused row's index.
    /// </summary>
    public ArrayList callInformationList = new ArrayList();
    /// <summary>
    /// Stays null until a lookup completes; callBox_Click and contactBox_Click do nothing while it
    /// is null.
    /// </summary>
    public NetCallerID.CallerInformation callInformation = null;
  
  
  public MainStandAloneForm()
    {
      InitializeComponent();
    }

    private void MainForm_Load(object sender, EventArgs e)
    {
      // Initial fill uses the spinner's starting value, which the designer sets to 5.
      populatePastCallList((int)pastCallsUpDown.Value);
    }

    private void configBox_Click(object sender, EventArgs e)
    {     
      NetCallerIDConfig.ConfigForm configForm = new NetCallerIDConfig.ConfigForm();
      configForm.ShowDialog();
    }


    private void callLogsBox_Click(object sender, EventArgs e)
    {
      // Shows the call-log directory in the embedded browser through a file URI.
      infoBrowser.Navigate(new Uri("file://" + NetCallerID.Constants.callLogDirectory));
    }

    private void callBox_Click(object sender, EventArgs e)
    {
       if (callInformation != null && callInformation.number != null)
           OpenNETCF.Phone.Phone.MakeCall( callInformation.number,true );
    }

    private void contactBox_Click(object sender, EventArgs e)
    {
      if(callInformation!=null)
        NetCallerID.Common.addToContacts(callInformation, true);
    }

    public void lookupButton_Click(object sender, EventArgs e)
    {
      if (pastCallListView.FocusedItem == null)
        return;

      int index = pastCallListView.FocusedItem.Index;
      // Reset first, so if parsing or lookup throws, the call and contact buttons stay inert
      // rather than acting on the previous caller.
      callInformation = null;
      NetCallerID.CallerInformation caller = (NetCallerID.CallerInformation)callInformationList[index];
      // When this property reads 0, a connection is requested through ConnectionManager; any
      // exception from that is swallowed and the lookup still runs.
      int telStatus = (int)Microsoft.WindowsMobile.Status.SystemState.GetValue(Microsoft.WindowsMobile.Status.SystemProperty.PhoneRadioPresent);

      try
      {
        if (telStatus == 0)
        {
          OpenNETCF.Net.ConnectionManager connect = new OpenNETCF.Net.ConnectionManager();
          connect.Connect();
          
        }
      }
      catch (Exception)
      {}
     

      NetCallerID.Common nLookup = new NetCallerID.Common();
      nLookup.parseNumberUSA(caller);
      nLookup.lookupCallerUSA(caller, false);
      callInformation = caller;
      // The result is rendered as HTML text in the browser rather than navigated to.
      infoBrowser.DocumentText = caller.toXML();
    }

    private void pictureBox1_Click(object sender, EventArgs e)
    {
    }

    private void updateListButton_Click(object sender, EventArgs e)
    {
      populatePastCallList((int)pastCallsUpDown.Value);
    }


    public void populatePastCallList(int count)
    {
      OpenNETCF.Phone.CallLog calls = new OpenNETCF.Phone.CallLog();
      pastCallListView.Items.Clear();
      callInformationList.Clear();
      // Redraw is suspended until EndUpdate so the rows appear in one repaint.
      pastCallListView.BeginUpdate();

      int counter = 0;
      foreach(OpenNETCF.Phone.CallLogEntry entry in calls)
      {                                
        // Stops after count entries; for example, count 5 keeps at most the first 5 enumerated
        // entries, and count 0 leaves the list empty.
        if (counter == count)
          break;
        if (entry.CallType == OpenNETCF.Phone.CallType.Missed)
        {
          // A null name is shown as a placeholder in the row only.
          if (entry.Name == null)
            pastCallListView.Items.Insert(counter, new ListViewItem(new string[] { "<Not in Address Book>", entry.Number, entry.StartTime.ToString("t"), entry.StartTime.ToString("d") }));
          else
            pastCallListView.Items.Insert(counter, new ListViewItem(new string[] { entry.Name, entry.Number, entry.StartTime.ToString("t"), entry.StartTime.ToString("d") }));                             
          // Image indexes into callingImageList: 2 for missed, 0 for incoming, 1 for outgoing.
          pastCallListView.Items[counter].ImageIndex = 2;
        }
        else if (entry.CallType == OpenNETCF.Phone.CallType.Incoming)
        {
          if (entry.Name == null)
            pastCallListView.Items.Insert(counter, new ListViewItem(new string[] { "<Not in Address Book>", entry.Number, entry.StartTime.ToString("t"), entry.StartTime.ToString("d") }));
          else
            pastCallListView.Items.Insert(counter, new ListViewItem(new string[] { entry.Name, entry.Number, entry.StartTime.ToString("t"), entry.StartTime.ToString("d") }));

          pastCallListView.Items[counter].ImageIndex = 0;
        }
        else if (entry.CallType == OpenNETCF.Phone.CallType.Outgoing)
        {
          if (entry.Name == null)
            pastCallListView.Items.Insert(counter, new ListViewItem(new string[] { "<Not in Address Book>", entry.Number, entry.StartTime.ToString("t"), entry.StartTime.ToString("d") }));
          else
            pastCallListView.Items.Insert(counter, new ListViewItem(new string[] { entry.Name, entry.Number, entry.StartTime.ToString("t"), entry.StartTime.ToString("d") }));

          pastCallListView.Items[counter].ImageIndex = 1;
        }


        // Built from the raw entry, so Name may be null here even though the row shows the
        // placeholder.
        callInformationList.Insert(counter, new NetCallerID.CallerInformation(entry.Name, entry.Number, entry.CallType.ToString(), entry.StartTime));
        counter++;

      }
      pastCallListView.EndUpdate();
    }

  }
}
