/*
 * Shows one prescription alert. On load it fills the labels from the alert's prescription, turns
 * the HTML message into plain text, adds one chart control per chart and one button per action,
 * and then sizes the window to the body panel. Each button carries its action model in Tag. A
 * click sends that action to the desktop service with the alert's log id, the patient's EID and
 * the practitioner id, stores it on the alert and closes the window. Every handler runs its work
 * through Execute with the shared Program.Services.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;
using LanraTec.Desktop.Controls;
using LanraTec.Desktop.Properties;
using LanraTec.Forms;
using LanraTec.Models.Actions;
using LanraTec.Models.Alerts;

namespace LanraTec.Desktop.Forms
{
    /// <summary>
    /// The alert raised for one prescription: the patient, the drug, the message, the charts
    /// behind it and one button per action the practitioner may record.
    /// </summary>
    public class AlertForm : MetroForm
    {
        /// <summary>
        /// The alert this window shows and records an action against. It is set once in the
        /// constructor.
        /// </summary>
        private readonly PrescriptionAlertModel _alert;

        private IContainer components;
        private FlowLayoutPanel BodyFlowLayoutPanel;
        private FlowLayoutPanel ActionsFlowLayoutPanel;
        private MetroLabel PatientLabel;
        private MetroLabel PrescriptionLabel;
        private MetroLabel MessageLabel;
        private ContextMenuStrip AlertContextMenuStrip;
        private ToolStripMenuItem CloseToolStripMenuItem;

        /// <summary>
        /// A null alert throws before any control is built, so Startup and ChooseAction can
        /// dereference _alert without checks.
        /// </summary>
        public AlertForm(PrescriptionAlertModel alert)
        {
            _alert = alert ?? throw new ArgumentNullException(nameof(alert));
            InitializeComponent();
        }

        private void ActionButtonClick(object sender, EventArgs e)
        {
            // The sender's Tag holds the AlertActionModel set in Startup. A sender that is not a
            // Control, or has no such Tag, yields null, which ChooseAction ignores.
            this.Execute(() => ChooseAction((sender as Control)?.Tag as AlertActionModel), true, Program.Services);
        }

        private void AlertFormLoad(object sender, EventArgs e)
        {
            this.Execute(Startup, true, Program.Services);
        }

        private void CloseToolStripMenuItemClick(object sender, EventArgs e)
        {
            Close();
        }

        private void ChooseAction(AlertActionModel action)
        {
            // Nothing is sent and the window stays open.
            if (action == null)
            {
                return;
            }
            var patient = _alert.Prescription.Patient;
            // If this call throws, the lines below do not run, so the action is not stored and the
            // window stays open for another try.
            Program.Services.Desktop.Value.AlertAction(new ActionAlertModel
            {
                LogId = _alert.Alert.LogId,
                ActionId = action.Id,
                EncryptedId = patient.EID,
                StaffId = Program.Services.PractitionerSettings.PractitionerId
            });
            // Set only after the service accepted it, so the history never shows an action that
            // was not recorded. Setting it raises ActionChanged, which redraws the history row.
            _alert.Action = action;
            Close();
        }

        /// <summary>
        /// The service sends the message as HTML; the label shows plain text with paragraph and
        /// line breaks kept as new lines.
        /// </summary>
        private static string PlainText(string html)
        {
            // Null becomes empty. Any case of <br>, <br/>, <br /> or </p> becomes a new line
            // before the other tags are stripped. For example, "a<br/>b</p><p>c" comes out as a, b
            // and c on three lines.
            var text = Regex.Replace(html ?? string.Empty, @"<\s*(br|/p)\s*/?>", Environment.NewLine, RegexOptions.IgnoreCase);
            // Tags are stripped before entities are decoded, so an escaped "&lt;b&gt;" survives as
            // the literal text "<b>".
            return WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", string.Empty)).Trim();
        }

        private void FitToContent()
        {
            FormUtilities.FitToContent(this, BodyFlowLayoutPanel);
        }

        private void Startup()
        {
            var prescription = _alert.Prescription;
            // A null patient leaves the label blank.
            PatientLabel.Text = prescription.Patient?.ToString();
            PrescriptionLabel.Text = $"{prescription.Drug} prescribed at {prescription.Date.ToShortTimeString()}";
            MessageLabel.Text = PlainText(_alert.Alert.Message);

            // The room left beside a vertical scroll bar, so the charts never need a horizontal one.
            var width = BodyFlowLayoutPanel.ClientSize.Width - SystemInformation.VerticalScrollBarWidth;
            // A height of 0 sets no height limit, so the label wraps at the width and grows as
            // tall as the message needs.
            MessageLabel.MaximumSize = new Size(width, 0);
            // For example, with LogId 7 the first three charts get ids 700, 701 and 702. The ids
            // stay distinct between alerts only while an alert has fewer than 100 charts.
            var index = 0;
            foreach (var chart in _alert.Alert.Charts)
            {
                // Popups are single per id across the program (ChartForm{id}), so the id joins
                // the alert's LogId with the chart's place; PerformanceForm uses negative ids.
                BodyFlowLayoutPanel.Controls.Add(new ChartControl(_alert.Alert.LogId * 100 + index++, chart, prescription.Patient)
                {
                    Size = new Size(width, 180)
                });
            }

            foreach (var action in _alert.Actions)
            {
                // UseMnemonic false shows an ampersand in an action's name as text rather than as
                // an access key.
                var button = new MetroButton
                {
                    AutoSize = true,
                    // A reopened alert shows the recorded action greyed out so it is not sent twice.
                    Enabled = action != _alert.Action,
                    Margin = new Padding(0, 0, 6, 0),
                    MinimumSize = new Size(100, 30),
                    Tag = action,
                    Text = action.Action,
                    UseMnemonic = false,
                    UseSelectable = true
                };
                button.Click += ActionButtonClick;
                ActionsFlowLayoutPanel.Controls.Add(button);
            }
            // This runs after all charts and buttons are added, so the fitted size includes them.
            FitToContent();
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
            BodyFlowLayoutPanel = new FlowLayoutPanel();
            ActionsFlowLayoutPanel = new FlowLayoutPanel();
            PatientLabel = new MetroLabel();
            PrescriptionLabel = new MetroLabel();
            MessageLabel = new MetroLabel();
            AlertContextMenuStrip = new ContextMenuStrip(components);
            CloseToolStripMenuItem = new ToolStripMenuItem();
            BodyFlowLayoutPanel.SuspendLayout();
            AlertContextMenuStrip.SuspendLayout();
            SuspendLayout();
            // 
            // BodyFlowLayoutPanel
            // 
            BodyFlowLayoutPanel.AutoScroll = true;
            BodyFlowLayoutPanel.BackColor = SystemColors.Window;
            BodyFlowLayoutPanel.Controls.Add(PatientLabel);
            BodyFlowLayoutPanel.Controls.Add(PrescriptionLabel);
            BodyFlowLayoutPanel.Controls.Add(MessageLabel);
            BodyFlowLayoutPanel.Dock = DockStyle.Fill;
            BodyFlowLayoutPanel.FlowDirection = FlowDirection.TopDown;
            BodyFlowLayoutPanel.Margin = new Padding(0);
            BodyFlowLayoutPanel.Name = "BodyFlowLayoutPanel";
            BodyFlowLayoutPanel.WrapContents = false;
            // 
            // ActionsFlowLayoutPanel
            // 
            ActionsFlowLayoutPanel.AutoSize = true;
            ActionsFlowLayoutPanel.BackColor = SystemColors.Window;
            ActionsFlowLayoutPanel.Dock = DockStyle.Bottom;
            ActionsFlowLayoutPanel.MinimumSize = new Size(0, 42);
            ActionsFlowLayoutPanel.Name = "ActionsFlowLayoutPanel";
            ActionsFlowLayoutPanel.Padding = new Padding(0, 12, 0, 0);
            // 
            // PatientLabel
            // 
            PatientLabel.AutoSize = true;
            PatientLabel.FontSize = MetroLabelSize.Tall;
            PatientLabel.Margin = new Padding(0, 0, 0, 3);
            PatientLabel.Name = "PatientLabel";
            PatientLabel.UseMnemonic = false;
            // 
            // PrescriptionLabel
            // 
            PrescriptionLabel.AutoSize = true;
            PrescriptionLabel.FontWeight = MetroLabelWeight.Regular;
            PrescriptionLabel.Margin = new Padding(0, 0, 0, 6);
            PrescriptionLabel.Name = "PrescriptionLabel";
            PrescriptionLabel.UseMnemonic = false;
            // 
            // MessageLabel
            // 
            MessageLabel.AutoSize = true;
            MessageLabel.FontSize = MetroLabelSize.Medium;
            MessageLabel.Margin = new Padding(0, 0, 0, 6);
            MessageLabel.Name = "MessageLabel";
            MessageLabel.UseMnemonic = false;
            MessageLabel.WrapToLine = true;
            // 
            // AlertContextMenuStrip
            // 
            AlertContextMenuStrip.Items.AddRange(new ToolStripItem[] { CloseToolStripMenuItem });
            AlertContextMenuStrip.Name = "AlertContextMenuStrip";
            // 
            // CloseToolStripMenuItem
            // 
            CloseToolStripMenuItem.Image = Resources.close_small;
            CloseToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            CloseToolStripMenuItem.Name = "CloseToolStripMenuItem";
            CloseToolStripMenuItem.Text = "&Close";
            CloseToolStripMenuItem.Click += CloseToolStripMenuItemClick;
            // 
            // AlertForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BorderStyle = MetroFormBorderStyle.FixedSingle;
            CausesValidation = false;
            ClientSize = new Size(640, 300);
            ContextMenuStrip = AlertContextMenuStrip;
            Controls.Add(BodyFlowLayoutPanel);
            Controls.Add(ActionsFlowLayoutPanel);
            Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ForeColor = SystemColors.WindowText;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AlertForm";
            Padding = new Padding(20, 60, 20, 20);
            Resizable = false;
            ShadowType = MetroFormShadowType.AeroShadow;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "LanraTec Alert";
            Load += AlertFormLoad;
            BodyFlowLayoutPanel.ResumeLayout(false);
            BodyFlowLayoutPanel.PerformLayout();
            AlertContextMenuStrip.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
