namespace LanraTec.Desktop.Forms
{
    partial class SidebarForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SidebarForm));
            this.ToolbarFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.LanraTecTile = new MetroFramework.Controls.MetroTile();
            this.ReportsTile = new MetroFramework.Controls.MetroTile();
            this.PromptsTile = new MetroFramework.Controls.MetroTile();
            this.AlertsTile = new MetroFramework.Controls.MetroTile();
            this.PatientOptOutMetroTile = new MetroFramework.Controls.MetroTile();
            this.TemplatesTile = new MetroFramework.Controls.MetroTile();
            this.SettingsTile = new MetroFramework.Controls.MetroTile();
            this.NotifyIconContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ShowHideSidebarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ReportsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PromptsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AlertsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PatientOptOutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TemplatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PerformanceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Separator1ToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.SettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.VerifySettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Separator2ToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.MyProfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Separator3ToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.HelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.WebsitesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LanraTecWebsiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.QualeVoWebsiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EndUserLicenseAgreementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Separator4ToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.CheckForUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Separator5ToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.ExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SidebarNotifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.PrescriptionsTimer = new System.Windows.Forms.Timer(this.components);
            this.PrescriptionsBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.SidebarToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.ShowHideTimer = new System.Windows.Forms.Timer(this.components);
            this.AutoHideTimer = new System.Windows.Forms.Timer(this.components);
            this.CheckPracticeStatusTimer = new System.Windows.Forms.Timer(this.components);
            this.CheckForUpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.ConsultationsBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.ConsultationsTimer = new System.Windows.Forms.Timer(this.components);
            this.ToolbarFlowLayoutPanel.SuspendLayout();
            this.NotifyIconContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolbarFlowLayoutPanel
            // 
            this.ToolbarFlowLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.ToolbarFlowLayoutPanel.CausesValidation = false;
            this.ToolbarFlowLayoutPanel.Controls.Add(this.LanraTecTile);
            this.ToolbarFlowLayoutPanel.Controls.Add(this.ReportsTile);
            this.ToolbarFlowLayoutPanel.Controls.Add(this.PromptsTile);
            this.ToolbarFlowLayoutPanel.Controls.Add(this.AlertsTile);
            this.ToolbarFlowLayoutPanel.Controls.Add(this.PatientOptOutMetroTile);
            this.ToolbarFlowLayoutPanel.Controls.Add(this.TemplatesTile);
            this.ToolbarFlowLayoutPanel.Controls.Add(this.SettingsTile);
            this.ToolbarFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ToolbarFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ToolbarFlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.ToolbarFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.ToolbarFlowLayoutPanel.Name = "ToolbarFlowLayoutPanel";
            this.ToolbarFlowLayoutPanel.Size = new System.Drawing.Size(64, 64);
            this.ToolbarFlowLayoutPanel.TabIndex = 2;
            // 
            // LanraTecTile
            // 
            this.LanraTecTile.ActiveControl = null;
            this.LanraTecTile.BackColor = System.Drawing.Color.Transparent;
            this.LanraTecTile.CausesValidation = false;
            this.LanraTecTile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LanraTecTile.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.LanraTecTile.Location = new System.Drawing.Point(0, 0);
            this.LanraTecTile.Margin = new System.Windows.Forms.Padding(0);
            this.LanraTecTile.Name = "LanraTecTile";
            this.LanraTecTile.PaintTileCount = false;
            this.LanraTecTile.Size = new System.Drawing.Size(64, 64);
            this.LanraTecTile.TabIndex = 0;
            this.LanraTecTile.TabStop = false;
            this.LanraTecTile.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.LanraTecTile.TileImage = global::LanraTec.Desktop.Properties.Resources.logo;
            this.LanraTecTile.TileImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LanraTecTile.TileTextFontWeight = MetroFramework.MetroTileTextWeight.Regular;
            this.SidebarToolTip.SetToolTip(this.LanraTecTile, "LanraTec Desktop");
            this.LanraTecTile.UseCustomBackColor = true;
            this.LanraTecTile.UseCustomForeColor = true;
            this.LanraTecTile.UseSelectable = true;
            this.LanraTecTile.UseTileImage = true;
            this.LanraTecTile.Click += new System.EventHandler(this.LanraTecTileClick);
            this.LanraTecTile.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LanraTecTileMouseDown);
            this.LanraTecTile.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LanraTecTileMouseMove);
            this.LanraTecTile.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LanraTecTileMouseUp);
            // 
            // ReportsTile
            // 
            this.ReportsTile.ActiveControl = null;
            this.ReportsTile.BackColor = System.Drawing.Color.Transparent;
            this.ReportsTile.CausesValidation = false;
            this.ReportsTile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ReportsTile.Location = new System.Drawing.Point(64, 0);
            this.ReportsTile.Margin = new System.Windows.Forms.Padding(0);
            this.ReportsTile.Name = "ReportsTile";
            this.ReportsTile.PaintTileCount = false;
            this.ReportsTile.Size = new System.Drawing.Size(64, 80);
            this.ReportsTile.TabIndex = 1;
            this.ReportsTile.TabStop = false;
            this.ReportsTile.Text = "&Reports";
            this.ReportsTile.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ReportsTile.TileImage = global::LanraTec.Desktop.Properties.Resources.report;
            this.ReportsTile.TileImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ReportsTile.TileTextFontSize = MetroFramework.MetroTileTextSize.Small;
            this.ReportsTile.TileTextFontWeight = MetroFramework.MetroTileTextWeight.Regular;
            this.SidebarToolTip.SetToolTip(this.ReportsTile, "Show Reports Screen");
            this.ReportsTile.UseCustomBackColor = true;
            this.ReportsTile.UseCustomForeColor = true;
            this.ReportsTile.UseSelectable = true;
            this.ReportsTile.UseTileImage = true;
            this.ReportsTile.Click += new System.EventHandler(this.ReportsTileClick);
            this.ReportsTile.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DisplayContextMenu);
            // 
            // PromptsTile
            // 
            this.PromptsTile.ActiveControl = null;
            this.PromptsTile.BackColor = System.Drawing.Color.Transparent;
            this.PromptsTile.CausesValidation = false;
            this.PromptsTile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PromptsTile.Location = new System.Drawing.Point(128, 0);
            this.PromptsTile.Margin = new System.Windows.Forms.Padding(0);
            this.PromptsTile.Name = "PromptsTile";
            this.PromptsTile.PaintTileCount = false;
            this.PromptsTile.Size = new System.Drawing.Size(64, 80);
            this.PromptsTile.TabIndex = 2;
            this.PromptsTile.TabStop = false;
            this.PromptsTile.Text = "&Prompts";
            this.PromptsTile.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.PromptsTile.TileImage = global::LanraTec.Desktop.Properties.Resources.prompt;
            this.PromptsTile.TileImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.PromptsTile.TileTextFontSize = MetroFramework.MetroTileTextSize.Small;
            this.PromptsTile.TileTextFontWeight = MetroFramework.MetroTileTextWeight.Regular;
            this.SidebarToolTip.SetToolTip(this.PromptsTile, "Show Prompts History");
            this.PromptsTile.UseCustomBackColor = true;
            this.PromptsTile.UseCustomForeColor = true;
            this.PromptsTile.UseSelectable = true;
            this.PromptsTile.UseTileImage = true;
            this.PromptsTile.Visible = false;
            this.PromptsTile.Click += new System.EventHandler(this.PromptsTileClick);
            this.PromptsTile.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DisplayContextMenu);
            // 
            // AlertsTile
            // 
            this.AlertsTile.ActiveControl = null;
            this.AlertsTile.BackColor = System.Drawing.Color.Transparent;
            this.AlertsTile.CausesValidation = false;
            this.AlertsTile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.AlertsTile.Location = new System.Drawing.Point(192, 0);
            this.AlertsTile.Margin = new System.Windows.Forms.Padding(0);
            this.AlertsTile.Name = "AlertsTile";
            this.AlertsTile.PaintTileCount = false;
            this.AlertsTile.Size = new System.Drawing.Size(64, 80);
            this.AlertsTile.TabIndex = 3;
            this.AlertsTile.TabStop = false;
            this.AlertsTile.Text = "&Alerts";
            this.AlertsTile.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.AlertsTile.TileImage = global::LanraTec.Desktop.Properties.Resources.alert;
            this.AlertsTile.TileImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.AlertsTile.TileTextFontSize = MetroFramework.MetroTileTextSize.Small;
            this.AlertsTile.TileTextFontWeight = MetroFramework.MetroTileTextWeight.Regular;
            this.SidebarToolTip.SetToolTip(this.AlertsTile, "Show Alerts History");
            this.AlertsTile.UseCustomBackColor = true;
            this.AlertsTile.UseCustomForeColor = true;
            this.AlertsTile.UseSelectable = true;
            this.AlertsTile.UseTileImage = true;
            this.AlertsTile.Click += new System.EventHandler(this.AlertsTileClick);
            this.AlertsTile.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DisplayContextMenu);
            // 
            // PatientOptOutMetroTile
            // 
            this.PatientOptOutMetroTile.ActiveControl = null;
            this.PatientOptOutMetroTile.BackColor = System.Drawing.Color.Transparent;
            this.PatientOptOutMetroTile.CausesValidation = false;
            this.PatientOptOutMetroTile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PatientOptOutMetroTile.Location = new System.Drawing.Point(256, 0);
            this.PatientOptOutMetroTile.Margin = new System.Windows.Forms.Padding(0);
            this.PatientOptOutMetroTile.Name = "PatientOptOutMetroTile";
            this.PatientOptOutMetroTile.PaintTileCount = false;
            this.PatientOptOutMetroTile.Size = new System.Drawing.Size(64, 80);
            this.PatientOptOutMetroTile.TabIndex = 4;
            this.PatientOptOutMetroTile.TabStop = false;
            this.PatientOptOutMetroTile.Text = "&Patients";
            this.PatientOptOutMetroTile.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.PatientOptOutMetroTile.TileImage = global::LanraTec.Desktop.Properties.Resources.option;
            this.PatientOptOutMetroTile.TileImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.PatientOptOutMetroTile.TileTextFontSize = MetroFramework.MetroTileTextSize.Small;
            this.PatientOptOutMetroTile.TileTextFontWeight = MetroFramework.MetroTileTextWeight.Regular;
            this.SidebarToolTip.SetToolTip(this.PatientOptOutMetroTile, "Patient Opt In / Out");
            this.PatientOptOutMetroTile.UseCustomBackColor = true;
            this.PatientOptOutMetroTile.UseCustomForeColor = true;
            this.PatientOptOutMetroTile.UseSelectable = true;
            this.PatientOptOutMetroTile.UseTileImage = true;
            this.PatientOptOutMetroTile.Click += new System.EventHandler(this.PatientOptOutTileClick);
            this.PatientOptOutMetroTile.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DisplayContextMenu);
            // 
            // TemplatesTile
            // 
            this.TemplatesTile.ActiveControl = null;
            this.TemplatesTile.BackColor = System.Drawing.Color.Transparent;
            this.TemplatesTile.CausesValidation = false;
            this.TemplatesTile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.TemplatesTile.Location = new System.Drawing.Point(320, 0);
            this.TemplatesTile.Margin = new System.Windows.Forms.Padding(0);
            this.TemplatesTile.Name = "TemplatesTile";
            this.TemplatesTile.PaintTileCount = false;
            this.TemplatesTile.Size = new System.Drawing.Size(64, 80);
            this.TemplatesTile.TabIndex = 5;
            this.TemplatesTile.TabStop = false;
            this.TemplatesTile.Text = "&CQI";
            this.TemplatesTile.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.TemplatesTile.TileImage = global::LanraTec.Desktop.Properties.Resources.eula;
            this.TemplatesTile.TileImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.TemplatesTile.TileTextFontSize = MetroFramework.MetroTileTextSize.Small;
            this.TemplatesTile.TileTextFontWeight = MetroFramework.MetroTileTextWeight.Regular;
            this.SidebarToolTip.SetToolTip(this.TemplatesTile, "Show CQI Screen");
            this.TemplatesTile.UseCustomBackColor = true;
            this.TemplatesTile.UseCustomForeColor = true;
            this.TemplatesTile.UseSelectable = true;
            this.TemplatesTile.UseTileImage = true;
            this.TemplatesTile.Click += new System.EventHandler(this.TemplatesTileClick);
            this.TemplatesTile.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DisplayContextMenu);
            // 
            // SettingsTile
            // 
            this.SettingsTile.ActiveControl = null;
            this.SettingsTile.BackColor = System.Drawing.Color.Transparent;
            this.SettingsTile.CausesValidation = false;
            this.SettingsTile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SettingsTile.Location = new System.Drawing.Point(384, 0);
            this.SettingsTile.Margin = new System.Windows.Forms.Padding(0);
            this.SettingsTile.Name = "SettingsTile";
            this.SettingsTile.PaintTileCount = false;
            this.SettingsTile.Size = new System.Drawing.Size(64, 80);
            this.SettingsTile.TabIndex = 6;
            this.SettingsTile.TabStop = false;
            this.SettingsTile.Text = "&Settings";
            this.SettingsTile.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.SettingsTile.TileImage = global::LanraTec.Desktop.Properties.Resources.setup;
            this.SettingsTile.TileImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.SettingsTile.TileTextFontSize = MetroFramework.MetroTileTextSize.Small;
            this.SettingsTile.TileTextFontWeight = MetroFramework.MetroTileTextWeight.Regular;
            this.SidebarToolTip.SetToolTip(this.SettingsTile, "Show Settings");
            this.SettingsTile.UseCustomBackColor = true;
            this.SettingsTile.UseCustomForeColor = true;
            this.SettingsTile.UseSelectable = true;
            this.SettingsTile.UseTileImage = true;
            this.SettingsTile.Click += new System.EventHandler(this.SettingsTileClick);
            this.SettingsTile.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DisplayContextMenu);
            // 
            // NotifyIconContextMenuStrip
            // 
            this.NotifyIconContextMenuStrip.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NotifyIconContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ShowHideSidebarToolStripMenuItem,
            this.ReportsToolStripMenuItem,
            this.PromptsToolStripMenuItem,
            this.AlertsToolStripMenuItem,
            this.PatientOptOutToolStripMenuItem,
            this.TemplatesToolStripMenuItem,
            this.PerformanceToolStripMenuItem,
            this.Separator1ToolStripMenuItem,
            this.SettingsToolStripMenuItem,
            this.VerifySettingsToolStripMenuItem,
            this.Separator2ToolStripMenuItem,
            this.MyProfileToolStripMenuItem,
            this.Separator3ToolStripMenuItem,
            this.HelpToolStripMenuItem,
            this.WebsitesToolStripMenuItem,
            this.Separator4ToolStripMenuItem,
            this.CheckForUpdateToolStripMenuItem,
            this.AboutToolStripMenuItem,
            this.Separator5ToolStripMenuItem,
            this.ExitToolStripMenuItem});
            this.NotifyIconContextMenuStrip.Name = "NotifyIconContextMenuStrip";
            this.NotifyIconContextMenuStrip.Size = new System.Drawing.Size(258, 364);
            this.NotifyIconContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.NotifyIconContextMenuStripOpening);
            // 
            // ShowHideSidebarToolStripMenuItem
            // 
            this.ShowHideSidebarToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("ShowHideSidebarToolStripMenuItem.Image")));
            this.ShowHideSidebarToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ShowHideSidebarToolStripMenuItem.Name = "ShowHideSidebarToolStripMenuItem";
            this.ShowHideSidebarToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.ShowHideSidebarToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.ShowHideSidebarToolStripMenuItem.Text = "Show LanraTec";
            this.ShowHideSidebarToolStripMenuItem.Click += new System.EventHandler(this.ShowHideSidebarToolStripMenuItemClick);
            // 
            // ReportsToolStripMenuItem
            // 
            this.ReportsToolStripMenuItem.Image = global::LanraTec.Desktop.Properties.Resources.report_small;
            this.ReportsToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ReportsToolStripMenuItem.Name = "ReportsToolStripMenuItem";
            this.ReportsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.ReportsToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.ReportsToolStripMenuItem.Text = "Reports";
            this.ReportsToolStripMenuItem.Click += new System.EventHandler(this.ReportsToolStripMenuItemClick);
            // 
            // PromptsToolStripMenuItem
            // 
            this.PromptsToolStripMenuItem.Image = global::LanraTec.Desktop.Properties.Resources.prompt_small;
            this.PromptsToolStripMenuItem.Name = "PromptsToolStripMenuItem";
            this.PromptsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.PromptsToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.PromptsToolStripMenuItem.Text = "Prompts";
            this.PromptsToolStripMenuItem.Visible = false;
            this.PromptsToolStripMenuItem.Click += new System.EventHandler(this.PromptsToolStripMenuItemClick);
            // 
            // AlertsToolStripMenuItem
            // 
            this.AlertsToolStripMenuItem.Image = global::LanraTec.Desktop.Properties.Resources.alert_small;
            this.AlertsToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.AlertsToolStripMenuItem.Name = "AlertsToolStripMenuItem";
            this.AlertsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.AlertsToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.AlertsToolStripMenuItem.Text = "Alerts";
            this.AlertsToolStripMenuItem.Click += new System.EventHandler(this.AlertsToolStripMenuItemClick);
            // 
            // PatientOptOutToolStripMenuItem
            // 
            this.PatientOptOutToolStripMenuItem.Image = global::LanraTec.Desktop.Properties.Resources.option_small;
            this.PatientOptOutToolStripMenuItem.Name = "PatientOptOutToolStripMenuItem";
            this.PatientOptOutToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.PatientOptOutToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.PatientOptOutToolStripMenuItem.Text = "Patient Opt In / Out";
            this.PatientOptOutToolStripMenuItem.Click += new System.EventHandler(this.PatientOptOutToolStripMenuItemClick);
            // 
            // TemplatesToolStripMenuItem
            // 
            this.TemplatesToolStripMenuItem.Image = global::LanraTec.Desktop.Properties.Resources.eula_small;
            this.TemplatesToolStripMenuItem.Name = "TemplatesToolStripMenuItem";
            this.TemplatesToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.TemplatesToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.TemplatesToolStripMenuItem.Text = "CQI Templates";
            this.TemplatesToolStripMenuItem.Click += new System.EventHandler(this.TemplatesToolStripMenuItemClick);
            // 
            // PerformanceToolStripMenuItem
            // 
            this.PerformanceToolStripMenuItem.Image = global::LanraTec.Desktop.Properties.Resources.performance_small;
            this.PerformanceToolStripMenuItem.Name = "PerformanceToolStripMenuItem";
            this.PerformanceToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.PerformanceToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.PerformanceToolStripMenuItem.Text = "LanraTec Performance";
            this.PerformanceToolStripMenuItem.Click += new System.EventHandler(this.PerformanceToolStripMenuItemClick);
            // 
            // Separator1ToolStripMenuItem
            // 
            this.Separator1ToolStripMenuItem.Name = "Separator1ToolStripMenuItem";
            this.Separator1ToolStripMenuItem.Size = new System.Drawing.Size(254, 6);
            // 
            // SettingsToolStripMenuItem
            // 
            this.SettingsToolStripMenuItem.Image = global::LanraTec.Desktop.Properties.Resources.setup_small;
            this.SettingsToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.SettingsToolStripMenuItem.Name = "SettingsToolStripMenuItem";
            this.SettingsToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.SettingsToolStripMenuItem.Text = "Settings";
            this.SettingsToolStripMenuItem.Click += new System.EventHandler(this.SettingsToolStripMenuItemClick);
            // 
            // VerifySettingsToolStripMenuItem
            // 
            this.VerifySettingsToolStripMenuItem.Image = global::LanraTec.Desktop.Properties.Resources.ok_small;
            this.VerifySettingsToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.VerifySettingsToolStripMenuItem.Name = "VerifySettingsToolStripMenuItem";
            this.VerifySettingsToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.VerifySettingsToolStripMenuItem.Text = "Verify Settings";
            this.VerifySettingsToolStripMenuItem.Click += new System.EventHandler(this.VerifySettingsToolStripMenuItemClick);
            // 
            // Separator2ToolStripMenuItem
            // 
            this.Separator2ToolStripMenuItem.Name = "Separator2ToolStripMenuItem";
            this.Separator2ToolStripMenuItem.Size = new System.Drawing.Size(254, 6);
            // 
            // MyProfileToolStripMenuItem
            // 
            this.MyProfileToolStripMenuItem.Image = global::LanraTec.Desktop.Properties.Resources.user_small;
            this.MyProfileToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.MyProfileToolStripMenuItem.Name = "MyProfileToolStripMenuItem";
            this.MyProfileToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.MyProfileToolStripMenuItem.Text = "My Profile";
            this.MyProfileToolStripMenuItem.Visible = false;
            this.MyProfileToolStripMenuItem.Click += new System.EventHandler(this.UserProfileToolStripMenuItemClick);
            // 
            // Separator3ToolStripMenuItem
            // 
            this.Separator3ToolStripMenuItem.Name = "Separator3ToolStripMenuItem";
            this.Separator3ToolStripMenuItem.Size = new System.Drawing.Size(254, 6);
            this.Separator3ToolStripMenuItem.Visible = false;
            // 
            // HelpToolStripMenuItem
            // 
            this.HelpToolStripMenuItem.Image = global::LanraTec.Desktop.Properties.Resources.help_small;
            this.HelpToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.HelpToolStripMenuItem.Name = "HelpToolStripMenuItem";
            this.HelpToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.HelpToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.HelpToolStripMenuItem.Text = "Help";
            this.HelpToolStripMenuItem.Click += new System.EventHandler(this.HelpToolStripMenuItemClick);
            // 
            // WebsitesToolStripMenuItem
            // 
            this.WebsitesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.LanraTecWebsiteToolStripMenuItem,
            this.QualeVoWebsiteToolStripMenuItem,
            this.EndUserLicenseAgreementToolStripMenuItem});
            this.WebsitesToolStripMenuItem.Image = global::LanraTec.Desktop.Properties.Resources.hand_small;
            this.WebsitesToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.WebsitesToolStripMenuItem.Name = "WebsitesToolStripMenuItem";
            this.WebsitesToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.WebsitesToolStripMenuItem.Text = "Websites";
            // 
            // LanraTecWebsiteToolStripMenuItem
            // 
            this.LanraTecWebsiteToolStripMenuItem.Image = global::LanraTec.Desktop.Properties.Resources.hand_small;
            this.LanraTecWebsiteToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.LanraTecWebsiteToolStripMenuItem.Name = "LanraTecWebsiteToolStripMenuItem";
            this.LanraTecWebsiteToolStripMenuItem.Size = new System.Drawing.Size(283, 22);
            this.LanraTecWebsiteToolStripMenuItem.Text = "LanraTec™";
            this.LanraTecWebsiteToolStripMenuItem.Click += new System.EventHandler(this.LanraTecWebsiteToolStripMenuItemClick);
            // 
            // QualeVoWebsiteToolStripMenuItem
            // 
            this.QualeVoWebsiteToolStripMenuItem.Image = global::LanraTec.Desktop.Properties.Resources.hand_small;
            this.QualeVoWebsiteToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.QualeVoWebsiteToolStripMenuItem.Name = "QualeVoWebsiteToolStripMenuItem";
            this.QualeVoWebsiteToolStripMenuItem.Size = new System.Drawing.Size(283, 22);
            this.QualeVoWebsiteToolStripMenuItem.Text = "Northbay Care Alliance";
            this.QualeVoWebsiteToolStripMenuItem.Click += new System.EventHandler(this.QualeVoWebsiteToolStripMenuItemClick);
            // 
            // EndUserLicenseAgreementToolStripMenuItem
            // 
            this.EndUserLicenseAgreementToolStripMenuItem.Image = global::LanraTec.Desktop.Properties.Resources.eula_small;
            this.EndUserLicenseAgreementToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.EndUserLicenseAgreementToolStripMenuItem.Name = "EndUserLicenseAgreementToolStripMenuItem";
            this.EndUserLicenseAgreementToolStripMenuItem.Size = new System.Drawing.Size(283, 22);
            this.EndUserLicenseAgreementToolStripMenuItem.Text = "End User License Agreement";
            this.EndUserLicenseAgreementToolStripMenuItem.Click += new System.EventHandler(this.EndUserLicenseAgreementToolStripMenuItemClick);
            // 
            // Separator4ToolStripMenuItem
            // 
            this.Separator4ToolStripMenuItem.Name = "Separator4ToolStripMenuItem";
            this.Separator4ToolStripMenuItem.Size = new System.Drawing.Size(254, 6);
            // 
            // CheckForUpdateToolStripMenuItem
            // 
            this.CheckForUpdateToolStripMenuItem.Image = global::LanraTec.Desktop.Properties.Resources.download_small;
            this.CheckForUpdateToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.CheckForUpdateToolStripMenuItem.Name = "CheckForUpdateToolStripMenuItem";
            this.CheckForUpdateToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.CheckForUpdateToolStripMenuItem.Text = "Check for Update";
            this.CheckForUpdateToolStripMenuItem.Click += new System.EventHandler(this.CheckForUpdateToolStripMenuItemClick);
            // 
            // AboutToolStripMenuItem
            // 
            this.AboutToolStripMenuItem.Image = global::LanraTec.Desktop.Properties.Resources.about_small;
            this.AboutToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.AboutToolStripMenuItem.Name = "AboutToolStripMenuItem";
            this.AboutToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.AboutToolStripMenuItem.Text = "About";
            this.AboutToolStripMenuItem.Click += new System.EventHandler(this.AboutToolStripMenuItemClick);
            // 
            // Separator5ToolStripMenuItem
            // 
            this.Separator5ToolStripMenuItem.Name = "Separator5ToolStripMenuItem";
            this.Separator5ToolStripMenuItem.Size = new System.Drawing.Size(254, 6);
            // 
            // ExitToolStripMenuItem
            // 
            this.ExitToolStripMenuItem.Image = global::LanraTec.Desktop.Properties.Resources.close_small;
            this.ExitToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ExitToolStripMenuItem.Name = "ExitToolStripMenuItem";
            this.ExitToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.ExitToolStripMenuItem.Text = "Exit";
            this.ExitToolStripMenuItem.Click += new System.EventHandler(this.ExitToolStripMenuItemClick);
            // 
            // SidebarNotifyIcon
            // 
            this.SidebarNotifyIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Warning;
            this.SidebarNotifyIcon.BalloonTipText = "A LanraTec™ Prompt or Alert\r\nis available for the current patient.";
            this.SidebarNotifyIcon.BalloonTipTitle = "LanraTec";
            this.SidebarNotifyIcon.ContextMenuStrip = this.NotifyIconContextMenuStrip;
            this.SidebarNotifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("SidebarNotifyIcon.Icon")));
            this.SidebarNotifyIcon.Text = "LanraTec";
            this.SidebarNotifyIcon.Visible = true;
            this.SidebarNotifyIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.SidebarNotifyIconMouseClick);
            // 
            // PrescriptionsTimer
            // 
            this.PrescriptionsTimer.Interval = 2000;
            this.PrescriptionsTimer.Tick += new System.EventHandler(this.PrescriptionsTimerTick);
            // 
            // PrescriptionsBackgroundWorker
            // 
            this.PrescriptionsBackgroundWorker.WorkerSupportsCancellation = true;
            this.PrescriptionsBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.PrescriptionsBackgroundWorkerDoWork);
            this.PrescriptionsBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.PrescriptionsBackgroundWorkerRunWorkerCompleted);
            // 
            // SidebarToolTip
            // 
            this.SidebarToolTip.ToolTipTitle = "LanraTec";
            // 
            // ShowHideTimer
            // 
            this.ShowHideTimer.Interval = 10;
            this.ShowHideTimer.Tick += new System.EventHandler(this.ShowHideTimerTick);
            // 
            // AutoHideTimer
            // 
            this.AutoHideTimer.Interval = 5000;
            this.AutoHideTimer.Tick += new System.EventHandler(this.AutoHideTimerTick);
            // 
            // CheckPracticeStatusTimer
            // 
            this.CheckPracticeStatusTimer.Interval = 120000;
            this.CheckPracticeStatusTimer.Tick += new System.EventHandler(this.CheckPracticeStatusTimerTick);
            // 
            // CheckForUpdateTimer
            // 
            this.CheckForUpdateTimer.Interval = 86400000;
            this.CheckForUpdateTimer.Tick += new System.EventHandler(this.CheckForUpdateTimerTick);
            // 
            // ConsultationsBackgroundWorker
            // 
            this.ConsultationsBackgroundWorker.WorkerSupportsCancellation = true;
            this.ConsultationsBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ConsultationsBackgroundWorkerDoWork);
            this.ConsultationsBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.ConsultationsBackgroundWorkerRunWorkerCompleted);
            // 
            // ConsultationsTimer
            // 
            this.ConsultationsTimer.Interval = 10000;
            this.ConsultationsTimer.Tick += new System.EventHandler(this.ConsultationsTimerTick);
            // 
            // SidebarForm
            // 
            this.AcceptButton = this.LanraTecTile;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.CancelButton = this.LanraTecTile;
            this.CausesValidation = false;
            this.ClientSize = new System.Drawing.Size(64, 64);
            this.ControlBox = false;
            this.Controls.Add(this.ToolbarFlowLayoutPanel);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.WindowText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(64, 544);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(64, 64);
            this.Name = "SidebarForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Activated += new System.EventHandler(this.SidebarFormActivated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SidebarFormClosing);
            this.Load += new System.EventHandler(this.SidebarFormLoad);
            this.Shown += new System.EventHandler(this.SidebarFormShown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SidebarFormKeyDown);
            this.ToolbarFlowLayoutPanel.ResumeLayout(false);
            this.NotifyIconContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel ToolbarFlowLayoutPanel;
        private MetroFramework.Controls.MetroTile TemplatesTile;
        private MetroFramework.Controls.MetroTile SettingsTile;
        private System.Windows.Forms.ContextMenuStrip NotifyIconContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem AlertsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator Separator1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem VerifySettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator Separator2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem HelpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem AboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator Separator4ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ExitToolStripMenuItem;
        private System.Windows.Forms.NotifyIcon SidebarNotifyIcon;
        private System.Windows.Forms.Timer PrescriptionsTimer;
        private System.ComponentModel.BackgroundWorker PrescriptionsBackgroundWorker;
        private MetroFramework.Controls.MetroTile AlertsTile;
        private MetroFramework.Controls.MetroTile LanraTecTile;
        private System.Windows.Forms.ToolStripMenuItem ReportsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CheckForUpdateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem MyProfileToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator Separator3ToolStripMenuItem;
        private MetroFramework.Controls.MetroTile PatientOptOutMetroTile;
        private System.Windows.Forms.ToolStripMenuItem PatientOptOutToolStripMenuItem;
        private System.Windows.Forms.ToolTip SidebarToolTip;
        private System.Windows.Forms.ToolStripSeparator Separator5ToolStripMenuItem;
        private System.Windows.Forms.Timer ShowHideTimer;
        private System.Windows.Forms.ToolStripMenuItem ShowHideSidebarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem WebsitesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem LanraTecWebsiteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem QualeVoWebsiteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem EndUserLicenseAgreementToolStripMenuItem;
        private MetroFramework.Controls.MetroTile ReportsTile;
        private System.Windows.Forms.Timer AutoHideTimer;
        private System.Windows.Forms.Timer CheckPracticeStatusTimer;
        private System.Windows.Forms.ToolStripMenuItem PerformanceToolStripMenuItem;
        private System.Windows.Forms.Timer CheckForUpdateTimer;
        private System.Windows.Forms.ToolStripMenuItem TemplatesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PromptsToolStripMenuItem;
        private MetroFramework.Controls.MetroTile PromptsTile;
        private System.ComponentModel.BackgroundWorker ConsultationsBackgroundWorker;
        private System.Windows.Forms.Timer ConsultationsTimer;
    }
}
