/*
 * Lists one consultation's prompts. On load it fills the patient and consultation labels, adds one
 * PromptControl per prompt at the panel's width less a scroll bar, and sizes the window to the
 * body panel. Each control's SizeChanged is wired to fit the window again, so when a prompt grows
 * after load the window follows it. The prompts model is set once in the constructor and must not
 * be null.
 */
using System;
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
using LanraTec.Models.Prompts;

namespace LanraTec.Desktop.Forms
{
    /// <summary>
    /// The prompts of one consultation, stacked one under the other. Each PromptControl records
    /// its own responses, so this window only lays them out.
    /// </summary>
    public class PromptForm : MetroForm
    {
        private readonly ConsultationPromptsModel _prompts;

        private IContainer components;
        private FlowLayoutPanel BodyFlowLayoutPanel;
        private MetroLabel PatientLabel;
        private MetroLabel ConsultationLabel;
        private ContextMenuStrip PromptContextMenuStrip;
        private ToolStripMenuItem CloseToolStripMenuItem;

        public PromptForm(ConsultationPromptsModel prompts)
        {
            // A null model throws before any control is built, so Startup can dereference _prompts
            // without checks.
            _prompts = prompts ?? throw new ArgumentNullException(nameof(prompts));
            InitializeComponent();
        }

        private void CloseToolStripMenuItemClick(object sender, EventArgs e)
        {
            Close();
        }

        private void PromptFormLoad(object sender, EventArgs e)
        {
            this.Execute(Startup, true, Program.Services);
        }

        private void PromptSizeChanged(object sender, EventArgs e)
        {
            // A prompt grows when its "More Info" panel opens, and the window grows with it.
            this.Execute(FitToContent, true, Program.Services);
        }

        private void FitToContent()
        {
            FormUtilities.FitToContent(this, BodyFlowLayoutPanel);
        }

        private void Startup()
        {
            var consultation = _prompts.Consultation;
            // A null patient leaves the label blank. Every prompt control is given the same
            // patient object.
            PatientLabel.Text = consultation.Patient?.ToString();
            ConsultationLabel.Text = $"Consultation at {consultation.Date.ToShortTimeString()}";

            // The room left beside a vertical scroll bar, so no horizontal one is ever needed.
            var width = BodyFlowLayoutPanel.ClientSize.Width - SystemInformation.VerticalScrollBarWidth;
            foreach (var prompt in _prompts.Prompts)
            {
                // The width is set before the control is added, so the top-down panel lays it out
                // at that width.
                var control = new PromptControl(consultation.Patient, prompt) { Width = width };
                control.SizeChanged += PromptSizeChanged;
                BodyFlowLayoutPanel.Controls.Add(control);
            }
            // The first fit runs after every prompt is added. Later fits come from
            // PromptSizeChanged.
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
            PatientLabel = new MetroLabel();
            ConsultationLabel = new MetroLabel();
            PromptContextMenuStrip = new ContextMenuStrip(components);
            CloseToolStripMenuItem = new ToolStripMenuItem();
            BodyFlowLayoutPanel.SuspendLayout();
            PromptContextMenuStrip.SuspendLayout();
            SuspendLayout();
            // 
            // BodyFlowLayoutPanel
            // 
            BodyFlowLayoutPanel.AutoScroll = true;
            BodyFlowLayoutPanel.BackColor = SystemColors.Window;
            BodyFlowLayoutPanel.Controls.Add(PatientLabel);
            BodyFlowLayoutPanel.Controls.Add(ConsultationLabel);
            BodyFlowLayoutPanel.Dock = DockStyle.Fill;
            BodyFlowLayoutPanel.FlowDirection = FlowDirection.TopDown;
            BodyFlowLayoutPanel.Margin = new Padding(0);
            BodyFlowLayoutPanel.Name = "BodyFlowLayoutPanel";
            BodyFlowLayoutPanel.WrapContents = false;
            // 
            // PatientLabel
            // 
            PatientLabel.AutoSize = true;
            PatientLabel.FontSize = MetroLabelSize.Tall;
            PatientLabel.Margin = new Padding(0, 0, 0, 3);
            PatientLabel.Name = "PatientLabel";
            PatientLabel.UseMnemonic = false;
            // 
            // ConsultationLabel
            // 
            ConsultationLabel.AutoSize = true;
            ConsultationLabel.FontWeight = MetroLabelWeight.Regular;
            ConsultationLabel.Margin = new Padding(0, 0, 0, 6);
            ConsultationLabel.Name = "ConsultationLabel";
            // 
            // PromptContextMenuStrip
            // 
            PromptContextMenuStrip.Items.AddRange(new ToolStripItem[] { CloseToolStripMenuItem });
            PromptContextMenuStrip.Name = "PromptContextMenuStrip";
            // 
            // CloseToolStripMenuItem
            // 
            CloseToolStripMenuItem.Image = Resources.close_small;
            CloseToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            CloseToolStripMenuItem.Name = "CloseToolStripMenuItem";
            CloseToolStripMenuItem.Text = "&Close";
            CloseToolStripMenuItem.Click += CloseToolStripMenuItemClick;
            // 
            // PromptForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BorderStyle = MetroFormBorderStyle.FixedSingle;
            CausesValidation = false;
            // Wide enough for six 70 px response buttons in a row beside the scroll bar.
            ClientSize = new Size(520, 300);
            ContextMenuStrip = PromptContextMenuStrip;
            Controls.Add(BodyFlowLayoutPanel);
            Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ForeColor = SystemColors.WindowText;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PromptForm";
            Padding = new Padding(20, 60, 20, 20);
            Resizable = false;
            ShadowType = MetroFormShadowType.AeroShadow;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "LanraTec Prompts";
            Load += PromptFormLoad;
            BodyFlowLayoutPanel.ResumeLayout(false);
            BodyFlowLayoutPanel.PerformLayout();
            PromptContextMenuStrip.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
