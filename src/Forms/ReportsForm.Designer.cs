namespace LanraTec.Desktop.Forms
{
    partial class ReportsForm
    {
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportsForm));
            this.ReportsLargeImageList = new System.Windows.Forms.ImageList(this.components);
            this.ReportsSmallImageList = new System.Windows.Forms.ImageList(this.components);
            this.ReportSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.ReportsBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.GetReportBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.ReportsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.DetailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LargeIconsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SmallIconsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Separator1ToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.GroupByReportTypeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Separator2ToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.RefreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Separator3ToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.CloseReportsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ReportsListView = new System.Windows.Forms.ListView();
            this.TitleColumnHeader = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.DescriptionColumnHeader = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.UserReportsBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.InfoLabel = new MetroFramework.Controls.MetroLabel();
            this.StatusLabel = new MetroFramework.Controls.MetroLabel();
            this.ReportDescription = new MetroFramework.Controls.MetroLabel();
            this.KeywordsPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.KeywordFilterLabel = new MetroFramework.Controls.MetroLabel();
            this.ClearKeywordFilterButton = new MetroFramework.Controls.MetroButton();
            this.ReportsContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // ReportsLargeImageList
            // 
            this.ReportsLargeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ReportsLargeImageList.ImageStream")));
            this.ReportsLargeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.ReportsLargeImageList.Images.SetKeyName(0, "Report");
            // 
            // ReportsSmallImageList
            // 
            this.ReportsSmallImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ReportsSmallImageList.ImageStream")));
            this.ReportsSmallImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.ReportsSmallImageList.Images.SetKeyName(0, "Report");
            this.ReportsSmallImageList.Images.SetKeyName(1, "OptedIn");
            this.ReportsSmallImageList.Images.SetKeyName(2, "OptedOut");
            this.ReportsSmallImageList.Images.SetKeyName(3, "Unknown");
            // 
            // ReportSaveFileDialog
            // 
            this.ReportSaveFileDialog.DefaultExt = "html";
            // 
            // ReportsBackgroundWorker
            // 
            this.ReportsBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ReportsBackgroundWorkerDoWork);
            this.ReportsBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.ReportsBackgroundWorkerRunWorkerCompleted);
            // 
            // GetReportBackgroundWorker
            // 
            this.GetReportBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.GetReportBackgroundWorkerDoWork);
            this.GetReportBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.GetReportBackgroundWorkerRunWorkerCompleted);
            // 
            // ReportsContextMenuStrip
            // 
            this.ReportsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DetailsToolStripMenuItem,
            this.ListToolStripMenuItem,
            this.LargeIconsToolStripMenuItem,
            this.SmallIconsToolStripMenuItem,
            this.TilesToolStripMenuItem,
            this.Separator1ToolStripMenuItem,
            this.GroupByReportTypeToolStripMenuItem,
            this.Separator2ToolStripMenuItem,
            this.RefreshToolStripMenuItem,
            this.Separator3ToolStripMenuItem,
            this.CloseReportsToolStripMenuItem});
            this.ReportsContextMenuStrip.Name = "ReportsContextMenuStrip";
            this.ReportsContextMenuStrip.ShowItemToolTips = false;
            this.ReportsContextMenuStrip.Size = new System.Drawing.Size(189, 198);
            // 
            // DetailsToolStripMenuItem
            // 
            this.DetailsToolStripMenuItem.Name = "DetailsToolStripMenuItem";
            this.DetailsToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.DetailsToolStripMenuItem.Text = "Details";
            this.DetailsToolStripMenuItem.Click += new System.EventHandler(this.DetailsToolStripMenuItemClick);
            // 
            // ListToolStripMenuItem
            // 
            this.ListToolStripMenuItem.Name = "ListToolStripMenuItem";
            this.ListToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.ListToolStripMenuItem.Text = "List";
            this.ListToolStripMenuItem.Click += new System.EventHandler(this.ListToolStripMenuItemClick);
            // 
            // LargeIconsToolStripMenuItem
            // 
            this.LargeIconsToolStripMenuItem.Name = "LargeIconsToolStripMenuItem";
            this.LargeIconsToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.LargeIconsToolStripMenuItem.Text = "Large Icons";
            this.LargeIconsToolStripMenuItem.Click += new System.EventHandler(this.LargeIconsToolStripMenuItemClick);
            // 
            // SmallIconsToolStripMenuItem
            // 
            this.SmallIconsToolStripMenuItem.Name = "SmallIconsToolStripMenuItem";
            this.SmallIconsToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.SmallIconsToolStripMenuItem.Text = "Small Icons";
            this.SmallIconsToolStripMenuItem.Click += new System.EventHandler(this.SmallIconsToolStripMenuItemClick);
            // 
            // TilesToolStripMenuItem
            // 
            this.TilesToolStripMenuItem.Name = "TilesToolStripMenuItem";
            this.TilesToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.TilesToolStripMenuItem.Text = "Tiles";
            this.TilesToolStripMenuItem.Click += new System.EventHandler(this.TilesToolStripMenuItemClick);
            // 
            // Separator1ToolStripMenuItem
            // 
            this.Separator1ToolStripMenuItem.Name = "Separator1ToolStripMenuItem";
            this.Separator1ToolStripMenuItem.Size = new System.Drawing.Size(185, 6);
            this.Separator1ToolStripMenuItem.Visible = false;
            // 
            // GroupByReportTypeToolStripMenuItem
            // 
            this.GroupByReportTypeToolStripMenuItem.Checked = true;
            this.GroupByReportTypeToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.GroupByReportTypeToolStripMenuItem.Name = "GroupByReportTypeToolStripMenuItem";
            this.GroupByReportTypeToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.GroupByReportTypeToolStripMenuItem.Text = "Group by Report Type";
            this.GroupByReportTypeToolStripMenuItem.Visible = false;
            this.GroupByReportTypeToolStripMenuItem.Click += new System.EventHandler(this.GroupByReportTypeToolStripMenuItemClick);
            // 
            // Separator2ToolStripMenuItem
            // 
            this.Separator2ToolStripMenuItem.Name = "Separator2ToolStripMenuItem";
            this.Separator2ToolStripMenuItem.Size = new System.Drawing.Size(185, 6);
            this.Separator2ToolStripMenuItem.Visible = false;
            // 
            // RefreshToolStripMenuItem
            // 
            this.RefreshToolStripMenuItem.Image = global::LanraTec.Desktop.Properties.Resources.refresh_small;
            this.RefreshToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.RefreshToolStripMenuItem.Name = "RefreshToolStripMenuItem";
            this.RefreshToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.RefreshToolStripMenuItem.Text = "Refresh";
            this.RefreshToolStripMenuItem.Visible = false;
            this.RefreshToolStripMenuItem.Click += new System.EventHandler(this.RefreshToolStripMenuItemClick);
            // 
            // Separator3ToolStripMenuItem
            // 
            this.Separator3ToolStripMenuItem.Name = "Separator3ToolStripMenuItem";
            this.Separator3ToolStripMenuItem.Size = new System.Drawing.Size(185, 6);
            // 
            // CloseReportsToolStripMenuItem
            // 
            this.CloseReportsToolStripMenuItem.Image = global::LanraTec.Desktop.Properties.Resources.close_small;
            this.CloseReportsToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.CloseReportsToolStripMenuItem.Name = "CloseReportsToolStripMenuItem";
            this.CloseReportsToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.CloseReportsToolStripMenuItem.Text = "Close Reports";
            this.CloseReportsToolStripMenuItem.Click += new System.EventHandler(this.CloseReportsToolStripMenuItemClick);
            // 
            // ReportsListView
            // 
            this.ReportsListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ReportsListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ReportsListView.CausesValidation = false;
            this.ReportsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.TitleColumnHeader,
            this.DescriptionColumnHeader});
            this.ReportsListView.ContextMenuStrip = this.ReportsContextMenuStrip;
            this.ReportsListView.Font = new System.Drawing.Font("Segoe UI Light", 9F);
            this.ReportsListView.FullRowSelect = true;
            this.ReportsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.ReportsListView.HideSelection = false;
            this.ReportsListView.LargeImageList = this.ReportsLargeImageList;
            this.ReportsListView.Location = new System.Drawing.Point(9, 119);
            this.ReportsListView.Margin = new System.Windows.Forms.Padding(0);
            this.ReportsListView.MultiSelect = false;
            this.ReportsListView.Name = "ReportsListView";
            this.ReportsListView.Size = new System.Drawing.Size(797, 403);
            this.ReportsListView.SmallImageList = this.ReportsSmallImageList;
            this.ReportsListView.TabIndex = 0;
            this.ReportsListView.TileSize = new System.Drawing.Size(228, 42);
            this.ReportsListView.UseCompatibleStateImageBehavior = false;
            this.ReportsListView.View = System.Windows.Forms.View.Tile;
            this.ReportsListView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.ReportsListViewItemSelectionChanged);
            this.ReportsListView.SelectedIndexChanged += new System.EventHandler(this.ReportsListViewSelectedIndexChanged);
            this.ReportsListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ReportsListViewMouseDoubleClick);
            this.ReportsListView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ReportsListViewMouseMove);
            // 
            // TitleColumnHeader
            // 
            this.TitleColumnHeader.Text = "Report";
            this.TitleColumnHeader.Width = 700;
            // 
            // DescriptionColumnHeader
            // 
            this.DescriptionColumnHeader.Text = "Description";
            this.DescriptionColumnHeader.Width = 300;
            // 
            // InfoLabel
            // 
            this.InfoLabel.BackColor = System.Drawing.SystemColors.Window;
            this.InfoLabel.CausesValidation = false;
            this.InfoLabel.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.InfoLabel.Location = new System.Drawing.Point(25, 53);
            this.InfoLabel.Margin = new System.Windows.Forms.Padding(0);
            this.InfoLabel.Name = "InfoLabel";
            this.InfoLabel.Size = new System.Drawing.Size(724, 27);
            this.InfoLabel.TabIndex = 5;
            this.InfoLabel.Text = "GPs - Important clinical information about your patients are in most of these rep" +
    "orts.";
            this.InfoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // StatusLabel
            // 
            this.StatusLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.StatusLabel.CausesValidation = false;
            this.StatusLabel.FontSize = MetroFramework.MetroLabelSize.Small;
            this.StatusLabel.Location = new System.Drawing.Point(25, 87);
            this.StatusLabel.Margin = new System.Windows.Forms.Padding(0);
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Size = new System.Drawing.Size(770, 66);
            this.StatusLabel.TabIndex = 9;
            this.StatusLabel.Text = "Double-click any report to view it.";
            this.StatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ReportDescription
            // 
            this.ReportDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ReportDescription.BackColor = System.Drawing.SystemColors.Window;
            this.ReportDescription.CausesValidation = false;
            this.ReportDescription.FontSize = MetroFramework.MetroLabelSize.Small;
            this.ReportDescription.Location = new System.Drawing.Point(9, 80);
            this.ReportDescription.Margin = new System.Windows.Forms.Padding(0);
            this.ReportDescription.Name = "ReportDescription";
            this.ReportDescription.Size = new System.Drawing.Size(794, 99);
            this.ReportDescription.Style = MetroFramework.MetroColorStyle.Blue;
            this.ReportDescription.TabIndex = 10;
            this.ReportDescription.WrapToLine = true;
            // 
            // KeywordsPanel
            // 
            this.KeywordsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.KeywordsPanel.AutoScroll = true;
            this.KeywordsPanel.BackColor = System.Drawing.SystemColors.Window;
            this.KeywordsPanel.CausesValidation = false;
            this.KeywordsPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.KeywordsPanel.Location = new System.Drawing.Point(811, 119);
            this.KeywordsPanel.Margin = new System.Windows.Forms.Padding(0);
            this.KeywordsPanel.Name = "KeywordsPanel";
            this.KeywordsPanel.Size = new System.Drawing.Size(176, 403);
            this.KeywordsPanel.TabIndex = 11;
            this.KeywordsPanel.WrapContents = false;
            // 
            // KeywordFilterLabel
            // 
            this.KeywordFilterLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.KeywordFilterLabel.BackColor = System.Drawing.SystemColors.Window;
            this.KeywordFilterLabel.CausesValidation = false;
            this.KeywordFilterLabel.FontSize = MetroFramework.MetroLabelSize.Small;
            this.KeywordFilterLabel.Location = new System.Drawing.Point(811, 91);
            this.KeywordFilterLabel.Margin = new System.Windows.Forms.Padding(0);
            this.KeywordFilterLabel.Name = "KeywordFilterLabel";
            this.KeywordFilterLabel.Size = new System.Drawing.Size(125, 22);
            this.KeywordFilterLabel.TabIndex = 12;
            this.KeywordFilterLabel.Text = "Keyword filter:";
            this.KeywordFilterLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ClearKeywordFilterButton
            // 
            this.ClearKeywordFilterButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ClearKeywordFilterButton.BackColor = System.Drawing.SystemColors.Window;
            this.ClearKeywordFilterButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ClearKeywordFilterButton.FontWeight = MetroFramework.MetroButtonWeight.Regular;
            this.ClearKeywordFilterButton.Location = new System.Drawing.Point(939, 91);
            this.ClearKeywordFilterButton.Name = "ClearKeywordFilterButton";
            this.ClearKeywordFilterButton.Size = new System.Drawing.Size(48, 23);
            this.ClearKeywordFilterButton.TabIndex = 13;
            this.ClearKeywordFilterButton.Text = "&Clear";
            this.ClearKeywordFilterButton.UseCustomBackColor = true;
            this.ClearKeywordFilterButton.UseSelectable = true;
            this.ClearKeywordFilterButton.Click += new System.EventHandler(this.ClearKeywordFilterClick);
            // 
            // ReportsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackImage = global::LanraTec.Desktop.Properties.Resources.logo;
            this.BackLocation = MetroFramework.Forms.BackLocation.TopRight;
            this.CausesValidation = false;
            this.ClientSize = new System.Drawing.Size(1000, 530);
            this.Controls.Add(this.ReportsListView);
            this.Controls.Add(this.ClearKeywordFilterButton);
            this.Controls.Add(this.KeywordFilterLabel);
            this.Controls.Add(this.KeywordsPanel);
            this.Controls.Add(this.ReportDescription);
            this.Controls.Add(this.InfoLabel);
            this.Controls.Add(this.StatusLabel);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.WindowText;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1000, 600);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(700, 464);
            this.Name = "ReportsForm";
            this.Resizable = false;
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.AeroShadow;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "LanraTec Reports";
            this.Load += new System.EventHandler(this.ReportsFormLoad);
            this.Shown += new System.EventHandler(this.ReportsFormShown);
            this.ReportsContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.ImageList ReportsSmallImageList;
        private System.Windows.Forms.ImageList ReportsLargeImageList;
        private System.Windows.Forms.SaveFileDialog ReportSaveFileDialog;
        private System.ComponentModel.BackgroundWorker ReportsBackgroundWorker;
        private System.ComponentModel.BackgroundWorker GetReportBackgroundWorker;
        private System.Windows.Forms.ContextMenuStrip ReportsContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem DetailsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ListToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem LargeIconsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SmallIconsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem TilesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator Separator1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RefreshToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem GroupByReportTypeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator Separator2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator Separator3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CloseReportsToolStripMenuItem;
        private System.Windows.Forms.ListView ReportsListView;
        private System.Windows.Forms.ColumnHeader TitleColumnHeader;
        private System.Windows.Forms.ColumnHeader DescriptionColumnHeader;
        private System.ComponentModel.BackgroundWorker UserReportsBackgroundWorker;
        private MetroFramework.Controls.MetroLabel InfoLabel;
        private MetroFramework.Controls.MetroLabel StatusLabel;
        private MetroFramework.Controls.MetroLabel ReportDescription;
        private System.Windows.Forms.FlowLayoutPanel KeywordsPanel;
        private MetroFramework.Controls.MetroLabel KeywordFilterLabel;
        private MetroFramework.Controls.MetroButton ClearKeywordFilterButton;
    }
}
