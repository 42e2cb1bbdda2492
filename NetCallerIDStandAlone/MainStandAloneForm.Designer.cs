namespace NetCallerIDStandAlone
{
  partial class MainStandAloneForm
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainStandAloneForm));
      this.configBox = new System.Windows.Forms.PictureBox();
      this.callLogsBox = new System.Windows.Forms.PictureBox();
      this.callBox = new System.Windows.Forms.PictureBox();
      this.contactBox = new System.Windows.Forms.PictureBox();
      this.callingImageList = new System.Windows.Forms.ImageList();
      this.infoBrowser = new System.Windows.Forms.WebBrowser();
      this.headerTitleTextBox = new System.Windows.Forms.TextBox();
      this.pastCallsUpDown = new System.Windows.Forms.NumericUpDown();
      this.updateListButton = new System.Windows.Forms.Button();
      this.headerContactTextBox = new System.Windows.Forms.LinkLabel();
      this.headerLineTextBox = new System.Windows.Forms.TextBox();
      this.headerPanel = new System.Windows.Forms.Panel();
      this.lookupButton = new System.Windows.Forms.Button();
      this.pastCallListView = new System.Windows.Forms.ListView();
      this.NameHeader = new System.Windows.Forms.ColumnHeader();
      this.NumberHeader = new System.Windows.Forms.ColumnHeader();
      this.timeHeader = new System.Windows.Forms.ColumnHeader();
      this.dateHeader = new System.Windows.Forms.ColumnHeader();
      this.headerPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // configBox
      // 
      this.configBox.Image = ((System.Drawing.Image)(resources.GetObject("configBox.Image")));
      this.configBox.Location = new System.Drawing.Point(405, 513);
      this.configBox.Name = "configBox";
      this.configBox.Size = new System.Drawing.Size(75, 75);
      this.configBox.Click += new System.EventHandler(this.configBox_Click);
      // 
      // callLogsBox
      // 
      this.callLogsBox.Image = ((System.Drawing.Image)(resources.GetObject("callLogsBox.Image")));
      this.callLogsBox.Location = new System.Drawing.Point(145, 513);
      this.callLogsBox.Name = "callLogsBox";
      this.callLogsBox.Size = new System.Drawing.Size(75, 75);
      this.callLogsBox.Click += new System.EventHandler(this.callLogsBox_Click);
      // 
      // callBox
      // 
      this.callBox.Image = ((System.Drawing.Image)(resources.GetObject("callBox.Image")));
      this.callBox.Location = new System.Drawing.Point(0, 513);
      this.callBox.Name = "callBox";
      this.callBox.Size = new System.Drawing.Size(75, 75);
      this.callBox.Click += new System.EventHandler(this.callBox_Click);
      // 
      // contactBox
      // 
      this.contactBox.Image = ((System.Drawing.Image)(resources.GetObject("contactBox.Image")));
      this.contactBox.Location = new System.Drawing.Point(72, 513);
      this.contactBox.Name = "contactBox";
      this.contactBox.Size = new System.Drawing.Size(75, 75);
      this.contactBox.Click += new System.EventHandler(this.contactBox_Click);
      // 
      // callingImageList
      // 
      this.callingImageList.Images.Clear();
      this.callingImageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
      this.callingImageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
      this.callingImageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
      // 
      // infoBrowser
      // 
      this.infoBrowser.Location = new System.Drawing.Point(3, 293);
      this.infoBrowser.Name = "infoBrowser";
      this.infoBrowser.ScriptErrorsSuppressed = true;
      this.infoBrowser.Size = new System.Drawing.Size(474, 214);
      // 
      // headerTitleTextBox
      // 
      this.headerTitleTextBox.BackColor = System.Drawing.SystemColors.ControlDarkDark;
      this.headerTitleTextBox.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
      this.headerTitleTextBox.ForeColor = System.Drawing.SystemColors.Window;
      this.headerTitleTextBox.Location = new System.Drawing.Point(3, 3);
      this.headerTitleTextBox.Name = "headerTitleTextBox";
      this.headerTitleTextBox.Size = new System.Drawing.Size(199, 38);
      this.headerTitleTextBox.TabIndex = 14;
      this.headerTitleTextBox.Text = "NetCallerID GUI v.3";
      // 
      // pastCallsUpDown
      // 
      this.pastCallsUpDown.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
      this.pastCallsUpDown.Increment = new decimal(new int[] { 5, 0, 0, 0 });
      this.pastCallsUpDown.Location = new System.Drawing.Point(3, 64);
      this.pastCallsUpDown.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
      this.pastCallsUpDown.Name = "pastCallsUpDown";
      this.pastCallsUpDown.Size = new System.Drawing.Size(94, 33);
      this.pastCallsUpDown.TabIndex = 16;
      this.pastCallsUpDown.Value = new decimal(new int[] { 5, 0, 0, 0 });
      // 
      // updateListButton
      // 
      this.updateListButton.BackColor = System.Drawing.SystemColors.GrayText;
      this.updateListButton.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
      this.updateListButton.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
      this.updateListButton.Location = new System.Drawing.Point(103, 64);
      this.updateListButton.Name = "updateListButton";
      this.updateListButton.Size = new System.Drawing.Size(99, 33);
      this.updateListButton.TabIndex = 23;
      this.updateListButton.Text = "Rescan";
      this.updateListButton.Click += new System.EventHandler(this.updateListButton_Click);
      // 
      // headerContactTextBox
      // 
      this.headerContactTextBox.Font = new System.Drawing.Font("Tahoma", 4F, System.Drawing.FontStyle.Regular);
      this.headerContactTextBox.Location = new System.Drawing.Point(371, 0);
      this.headerContactTextBox.Name = "headerContactTextBox";
      this.headerContactTextBox.Size = new System.Drawing.Size(106, 20);
      this.headerContactTextBox.TabIndex = 24;
      this.headerContactTextBox.Text = "contact@mail.example";
      // 
      // headerLineTextBox
      // 
      this.headerLineTextBox.BackColor = System.Drawing.SystemColors.ControlDarkDark;
      this.headerLineTextBox.Font = new System.Drawing.Font("Tahoma", 3F, System.Drawing.FontStyle.Regular);
      this.headerLineTextBox.ForeColor = System.Drawing.SystemColors.ControlLightLight;
      this.headerLineTextBox.Location = new System.Drawing.Point(0, 32);
      this.headerLineTextBox.Name = "headerLineTextBox";
      this.headerLineTextBox.Size = new System.Drawing.Size(473, 22);
      this.headerLineTextBox.TabIndex = 25;
      this.headerLineTextBox.Text = "___________________________________________________________________________________________________________________________";
      // 
      // headerPanel
      // 
      this.headerPanel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
      this.headerPanel.Controls.Add(this.headerLineTextBox);
      this.headerPanel.Controls.Add(this.headerContactTextBox);
      this.headerPanel.Controls.Add(this.headerTitleTextBox);
      this.headerPanel.Location = new System.Drawing.Point(0, 0);
      this.headerPanel.Name = "headerPanel";
      this.headerPanel.Size = new System.Drawing.Size(480, 54);
      // 
      // lookupButton
      // 
      this.lookupButton.BackColor = System.Drawing.SystemColors.GrayText;
      this.lookupButton.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
      this.lookupButton.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
      this.lookupButton.Location = new System.Drawing.Point(393, 64);
      this.lookupButton.Name = "lookupButton";
      this.lookupButton.Size = new System.Drawing.Size(84, 33);
      this.lookupButton.TabIndex = 27;
      this.lookupButton.Text = "Lookup";
      this.lookupButton.Click += new System.EventHandler(this.lookupButton_Click);
      // 
      // pastCallListView
      // 
      this.pastCallListView.Columns.Add(this.NameHeader);
      this.pastCallListView.Columns.Add(this.NumberHeader);
      this.pastCallListView.Columns.Add(this.timeHeader);
      this.pastCallListView.Columns.Add(this.dateHeader);
      this.pastCallListView.Font = new System.Drawing.Font("Tahoma", 5F, System.Drawing.FontStyle.Regular);
      this.pastCallListView.FullRowSelect = true;
      this.pastCallListView.LargeImageList = this.callingImageList;
      this.pastCallListView.Location = new System.Drawing.Point(3, 106);
      this.pastCallListView.Name = "pastCallListView";
      this.pastCallListView.Size = new System.Drawing.Size(474, 181);
      this.pastCallListView.SmallImageList = this.callingImageList;
      this.pastCallListView.TabIndex = 34;
      this.pastCallListView.View = System.Windows.Forms.View.Details;
      // 
      // NameHeader
      // 
      this.NameHeader.Text = "Name";
      this.NameHeader.Width = 158;
      // 
      // NumberHeader
      // 
      this.NumberHeader.Text = "Number";
      this.NumberHeader.Width = 120;
      // 
      // timeHeader
      // 
      this.timeHeader.Text = "Time";
      this.timeHeader.Width = 72;
      // 
      // dateHeader
      // 
      this.dateHeader.Text = "Date";
      this.dateHeader.Width = 108;
      // 
      // MainStandAloneForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
      this.ClientSize = new System.Drawing.Size(480, 588);
      this.Controls.Add(this.pastCallListView);
      this.Controls.Add(this.lookupButton);
      this.Controls.Add(this.headerPanel);
      this.Controls.Add(this.updateListButton);
      this.Controls.Add(this.pastCallsUpDown);
      this.Controls.Add(this.infoBrowser);
      this.Controls.Add(this.configBox);
      this.Controls.Add(this.callLogsBox);
      this.Controls.Add(this.callBox);
      this.Controls.Add(this.contactBox);
      this.Font = new System.Drawing.Font("Tahoma", 5F, System.Drawing.FontStyle.Regular);
      this.Location = new System.Drawing.Point(0, 52);
      this.MinimizeBox = false;
      this.Name = "MainStandAloneForm";
      this.Text = "NetCallerID GUI";
      this.Load += new System.EventHandler(this.MainForm_Load);
      this.headerPanel.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.PictureBox configBox;
    private System.Windows.Forms.PictureBox callLogsBox;
    private System.Windows.Forms.PictureBox callBox;
    private System.Windows.Forms.PictureBox contactBox;
    public System.Windows.Forms.ImageList callingImageList;
    public System.Windows.Forms.WebBrowser infoBrowser;
    private System.Windows.Forms.TextBox headerTitleTextBox;
    private System.Windows.Forms.NumericUpDown pastCallsUpDown;
    private System.Windows.Forms.Button updateListButton;
    private System.Windows.Forms.LinkLabel headerContactTextBox;
    private System.Windows.Forms.TextBox headerLineTextBox;
    private System.Windows.Forms.Panel headerPanel;
    private System.Windows.Forms.Button lookupButton;
    public System.Windows.Forms.ListView pastCallListView;
    private System.Windows.Forms.ColumnHeader NameHeader;
    private System.Windows.Forms.ColumnHeader NumberHeader;
    private System.Windows.Forms.ColumnHeader timeHeader;
    private System.Windows.Forms.ColumnHeader dateHeader;
  }
}
