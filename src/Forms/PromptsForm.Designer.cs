namespace LanraTec.Desktop.Forms
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    
    partial class PromptsForm
    {
        #region Controls
        private System.ComponentModel.IContainer components;

        #region ContextMenuStrip
        private ContextMenuStrip PromptsContextMenuStrip;
        private ToolStripMenuItem RefreshToolStripMenuItem;
        private ToolStripSeparator SeparatorToolStripMenuItem;
        private ToolStripMenuItem CloseToolStripMenuItem;
        #endregion

        #region ImageList
        private ImageList PromptsImageList;
        #endregion

        #region TabControl
        private MetroFramework.Controls.MetroTabControl PromptsTabControl;
        private MetroFramework.Controls.MetroTabPage PromptsHistoryTabPage;
        private MetroFramework.Controls.MetroTabPage UserPromptsTabPage;
        #endregion TabControl

        #region MetroLabel
        private MetroFramework.Controls.MetroLabel UserPromptsLabel;
        private MetroFramework.Controls.MetroLabel DescriptionLabel;
        #endregion

        #region ListView
        private ListView PromptsHistoryListView;
        private ListView UserPromptsListView;
        #endregion ListView

        #region ColumnHeader
        private ColumnHeader ActionColumnHeader;
        private ColumnHeader IconColumnHeader;
        private ColumnHeader PatientColumnHeader;
        private ColumnHeader PromptColumnHeader;
        private ColumnHeader TimeColumnHeader;
        private ColumnHeader UserPromptsOptInOutColumnHeader;
        private ColumnHeader UserPromptsPromptColumnHeader;
        #endregion ColumnHeader

        #region BackgroundWorker
        private System.ComponentModel.BackgroundWorker UserPromptsBackgroundWorker;
        #endregion
        #endregion Controls

        #region Properties
        #endregion Properties

        #region Dispose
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
        #endregion Dispose

        #region Methods
        /// <summary>
        /// The initialize component.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PromptsForm));
            this.PromptsHistoryListView = new System.Windows.Forms.ListView();
            this.IconColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.TimeColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.PatientColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.PromptColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.ActionColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.PromptsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.RefreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SeparatorToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.CloseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PromptsImageList = new System.Windows.Forms.ImageList(this.components);
            this.PromptsTabControl = new MetroFramework.Controls.MetroTabControl();
            this.PromptsHistoryTabPage = new MetroFramework.Controls.MetroTabPage();
            this.UserPromptsTabPage = new MetroFramework.Controls.MetroTabPage();
            this.UserPromptsLabel = new MetroFramework.Controls.MetroLabel();
            this.UserPromptsListView = new System.Windows.Forms.ListView();
            this.UserPromptsOptInOutColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.UserPromptsPromptColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.UserPromptsBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.DescriptionLabel = new MetroFramework.Controls.MetroLabel();
            this.PromptsContextMenuStrip.SuspendLayout();
            this.PromptsTabControl.SuspendLayout();
            this.PromptsHistoryTabPage.SuspendLayout();
            this.UserPromptsTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // PromptsHistoryListView
            // 
            this.PromptsHistoryListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PromptsHistoryListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.PromptsHistoryListView.CausesValidation = false;
            this.PromptsHistoryListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.IconColumnHeader,
            this.TimeColumnHeader,
            this.PatientColumnHeader,
            this.PromptColumnHeader,
            this.ActionColumnHeader});
            this.PromptsHistoryListView.ContextMenuStrip = this.PromptsContextMenuStrip;
            this.PromptsHistoryListView.Font = new System.Drawing.Font("Segoe UI Light", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PromptsHistoryListView.FullRowSelect = true;
            this.PromptsHistoryListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.PromptsHistoryListView.HideSelection = false;
            this.PromptsHistoryListView.Location = new System.Drawing.Point(3, 3);
            this.PromptsHistoryListView.Margin = new System.Windows.Forms.Padding(0);
            this.PromptsHistoryListView.MultiSelect = false;
            this.PromptsHistoryListView.Name = "PromptsHistoryListView";
            this.PromptsHistoryListView.ShowGroups = false;
            this.PromptsHistoryListView.Size = new System.Drawing.Size(945, 317);
            this.PromptsHistoryListView.SmallImageList = this.PromptsImageList;
            this.PromptsHistoryListView.TabIndex = 0;
            this.PromptsHistoryListView.TabStop = false;
            this.PromptsHistoryListView.UseCompatibleStateImageBehavior = false;
            this.PromptsHistoryListView.View = System.Windows.Forms.View.Details;
            this.PromptsHistoryListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PromptsHistoryListViewMouseDoubleClick);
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
            this.PatientColumnHeader.Width = 200;
            // 
            // PromptColumnHeader
            // 
            this.PromptColumnHeader.Text = "Prompt";
            this.PromptColumnHeader.Width = 380;
            // 
            // ActionColumnHeader
            // 
            this.ActionColumnHeader.Text = "Action";
            this.ActionColumnHeader.Width = 250;
            // 
            // PromptsContextMenuStrip
            // 
            this.PromptsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.RefreshToolStripMenuItem,
            this.SeparatorToolStripMenuItem,
            this.CloseToolStripMenuItem});
            this.PromptsContextMenuStrip.Name = "HistoryContextMenuStrip";
            this.PromptsContextMenuStrip.Size = new System.Drawing.Size(152, 54);
            // 
            // RefreshToolStripMenuItem
            // 
            this.RefreshToolStripMenuItem.Image = global::LanraTec.Desktop.Properties.Resources.refresh_small;
            this.RefreshToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            this.RefreshToolStripMenuItem.Name = "RefreshToolStripMenuItem";
            this.RefreshToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.RefreshToolStripMenuItem.Text = "&Refresh";
            this.RefreshToolStripMenuItem.Click += new System.EventHandler(this.RefreshToolStripMenuItemClick);
            // 
            // SeparatorToolStripMenuItem
            // 
            this.SeparatorToolStripMenuItem.Name = "SeparatorToolStripMenuItem";
            this.SeparatorToolStripMenuItem.Size = new System.Drawing.Size(148, 6);
            // 
            // CloseToolStripMenuItem
            // 
            this.CloseToolStripMenuItem.Image = global::LanraTec.Desktop.Properties.Resources.close_small;
            this.CloseToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            this.CloseToolStripMenuItem.Name = "CloseToolStripMenuItem";
            this.CloseToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.CloseToolStripMenuItem.Text = "&Close Prompts";
            this.CloseToolStripMenuItem.Click += new System.EventHandler(this.CloseToolStripMenuItemClick);
            // 
            // PromptsImageList
            // 
            this.PromptsImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("PromptsImageList.ImageStream")));
            this.PromptsImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.PromptsImageList.Images.SetKeyName(0, "1_Agree_Action");
            this.PromptsImageList.Images.SetKeyName(1, "2_Next_Time");
            this.PromptsImageList.Images.SetKeyName(2, "3_Agree_Override");
            this.PromptsImageList.Images.SetKeyName(3, "4_Wrong");
            this.PromptsImageList.Images.SetKeyName(4, "5_Not_Meant_For_Me");
            this.PromptsImageList.Images.SetKeyName(5, "6_Dismiss");
            this.PromptsImageList.Images.SetKeyName(6, "7_Not_Actioned");
            this.PromptsImageList.Images.SetKeyName(7, "Ok");
            this.PromptsImageList.Images.SetKeyName(8, "Warning");
            this.PromptsImageList.Images.SetKeyName(9, "OptedIn");
            this.PromptsImageList.Images.SetKeyName(10, "OptedOut");
            this.PromptsImageList.Images.SetKeyName(11, "Unknown");
            // 
            // PromptsTabControl
            // 
            this.PromptsTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PromptsTabControl.CausesValidation = false;
            this.PromptsTabControl.Controls.Add(this.PromptsHistoryTabPage);
            this.PromptsTabControl.Controls.Add(this.UserPromptsTabPage);
            this.PromptsTabControl.ItemSize = new System.Drawing.Size(170, 34);
            this.PromptsTabControl.Location = new System.Drawing.Point(20, 77);
            this.PromptsTabControl.Margin = new System.Windows.Forms.Padding(0);
            this.PromptsTabControl.Name = "PromptsTabControl";
            this.PromptsTabControl.SelectedIndex = 0;
            this.PromptsTabControl.Size = new System.Drawing.Size(956, 365);
            this.PromptsTabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.PromptsTabControl.TabIndex = 0;
            this.PromptsTabControl.UseSelectable = true;
            // 
            // PromptsHistoryTabPage
            // 
            this.PromptsHistoryTabPage.Controls.Add(this.PromptsHistoryListView);
            this.PromptsHistoryTabPage.HorizontalScrollbarBarColor = true;
            this.PromptsHistoryTabPage.HorizontalScrollbarHighlightOnWheel = false;
            this.PromptsHistoryTabPage.HorizontalScrollbarSize = 10;
            this.PromptsHistoryTabPage.Location = new System.Drawing.Point(4, 38);
            this.PromptsHistoryTabPage.Name = "PromptsHistoryTabPage";
            this.PromptsHistoryTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.PromptsHistoryTabPage.Size = new System.Drawing.Size(948, 323);
            this.PromptsHistoryTabPage.TabIndex = 0;
            this.PromptsHistoryTabPage.Text = "My Prompts History";
            this.PromptsHistoryTabPage.UseVisualStyleBackColor = true;
            this.PromptsHistoryTabPage.VerticalScrollbarBarColor = true;
            this.PromptsHistoryTabPage.VerticalScrollbarHighlightOnWheel = false;
            this.PromptsHistoryTabPage.VerticalScrollbarSize = 10;
            // 
            // UserPromptsTabPage
            // 
            this.UserPromptsTabPage.Controls.Add(this.UserPromptsLabel);
            this.UserPromptsTabPage.Controls.Add(this.UserPromptsListView);
            this.UserPromptsTabPage.HorizontalScrollbarBarColor = true;
            this.UserPromptsTabPage.HorizontalScrollbarHighlightOnWheel = false;
            this.UserPromptsTabPage.HorizontalScrollbarSize = 10;
            this.UserPromptsTabPage.Location = new System.Drawing.Point(4, 38);
            this.UserPromptsTabPage.Name = "UserPromptsTabPage";
            this.UserPromptsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.UserPromptsTabPage.Size = new System.Drawing.Size(948, 323);
            this.UserPromptsTabPage.TabIndex = 1;
            this.UserPromptsTabPage.Text = "Settings";
            this.UserPromptsTabPage.UseVisualStyleBackColor = true;
            this.UserPromptsTabPage.VerticalScrollbarBarColor = true;
            this.UserPromptsTabPage.VerticalScrollbarHighlightOnWheel = false;
            this.UserPromptsTabPage.VerticalScrollbarSize = 10;
            // 
            // UserPromptsLabel
            // 
            this.UserPromptsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.UserPromptsLabel.BackColor = System.Drawing.SystemColors.Window;
            this.UserPromptsLabel.CausesValidation = false;
            this.UserPromptsLabel.FontSize = MetroFramework.MetroLabelSize.Small;
            this.UserPromptsLabel.Location = new System.Drawing.Point(0, 0);
            this.UserPromptsLabel.Margin = new System.Windows.Forms.Padding(0);
            this.UserPromptsLabel.Name = "UserPromptsLabel";
            this.UserPromptsLabel.Size = new System.Drawing.Size(902, 25);
            this.UserPromptsLabel.TabIndex = 0;
            this.UserPromptsLabel.Text = "Double-click a prompt to opt in or out.";
            this.UserPromptsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.UserPromptsLabel.Visible = false;
            // 
            // UserPromptsListView
            // 
            this.UserPromptsListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.UserPromptsListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.UserPromptsListView.CausesValidation = false;
            this.UserPromptsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.UserPromptsOptInOutColumnHeader,
            this.UserPromptsPromptColumnHeader});
            this.UserPromptsListView.ContextMenuStrip = this.PromptsContextMenuStrip;
            this.UserPromptsListView.Font = new System.Drawing.Font("Segoe UI Light", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UserPromptsListView.FullRowSelect = true;
            this.UserPromptsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.UserPromptsListView.HideSelection = false;
            this.UserPromptsListView.Location = new System.Drawing.Point(0, 25);
            this.UserPromptsListView.Margin = new System.Windows.Forms.Padding(0);
            this.UserPromptsListView.MultiSelect = false;
            this.UserPromptsListView.Name = "UserPromptsListView";
            this.UserPromptsListView.ShowGroups = false;
            this.UserPromptsListView.Size = new System.Drawing.Size(945, 304);
            this.UserPromptsListView.SmallImageList = this.PromptsImageList;
            this.UserPromptsListView.TabIndex = 1;
            this.UserPromptsListView.UseCompatibleStateImageBehavior = false;
            this.UserPromptsListView.View = System.Windows.Forms.View.Details;
            this.UserPromptsListView.Visible = false;
            this.UserPromptsListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.UserPromptsListViewMouseDoubleClick);
            // 
            // UserPromptsOptInOutColumnHeader
            // 
            this.UserPromptsOptInOutColumnHeader.Text = "Opted In / Out";
            this.UserPromptsOptInOutColumnHeader.Width = 140;
            // 
            // UserPromptsPromptColumnHeader
            // 
            this.UserPromptsPromptColumnHeader.Text = "Prompt";
            this.UserPromptsPromptColumnHeader.Width = 780;
            // 
            // UserPromptsBackgroundWorker
            // 
            this.UserPromptsBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.UserPromptsBackgroundWorkerDoWork);
            this.UserPromptsBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.UserPromptsBackgroundWorkerRunWorkerCompleted);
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
            this.DescriptionLabel.Text = "This screen shows how you have managed promps so far today.";
            this.DescriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PromptsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            this.CausesValidation = false;
            this.ClientSize = new System.Drawing.Size(1000, 464);
            this.Controls.Add(this.DescriptionLabel);
            this.Controls.Add(this.PromptsTabControl);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.WindowText;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1000, 464);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(850, 445);
            this.Name = "PromptsForm";
            this.Resizable = false;
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.AeroShadow;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "LanraTec Prompts";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PromptsFormClosing);
            this.Load += new System.EventHandler(this.PromptsFormLoad);
            this.Shown += new System.EventHandler(this.PromptsFormShown);
            this.PromptsContextMenuStrip.ResumeLayout(false);
            this.PromptsTabControl.ResumeLayout(false);
            this.PromptsHistoryTabPage.ResumeLayout(false);
            this.UserPromptsTabPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
