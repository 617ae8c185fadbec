/*
 * Wizard step that lists the available alerts in a grid, lets the user tick the ones to diagnose,
 * and writes the ticked alerts back to the shared LogCollectionGuiContext. StartStep must run
 * first: it stores the wizard callbacks, builds the protection-group name map and creates one row
 * per alert. A row starts ticked when its alert is already among the user's choices. All rows are
 * kept in m_rows, and the search box only changes which of them the grid shows, so ticks survive
 * filtering. Next and Prev save the ticks before moving on; Cancel does not.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using InstallerInfra;
using Ixdavan.Zalrolin.Common.LogCollection;
using Ixdavan.Zalrolin.Common.Protection;
using Ixdavan.Zalrolin.Common.SystemState.Alerts;

namespace LogCollectorGui
{
    public class AlertSelectionStep : UserControl, IGuiWizardStep, IWizardActions
    {
        private IWizardActions m_wizardActions;
        private readonly LogCollectionGuiContext m_data;
        /// <summary>
        /// Protection-group Id to display name. It is built in StartStep before any row is created,
        /// because AddVpgCellToRow reads it.
        /// </summary>
        private Dictionary<ProtectionGroupIdentifier, string> m_vpgNames;
        private readonly CheckBox m_selectAllCheckbox;

        /// <summary>
        /// Master list of every alert row in AvailableAlerts order; the grid holds only the subset
        /// that matches the search text.
        /// </summary>
        List<DataGridViewRow> m_rows;
        private DataGridView alertGrid;
        private Label label1;
        private DataGridViewCheckBoxColumn ed;
        private DataGridViewTextBoxColumn Level;
        private DataGridViewTextBoxColumn Entity;
        private DataGridViewTextBoxColumn VPGs;
        private DataGridViewTextBoxColumn Description;
        private Label label2;
        private TextBox searchBox;
        private System.ComponentModel.IContainer components = null;

        public AlertSelectionStep(LogCollectionGuiContext data)
        {
            m_data = data;

            InitializeComponent();

            m_selectAllCheckbox = new CheckBox();
            // Places the select-all box over the header cell of the checkbox column (row index
            // -1), 5 pixels right of and 3 down from its corner, since that column's header text
            // is empty.
            Rectangle rect = alertGrid.GetCellDisplayRectangle(0, -1, true);
            Rectangle rectHeader = new Rectangle(rect.Left + 5, rect.Top + 3, 18, 18);
            m_selectAllCheckbox.Size = new System.Drawing.Size(18, 18);
            m_selectAllCheckbox.Location = rectHeader.Location;
            m_selectAllCheckbox.CheckedChanged += new System.EventHandler(ckBox_CheckedChanged);
            alertGrid.Controls.Add(m_selectAllCheckbox);

            alertGrid.ClearSelection();
        }

        /// <summary>
        /// Applies the select-all state only to rows currently in the grid, so rows hidden by the
        /// search keep their ticks. EndEdit and RefreshEdit make a cell that was being edited show
        /// the new value.
        /// </summary>
        private void ckBox_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in alertGrid.Rows)
            {
                DataGridViewCheckBoxCell cellEdBox = (DataGridViewCheckBoxCell)row.Cells[0];
                cellEdBox.Value = m_selectAllCheckbox.Checked;
            }
            alertGrid.EndEdit();
            alertGrid.RefreshEdit();
        }

        /// <summary>
        /// Rebuilds m_rows from scratch on each StartStep, so unsaved ticks are discarded on return
        /// to this step and taken again from UserData.Alerts.
        /// </summary>
        private void CreateRows()
        {
            m_rows = new List<DataGridViewRow>();

            // Membership depends on how ZalrolinAlert defines equality and hashing.
            HashSet<ZalrolinAlert> selectedAlerts =
                new HashSet<ZalrolinAlert>(m_data.UserData.Alerts);

            foreach (var alert in m_data.AvailableAlerts)
            {
                DataGridViewRow row = CreateRow(alert, selectedAlerts.Contains(alert));
                m_rows.Add(row);
            }
            RefreshGrid();
        }

        private void RefreshGrid()
        {

            // The rows re-added here are the same objects held in m_rows, so clearing the grid
            // keeps their checkbox values.
            alertGrid.Rows.Clear();
            foreach (DataGridViewRow row in m_rows)
            {
                // An empty search shows every row.
                if (!"".Equals(searchBox.Text))
                {
                    if (!SearchRow(row, searchBox.Text))
                    {
                        continue;
                    }
                }

                alertGrid.Rows.Add(row);
            }
            alertGrid.ClearSelection();
        }

        /// <summary>
        /// Matches on tooltip text rather than cell value, ignoring case. The VPG cell's tooltip
        /// holds the full list, so a search can find a group name that the visible value shortens
        /// away.
        /// </summary>
        private static bool SearchRow(DataGridViewRow dataGridViewRow, string searchText)
        {
            foreach (DataGridViewCell cell in dataGridViewRow.Cells)
            {
                if (cell.ToolTipText.ToLower().Contains(searchText.ToLower()))
                {
                    return true;
                }
            }
            return false;
        }

        private DataGridViewRow CreateRow(ZalrolinAlert alert, bool bSelected)
        {
            // Tag carries the alert so SaveSelected can recover it from the row.
            DataGridViewRow dataGridViewRow = new DataGridViewRow
            {
                Tag = alert,
                ReadOnly = false
            };

            DataGridViewCheckBoxCell cellEdBox = new DataGridViewCheckBoxCell
            {
                Value = bSelected,
                ReadOnly = false,
            };
            // Cells go in column order: checkbox, level, entity, VPGs, description. Index 0 must
            // stay the checkbox because the select-all handler and SaveSelected cast Cells[0].
            dataGridViewRow.Cells.Add(cellEdBox);

            AddStringCellToRow(dataGridViewRow, alert.AlertLevel.ToString());
            AddStringCellToRow(dataGridViewRow, alert.AlertEntity.ToString());
            AddVpgCellToRow(dataGridViewRow, alert);
            AddStringCellToRow(dataGridViewRow, alert.Description);
            return dataGridViewRow;
        }

        private static void AddStringCellToRow(DataGridViewRow dataGridViewRow, string cellData)
        {
            DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell
            {
                Value = cellData,
                ToolTipText = cellData
            };
            dataGridViewRow.Cells.Add(cell);
        }

        private void AddVpgCellToRow(DataGridViewRow dataGridViewRow, ZalrolinAlert alert)
        {
            string toolTip = "";

            // Protection-group ids with no known name are dropped.
            List<String> affectedVpgs = alert.AffectedPGs.Where(m_vpgNames.ContainsKey).Select(vpg => m_vpgNames[vpg]).ToList();

            bool first = true;
            foreach (string vpg in affectedVpgs)
            {
                if (!first)
                {
                    toolTip += ",";
                }
                toolTip += vpg;
                first = false;
            }

            // Shows the first name and marks any further ones with ",...": names A, B and C give
            // "A,..." with tooltip "A,B,C", one name gives just that name, and none gives an empty
            // cell.
            string shortVpgList = "";
            if (affectedVpgs.Count > 0)
            {
                shortVpgList = affectedVpgs.First();
            }
            if (affectedVpgs.Count > 1)
            {
                shortVpgList += ",...";
            }

            DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell
            {
                Value = shortVpgList,
                ToolTipText = toolTip
            };
            dataGridViewRow.Cells.Add(cell);
        }

        public void Next()
        {
            SaveSelected();
            m_wizardActions.Next();
        }

        public void Prev()
        {
            SaveSelected();
            m_wizardActions.Prev();
        }

        /// <summary>
        /// Reads every row in m_rows, so a checked alert hidden by the search filter is added too.
        /// </summary>
        private void SaveSelected()
        {
            // Replaces the list rather than appending to it, so unticked alerts drop out of the
            // user's choices.
            m_data.UserData.Alerts = new List<ZalrolinAlert>();

            foreach (DataGridViewRow row in m_rows)
            {
                DataGridViewCheckBoxCell cellEdBox = (DataGridViewCheckBoxCell)row.Cells[0];
                // The value is stored as a bool in CreateRow and by the select-all handler, which
                // this cast relies on.
                bool bSelected = (bool)cellEdBox.Value;
                if (bSelected)
                {
                    ZalrolinAlert alert = (ZalrolinAlert)row.Tag;
                    m_data.UserData.Alerts.Add(alert);
                }
            }
        }

        public void Cancel()
        {
            m_wizardActions.Cancel();
        }

        public void StartStep(IWizardButtons wizardButtons, IWizardActions wizardActions, InstallerWizardDirection installerWizardDirection)
        {
            m_wizardActions = wizardActions;

            // With no alerts the step skips itself in the direction of travel. Going forward it
            // also clears any earlier selection, so no stale alerts are carried on.
            if (m_data.AvailableAlerts.Count == 0)
            {
                if (installerWizardDirection == InstallerWizardDirection.Forward)
                {
                    m_data.UserData.Alerts = new List<ZalrolinAlert>();
                    m_wizardActions.Next();
                }
                else
                {
                    m_wizardActions.Prev();
                }
            }
            else
            {
                // ToDictionary throws if two protection groups share an Id.
                m_vpgNames = m_data.AvailableProtectionGroups.ToDictionary(ne => ne.Id, ne => ne.Name);
                CreateRows();
            }
        }

        public UserControl GetView()
        {
            return this;
        }

        public string GetOptionalStepName()
        {
            return "Select Alerts";
        }

        /// <summary>
        /// Refilters on every text change; ticks are kept because the rows are reused.
        /// </summary>
        private void searchBox_TextChanged(object sender, EventArgs e)
        {
            RefreshGrid();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The column order set here puts the checkbox column at index 0, matching the order in
        /// which CreateRow adds cells.
        /// </summary>
        private void InitializeComponent()
        {
            this.alertGrid = new System.Windows.Forms.DataGridView();
            this.ed = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Level = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Entity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VPGs = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.searchBox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.alertGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // alertGrid
            // 
            this.alertGrid.AllowUserToAddRows = false;
            this.alertGrid.AllowUserToDeleteRows = false;
            this.alertGrid.AllowUserToOrderColumns = true;
            this.alertGrid.AllowUserToResizeRows = false;
            this.alertGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.alertGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.alertGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ed,
            this.Level,
            this.Entity,
            this.VPGs,
            this.Description});
            this.alertGrid.Location = new System.Drawing.Point(10, 70);
            this.alertGrid.MultiSelect = false;
            this.alertGrid.Name = "alertGrid";
            this.alertGrid.RowHeadersVisible = false;
            this.alertGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.alertGrid.Size = new System.Drawing.Size(340, 197);
            this.alertGrid.TabIndex = 0;
            // 
            // ed
            // 
            this.ed.HeaderText = "";
            this.ed.Name = "ed";
            this.ed.Width = 5;
            // 
            // Level
            // 
            this.Level.HeaderText = "Level";
            this.Level.Name = "Level";
            this.Level.ReadOnly = true;
            this.Level.Width = 58;
            // 
            // Entity
            // 
            this.Entity.HeaderText = "Entity";
            this.Entity.Name = "Entity";
            this.Entity.ReadOnly = true;
            this.Entity.Width = 58;
            // 
            // VPGs
            // 
            this.VPGs.HeaderText = "VPGs";
            this.VPGs.Name = "VPGs";
            this.VPGs.ReadOnly = true;
            this.VPGs.Width = 59;
            // 
            // Description
            // 
            this.Description.HeaderText = "Description";
            this.Description.Name = "Description";
            this.Description.ReadOnly = true;
            this.Description.Width = 85;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(325, 26);
            this.label1.TabIndex = 1;
            this.label1.Text = "The following alerts have been detected in the specified timeframe. \r\nSelect those alerts you want diagnosed.\r\n";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(213, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 13);
            this.label2.TabIndex = 30;
            this.label2.Text = "Search";
            // 
            // searchBox
            // 
            this.searchBox.Location = new System.Drawing.Point(255, 44);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(95, 20);
            this.searchBox.TabIndex = 29;
            this.searchBox.TextChanged += new System.EventHandler(this.searchBox_TextChanged);
            // 
            // AlertSelectionStep
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.searchBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.alertGrid);
            this.Name = "AlertSelectionStep";
            this.Size = new System.Drawing.Size(439, 330);
            ((System.ComponentModel.ISupportInitialize)(this.alertGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
