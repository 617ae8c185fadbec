namespace LogCollectorGui
{
    partial class LogCollectorVCDLogsStep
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
            this.localVcdCheckBox = new System.Windows.Forms.CheckBox();
            this.localVcdAddressLabel = new System.Windows.Forms.Label();
            this.localVcdAddressTextBox = new System.Windows.Forms.TextBox();
            this.remoteVcdCheckBox = new System.Windows.Forms.CheckBox();
            this.remoteSiteComboBox = new System.Windows.Forms.ComboBox();
            this.remoteVcdAddressLabel = new System.Windows.Forms.Label();
            this.remoteVcdAddressTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // localVcdCheckBox
            // 
            this.localVcdCheckBox.AutoSize = true;
            this.localVcdCheckBox.Location = new System.Drawing.Point(10, 15);
            this.localVcdCheckBox.Name = "localVcdCheckBox";
            this.localVcdCheckBox.TabIndex = 0;
            this.localVcdCheckBox.Text = "Collect VCD logs from the local site";
            this.localVcdCheckBox.UseVisualStyleBackColor = true;
            this.localVcdCheckBox.CheckedChanged += new System.EventHandler(this.choice_Changed);
            // 
            // localVcdAddressLabel
            // 
            this.localVcdAddressLabel.AutoSize = true;
            this.localVcdAddressLabel.Location = new System.Drawing.Point(28, 42);
            this.localVcdAddressLabel.Name = "localVcdAddressLabel";
            this.localVcdAddressLabel.TabIndex = 1;
            this.localVcdAddressLabel.Text = "VCD address:";
            // 
            // localVcdAddressTextBox
            // 
            this.localVcdAddressTextBox.Location = new System.Drawing.Point(120, 39);
            this.localVcdAddressTextBox.Name = "localVcdAddressTextBox";
            this.localVcdAddressTextBox.Size = new System.Drawing.Size(200, 20);
            this.localVcdAddressTextBox.TabIndex = 2;
            this.localVcdAddressTextBox.TextChanged += new System.EventHandler(this.choice_Changed);
            // 
            // remoteVcdCheckBox
            // 
            this.remoteVcdCheckBox.AutoSize = true;
            this.remoteVcdCheckBox.Location = new System.Drawing.Point(10, 80);
            this.remoteVcdCheckBox.Name = "remoteVcdCheckBox";
            this.remoteVcdCheckBox.TabIndex = 3;
            this.remoteVcdCheckBox.Text = "Collect VCD logs from the remote site:";
            this.remoteVcdCheckBox.UseVisualStyleBackColor = true;
            this.remoteVcdCheckBox.CheckedChanged += new System.EventHandler(this.choice_Changed);
            // 
            // remoteSiteComboBox
            // 
            this.remoteSiteComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.remoteSiteComboBox.Location = new System.Drawing.Point(28, 104);
            this.remoteSiteComboBox.Name = "remoteSiteComboBox";
            this.remoteSiteComboBox.Size = new System.Drawing.Size(292, 21);
            this.remoteSiteComboBox.TabIndex = 4;
            // 
            // remoteVcdAddressLabel
            // 
            this.remoteVcdAddressLabel.AutoSize = true;
            this.remoteVcdAddressLabel.Location = new System.Drawing.Point(28, 137);
            this.remoteVcdAddressLabel.Name = "remoteVcdAddressLabel";
            this.remoteVcdAddressLabel.TabIndex = 5;
            this.remoteVcdAddressLabel.Text = "VCD address:";
            // 
            // remoteVcdAddressTextBox
            // 
            this.remoteVcdAddressTextBox.Location = new System.Drawing.Point(120, 134);
            this.remoteVcdAddressTextBox.Name = "remoteVcdAddressTextBox";
            this.remoteVcdAddressTextBox.Size = new System.Drawing.Size(200, 20);
            this.remoteVcdAddressTextBox.TabIndex = 6;
            this.remoteVcdAddressTextBox.TextChanged += new System.EventHandler(this.choice_Changed);
            // 
            // LogCollectorVCDLogsStep
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.remoteVcdAddressTextBox);
            this.Controls.Add(this.remoteVcdAddressLabel);
            this.Controls.Add(this.remoteSiteComboBox);
            this.Controls.Add(this.remoteVcdCheckBox);
            this.Controls.Add(this.localVcdAddressTextBox);
            this.Controls.Add(this.localVcdAddressLabel);
            this.Controls.Add(this.localVcdCheckBox);
            this.Name = "LogCollectorVCDLogsStep";
            this.Size = new System.Drawing.Size(440, 300);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox localVcdCheckBox;
        private System.Windows.Forms.Label localVcdAddressLabel;
        private System.Windows.Forms.TextBox localVcdAddressTextBox;
        private System.Windows.Forms.CheckBox remoteVcdCheckBox;
        private System.Windows.Forms.ComboBox remoteSiteComboBox;
        private System.Windows.Forms.Label remoteVcdAddressLabel;
        private System.Windows.Forms.TextBox remoteVcdAddressTextBox;
    }
}
