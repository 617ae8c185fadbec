/*
 * Provides a wizard page that lists the protection groups held in the context's
 * AvailableProtectionGroups as checkable rows. Each time the page is entered, StartStep rebuilds a
 * master row list, m_rows, and pre-checks the ids already in UserData.ProtectionGroups.
 * RefreshVpgGrid then shows the rows that pass the search box filter. Next and Prev write every
 * checked id back into UserData.ProtectionGroups before handing the move to the wizard's own
 * actions. If no protection groups are available, the page skips itself in the direction of
 * travel.
 */
using InstallerInfra;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ixdavan.Zalrolin.Common.LogCollection;
using Ixdavan.Zalrolin.Common.Protection;

namespace LogCollectorGui
{
    /// <summary>
    /// The class implements IWizardActions itself so that it can save the selection before
    /// forwarding Next and Prev to the actions it was given in StartStep.
    /// </summary>
    public class LogCollectionVpgSelectionStep : UserControl, IGuiWizardStep, IWizardActions
    {
        /// <summary>
        /// This field is set only in StartStep, so Next, Prev and Cancel throw a
        /// NullReferenceException if they are called before the page has started.
        /// </summary>
        private IWizardActions m_wizardActions;
        private readonly LogCollectionGuiContext m_data;
        private Button m_nextButton;
        private readonly CheckBox m_selectAllCheckbox;
        /// <summary>
        /// This is the master list of all rows, including those hidden by the search filter. It
        /// stays unset when StartStep skips the page, and that path never calls SaveSelected.
        /// </summary>
        private List<DataGridViewRow> m_rows;
        private Label label1;
        private Label label2;
        private TextBox searchBox;
        private DataGridView vpgGrid;
        private DataGridViewCheckBoxColumn ed;
        private DataGridViewTextBoxColumn vpgName;
        private DataGridViewTextBoxColumn sourceSiteName;
        private DataGridViewTextBoxColumn targetSiteName;

        private System.ComponentModel.IContainer m_components = null;

        public LogCollectionVpgSelectionStep(LogCollectionGuiContext data)
        {
            this.InitializeComponent();

            this.m_data = data;

            this.m_selectAllCheckbox = new CheckBox();
            // Row index -1 selects the header cell of the checkbox column. The checkbox is placed
            // 5 pixels right and 3 pixels down inside it, as an 18x18 box. Because it is added to
            // the grid's Controls, the position is relative to the grid.
            Rectangle rect = this.vpgGrid.GetCellDisplayRectangle(0, -1, true);
            Rectangle cbRec = new Rectangle(rect.Left + 5, rect.Top + 3, 18, 18);
            this.m_selectAllCheckbox.Size = new Size(18, 18);
            this.m_selectAllCheckbox.Location = cbRec.Location;
            this.m_selectAllCheckbox.CheckedChanged += this.ckBox_CheckedChanged;
            this.vpgGrid.Controls.Add(this.m_selectAllCheckbox);
            this.vpgGrid.ClearSelection();
        }

        private void ckBox_CheckedChanged(object sender, EventArgs e)
        {

            this.SuspendLayout();
            // Only rows currently shown in the grid are toggled. Rows hidden by the search filter
            // keep their previous check state.
            foreach (DataGridViewRow row in vpgGrid.Rows)
            {
                DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)row.Cells[0];
                cell.Value = m_selectAllCheckbox.Checked;
            }
            this.ResumeLayout();
            this.PerformLayout();
            // EndEdit commits any pending edit in the current cell, and RefreshEdit then reloads a
            // cell still in edit mode, so a checkbox being edited shows the new value.
            this.vpgGrid.EndEdit();
            this.vpgGrid.RefreshEdit();
        }

        public void Next()
        {
            // Saving before moving on means the checks survive when the user comes back to this
            // page, because CreateVpgRows pre-checks rows from this list.
            this.SaveSelected();

            this.m_wizardActions.Next();
        }

        public void Prev()
        {
            this.SaveSelected();

            this.m_wizardActions.Prev();
        }

        /// <summary>
        /// Rebuilds the list from every row in m_rows, so rows hidden by the search filter keep
        /// their checks. Each cell 0 must hold a bool, as CreateRow sets it.
        /// </summary>
        private void SaveSelected()
        {
            this.m_data.UserData.ProtectionGroups = new List<ProtectionGroupIdentifier>();
            foreach (DataGridViewRow dataGridViewRow in this.m_rows)
            {
                DataGridViewCheckBoxCell cbCell = ((DataGridViewCheckBoxCell)dataGridViewRow.Cells[0]);
                var selected = (bool)cbCell.Value;
                if (selected)
                {
                    var vpgId = (ProtectionGroupIdentifier)dataGridViewRow.Tag;
                    this.m_data.UserData.ProtectionGroups.Add(vpgId);
                }
            }
        }

        public void Cancel()
        {
            // Cancel does not save, so UserData keeps the selection from the last Next or Prev.
            this.m_wizardActions.Cancel();
        }

        public void StartStep(IWizardButtons wizardButtons, IWizardActions wizardActions, InstallerWizardDirection installerWizardDirection)
        {
            this.m_wizardActions = wizardActions;
            this.m_nextButton = wizardButtons.Next;

            // Select throws if AvailableProtectionGroups is still null, so an earlier step must
            // have filled it.
            var availableVpgs = new HashSet<ProtectionGroupIdentifier>(this.m_data.AvailableProtectionGroups.Select(t => t.Id));
            if (availableVpgs.Count == 0)
            {
                // Going forward with nothing to choose clears the selection, so ids chosen earlier
                // are not carried on. Going backward simply passes through to the previous page.
                if (installerWizardDirection == InstallerWizardDirection.Forward)
                {
                    this.m_data.UserData.ProtectionGroups = new List<ProtectionGroupIdentifier>();
                    this.m_wizardActions.Next();
                }
                else
                {
                    this.m_wizardActions.Prev();
                }
                return;
            }

            this.CreateVpgRows();
            // Next is enabled even when nothing is checked; SaveSelected then stores an empty
            // list.
            this.m_nextButton.Enabled = true;
        }

        private void CreateVpgRows()
        {
            this.m_rows = new List<DataGridViewRow>();

            // Using a set gives a fast membership test per row, and duplicate ids in the saved
            // selection do no harm.
            var selectVpgIds = new HashSet<ProtectionGroupIdentifier>(this.m_data.UserData.ProtectionGroups);

            foreach (LogCollectionProtectionGroupInfo logCollectionProtectionGroupInfo in this.m_data.AvailableProtectionGroups)
            {
                bool selected = selectVpgIds.Contains(logCollectionProtectionGroupInfo.Id);
                DataGridViewRow newRow = CreateRow(logCollectionProtectionGroupInfo, selected);
                this.m_rows.Add(newRow);
            }

            this.RefreshVpgGrid();
        }

        private void RefreshVpgGrid()
        {
            this.vpgGrid.Rows.Clear();
            foreach (DataGridViewRow row in this.m_rows)
            {
                // An empty search box shows every row. This runs on every keystroke through
                // searchBox_TextChanged.
                if (!this.searchBox.Text.Equals(""))
                {
                    if (!SearchRow(row, this.searchBox.Text))
                        continue;
                }
                this.vpgGrid.Rows.Add(row);
            }
            this.vpgGrid.ClearSelection();
        }

        /// <summary>
        /// Matches case-insensitively as a substring of each cell's ToolTipText. Only the three
        /// text cells get a tooltip, so the checkbox cell has no text to match. For example, "east"
        /// matches a row whose source site is "Prod-East".
        /// </summary>
        private static bool SearchRow(DataGridViewRow dataGridViewRow, string searchText)
        {
            foreach (DataGridViewCell cell in dataGridViewRow.Cells)
            {
                if (cell.ToolTipText.ToLower().Contains(searchText.ToLower()))
                    return true;

            }
            return false;
        }

        /// <summary>
        /// The cells must be added in column order: checkbox, name, source, target. SaveSelected
        /// reads cell 0 as a bool and the Tag as the id.
        /// </summary>
        private static DataGridViewRow CreateRow(LogCollectionProtectionGroupInfo logCollectionProtectionGroupInfo, bool bSelected)
        {
            var row = new DataGridViewRow
            {
                Tag = logCollectionProtectionGroupInfo.Id,
                ReadOnly = false
            };

            var cbCell = new DataGridViewCheckBoxCell
            {
                Value = bSelected, ReadOnly = false
            };
            row.Cells.Add(cbCell);
            AddStringCellToRow(row, logCollectionProtectionGroupInfo.Name);
            AddStringCellToRow(row, logCollectionProtectionGroupInfo.SourceSiteName);
            AddStringCellToRow(row, logCollectionProtectionGroupInfo.TargetSiteName);

            return row;
        }

        private static void AddStringCellToRow(DataGridViewRow dataGridViewRow, string cellData)
        {
            var cell = new DataGridViewTextBoxCell
            {
                Value = cellData, ToolTipText = cellData
            };
            dataGridViewRow.Cells.Add(cell);
        }

        public UserControl GetView()
        {
            return this;
        }

        public string GetOptionalStepName()
        {
            return "Select VPGs";
        }

        private void searchBox_TextChanged(object sender, EventArgs e)
        {
            this.RefreshVpgGrid();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (m_components != null))
            {
                m_components.Dispose();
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.searchBox = new System.Windows.Forms.TextBox();
            this.vpgGrid = new System.Windows.Forms.DataGridView();
            this.ed = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.vpgName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sourceSiteName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.targetSiteName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.vpgGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(185, 13);
            this.label1.TabIndex = 29;
            this.label1.Text = "Select any VPGs you want diagnosed";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(215, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 13);
            this.label2.TabIndex = 33;
            this.label2.Text = "Search";
            // 
            // searchBox
            // 
            this.searchBox.Location = new System.Drawing.Point(257, 45);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(95, 20);
            this.searchBox.TabIndex = 32;
            this.searchBox.TextChanged += new System.EventHandler(this.searchBox_TextChanged);
            // 
            // vpgGrid
            // 
            this.vpgGrid.AllowUserToAddRows = false;
            this.vpgGrid.AllowUserToDeleteRows = false;
            this.vpgGrid.AllowUserToOrderColumns = true;
            this.vpgGrid.AllowUserToResizeRows = false;
            this.vpgGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.vpgGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ed,
            this.vpgName,
            this.sourceSiteName,
            this.targetSiteName});
            this.vpgGrid.Location = new System.Drawing.Point(12, 71);
            this.vpgGrid.MultiSelect = false;
            this.vpgGrid.Name = "vpgGrid";
            this.vpgGrid.RowHeadersVisible = false;
            this.vpgGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.vpgGrid.Size = new System.Drawing.Size(340, 197);
            this.vpgGrid.TabIndex = 31;
            // 
            // ed
            // 
            this.ed.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ed.HeaderText = "";
            this.ed.Name = "ed";
            this.ed.Width = 5;
            // 
            // vpgName
            // 
            this.vpgName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.vpgName.HeaderText = "Name";
            this.vpgName.Name = "vpgName";
            this.vpgName.ReadOnly = true;
            // 
            // sourceSiteName
            // 
            this.sourceSiteName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.sourceSiteName.HeaderText = "Source";
            this.sourceSiteName.Name = "sourceSiteName";
            this.sourceSiteName.ReadOnly = true;
            this.sourceSiteName.Width = 66;
            // 
            // targetSiteName
            // 
            this.targetSiteName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.targetSiteName.HeaderText = "Target";
            this.targetSiteName.Name = "targetSiteName";
            this.targetSiteName.ReadOnly = true;
            this.targetSiteName.Width = 63;
            // 
            // LogCollectionVpgSelectionStep
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.searchBox);
            this.Controls.Add(this.vpgGrid);
            this.Controls.Add(this.label1);
            this.Name = "LogCollectionVpgSelectionStep";
            this.Size = new System.Drawing.Size(364, 312);
            ((System.ComponentModel.ISupportInitialize)(this.vpgGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
