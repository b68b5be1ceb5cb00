/*
 * Builds a chart for one ChartModel the first time the control loads, fills it with the model's
 * points, and lets the user open a popup, print it or save it as an image. On Load, SetupChart
 * runs through FormUtilities.Execute and creates the chart, its area, a hidden threshold series
 * and a data series. It then calls DisplayData, which plots every data point and, when NormalRange
 * has a value, a flat threshold line over the same dates. Print and Save return without acting
 * until SetupChart has created the chart.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using MetroFramework;
using MetroFramework.Controls;
using LanraTec.Desktop.Forms;
using LanraTec.Forms;
using LanraTec.Models.Alerts;
using LanraTec.Models.Data;

namespace LanraTec.Desktop.Controls
{
    public partial class ChartControl : MetroUserControl
    {
        /// <summary>
        /// Stays null until SetupChart creates it. SetupChart, Print and Save all test it.
        /// </summary>
        private Chart _control;
        private readonly ChartModel _chart;
        private readonly bool _clickable;
        private readonly int _id;
        private readonly Font _metroFontSmall;
        private readonly Font _metroFontTall;
        private readonly PatientModel _patient;
        private readonly bool _showLabels;
        private readonly bool _showLegend;
        /// <summary>
        /// Used as the threshold series' name, to look that series up again in DisplayData, and as
        /// the start of its legend text.
        /// </summary>
        private const string NormalSeries = "Alert Threshold";

        /// <summary>
        /// This constructor leaves _chart null, so SetupChart returns at once and no chart is
        /// built.
        /// </summary>
        public ChartControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The fonts are created here because SetupChart reads them later, when the designer-wired
        /// Load event fires.
        /// </summary>
        public ChartControl(int id, ChartModel chart, PatientModel patient, bool showLabels = true, bool showLegend = true, bool clickable = true)
        {
            _chart = chart;
            _clickable = clickable;
            _id = id;
            _patient = patient;
            _showLabels = showLabels;
            _showLegend = showLegend;
            _metroFontSmall = MetroFonts.Label(MetroLabelSize.Small, MetroLabelWeight.Regular);
            _metroFontTall = MetroFonts.Label(MetroLabelSize.Tall, MetroLabelWeight.Regular);
            InitializeComponent();
        }

        private void ChartControlClick(object sender, EventArgs e)
        {
            FormUtilities.Execute(ParentForm, PopupChart, true, Program.Services);
        }

        private void ChartControlLoad(object sender, EventArgs e)
        {
            FormUtilities.Execute(ParentForm, SetupChart, true, Program.Services);
        }

        private void DisplayData()
        {
            // With no data, the chart shows only a message and a tooltip. No click handler is
            // attached, so PopupChart cannot be reached from this control.
            if ((_chart == null) || (_chart.Data == null) || !_chart.Data.Any())
            {
                _control.Text = "There is no data for the " + _chart.Name + " chart.";
                ChartToolTip.SetToolTip(_control, String.Format("{0} chart for {1} has no data.", _chart.Name, _patient));
                return;
            }
            // The dates span the data. If every point shares one date, to equals from and the
            // tooltip uses the single "for" wording.
            var to = _chart.Data.Max(data => data.Date);
            var from = _chart.Data.Min(data => data.Date);
            if (_clickable)
            {
                Cursor = Cursors.Hand;
                // The handler goes on the inner Chart, which is sized to the control's client
                // area, so that is where the clicks arrive.
                _control.Click += ChartControlClick;
                ChartToolTip.SetToolTip(_control, (to == from)
                                                      ? String.Format("{0} chart for {1}\nfor {2:d}.\nClick to view.", _chart.Name, _patient, to)
                                                      : String.Format("{0} chart for {1}\nfrom {2:d} to {3:d}.\nClick to view.", _chart.Name, _patient, from, to));
            }
            // This series is the one SetupChart created under the chart's name. If it is not
            // found, plotting stops and no threshold is drawn.
            var series = _control.Series.FindByName(_chart.Name);
            if (series == null)
            {
                return;
            }
            foreach (var data in _chart.Data)
            {
                // Points are added in the order the data enumerates, with the date on X and the
                // value on Y.
                series.Points.AddXY(data.Date, data.Value);
            }
            if (!_chart.NormalRange.HasValue)
            {
                return;
            }
            // SetupChart added this series hidden from the legend. It is shown only when a
            // NormalRange exists.
            var normal = _control.Series[NormalSeries];
            if (normal == null)
            {
                return;
            }
            normal.IsVisibleInLegend = true;
            // The 0.## format trims trailing digits. A NormalRange of 7.5 reads "Alert Threshold
            // is 7.5", and 7.456 reads "Alert Threshold is 7.46".
            normal.LegendText = String.Format("{0} is {1:0.##}", NormalSeries, _chart.NormalRange.Value);
            // One threshold point is added for each data date, so the flat line spans the same X
            // range as the data.
            foreach (var data in _chart.Data)
            {
                normal.Points.AddXY(data.Date, _chart.NormalRange.Value);
            }
        }

        private void PopupChart()
        {
            if (!_clickable || _chart == null || _chart.Data == null || !_chart.Data.Any())
            {
                return;
            }
            // Open forms are matched by the name "ChartForm" plus the id. Each id therefore has at
            // most one popup, and a later click brings the existing one back.
            var popup = Application.OpenForms.OfType<ChartForm>()
                                   .FirstOrDefault(form => form.Name == String.Format("ChartForm{0}", _id));
            if (popup == null)
            {
                popup = new ChartForm(_id, _chart, _patient)
                            {
                                Name = String.Format("ChartForm{0}", _id)
                            };
                // The popup is owned by the parent form's owner, not by the parent form itself.
                popup.Show(ParentForm.Owner);
            }
            // A minimized popup is restored before it is activated and raised.
            popup.WindowState = FormWindowState.Normal;
            popup.Activate();
            popup.BringToFront();
        }

        public void Print()
        {
            if (_control == null)
            {
                return;
            }
            // Passing true shows the print dialog before printing.
            _control.Printing.Print(true);
        }

        public void Save(String file)
        {
            if (_control == null)
            {
                return;
            }
            // The extension is compared case-sensitively, so "chart.PNG" reaches the default
            // branch and throws.
            var ext = Path.GetExtension(file);
            ChartImageFormat format;
            switch (ext)
            {
                case ".bmp":
                    format = ChartImageFormat.Bmp;
                    break;
                case ".gif":
                    format = ChartImageFormat.Gif;
                    break;
                case ".jpg":
                case ".jpeg":
                    format = ChartImageFormat.Jpeg;
                    break;
                case ".png":
                    format = ChartImageFormat.Png;
                    break;
                case ".tif":
                case ".tiff":
                    format = ChartImageFormat.Tiff;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("file", ext + " is not a valid image type. Use bmp, gif, jpeg, jpg, png, tif or tiff");
            }
            _control.SaveImage(file, format);
        }

        private void SetupChart()
        {
            // The _control check keeps the chart from being built twice if Load fires again.
            if (_control != null || _chart == null || !_chart.Data.Any())
            {
                return;
            }
            // The chart takes the control's client size and colours as they are at this moment.
            _control = new Chart
            {
                AccessibleDescription = _chart.Name,
                AccessibleName = "Chart",
                AccessibleRole = AccessibleRole.Chart,
                BackColor = BackColor,
                Font = _metroFontTall,
                ForeColor = ForeColor,
                Height = ClientSize.Height,
                Width = ClientSize.Width
            };
            // In high-contrast mode, the grey axis lines and grids use the system WindowText
            // colour.
            var chartArea = new ChartArea
            {
                AxisX =
                {
                    LabelStyle = {Font = _metroFontSmall},
                    LineColor = SystemInformation.HighContrast
                                    ? SystemColors.WindowText
                                    : Color.DarkGray,
                    MinorGrid = {LineColor = SystemInformation.HighContrast
                                    ? SystemColors.WindowText
                                    : Color.Gainsboro},
                    MajorGrid = {LineColor = SystemInformation.HighContrast
                                    ? SystemColors.WindowText
                                    : Color.Gainsboro},
                    TitleFont = _metroFontTall
                },
                AxisY =
                {
                    LabelStyle = {Font = _metroFontSmall},
                    LineColor = SystemInformation.HighContrast
                                    ? SystemColors.WindowText
                                    : Color.DarkGray,
                    MinorGrid = {LineColor = SystemInformation.HighContrast
                                    ? SystemColors.WindowText
                                    : Color.Gainsboro},
                    MajorGrid = {LineColor = SystemInformation.HighContrast
                                    ? SystemColors.WindowText
                                    : Color.Gainsboro},
                    TitleFont = _metroFontTall
                }
            };
            if (_showLabels)
            {
                chartArea.AxisX.Title = _chart.XAxis;
                chartArea.AxisY.Title = _chart.YAxis;
            }
            // The legend is added only when requested, and it is named after the chart.
            if (_showLegend)
            {
                _control.Legends.Add(_chart.Name);
            }
            _control.ChartAreas.Add(chartArea);
            // A FastLine series that stays out of the legend until DisplayData finds a
            // NormalRange.
            var normal = new Series(NormalSeries)
            {
                BorderDashStyle = ChartDashStyle.Solid,
                BorderWidth = 2,
                ChartType = SeriesChartType.FastLine,
                Color = SystemInformation.HighContrast
                            ? SystemColors.WindowText
                            : MetroColors.Green,
                Font = _metroFontSmall,
                IsValueShownAsLabel = false,
                IsVisibleInLegend = false,
                Name = NormalSeries
            };
            // _chart.Type must name a SeriesChartType member exactly, because Enum.Parse here is
            // case-sensitive. "Line" parses, but "line" throws. Point values are shown as labels
            // only on charts that are not clickable.
            var series = new Series(_chart.Name)
            {
                BorderDashStyle = ChartDashStyle.Solid,
                BorderWidth = 2,
                ChartType = (SeriesChartType) Enum.Parse(typeof (SeriesChartType), _chart.Type),
                Color = SystemInformation.HighContrast
                            ? SystemColors.WindowText
                            : MetroColors.Orange,
                Font = _metroFontSmall,
                IsValueShownAsLabel = !_clickable,
                IsVisibleInLegend = true,
                Name = _chart.Name
            };
            _control.Series.Add(normal);
            _control.Series.Add(series);
            Controls.Add(_control);
            ChartToolTip.ToolTipTitle = _chart.Name;
            // The control's height is set to the chart's height so the chart fits without
            // clipping.
            Height = _control.Height;
            // The print document is named from the chart's and patient's string forms, and the
            // page is set to landscape.
            _control.Printing.PrintDocument.DocumentName = String.Format("{0} for {1}", _chart, _patient);
            _control.Printing.PrintDocument.DefaultPageSettings.Landscape = true;
            // DisplayData runs last because it looks up both series by name, and they exist only
            // after the lines above.
            DisplayData();
        }
    }
}
