/*
 * Lists the practice's templates. On load it moves itself to the bottom-right of the screen and
 * starts a background worker that fetches the templates from the desktop service. The completed
 * handler runs on the thread that started the worker, here the UI thread. It either shows an error
 * window or fills the list with one row per template and sets the label to match. A double-click
 * hit-tests the row under the pointer and hands that template's address to the shell.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;
using LanraTec.Desktop.Properties;
using LanraTec.Forms;
using LanraTec.Models;

namespace LanraTec.Desktop.Forms
{
    /// <summary>
    /// The practice's clinical templates from the desktop service; a double-click opens one.
    /// </summary>
    public class TemplatesForm : MetroForm
    {
        private IContainer components;
        private MetroLabel DescriptionLabel;
        private ListView TemplatesListView;
        private ColumnHeader TitleColumnHeader;
        private ColumnHeader DescriptionColumnHeader;
        /// <summary>
        /// Fetches the templates off the UI thread. It is started once, from Startup.
        /// </summary>
        private BackgroundWorker TemplatesBackgroundWorker;
        private ContextMenuStrip TemplatesContextMenuStrip;
        private ToolStripMenuItem CloseToolStripMenuItem;

        public TemplatesForm()
        {
            InitializeComponent();
        }

        private void CloseToolStripMenuItemClick(object sender, EventArgs e)
        {
            Close();
        }

        private void TemplatesBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread, so it only fetches; the completed handler fills the list.
            e.Result = Program.Services.Desktop.Value.GetTemplates();
        }

        private void TemplatesBackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.Execute(() => DisplayTemplates(e), true, Program.Services);
        }

        private void TemplatesFormLoad(object sender, EventArgs e)
        {
            this.Execute(Startup, true, Program.Services);
        }

        private void TemplatesListViewMouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.Execute(() => OpenTemplate(e.Location), true, Program.Services);
        }

        private void DisplayTemplates(RunWorkerCompletedEventArgs e)
        {
            // The worker can finish after the window was closed.
            if (IsDisposed)
            {
                return;
            }
            if (e.Error != null)
            {
                DescriptionLabel.Text = "The templates could not be loaded.";
                // The error window is owned by this one. The list stays empty and the label
                // reports the failure.
                new ErrorForm(e.Error, string.Empty, false).Show(this);
                return;
            }
            // A result that is not a List<TemplateModel>, including null, is treated as empty,
            // which leads to the no-templates message.
            var templates = e.Result as List<TemplateModel> ?? new List<TemplateModel>();
            // Redrawing is held until EndUpdate. Clear means a repeated fill replaces the rows
            // instead of appending to them.
            TemplatesListView.BeginUpdate();
            TemplatesListView.Items.Clear();
            foreach (var template in templates)
            {
                // The cells follow the Title then Description column order. Tag lets OpenTemplate
                // recover the model from a hit-tested row, and the tooltip shows the address that
                // will be opened.
                TemplatesListView.Items.Add(new ListViewItem(new[] { template.Title, template.Description })
                {
                    Tag = template,
                    ToolTipText = template.Url
                });
            }
            TemplatesListView.EndUpdate();
            DescriptionLabel.Text = templates.Count == 0
                ? "There are no templates for your practice."
                : "Double-click a template to open it.";
        }

        private void OpenTemplate(Point location)
        {
            // A double-click on blank space below the rows gives a null Item, so nothing opens.
            var template = TemplatesListView.HitTest(location).Item?.Tag as TemplateModel;
            if (template == null)
            {
                return;
            }
            // The shell opens the address in the user's browser, as the sidebar's web links do.
            Process.Start(template.Url);
        }

        private void Startup()
        {
            // Bottom-right, 64 px in from the edge so the sidebar stays uncovered.
            var area = Screen.FromControl(this).WorkingArea;
            // For example, with a working area whose right edge is at 1920 and a window 740 px
            // wide, X is 1920 - 740 - 64 = 1116. Y puts the window's bottom edge on the working
            // area's bottom.
            Location = new Point(area.Right - Width - 64, area.Bottom - Height);
            // RunWorkerAsync throws if the worker is already busy. Load runs once per form, so
            // this starts it only once.
            TemplatesBackgroundWorker.RunWorkerAsync();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            DescriptionLabel = new MetroLabel();
            TemplatesListView = new ListView();
            TitleColumnHeader = new ColumnHeader();
            DescriptionColumnHeader = new ColumnHeader();
            TemplatesBackgroundWorker = new BackgroundWorker();
            TemplatesContextMenuStrip = new ContextMenuStrip(components);
            CloseToolStripMenuItem = new ToolStripMenuItem();
            TemplatesContextMenuStrip.SuspendLayout();
            SuspendLayout();
            // 
            // DescriptionLabel
            // 
            DescriptionLabel.Dock = DockStyle.Top;
            DescriptionLabel.FontSize = MetroLabelSize.Small;
            DescriptionLabel.Name = "DescriptionLabel";
            DescriptionLabel.Size = new Size(660, 25);
            DescriptionLabel.Text = "Loading the templates...";
            DescriptionLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // TemplatesListView
            // 
            TemplatesListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            TemplatesListView.Columns.AddRange(new[] { TitleColumnHeader, DescriptionColumnHeader });
            TemplatesListView.ContextMenuStrip = TemplatesContextMenuStrip;
            TemplatesListView.Cursor = Cursors.Hand;
            TemplatesListView.Dock = DockStyle.Fill;
            TemplatesListView.Font = new Font("Segoe UI Light", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            TemplatesListView.FullRowSelect = true;
            TemplatesListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            TemplatesListView.HideSelection = false;
            TemplatesListView.MultiSelect = false;
            TemplatesListView.Name = "TemplatesListView";
            TemplatesListView.ShowItemToolTips = true;
            TemplatesListView.UseCompatibleStateImageBehavior = false;
            TemplatesListView.View = View.Details;
            TemplatesListView.MouseDoubleClick += TemplatesListViewMouseDoubleClick;
            // 
            // TitleColumnHeader
            // 
            TitleColumnHeader.Text = "Title";
            TitleColumnHeader.Width = 260;
            // 
            // DescriptionColumnHeader
            // 
            DescriptionColumnHeader.Text = "Description";
            DescriptionColumnHeader.Width = 400;
            // 
            // TemplatesBackgroundWorker
            // 
            TemplatesBackgroundWorker.DoWork += TemplatesBackgroundWorkerDoWork;
            TemplatesBackgroundWorker.RunWorkerCompleted += TemplatesBackgroundWorkerRunWorkerCompleted;
            // 
            // TemplatesContextMenuStrip
            // 
            TemplatesContextMenuStrip.Items.AddRange(new ToolStripItem[] { CloseToolStripMenuItem });
            TemplatesContextMenuStrip.Name = "TemplatesContextMenuStrip";
            // 
            // CloseToolStripMenuItem
            // 
            CloseToolStripMenuItem.Image = Resources.close_small;
            CloseToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            CloseToolStripMenuItem.Name = "CloseToolStripMenuItem";
            CloseToolStripMenuItem.Text = "&Close Templates";
            CloseToolStripMenuItem.Click += CloseToolStripMenuItemClick;
            // 
            // TemplatesForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BorderStyle = MetroFormBorderStyle.FixedSingle;
            CausesValidation = false;
            ClientSize = new Size(700, 440);
            ContextMenuStrip = TemplatesContextMenuStrip;
            // Fill is added first so it takes the room the top label leaves.
            Controls.Add(TemplatesListView);
            Controls.Add(DescriptionLabel);
            Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ForeColor = SystemColors.WindowText;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "TemplatesForm";
            Padding = new Padding(20, 60, 20, 20);
            Resizable = false;
            ShadowType = MetroFormShadowType.AeroShadow;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "LanraTec Templates";
            Load += TemplatesFormLoad;
            TemplatesContextMenuStrip.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
