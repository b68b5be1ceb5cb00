using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;
using LanraTec.Desktop.Controls;
using LanraTec.Desktop.Properties;
using LanraTec.Forms;
using LanraTec.Models.Data;

namespace LanraTec.Desktop.Forms
{
    /// <summary>
    /// The practitioner's performance dashboard: one chart per measure from the desktop service.
    /// A click on a chart opens it in its own window.
    /// </summary>
    public class PerformanceForm : MetroForm
    {
        private IContainer components;
        private FlowLayoutPanel DashboardFlowLayoutPanel;
        private MetroLabel MessageLabel;
        private BackgroundWorker ChartsBackgroundWorker;
        private ContextMenuStrip PerformanceContextMenuStrip;
        private ToolStripMenuItem CloseToolStripMenuItem;

        public PerformanceForm()
        {
            InitializeComponent();
        }

        private void ChartsBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread, so it only fetches; the completed handler fills the panel.
            e.Result = Program.Services.Desktop.Value.GetPerformanceCharts(Program.Services.PractitionerSettings.PractitionerId);
        }

        private void ChartsBackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.Execute(() => DisplayCharts(e), true, Program.Services);
        }

        private void CloseToolStripMenuItemClick(object sender, EventArgs e)
        {
            Close();
        }

        private void PerformanceFormLoad(object sender, EventArgs e)
        {
            this.Execute(Startup, true, Program.Services);
        }

        private void DisplayCharts(RunWorkerCompletedEventArgs e)
        {
            // The worker can finish after the window was closed.
            if (IsDisposed)
            {
                return;
            }
            if (e.Error != null)
            {
                MessageLabel.Text = "The performance charts could not be loaded.";
                new ErrorForm(e.Error, string.Empty, false).Show(this);
                return;
            }
            // ChartControl draws nothing for a chart without points, so those are left out and
            // a practitioner with no activity yet gets the message instead of empty boxes.
            var charts = (e.Result as List<ChartModel> ?? new List<ChartModel>()).Where(chart => chart.Data != null && chart.Data.Any()).ToList();
            if (charts.Count == 0)
            {
                MessageLabel.Text = "There are no performance charts for you yet.";
                return;
            }
            MessageLabel.Visible = false;
            var owner = new PractitionerChartOwner(Program.Services.PractitionerSettings.PractitionerName);
            // Two charts a row, leaving room for a vertical scroll bar.
            var width = (DashboardFlowLayoutPanel.ClientSize.Width - SystemInformation.VerticalScrollBarWidth) / 2 - 10;
            for (var index = 0; index < charts.Count; index++)
            {
                // Negative ids keep these popups (ChartForm{id}) apart from the alert charts'.
                DashboardFlowLayoutPanel.Controls.Add(new ChartControl(-1 - index, charts[index], owner)
                {
                    Margin = new Padding(0, 0, 10, 10),
                    Size = new Size(width, 220)
                });
            }
        }

        private void Startup()
        {
            // Bottom-right, 64 px in from the edge so the sidebar stays uncovered.
            var area = Screen.FromControl(this).WorkingArea;
            Location = new Point(area.Right - Width - 64, area.Bottom - Height);
            ChartsBackgroundWorker.RunWorkerAsync();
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
            DashboardFlowLayoutPanel = new FlowLayoutPanel();
            MessageLabel = new MetroLabel();
            ChartsBackgroundWorker = new BackgroundWorker();
            PerformanceContextMenuStrip = new ContextMenuStrip(components);
            CloseToolStripMenuItem = new ToolStripMenuItem();
            DashboardFlowLayoutPanel.SuspendLayout();
            PerformanceContextMenuStrip.SuspendLayout();
            SuspendLayout();
            // 
            // DashboardFlowLayoutPanel
            // 
            DashboardFlowLayoutPanel.AutoScroll = true;
            DashboardFlowLayoutPanel.BackColor = SystemColors.Window;
            DashboardFlowLayoutPanel.Controls.Add(MessageLabel);
            DashboardFlowLayoutPanel.Dock = DockStyle.Fill;
            DashboardFlowLayoutPanel.Margin = new Padding(0);
            DashboardFlowLayoutPanel.Name = "DashboardFlowLayoutPanel";
            // 
            // MessageLabel
            // 
            MessageLabel.AutoSize = true;
            MessageLabel.FontSize = MetroLabelSize.Medium;
            MessageLabel.Name = "MessageLabel";
            MessageLabel.Text = "Loading your performance charts...";
            // 
            // ChartsBackgroundWorker
            // 
            ChartsBackgroundWorker.DoWork += ChartsBackgroundWorkerDoWork;
            ChartsBackgroundWorker.RunWorkerCompleted += ChartsBackgroundWorkerRunWorkerCompleted;
            // 
            // PerformanceContextMenuStrip
            // 
            PerformanceContextMenuStrip.Items.AddRange(new ToolStripItem[] { CloseToolStripMenuItem });
            PerformanceContextMenuStrip.Name = "PerformanceContextMenuStrip";
            // 
            // CloseToolStripMenuItem
            // 
            CloseToolStripMenuItem.Image = Resources.close_small;
            CloseToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            CloseToolStripMenuItem.Name = "CloseToolStripMenuItem";
            CloseToolStripMenuItem.Text = "&Close Performance";
            CloseToolStripMenuItem.Click += CloseToolStripMenuItemClick;
            // 
            // PerformanceForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BorderStyle = MetroFormBorderStyle.FixedSingle;
            CausesValidation = false;
            ClientSize = new Size(1000, 600);
            ContextMenuStrip = PerformanceContextMenuStrip;
            Controls.Add(DashboardFlowLayoutPanel);
            Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ForeColor = SystemColors.WindowText;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PerformanceForm";
            Padding = new Padding(20, 60, 20, 20);
            Resizable = false;
            ShadowType = MetroFormShadowType.AeroShadow;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "LanraTec Performance";
            Load += PerformanceFormLoad;
            DashboardFlowLayoutPanel.ResumeLayout(false);
            DashboardFlowLayoutPanel.PerformLayout();
            PerformanceContextMenuStrip.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// The charts are the practitioner's own, not a patient's. ChartControl and ChartForm name
        /// the patient in tooltips and titles by its text, so this names the practitioner there
        /// ("Prescriptions for Dr Smith") instead of an empty patient's name and birth date.
        /// </summary>
        private sealed class PractitionerChartOwner : PatientModel
        {
            private readonly string _name;

            public PractitionerChartOwner(string name)
            {
                _name = string.IsNullOrEmpty(name) ? "you" : name;
            }

            public override string ToString()
            {
                return _name;
            }
        }
    }
}
