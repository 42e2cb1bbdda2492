namespace NetCallerIDConfig
{
  partial class ConfigForm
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
      this.debugCheckBox = new System.Windows.Forms.CheckBox();
      this.saveReportsCheckBox = new System.Windows.Forms.CheckBox();
      this.interceptSMSCheckBox = new System.Windows.Forms.CheckBox();
      this.interceptCallsCheckBox = new System.Windows.Forms.CheckBox();
      this.saveButton = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // debugCheckBox
      // 
      this.debugCheckBox.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
      this.debugCheckBox.ForeColor = System.Drawing.SystemColors.Window;
      this.debugCheckBox.Location = new System.Drawing.Point(3, 10);
      this.debugCheckBox.Name = "debugCheckBox";
      this.debugCheckBox.Size = new System.Drawing.Size(300, 33);
      this.debugCheckBox.TabIndex = 1;
      this.debugCheckBox.Text = "Debug";
      // 
      // saveReportsCheckBox
      // 
      this.saveReportsCheckBox.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
      this.saveReportsCheckBox.ForeColor = System.Drawing.SystemColors.Window;
      this.saveReportsCheckBox.Location = new System.Drawing.Point(3, 50);
      this.saveReportsCheckBox.Name = "saveReportsCheckBox";
      this.saveReportsCheckBox.Size = new System.Drawing.Size(300, 33);
      this.saveReportsCheckBox.TabIndex = 2;
      this.saveReportsCheckBox.Text = "Save reports";
      // 
      // interceptSMSCheckBox
      // 
      this.interceptSMSCheckBox.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
      this.interceptSMSCheckBox.ForeColor = System.Drawing.SystemColors.Window;
      this.interceptSMSCheckBox.Location = new System.Drawing.Point(3, 90);
      this.interceptSMSCheckBox.Name = "interceptSMSCheckBox";
      this.interceptSMSCheckBox.Size = new System.Drawing.Size(300, 33);
      this.interceptSMSCheckBox.TabIndex = 3;
      this.interceptSMSCheckBox.Text = "Intercept SMS";
      // 
      // interceptCallsCheckBox
      // 
      this.interceptCallsCheckBox.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
      this.interceptCallsCheckBox.ForeColor = System.Drawing.SystemColors.Window;
      this.interceptCallsCheckBox.Location = new System.Drawing.Point(3, 130);
      this.interceptCallsCheckBox.Name = "interceptCallsCheckBox";
      this.interceptCallsCheckBox.Size = new System.Drawing.Size(300, 33);
      this.interceptCallsCheckBox.TabIndex = 4;
      this.interceptCallsCheckBox.Text = "Intercept calls";
      // 
      // saveButton
      // 
      this.saveButton.BackColor = System.Drawing.SystemColors.GrayText;
      this.saveButton.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
      this.saveButton.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
      this.saveButton.Location = new System.Drawing.Point(3, 180);
      this.saveButton.Name = "saveButton";
      this.saveButton.Size = new System.Drawing.Size(99, 33);
      this.saveButton.TabIndex = 5;
      this.saveButton.Text = "Save";
      this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
      // 
      // ConfigForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
      this.ClientSize = new System.Drawing.Size(320, 225);
      this.Controls.Add(this.debugCheckBox);
      this.Controls.Add(this.saveReportsCheckBox);
      this.Controls.Add(this.interceptSMSCheckBox);
      this.Controls.Add(this.interceptCallsCheckBox);
      this.Controls.Add(this.saveButton);
      this.Font = new System.Drawing.Font("Tahoma", 5F, System.Drawing.FontStyle.Regular);
      this.MinimizeBox = false;
      this.Name = "ConfigForm";
      this.Text = "NetCallerID Settings";
      this.Load += new System.EventHandler(this.ConfigForm_Load);
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.CheckBox debugCheckBox;
    private System.Windows.Forms.CheckBox saveReportsCheckBox;
    private System.Windows.Forms.CheckBox interceptSMSCheckBox;
    private System.Windows.Forms.CheckBox interceptCallsCheckBox;
    private System.Windows.Forms.Button saveButton;
  }
}
