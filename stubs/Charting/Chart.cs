// Stand-in for the framework's chart control (System.Windows.Forms.DataVisualization.Charting).
// Mono's copy is an empty shell, so this one keeps the namespace under an assembly name of its own and
// carries only the members ChartControl uses. It is a plain renderer: one Draw method serves painting,
// SaveImage and printing.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum ChartImageFormat { Jpeg, Png, Bmp, Tiff, Gif, Emf, EmfDual, EmfPlus }

    public enum ChartDashStyle { NotSet, Dash, DashDot, DashDotDot, Dot, Solid }

    // The whole member list of the real enum: ChartControl parses the type name the chart data holds.
    public enum SeriesChartType
    {
        Point, FastPoint, Bubble, Line, Spline, StepLine, FastLine, Bar, StackedBar, StackedBar100, Column,
        StackedColumn, StackedColumn100, Area, SplineArea, StackedArea, StackedArea100, Pie, Doughnut, Stock,
        Candlestick, Range, SplineRange, RangeBar, RangeColumn, Radar, Polar, ErrorBar, BoxPlot, Renko,
        ThreeLineBreak, Kagi, PointAndFigure, Funnel, Pyramid
    }

    public class Grid
    {
        public Color LineColor { get; set; } = Color.Black;
    }

    public class LabelStyle
    {
        public Font Font { get; set; }
    }

    public class Axis
    {
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public Color LineColor { get; set; } = Color.Black;
        /// <summary>Kept for the settings only: as in the real chart, minor grid lines are off by default.</summary>
        public Grid MinorGrid { get; } = new Grid();
        public Grid MajorGrid { get; } = new Grid();
        public Font TitleFont { get; set; }
        public string Title { get; set; }
    }

    public class ChartArea
    {
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
    }

    public class Legend
    {
        public string Name { get; set; }
    }

    public class DataPointCollection
    {
        internal readonly List<(double X, double Y)> Items = new List<(double X, double Y)>();
        /// <summary>DateTime x values are kept as OLE dates, as the real chart does, and label the axis as dates.</summary>
        internal bool XIsDate;

        public int AddXY(object xValue, params object[] yValue)
        {
            double x;
            if (xValue is DateTime date)
            {
                x = date.ToOADate();
                XIsDate = true;
            }
            else
            {
                x = Convert.ToDouble(xValue, CultureInfo.InvariantCulture);
            }
            var y = yValue != null && yValue.Length > 0 ? Convert.ToDouble(yValue[0], CultureInfo.InvariantCulture) : 0;
            Items.Add((x, y));
            return Items.Count - 1;
        }
    }

    public class Series
    {
        public Series(string name)
        {
            Name = name;
        }

        public ChartDashStyle BorderDashStyle { get; set; } = ChartDashStyle.Solid;
        public int BorderWidth { get; set; } = 1;
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Column;
        public Color Color { get; set; }
        public Font Font { get; set; }
        public bool IsValueShownAsLabel { get; set; }
        public bool IsVisibleInLegend { get; set; } = true;
        public string Name { get; set; }
        public string LegendText { get; set; }
        public DataPointCollection Points { get; } = new DataPointCollection();

        /// <summary>Line types are joined up; every other type is drawn as its points.</summary>
        internal bool IsLine => ChartType == SeriesChartType.Line || ChartType == SeriesChartType.FastLine ||
                                ChartType == SeriesChartType.Spline || ChartType == SeriesChartType.StepLine;
    }

    public class SeriesCollection : Collection<Series>
    {
        public Series FindByName(string name)
        {
            return this.FirstOrDefault(series => series.Name == name);
        }

        /// <summary>Unlike the real indexer, a missing name gives null rather than an exception.</summary>
        public Series this[string name] => FindByName(name);
    }

    public class LegendCollection : Collection<Legend>
    {
        public Legend Add(string name)
        {
            var legend = new Legend { Name = name };
            Add(legend);
            return legend;
        }
    }

    public class ChartAreaCollection : Collection<ChartArea>
    {
    }

    public class PrintingManager
    {
        private readonly Chart _chart;

        internal PrintingManager(Chart chart)
        {
            _chart = chart;
            PrintDocument.PrintPage += PrintPage;
        }

        public PrintDocument PrintDocument { get; } = new PrintDocument();

        public void Print(bool showPrintDialog)
        {
            if (showPrintDialog)
            {
                using (var dialog = new PrintDialog { Document = PrintDocument, UseEXDialog = true })
                {
                    if (dialog.ShowDialog(_chart) != DialogResult.OK)
                    {
                        return;
                    }
                }
            }
            PrintDocument.Print();
        }

        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            // The chart is drawn at its screen size and scaled as a whole, fonts included, to fit the margins.
            var size = _chart.ImageSize;
            var bounds = e.MarginBounds;
            var scale = Math.Min((float) bounds.Width / size.Width, (float) bounds.Height / size.Height);
            e.Graphics.TranslateTransform(bounds.Left, bounds.Top);
            e.Graphics.ScaleTransform(scale, scale);
            _chart.Draw(e.Graphics, new Rectangle(Point.Empty, size));
        }
    }

    public class Chart : Control
    {
        private const int Pad = 8;

        public Chart()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                     ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Printing = new PrintingManager(this);
        }

        public SeriesCollection Series { get; } = new SeriesCollection();
        public LegendCollection Legends { get; } = new LegendCollection();
        public ChartAreaCollection ChartAreas { get; } = new ChartAreaCollection();
        public PrintingManager Printing { get; }

        internal Size ImageSize => new Size(Math.Max(1, Width), Math.Max(1, Height));

        public void SaveImage(string fileName, ChartImageFormat format)
        {
            ImageFormat imageFormat;
            switch (format)
            {
                case ChartImageFormat.Bmp: imageFormat = ImageFormat.Bmp; break;
                case ChartImageFormat.Gif: imageFormat = ImageFormat.Gif; break;
                case ChartImageFormat.Jpeg: imageFormat = ImageFormat.Jpeg; break;
                case ChartImageFormat.Png: imageFormat = ImageFormat.Png; break;
                case ChartImageFormat.Tiff: imageFormat = ImageFormat.Tiff; break;
                // A metafile needs a GDI+ recorder that libgdiplus lacks, and the program never asks for one.
                default: throw new NotSupportedException(format + " images are not supported by this chart.");
            }
            using (var bitmap = new Bitmap(ImageSize.Width, ImageSize.Height))
            {
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    Draw(graphics, new Rectangle(Point.Empty, ImageSize));
                }
                bitmap.Save(fileName, imageFormat);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e.Graphics, ClientRectangle);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Printing.PrintDocument.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Draws the background, the first chart area's axes and grid, every series, and the legend at
        /// the top right. As in the real chart, nothing but the background is drawn without a chart area,
        /// and the legend only when one was added.
        /// </summary>
        internal void Draw(Graphics g, Rectangle bounds)
        {
            using (var back = new SolidBrush(BackColor))
            {
                g.FillRectangle(back, bounds);
            }
            if (ChartAreas.Count == 0)
            {
                return;
            }
            g.SmoothingMode = SmoothingMode.AntiAlias;
            var axisX = ChartAreas[0].AxisX;
            var axisY = ChartAreas[0].AxisY;
            var labelFontX = axisX.LabelStyle.Font ?? Font;
            var labelFontY = axisY.LabelStyle.Font ?? Font;
            var points = Series.SelectMany(series => series.Points.Items).ToList();
            var xIsDate = Series.Any(series => series.Points.XIsDate);

            // Y starts from zero unless the values cross it, as the real chart's IsStartedFromZero does.
            var yMin = Math.Min(0, points.Count > 0 ? points.Min(p => p.Y) : 0);
            var yMax = Math.Max(0, points.Count > 0 ? points.Max(p => p.Y) : 1);
            var yStep = Range(ref yMin, ref yMax, 5, 0);
            var yDecimals = Math.Max(0, (int) -Math.Floor(Math.Log10(yStep)));
            string FormatY(double value) => Math.Round(value, yDecimals).ToString(CultureInfo.CurrentCulture);
            string FormatX(double value) => xIsDate ? DateTime.FromOADate(value).ToShortDateString() : value.ToString(CultureInfo.CurrentCulture);

            // The legend takes the top right corner and the plot area the space to its left.
            var legendItems = Legends.Count > 0 ? Series.Where(series => series.IsVisibleInLegend).ToList() : new List<Series>();
            var legendFont = DefaultFont;
            var legendRow = legendFont.Height + 4;
            var legendWidth = legendItems.Count == 0 ? 0
                : legendItems.Max(series => (int) g.MeasureString(LegendText(series), legendFont).Width) + 36;
            var legendLeft = bounds.Right - Pad - legendWidth;

            var xMinRaw = points.Count > 0 ? points.Min(p => p.X) : xIsDate ? DateTime.Today.ToOADate() : 0;
            var xMaxRaw = points.Count > 0 ? points.Max(p => p.X) : xMinRaw + 1;
            var xLabelSize = g.MeasureString(FormatX(xMaxRaw), labelFontX);
            var yLabelWidth = Enumerable.Range(0, Ticks(yMin, yMax, yStep) + 1)
                                        .Max(i => g.MeasureString(FormatY(yMin + i * yStep), labelFontY).Width);
            var xTitleHeight = string.IsNullOrEmpty(axisX.Title) ? 0 : (axisX.TitleFont ?? Font).Height + 4;
            var yTitleHeight = string.IsNullOrEmpty(axisY.Title) ? 0 : (axisY.TitleFont ?? Font).Height + 4;
            var left = bounds.Left + Pad + Math.Max(yTitleHeight + (int) yLabelWidth + 4, (int) xLabelSize.Width / 2);
            var top = bounds.Top + Pad + labelFontY.Height;
            var right = Math.Min(legendWidth > 0 ? legendLeft - Pad : bounds.Right, bounds.Right - Pad - (int) xLabelSize.Width / 2);
            var bottom = bounds.Bottom - Pad - xTitleHeight - (int) xLabelSize.Height - 4;
            var plot = Rectangle.FromLTRB(left, top, right, bottom);
            if (plot.Width <= 0 || plot.Height <= 0)
            {
                return;
            }

            // Dates step by whole days, so every tick is a day of its own.
            var xMin = xMinRaw;
            var xMax = xMaxRaw;
            var xStep = Range(ref xMin, ref xMax, Math.Max(1, plot.Width / ((int) xLabelSize.Width + 16)), xIsDate ? 1 : 0);
            float X(double x) => plot.Left + (float) ((x - xMin) / (xMax - xMin) * plot.Width);
            float Y(double y) => plot.Bottom - (float) ((y - yMin) / (yMax - yMin) * plot.Height);

            using (var text = new SolidBrush(ForeColor))
            using (var gridX = new Pen(axisX.MajorGrid.LineColor))
            using (var gridY = new Pen(axisY.MajorGrid.LineColor))
            using (var lineX = new Pen(axisX.LineColor))
            using (var lineY = new Pen(axisY.LineColor))
            using (var format = new StringFormat())
            {
                format.Alignment = StringAlignment.Center;
                // The step is only an estimate from one label's width, so a label that would overlap the
                // previous one is left out (its grid line stays).
                var lastRight = float.MinValue;
                for (var i = 0; i <= Ticks(xMin, xMax, xStep); i++)
                {
                    var x = X(xMin + i * xStep);
                    var label = FormatX(xMin + i * xStep);
                    var half = g.MeasureString(label, labelFontX).Width / 2;
                    g.DrawLine(gridX, x, plot.Top, x, plot.Bottom);
                    if (x - half > lastRight + 4)
                    {
                        g.DrawString(label, labelFontX, text, x, plot.Bottom + 4, format);
                        lastRight = x + half;
                    }
                }
                format.Alignment = StringAlignment.Far;
                format.LineAlignment = StringAlignment.Center;
                for (var i = 0; i <= Ticks(yMin, yMax, yStep); i++)
                {
                    var y = Y(yMin + i * yStep);
                    g.DrawLine(gridY, plot.Left, y, plot.Right, y);
                    g.DrawString(FormatY(yMin + i * yStep), labelFontY, text, plot.Left - 4, y, format);
                }
                g.DrawLine(lineX, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
                g.DrawLine(lineY, plot.Left, plot.Top, plot.Left, plot.Bottom);

                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Far;
                if (xTitleHeight > 0)
                {
                    g.DrawString(axisX.Title, axisX.TitleFont ?? Font, text, (plot.Left + plot.Right) / 2f, bounds.Bottom - Pad, format);
                }
                if (yTitleHeight > 0)
                {
                    // The Y title reads bottom to top along the left edge.
                    var state = g.Save();
                    g.TranslateTransform(bounds.Left + Pad, (plot.Top + plot.Bottom) / 2f);
                    g.RotateTransform(-90);
                    format.LineAlignment = StringAlignment.Near;
                    g.DrawString(axisY.Title, axisY.TitleFont ?? Font, text, 0, 0, format);
                    g.Restore(state);
                }

                // Series are drawn in collection order, so later ones lie on top.
                foreach (var series in Series)
                {
                    var at = series.Points.Items.Select(p => new PointF(X(p.X), Y(p.Y))).ToArray();
                    var state = g.Save();
                    g.SetClip(plot);
                    DrawSeries(g, series, at);
                    g.Restore(state);
                    if (series.IsValueShownAsLabel)
                    {
                        format.LineAlignment = StringAlignment.Far;
                        for (var i = 0; i < at.Length; i++)
                        {
                            g.DrawString(series.Points.Items[i].Y.ToString(CultureInfo.CurrentCulture), series.Font ?? Font, text,
                                         at[i].X, at[i].Y - 4, format);
                        }
                    }
                }

                for (var i = 0; i < legendItems.Count; i++)
                {
                    var middle = bounds.Top + Pad + i * legendRow + legendRow / 2f;
                    DrawSeries(g, legendItems[i], legendItems[i].IsLine
                                                      ? new[] { new PointF(legendLeft, middle), new PointF(legendLeft + 20, middle) }
                                                      : new[] { new PointF(legendLeft + 10, middle) });
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Center;
                    g.DrawString(LegendText(legendItems[i]), legendFont, text, legendLeft + 26, middle, format);
                }
            }
        }

        private static string LegendText(Series series)
        {
            return string.IsNullOrEmpty(series.LegendText) ? series.Name : series.LegendText;
        }

        /// <summary>
        /// Draws a series' points as a line or as dots. It also draws the legend's swatches.
        /// </summary>
        private void DrawSeries(Graphics g, Series series, PointF[] at)
        {
            var color = series.Color.IsEmpty ? ForeColor : series.Color;
            if (series.IsLine && at.Length > 1)
            {
                using (var pen = new Pen(color, Math.Max(1, series.BorderWidth)))
                {
                    pen.DashStyle = series.BorderDashStyle == ChartDashStyle.Dash ? DashStyle.Dash
                                  : series.BorderDashStyle == ChartDashStyle.DashDot ? DashStyle.DashDot
                                  : series.BorderDashStyle == ChartDashStyle.DashDotDot ? DashStyle.DashDotDot
                                  : series.BorderDashStyle == ChartDashStyle.Dot ? DashStyle.Dot
                                  : DashStyle.Solid;
                    if (series.ChartType == SeriesChartType.Spline)
                    {
                        g.DrawCurve(pen, at);
                    }
                    else if (series.ChartType == SeriesChartType.StepLine)
                    {
                        // Each value holds until the next point's x, then steps to that point's value.
                        g.DrawLines(pen, at.SelectMany((p, i) => i == 0 ? new[] { p } : new[] { new PointF(p.X, at[i - 1].Y), p }).ToArray());
                    }
                    else
                    {
                        g.DrawLines(pen, at);
                    }
                }
            }
            else
            {
                // Point types are dots, and so is a lone point of a line series, which a line cannot show.
                using (var brush = new SolidBrush(color))
                {
                    foreach (var p in at)
                    {
                        g.FillEllipse(brush, p.X - 3.5f, p.Y - 3.5f, 7, 7);
                    }
                }
            }
        }

        /// <summary>
        /// Widens min..max to whole multiples of a 1, 2 or 5 step that gives about the wanted number of
        /// intervals (never a step below minStep when one is given), and returns the step.
        /// </summary>
        private static double Range(ref double min, ref double max, int intervals, double minStep)
        {
            if (max <= min)
            {
                min -= minStep > 0 ? minStep : 1;
                max += minStep > 0 ? minStep : 1;
            }
            var raw = (max - min) / intervals;
            var magnitude = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            var fraction = raw / magnitude;
            var step = Math.Max(minStep, (fraction <= 1 ? 1 : fraction <= 2 ? 2 : fraction <= 5 ? 5 : 10) * magnitude);
            min = Math.Floor(min / step) * step;
            max = Math.Ceiling(max / step) * step;
            return step;
        }

        private static int Ticks(double min, double max, double step)
        {
            return (int) Math.Round((max - min) / step);
        }
    }
}
