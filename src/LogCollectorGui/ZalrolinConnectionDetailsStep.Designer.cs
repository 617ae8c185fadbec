namespace LogCollectorGui
{
    partial class ZalrolinConnectionDetailsStep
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
            this.addressLabel = new System.Windows.Forms.Label();
            this.addressTextBox = new System.Windows.Forms.TextBox();
            this.portLabel = new System.Windows.Forms.Label();
            this.portNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.organizationLabel = new System.Windows.Forms.Label();
            this.organizationTextBox = new System.Windows.Forms.TextBox();
            this.caseNumberLabel = new System.Windows.Forms.Label();
            this.caseNumberNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.timeFrameGroupBox = new System.Windows.Forms.GroupBox();
            this.hoursLabel = new System.Windows.Forms.Label();
            this.hoursNumericUpDown = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.portNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.caseNumberNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hoursNumericUpDown)).BeginInit();
            this.timeFrameGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // addressLabel
            // 
            this.addressLabel.AutoSize = true;
            this.addressLabel.Location = new System.Drawing.Point(10, 15);
            this.addressLabel.Name = "addressLabel";
            this.addressLabel.TabIndex = 0;
            this.addressLabel.Text = "Ixdavan Virtual Manager address:";
            // 
            // addressTextBox
            // 
            this.addressTextBox.Location = new System.Drawing.Point(10, 32);
            this.addressTextBox.Name = "addressTextBox";
            this.addressTextBox.Size = new System.Drawing.Size(250, 20);
            this.addressTextBox.TabIndex = 1;
            this.addressTextBox.TextChanged += new System.EventHandler(this.addressTextBox_TextChanged);
            // 
            // portLabel
            // 
            this.portLabel.AutoSize = true;
            this.portLabel.Location = new System.Drawing.Point(275, 15);
            this.portLabel.Name = "portLabel";
            this.portLabel.TabIndex = 2;
            this.portLabel.Text = "Port:";
            // 
            // portNumericUpDown
            // 
            this.portNumericUpDown.Location = new System.Drawing.Point(275, 32);
            this.portNumericUpDown.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.portNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.portNumericUpDown.Name = "portNumericUpDown";
            this.portNumericUpDown.Size = new System.Drawing.Size(80, 20);
            this.portNumericUpDown.TabIndex = 3;
            this.portNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // organizationLabel
            // 
            this.organizationLabel.AutoSize = true;
            this.organizationLabel.Location = new System.Drawing.Point(10, 65);
            this.organizationLabel.Name = "organizationLabel";
            this.organizationLabel.TabIndex = 4;
            this.organizationLabel.Text = "Organization/Customer Name:";
            // 
            // organizationTextBox
            // 
            this.organizationTextBox.Location = new System.Drawing.Point(10, 82);
            this.organizationTextBox.Name = "organizationTextBox";
            this.organizationTextBox.Size = new System.Drawing.Size(250, 20);
            this.organizationTextBox.TabIndex = 5;
            // 
            // caseNumberLabel
            // 
            this.caseNumberLabel.AutoSize = true;
            this.caseNumberLabel.Location = new System.Drawing.Point(275, 65);
            this.caseNumberLabel.Name = "caseNumberLabel";
            this.caseNumberLabel.TabIndex = 6;
            this.caseNumberLabel.Text = "Case number:";
            // 
            // caseNumberNumericUpDown
            // 
            this.caseNumberNumericUpDown.Location = new System.Drawing.Point(275, 82);
            this.caseNumberNumericUpDown.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.caseNumberNumericUpDown.Name = "caseNumberNumericUpDown";
            this.caseNumberNumericUpDown.Size = new System.Drawing.Size(80, 20);
            this.caseNumberNumericUpDown.TabIndex = 7;
            // 
            // timeFrameGroupBox
            // 
            this.timeFrameGroupBox.Controls.Add(this.hoursLabel);
            this.timeFrameGroupBox.Controls.Add(this.hoursNumericUpDown);
            this.timeFrameGroupBox.Location = new System.Drawing.Point(10, 120);
            this.timeFrameGroupBox.Name = "timeFrameGroupBox";
            this.timeFrameGroupBox.Size = new System.Drawing.Size(345, 55);
            this.timeFrameGroupBox.TabIndex = 8;
            this.timeFrameGroupBox.TabStop = false;
            this.timeFrameGroupBox.Text = "Time Frame";
            // 
            // hoursLabel
            // 
            this.hoursLabel.AutoSize = true;
            this.hoursLabel.Location = new System.Drawing.Point(10, 24);
            this.hoursLabel.Name = "hoursLabel";
            this.hoursLabel.TabIndex = 0;
            this.hoursLabel.Text = "Hours of logs to collect, until now:";
            // 
            // hoursNumericUpDown
            // 
            this.hoursNumericUpDown.Location = new System.Drawing.Point(265, 22);
            this.hoursNumericUpDown.Maximum = new decimal(new int[] { 720, 0, 0, 0 });
            this.hoursNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.hoursNumericUpDown.Name = "hoursNumericUpDown";
            this.hoursNumericUpDown.Size = new System.Drawing.Size(70, 20);
            this.hoursNumericUpDown.TabIndex = 1;
            this.hoursNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // ZalrolinConnectionDetailsStep
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.timeFrameGroupBox);
            this.Controls.Add(this.caseNumberNumericUpDown);
            this.Controls.Add(this.caseNumberLabel);
            this.Controls.Add(this.organizationTextBox);
            this.Controls.Add(this.organizationLabel);
            this.Controls.Add(this.portNumericUpDown);
            this.Controls.Add(this.portLabel);
            this.Controls.Add(this.addressTextBox);
            this.Controls.Add(this.addressLabel);
            this.Name = "ZalrolinConnectionDetailsStep";
            this.Size = new System.Drawing.Size(440, 300);
            ((System.ComponentModel.ISupportInitialize)(this.portNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.caseNumberNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hoursNumericUpDown)).EndInit();
            this.timeFrameGroupBox.ResumeLayout(false);
            this.timeFrameGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label addressLabel;
        private System.Windows.Forms.TextBox addressTextBox;
        private System.Windows.Forms.Label portLabel;
        private System.Windows.Forms.NumericUpDown portNumericUpDown;
        private System.Windows.Forms.Label organizationLabel;
        private System.Windows.Forms.TextBox organizationTextBox;
        private System.Windows.Forms.Label caseNumberLabel;
        private System.Windows.Forms.NumericUpDown caseNumberNumericUpDown;
        private System.Windows.Forms.GroupBox timeFrameGroupBox;
        private System.Windows.Forms.Label hoursLabel;
        private System.Windows.Forms.NumericUpDown hoursNumericUpDown;
    }
}
