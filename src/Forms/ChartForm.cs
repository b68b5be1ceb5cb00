using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MetroFramework.Forms;
using LanraTec.Desktop.Controls;
using LanraTec.Desktop.Properties;
using LanraTec.Forms;
using LanraTec.Models.Alerts;
using LanraTec.Models.Data;

namespace LanraTec.Desktop.Forms
{
	/// <summary>
	/// Pop-up form that shows a single chart for a patient.
	/// </summary>
	public class ChartForm : MetroFramework.Forms.MetroForm
	{
		/// <summary>
		/// The chart to show.
		/// </summary>
		private readonly ChartModel _chart;
		private ChartControl control;
		private readonly int _id;

		/// <summary>
		/// The patient the chart belongs to.
		/// </summary>
		private readonly PatientModel _patient;

		private IContainer components;
		private Panel ContainerPanel;
		private SaveFileDialog ChartSaveFileDialog;
		private ContextMenuStrip ChartContextMenuStrip;
		private ToolStripMenuItem SaveToolStripMenuItem;
		private ToolStripMenuItem PrintToolStripMenuItem;
		private ToolStripSeparator SeparatorToolStripMenuItem;
		private ToolStripMenuItem CloseToolStripMenuItem;

		/// <summary>
		/// Initializes a new instance of the <see cref="ChartForm"/> class.
		/// </summary>
		public ChartForm()
		{
			// Leaves the chart, patient and id at their defaults, and Startup passes them to
			// ChartControl unchanged.
			InitializeComponent();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ChartForm"/> class.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <param name="chart">The chart.</param>
		/// <param name="patient">The patient.</param>
		public ChartForm(int id, ChartModel chart, PatientModel patient)
		{
			_chart = chart;
		    _id = id;
			_patient = patient;

			InitializeComponent();
		}

		/// <summary>
		/// Handles the Click event of the CloseToolStripMenuItem control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void CloseToolStripMenuItemClick(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Handles the Load event of the form.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void PopupChartFormLoad(object sender, EventArgs e)
		{
			this.Execute(Startup, true, Program.Services);
		}

		/// <summary>
		/// Handles the Click event of the PrintToolStripMenuItem control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void PrintToolStripMenuItemClick(object sender, EventArgs e)
		{
			this.Execute(Print, true, Program.Services);
		}

		/// <summary>
		/// Handles the Click event of the SaveToolStripMenuItem control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void SaveToolStripMenuItemClick(object sender, EventArgs e)
		{
			this.Execute(Save, true, Program.Services);
		}

		/// <summary>
		/// Prints this instance.
		/// </summary>
		private void Print()
		{
			// control exists only after Startup has run on Load.
			control.Print();
		}

		/// <summary>
		/// Saves this instance.
		/// </summary>
		private void Save()
		{
			// A cancelled dialog or an empty file name writes nothing.
			if (ChartSaveFileDialog.ShowDialog(this) != DialogResult.OK || string.IsNullOrEmpty(ChartSaveFileDialog.FileName))
			{
				return;
			}
			control.Save(ChartSaveFileDialog.FileName);
		}

		/// <summary>
		/// Start up once the values have been set
		/// </summary>
		private void Startup()
		{
			// The title is built from the ToString of the chart and the patient; a null one
			// formats as empty text, giving " for ".
			Text = string.Format("{0} for {1}", _chart, _patient);
            
            // Dock fill resizes the chart with the panel from then on; Size only gives it a
            // starting size before the first layout pass.
            control = new ChartControl(_id, _chart, _patient, true, true, false)
            {
                Dock = DockStyle.Fill,
                Size = ContainerPanel.Size
            };
            ContainerPanel.Controls.Add(control);

			// Personal is the user's documents folder.
			ChartSaveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			// The suggested name is the title plus ".png", which matches the PNG filter the dialog
			// preselects. For example "Pulse for Patient 7" becomes "Pulse for Patient 7.png".
			ChartSaveFileDialog.FileName = Text + ".png";
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// components owns the context menu strip, so disposing it frees the menu as well.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls of the form.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ChartForm));
			ContainerPanel = new Panel();
			ChartSaveFileDialog = new SaveFileDialog();
			ChartContextMenuStrip = new ContextMenuStrip(components);
			SaveToolStripMenuItem = new ToolStripMenuItem();
			PrintToolStripMenuItem = new ToolStripMenuItem();
			SeparatorToolStripMenuItem = new ToolStripSeparator();
			CloseToolStripMenuItem = new ToolStripMenuItem();
			ChartContextMenuStrip.SuspendLayout();
			SuspendLayout();
			// 
			// ContainerPanel
			// 
			ContainerPanel.BackColor = SystemColors.Window;
			ContainerPanel.Dock = DockStyle.Fill;
			ContainerPanel.Location = new Point(23, 69);
			ContainerPanel.Margin = new Padding(0);
			ContainerPanel.Name = "ContainerPanel";
			ContainerPanel.Size = new Size(754, 353);
			ContainerPanel.TabIndex = 0;
			// 
			// ChartSaveFileDialog
			// 
			ChartSaveFileDialog.DefaultExt = "png";
			ChartSaveFileDialog.Filter = "BMP Files|*.bmp|GIF Files|*.gif|JPEG Files|*.jpg|PNG Files|*.png|TIFF Files|*.tif|All Files|*.*";
			ChartSaveFileDialog.FilterIndex = 4;
			ChartSaveFileDialog.Title = "Save Chart";
			// 
			// ChartContextMenuStrip
			// 
			ChartContextMenuStrip.Items.AddRange(new ToolStripItem[]
			{
				SaveToolStripMenuItem,
				PrintToolStripMenuItem,
				SeparatorToolStripMenuItem,
				CloseToolStripMenuItem
			});
			ChartContextMenuStrip.Name = "ChartContextMenuStrip";
			ChartContextMenuStrip.Size = new Size(109, 76);
			// 
			// SaveToolStripMenuItem
			// 
			SaveToolStripMenuItem.Image = Resources.save_small;
			SaveToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
			SaveToolStripMenuItem.Name = "SaveToolStripMenuItem";
			SaveToolStripMenuItem.Size = new Size(108, 22);
			SaveToolStripMenuItem.Text = "Save...";
			SaveToolStripMenuItem.Click += SaveToolStripMenuItemClick;
			// 
			// PrintToolStripMenuItem
			// 
			PrintToolStripMenuItem.Image = Resources.print_small;
			PrintToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
			PrintToolStripMenuItem.Name = "PrintToolStripMenuItem";
			PrintToolStripMenuItem.Size = new Size(108, 22);
			PrintToolStripMenuItem.Text = "Print...";
			PrintToolStripMenuItem.Click += PrintToolStripMenuItemClick;
			// 
			// SeparatorToolStripMenuItem
			// 
			SeparatorToolStripMenuItem.Name = "SeparatorToolStripMenuItem";
			SeparatorToolStripMenuItem.Size = new Size(105, 6);
			// 
			// CloseToolStripMenuItem
			// 
			CloseToolStripMenuItem.Image = Resources.close_small;
			CloseToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
			CloseToolStripMenuItem.Name = "CloseToolStripMenuItem";
			CloseToolStripMenuItem.Size = new Size(108, 22);
			CloseToolStripMenuItem.Text = "Close";
			CloseToolStripMenuItem.Click += CloseToolStripMenuItemClick;
			// 
			// ChartForm
			// 
			AutoScaleDimensions = new SizeF(7F, 15F);
			AutoScaleMode = AutoScaleMode.Font;
			BorderStyle = MetroFormBorderStyle.FixedSingle;
			CausesValidation = false;
			ClientSize = new Size(800, 445);
			ContextMenuStrip = ChartContextMenuStrip;
			Controls.Add(ContainerPanel);
			Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
			ForeColor = SystemColors.WindowText;
			Icon = (Icon)resources.GetObject("$this.Icon");
			Location = new Point(100, 100);
			MaximizeBox = false;
			MinimumSize = new Size(500, 400);
			Name = "ChartForm";
			Padding = new Padding(23, 69, 23, 23);
			Resizable = false;
			ShadowType = MetroFormShadowType.AeroShadow;
			StartPosition = FormStartPosition.Manual;
			Text = "Chart";
			Load += PopupChartFormLoad;
			ChartContextMenuStrip.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
