namespace LogCollectorGui
{
    partial class LogCollectorVsphereDataStep
    {
        private System.Windows.Forms.TreeView selectedTreeView;
        private System.Windows.Forms.TreeView notSelectedTreeView;
        private System.Windows.Forms.CheckBox vcenterDiagnosticsCheckbox;
        private System.Windows.Forms.CheckBox hostLogsCheckBox;
        private System.Windows.Forms.Panel hostLogsPanel;
        private System.Windows.Forms.TextBox notSelectedFilterBox;
        private System.Windows.Forms.Label expectedSizeLabel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button removeButton;
        private System.Windows.Forms.Button addButton;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.selectedTreeView = new System.Windows.Forms.TreeView();
            this.notSelectedTreeView = new System.Windows.Forms.TreeView();
            this.vcenterDiagnosticsCheckbox = new System.Windows.Forms.CheckBox();
            this.hostLogsCheckBox = new System.Windows.Forms.CheckBox();
            this.hostLogsPanel = new System.Windows.Forms.Panel();
            this.removeButton = new System.Windows.Forms.Button();
            this.addButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.notSelectedFilterBox = new System.Windows.Forms.TextBox();
            this.expectedSizeLabel = new System.Windows.Forms.Label();
            this.hostLogsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // selectedTreeView
            // 
            this.selectedTreeView.Location = new System.Drawing.Point(203, 31);
            this.selectedTreeView.Name = "selectedTreeView";
            this.selectedTreeView.Size = new System.Drawing.Size(151, 161);
            this.selectedTreeView.TabIndex = 21;
            // 
            // notSelectedTreeView
            // 
            this.notSelectedTreeView.Location = new System.Drawing.Point(5, 32);
            this.notSelectedTreeView.Name = "notSelectedTreeView";
            this.notSelectedTreeView.Size = new System.Drawing.Size(151, 160);
            this.notSelectedTreeView.TabIndex = 20;
            // 
            // vcenterDiagnosticsCheckbox
            // 
            this.vcenterDiagnosticsCheckbox.AutoSize = true;
            this.vcenterDiagnosticsCheckbox.Location = new System.Drawing.Point(10, 10);
            this.vcenterDiagnosticsCheckbox.Name = "vcenterDiagnosticsCheckbox";
            this.vcenterDiagnosticsCheckbox.Size = new System.Drawing.Size(153, 17);
            this.vcenterDiagnosticsCheckbox.TabIndex = 23;
            this.vcenterDiagnosticsCheckbox.Text = "Collect Hypervisor Server Diagnostics";
            this.vcenterDiagnosticsCheckbox.UseVisualStyleBackColor = true;
            this.vcenterDiagnosticsCheckbox.CheckedChanged += new System.EventHandler(this.vcenterDiagnosticsCheckbox_CheckedChanged);
            // 
            // hostLogsCheckBox
            // 
            this.hostLogsCheckBox.AutoSize = true;
            this.hostLogsCheckBox.Location = new System.Drawing.Point(10, 37);
            this.hostLogsCheckBox.Name = "hostLogsCheckBox";
            this.hostLogsCheckBox.Size = new System.Drawing.Size(107, 17);
            this.hostLogsCheckBox.TabIndex = 24;
            this.hostLogsCheckBox.Text = "Collect Full Host Logs For the Following Hosts:";
            this.hostLogsCheckBox.UseVisualStyleBackColor = true;
            this.hostLogsCheckBox.CheckedChanged += new System.EventHandler(this.hostLogsCheckBox_CheckedChanged);
            // 
            // hostLogsPanel
            // 
            this.hostLogsPanel.Controls.Add(this.removeButton);
            this.hostLogsPanel.Controls.Add(this.addButton);
            this.hostLogsPanel.Controls.Add(this.label2);
            this.hostLogsPanel.Controls.Add(this.notSelectedFilterBox);
            this.hostLogsPanel.Controls.Add(this.selectedTreeView);
            this.hostLogsPanel.Controls.Add(this.notSelectedTreeView);
            this.hostLogsPanel.Location = new System.Drawing.Point(5, 59);
            this.hostLogsPanel.Name = "hostLogsPanel";
            this.hostLogsPanel.Size = new System.Drawing.Size(423, 209);
            this.hostLogsPanel.TabIndex = 25;
            // 
            // removeButton
            // 
            this.removeButton.Image = LogCollectorGui.Properties.Resources.minus_button;
            this.removeButton.Location = new System.Drawing.Point(166, 107);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(27, 23);
            this.removeButton.TabIndex = 29;
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // addButton
            // 
            this.addButton.Image = LogCollectorGui.Properties.Resources.plus_button;
            this.addButton.Location = new System.Drawing.Point(166, 73);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(27, 23);
            this.addButton.TabIndex = 28;
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 13);
            this.label2.TabIndex = 27;
            this.label2.Text = "Search";
            // 
            // notSelectedFilterBox
            // 
            this.notSelectedFilterBox.Location = new System.Drawing.Point(51, 6);
            this.notSelectedFilterBox.Name = "notSelectedFilterBox";
            this.notSelectedFilterBox.Size = new System.Drawing.Size(81, 20);
            this.notSelectedFilterBox.TabIndex = 22;
            this.notSelectedFilterBox.TextChanged += new System.EventHandler(this.notSelectedFilterBox_TextChanged);
            // 
            // expectedSizeLabel
            // 
            this.expectedSizeLabel.AutoSize = true;
            this.expectedSizeLabel.Location = new System.Drawing.Point(244, 67);
            this.expectedSizeLabel.Name = "expectedSizeLabel";
            this.expectedSizeLabel.Size = new System.Drawing.Size(118, 13);
            this.expectedSizeLabel.TabIndex = 26;
            this.expectedSizeLabel.Text = "Expected Size : 250MB";
            // 
            // LogCollectorVsphereDataStep
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.expectedSizeLabel);
            this.Controls.Add(this.hostLogsPanel);
            this.Controls.Add(this.hostLogsCheckBox);
            this.Controls.Add(this.vcenterDiagnosticsCheckbox);
            this.Name = "LogCollectorVsphereDataStep";
            this.Size = new System.Drawing.Size(693, 652);
            this.hostLogsPanel.ResumeLayout(false);
            this.hostLogsPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
