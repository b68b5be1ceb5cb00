namespace LanraTec.Desktop.Forms
{
    partial class AlertsForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlertsForm));
            this.AlertsHistoryListView = new System.Windows.Forms.ListView();
            this.IconColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.TimeColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.PatientColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.PrescriptionColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.AlertColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.ActionColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.AlertsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.RefreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SeparatorToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.CloseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AlertsImageList = new System.Windows.Forms.ImageList(this.components);
            this.AlertsTabControl = new MetroFramework.Controls.MetroTabControl();
            this.AlertsHistoryTabPage = new MetroFramework.Controls.MetroTabPage();
            this.UserAlertsTabPage = new MetroFramework.Controls.MetroTabPage();
            this.UserAlertsLabel = new MetroFramework.Controls.MetroLabel();
            this.UserAlertsListView = new System.Windows.Forms.ListView();
            this.UserAlertsOptInOutColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.UserAlertsAlertColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.UserAlertsBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.DescriptionLabel = new MetroFramework.Controls.MetroLabel();
            this.AlertsContextMenuStrip.SuspendLayout();
            this.AlertsTabControl.SuspendLayout();
            this.AlertsHistoryTabPage.SuspendLayout();
            this.UserAlertsTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // AlertsHistoryListView
            // 
            this.AlertsHistoryListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.AlertsHistoryListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.AlertsHistoryListView.CausesValidation = false;
            this.AlertsHistoryListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.IconColumnHeader,
            this.TimeColumnHeader,
            this.PatientColumnHeader,
            this.PrescriptionColumnHeader,
            this.AlertColumnHeader,
            this.ActionColumnHeader});
            this.AlertsHistoryListView.ContextMenuStrip = this.AlertsContextMenuStrip;
            this.AlertsHistoryListView.Font = new System.Drawing.Font("Segoe UI Light", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AlertsHistoryListView.FullRowSelect = true;
            this.AlertsHistoryListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.AlertsHistoryListView.HideSelection = false;
            this.AlertsHistoryListView.Location = new System.Drawing.Point(3, 3);
            this.AlertsHistoryListView.Margin = new System.Windows.Forms.Padding(0);
            this.AlertsHistoryListView.MultiSelect = false;
            this.AlertsHistoryListView.Name = "AlertsHistoryListView";
            this.AlertsHistoryListView.ShowGroups = false;
            this.AlertsHistoryListView.Size = new System.Drawing.Size(945, 317);
            this.AlertsHistoryListView.SmallImageList = this.AlertsImageList;
            this.AlertsHistoryListView.TabIndex = 0;
            this.AlertsHistoryListView.TabStop = false;
            this.AlertsHistoryListView.UseCompatibleStateImageBehavior = false;
            this.AlertsHistoryListView.View = System.Windows.Forms.View.Details;
            this.AlertsHistoryListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.AlertsHistoryListViewMouseDoubleClick);
            // 
            // IconColumnHeader
            // 
            this.IconColumnHeader.Text = "";
            this.IconColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.IconColumnHeader.Width = 30;
            // 
            // TimeColumnHeader
            // 
            this.TimeColumnHeader.Text = "Time";
            this.TimeColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // PatientColumnHeader
            // 
            this.PatientColumnHeader.Text = "Patient";
            this.PatientColumnHeader.Width = 150;
            // 
            // PrescriptionColumnHeader
            // 
            this.PrescriptionColumnHeader.Text = "Prescription";
            this.PrescriptionColumnHeader.Width = 180;
            // 
            // AlertColumnHeader
            // 
            this.AlertColumnHeader.Text = "Alert";
            this.AlertColumnHeader.Width = 250;
            // 
            // ActionColumnHeader
            // 
            this.ActionColumnHeader.Text = "Action";
            this.ActionColumnHeader.Width = 250;
            // 
            // AlertsContextMenuStrip
            // 
            this.AlertsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.RefreshToolStripMenuItem,
            this.SeparatorToolStripMenuItem,
            this.CloseToolStripMenuItem});
            this.AlertsContextMenuStrip.Name = "HistoryContextMenuStrip";
            this.AlertsContextMenuStrip.Size = new System.Drawing.Size(137, 54);
            // 
            // RefreshToolStripMenuItem
            // 
            this.RefreshToolStripMenuItem.Image = global::LanraTec.Desktop.Properties.Resources.refresh_small;
            this.RefreshToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.RefreshToolStripMenuItem.Name = "RefreshToolStripMenuItem";
            this.RefreshToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.RefreshToolStripMenuItem.Text = "&Refresh";
            this.RefreshToolStripMenuItem.Click += new System.EventHandler(this.RefreshToolStripMenuItemClick);
            // 
            // SeparatorToolStripMenuItem
            // 
            this.SeparatorToolStripMenuItem.Name = "SeparatorToolStripMenuItem";
            this.SeparatorToolStripMenuItem.Size = new System.Drawing.Size(133, 6);
            // 
            // CloseToolStripMenuItem
            // 
            this.CloseToolStripMenuItem.Image = global::LanraTec.Desktop.Properties.Resources.close_small;
            this.CloseToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.CloseToolStripMenuItem.Name = "CloseToolStripMenuItem";
            this.CloseToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.CloseToolStripMenuItem.Text = "&Close Alerts";
            this.CloseToolStripMenuItem.Click += new System.EventHandler(this.CloseToolStripMenuItemClick);
            // 
            // AlertsImageList
            // 
            this.AlertsImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("AlertsImageList.ImageStream")));
            this.AlertsImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.AlertsImageList.Images.SetKeyName(0, "Ok");
            this.AlertsImageList.Images.SetKeyName(1, "Warning");
            this.AlertsImageList.Images.SetKeyName(2, "OptedIn");
            this.AlertsImageList.Images.SetKeyName(3, "OptedOut");
            this.AlertsImageList.Images.SetKeyName(4, "Unknown");
            // 
            // AlertsTabControl
            // 
            this.AlertsTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.AlertsTabControl.CausesValidation = false;
            this.AlertsTabControl.Controls.Add(this.AlertsHistoryTabPage);
            this.AlertsTabControl.Controls.Add(this.UserAlertsTabPage);
            this.AlertsTabControl.ItemSize = new System.Drawing.Size(170, 34);
            this.AlertsTabControl.Location = new System.Drawing.Point(20, 77);
            this.AlertsTabControl.Margin = new System.Windows.Forms.Padding(0);
            this.AlertsTabControl.Name = "AlertsTabControl";
            this.AlertsTabControl.SelectedIndex = 0;
            this.AlertsTabControl.Size = new System.Drawing.Size(956, 365);
            this.AlertsTabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.AlertsTabControl.TabIndex = 0;
            this.AlertsTabControl.UseSelectable = true;
            // 
            // AlertsHistoryTabPage
            // 
            this.AlertsHistoryTabPage.Controls.Add(this.AlertsHistoryListView);
            this.AlertsHistoryTabPage.HorizontalScrollbarBarColor = true;
            this.AlertsHistoryTabPage.HorizontalScrollbarHighlightOnWheel = false;
            this.AlertsHistoryTabPage.HorizontalScrollbarSize = 10;
            this.AlertsHistoryTabPage.Location = new System.Drawing.Point(4, 38);
            this.AlertsHistoryTabPage.Name = "AlertsHistoryTabPage";
            this.AlertsHistoryTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.AlertsHistoryTabPage.Size = new System.Drawing.Size(948, 323);
            this.AlertsHistoryTabPage.TabIndex = 0;
            this.AlertsHistoryTabPage.Text = "My Alerts History";
            this.AlertsHistoryTabPage.UseVisualStyleBackColor = true;
            this.AlertsHistoryTabPage.VerticalScrollbarBarColor = true;
            this.AlertsHistoryTabPage.VerticalScrollbarHighlightOnWheel = false;
            this.AlertsHistoryTabPage.VerticalScrollbarSize = 10;
            // 
            // UserAlertsTabPage
            // 
            this.UserAlertsTabPage.Controls.Add(this.UserAlertsLabel);
            this.UserAlertsTabPage.Controls.Add(this.UserAlertsListView);
            this.UserAlertsTabPage.HorizontalScrollbarBarColor = true;
            this.UserAlertsTabPage.HorizontalScrollbarHighlightOnWheel = false;
            this.UserAlertsTabPage.HorizontalScrollbarSize = 10;
            this.UserAlertsTabPage.Location = new System.Drawing.Point(4, 38);
            this.UserAlertsTabPage.Name = "UserAlertsTabPage";
            this.UserAlertsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.UserAlertsTabPage.Size = new System.Drawing.Size(948, 323);
            this.UserAlertsTabPage.TabIndex = 1;
            this.UserAlertsTabPage.Text = "Settings";
            this.UserAlertsTabPage.UseVisualStyleBackColor = true;
            this.UserAlertsTabPage.VerticalScrollbarBarColor = true;
            this.UserAlertsTabPage.VerticalScrollbarHighlightOnWheel = false;
            this.UserAlertsTabPage.VerticalScrollbarSize = 10;
            // 
            // UserAlertsLabel
            // 
            this.UserAlertsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.UserAlertsLabel.BackColor = System.Drawing.SystemColors.Window;
            this.UserAlertsLabel.CausesValidation = false;
            this.UserAlertsLabel.FontSize = MetroFramework.MetroLabelSize.Small;
            this.UserAlertsLabel.Location = new System.Drawing.Point(0, 0);
            this.UserAlertsLabel.Margin = new System.Windows.Forms.Padding(0);
            this.UserAlertsLabel.Name = "UserAlertsLabel";
            this.UserAlertsLabel.Size = new System.Drawing.Size(902, 25);
            this.UserAlertsLabel.TabIndex = 0;
            this.UserAlertsLabel.Text = "Double-click an alert to opt in or out.";
            this.UserAlertsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.UserAlertsLabel.Visible = false;
            // 
            // UserAlertsListView
            // 
            this.UserAlertsListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.UserAlertsListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.UserAlertsListView.CausesValidation = false;
            this.UserAlertsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.UserAlertsOptInOutColumnHeader,
            this.UserAlertsAlertColumnHeader});
            this.UserAlertsListView.ContextMenuStrip = this.AlertsContextMenuStrip;
            this.UserAlertsListView.Font = new System.Drawing.Font("Segoe UI Light", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UserAlertsListView.FullRowSelect = true;
            this.UserAlertsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.UserAlertsListView.HideSelection = false;
            this.UserAlertsListView.Location = new System.Drawing.Point(0, 25);
            this.UserAlertsListView.Margin = new System.Windows.Forms.Padding(0);
            this.UserAlertsListView.MultiSelect = false;
            this.UserAlertsListView.Name = "UserAlertsListView";
            this.UserAlertsListView.ShowGroups = false;
            this.UserAlertsListView.Size = new System.Drawing.Size(945, 317);
            this.UserAlertsListView.SmallImageList = this.AlertsImageList;
            this.UserAlertsListView.TabIndex = 1;
            this.UserAlertsListView.UseCompatibleStateImageBehavior = false;
            this.UserAlertsListView.View = System.Windows.Forms.View.Details;
            this.UserAlertsListView.Visible = false;
            this.UserAlertsListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.UserAlertsListViewMouseDoubleClick);
            // 
            // UserAlertsOptInOutColumnHeader
            // 
            this.UserAlertsOptInOutColumnHeader.Text = "Opted In / Out";
            this.UserAlertsOptInOutColumnHeader.Width = 140;
            // 
            // UserAlertsAlertColumnHeader
            // 
            this.UserAlertsAlertColumnHeader.Text = "Alert";
            this.UserAlertsAlertColumnHeader.Width = 780;
            // 
            // UserAlertsBackgroundWorker
            // 
            this.UserAlertsBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.UserAlertsBackgroundWorkerDoWork);
            this.UserAlertsBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.UserAlertsBackgroundWorkerRunWorkerCompleted);
            // 
            // DescriptionLabel
            // 
            this.DescriptionLabel.BackColor = System.Drawing.SystemColors.Window;
            this.DescriptionLabel.CausesValidation = false;
            this.DescriptionLabel.FontSize = MetroFramework.MetroLabelSize.Small;
            this.DescriptionLabel.Location = new System.Drawing.Point(24, 55);
            this.DescriptionLabel.Margin = new System.Windows.Forms.Padding(0);
            this.DescriptionLabel.Name = "DescriptionLabel";
            this.DescriptionLabel.Size = new System.Drawing.Size(948, 25);
            this.DescriptionLabel.TabIndex = 10;
            this.DescriptionLabel.Text = "This screen shows how you have managed alerts so far today.";
            this.DescriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AlertsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            this.CausesValidation = false;
            this.ClientSize = new System.Drawing.Size(1000, 464);
            this.Controls.Add(this.DescriptionLabel);
            this.Controls.Add(this.AlertsTabControl);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.WindowText;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1000, 464);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(850, 445);
            this.Name = "AlertsForm";
            this.Resizable = false;
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.AeroShadow;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "LanraTec Alerts";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AlertsFormClosing);
            this.Load += new System.EventHandler(this.AlertsFormLoad);
            this.Shown += new System.EventHandler(this.AlertsFormShown);
            this.AlertsContextMenuStrip.ResumeLayout(false);
            this.AlertsTabControl.ResumeLayout(false);
            this.AlertsHistoryTabPage.ResumeLayout(false);
            this.UserAlertsTabPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ListView AlertsHistoryListView;
        private System.Windows.Forms.ImageList AlertsImageList;
        private System.Windows.Forms.ColumnHeader TimeColumnHeader;
        private System.Windows.Forms.ColumnHeader PatientColumnHeader;
        private System.Windows.Forms.ColumnHeader PrescriptionColumnHeader;
        private System.Windows.Forms.ColumnHeader AlertColumnHeader;
        private System.Windows.Forms.ColumnHeader ActionColumnHeader;
        private System.Windows.Forms.ColumnHeader IconColumnHeader;
        private System.Windows.Forms.ContextMenuStrip AlertsContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem RefreshToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator SeparatorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CloseToolStripMenuItem;
        private MetroFramework.Controls.MetroTabControl AlertsTabControl;
        private MetroFramework.Controls.MetroTabPage AlertsHistoryTabPage;
        private MetroFramework.Controls.MetroTabPage UserAlertsTabPage;
        private System.ComponentModel.BackgroundWorker UserAlertsBackgroundWorker;
        private MetroFramework.Controls.MetroLabel UserAlertsLabel;
        private System.Windows.Forms.ListView UserAlertsListView;
        private System.Windows.Forms.ColumnHeader UserAlertsAlertColumnHeader;
        private System.Windows.Forms.ColumnHeader UserAlertsOptInOutColumnHeader;
        private MetroFramework.Controls.MetroLabel DescriptionLabel;
    }
}
