/*
 * Load fills a Configuration through Common.loadConfiguration and ticks each of the four boxes
 * from its setting. Save writes every box back into that same object as "true" or "false", saves
 * it through Common.saveConfiguration and closes the form.
 */
using System;
using System.Windows.Forms;
using NetCallerID;


namespace NetCallerIDConfig
{
  //ConfigForm shows the saved settings as check boxes and writes them back when saved.
  public partial class ConfigForm : Form
  {
    /// <summary>
    /// Kept from Load to Save, so any setting the form has no box for is saved back with the value
    /// it held.
    /// </summary>
    private Configuration configuration = new Configuration();

    public ConfigForm()
    {
      InitializeComponent();
    }

    private void ConfigForm_Load(object sender, EventArgs e)
    {
      Common.loadConfiguration(ref configuration);
      // The match is exact and case-sensitive, so null, "True" or "yes" all leave a box clear.
      debugCheckBox.Checked = "true".Equals(configuration.debug);
      saveReportsCheckBox.Checked = "true".Equals(configuration.saveReports);
      interceptSMSCheckBox.Checked = "true".Equals(configuration.interceptSMS);
      interceptCallsCheckBox.Checked = "true".Equals(configuration.interceptCalls);
    }

    private void saveButton_Click(object sender, EventArgs e)
    {
      configuration.debug = debugCheckBox.Checked ? "true" : "false";
      configuration.saveReports = saveReportsCheckBox.Checked ? "true" : "false";
      configuration.interceptSMS = interceptSMSCheckBox.Checked ? "true" : "false";
      configuration.interceptCalls = interceptCallsCheckBox.Checked ? "true" : "false";
      Common.saveConfiguration(configuration);
      Close();
    }
  }
}
