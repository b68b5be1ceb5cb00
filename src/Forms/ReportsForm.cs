using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;
using LanraTec.Forms;
using LanraTec.Models.Reports;
using View = System.Windows.Forms.View;

namespace LanraTec.Desktop.Forms
{
    /// <summary>
    /// Displays the standard transaction reports available to the practice
    /// </summary>
    public partial class ReportsForm : MetroForm
    {
        private List<ReportModel> _availableReports;
        private Rectangle _screen;

        /// <summary>
        /// Initializes a new instance of <see cref="ReportsForm"/>.
        /// </summary>
        public ReportsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Closes the report form.
        /// </summary>
        private void CloseReportsFrequencyToolStripMenuItemClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Closes the report form.
        /// </summary>
        private void CloseReportsToolStripMenuItemClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Changes the report view to details.
        /// </summary>
        private void DetailsToolStripMenuItemClick(object sender, EventArgs e)
        {
            FormUtilities.Execute(this, () => ChangeReportView(View.Details), true, Program.Services);
        }

        /// <summary>
        /// Toggles grouping of reports in the list view by report type.
        /// </summary>
        private void GroupByReportTypeToolStripMenuItemClick(object sender, EventArgs e)
        {
            // The menu's current check state is inverted to toggle grouping. ChangeGrouping then
            // writes the new state back to the menu.
            FormUtilities.Execute(this, () => ChangeGrouping(!GroupByReportTypeToolStripMenuItem.Checked), true, Program.Services);
        }

        /// <summary>
        /// Changes the report view to large icons.
        /// </summary>
        private void LargeIconsToolStripMenuItemClick(object sender, EventArgs e)
        {
            FormUtilities.Execute(this, () => ChangeReportView(View.LargeIcon), true, Program.Services);
        }

        /// <summary>
        /// Changes the report view to list.
        /// </summary>
        private void ListToolStripMenuItemClick(object sender, EventArgs e)
        {
            FormUtilities.Execute(this, () => ChangeReportView(View.List), true, Program.Services);
        }

        /// <summary>
        /// Refreshes the list of reports.
        /// </summary>
        private void RefreshFrequenciesToolStripMenuItemClick(object sender, EventArgs e)
        {
            FormUtilities.Execute(this, RefreshReports, true, Program.Services);
        }

        /// <summary>
        /// Refreshes the list of reports.
        /// </summary>
        private void RefreshToolStripMenuItemClick(object sender, EventArgs e)
        {
            FormUtilities.Execute(this, RefreshReports, true, Program.Services);
        }

        /// <summary>
        /// Manages the functionality that takes place when background work to get a report completes.
        /// </summary>
        private void GetReportBackgroundWorkerRunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Do nothing
        }

        /// <summary>
        /// Manages the background task of getting a report.
        /// </summary>
        private void GetReportBackgroundWorkerDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
        }

        /// <summary>
        /// Manages the background task of getting the list of reports that are available for this practice.
        /// </summary>
        private void ReportsBackgroundWorkerDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // This makes up to three attempts, with a one-second pause after each failure. Each
            // failure is also reported through the status channel. If all three attempts fail,
            // e.Result stays null, and the completed handler treats that as "no reports".
            for (var retry = 0; retry < 3; retry++)
            {
                try
                {
                    e.Result = Program.Services.Reports.Value.GetReports();
                    break;
                }
                catch (Exception ex)
                {
                    Program.OnStatusChanged(ex);
                    System.Threading.Thread.Sleep(1000);
                }
            }
        }

        /// <summary>
        /// Manages the functionality that takes place when background work to get reports completes.
        /// </summary>
        private void ReportsBackgroundWorkerRunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            FormUtilities.Execute(this, () => DisplayReports(e), true, Program.Services);
            // This check runs after DisplayReports. The field is only set when a non-empty list
            // arrived, so an error, a wrong result type or an empty list all lead here and hide
            // the keyword filter.
            if (_availableReports == null || !_availableReports.Any())
            {
                ReportDescription.Text = "Reports are not available until the initial extraction phase is complete.";
                KeywordFilterLabel.Visible = false;
                ClearKeywordFilterButton.Visible = false;
                KeywordsPanel.Visible = false;
            }
        }

        /// <summary>
        /// Runs the report form start up tasks
        /// </summary>
        private void ReportsFormLoad(object sender, EventArgs e)
        {
            FormUtilities.Execute(this, Startup, true, Program.Services);
        }

        /// <summary>
        /// Shows the loading message and starts loading the list of reports.
        /// </summary>
        private void ReportsFormShown(object sender, EventArgs e)
        {
            // The list is loaded from Shown rather than Load, so the window and its loading
            // message appear before the background fetch starts.
            ReportDescription.Text = "Loading reports list...";
            // Clear starts disabled, because no filter is active yet.
            ClearKeywordFilterButton.Enabled = false;
            FormUtilities.Execute(this, RefreshReports, true, Program.Services);
        }

        /// <summary>
        /// Runs the double click event code
        /// </summary>
        private void ReportsListViewMouseDoubleClick(object sender, MouseEventArgs e)
        {
            FormUtilities.Execute(this, () => GetReport(ReportsListView, e.Location), true, Program.Services);
        }

        /// <summary>
        /// Changes the mouse cursor when it tracks over the list view
        /// </summary>
        private void ReportsListViewMouseMove(object sender, MouseEventArgs e)
        {
            FormUtilities.Execute(this, () => SetCursor(e.Location), true, Program.Services);
        }

        /// <summary>
        /// Runs code that responds to the List view selection changed event.
        /// </summary>
        private void ReportsListViewSelectedIndexChanged(object sender, EventArgs e)
        {
            // Do nothing
        }

        /// <summary>
        /// Runs code that responds to the List view item changed event.
        /// </summary>
        private void ReportsListViewItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            FormUtilities.Execute(this, GetPatientReportDetails, true, Program.Services);
        }

        /// <summary>
        /// Changes the report view to small icons.
        /// </summary>
        private void SmallIconsToolStripMenuItemClick(object sender, EventArgs e)
        {
            FormUtilities.Execute(this, () => ChangeReportView(View.SmallIcon), true, Program.Services);
        }

        /// <summary>
        /// Changes the report view to tiles.
        /// </summary>
        private void TilesToolStripMenuItemClick(object sender, EventArgs e)
        {
            FormUtilities.Execute(this, () => ChangeReportView(View.Tile), true, Program.Services);
        }

        /// <summary>
        /// Show or hide the report group heading.
        /// </summary>
        /// <param name="show">If <b>true</b> the report groups are displayed; otherwise, <b>false</b>.</param>
        private void ChangeGrouping(bool show)
        {
            ReportsListView.ShowGroups = show;
            GroupByReportTypeToolStripMenuItem.Checked = show;
        }

        /// <summary>
        /// Changes the view style for the report summary list.
        /// </summary>
        /// <param name="view">The target view mechanism.</param>
        private void ChangeReportView(View view)
        {
            // The view is set first. Then every view menu item is unchecked, and only the one
            // matching the view is checked, so exactly one stays ticked.
            ReportsListView.View = view;
            DetailsToolStripMenuItem.Checked = false;
            LargeIconsToolStripMenuItem.Checked = false;
            ListToolStripMenuItem.Checked = false;
            SmallIconsToolStripMenuItem.Checked = false;
            TilesToolStripMenuItem.Checked = false;
            switch (ReportsListView.View)
            {
                case View.Details:
                    DetailsToolStripMenuItem.Checked = true;
                    break;
                case View.LargeIcon:
                    LargeIconsToolStripMenuItem.Checked = true;
                    break;
                case View.List:
                    ListToolStripMenuItem.Checked = true;
                    break;
                case View.SmallIcon:
                    SmallIconsToolStripMenuItem.Checked = true;
                    break;
                case View.Tile:
                    TilesToolStripMenuItem.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Display reports.
        /// </summary>
        private void DisplayReports(System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // On an error, a result that is not a list, or an empty list, the form keeps whatever
            // it showed before and leaves the field unchanged.
            if (e.Error != null || !(e.Result is List<ReportModel> reports) || !reports.Any())
            {
                return;
            }
            // The result is copied, so later filtering works on a list that this form alone owns.
            _availableReports = reports.ToList();
            // Each keyword appears once across all reports, sorted with the default string
            // comparer, and gives one filter item.
            var keywords = _availableReports
                .SelectMany(x => x.Keywords)
                .Distinct()
                .OrderBy(keyword => keyword)
                .ToList();
            SetupKeywordsPanel(keywords);
            DisplayReports(_availableReports);
        }

        /// <summary>
        /// Filters the reports that are shown, based on a given keyword.
        /// </summary>
        /// <param name="keyword">The keyword that must be present in reports to include them in the filtered selection.</param>
        private void FilterReports(string keyword)
        {
            keyword = keyword.Trim();
            // The Clear button is only enabled while a keyword filter is in force.
            ClearKeywordFilterButton.Enabled = keyword != string.Empty;
            // An empty or whitespace-only keyword shows every report. Otherwise a report is kept
            // only if its keyword list contains this exact trimmed value.
            var filteredReports = keyword == string.Empty
                ? _availableReports
                : _availableReports.Where(x => x.Keywords.Contains(keyword)).ToList();
            DisplayReports(filteredReports);
        }

        /// <summary>
        /// Creates filter keyword list items.
        /// </summary>
        /// <param name="keywords">The keywords.</param>
        private void SetupKeywordsPanel(List<string> keywords)
        {
            foreach (MetroRadioButton item in KeywordsPanel.Controls)
            {
                item.Click -= KeywordItemClick;
            }
            // Old filter items are removed before rebuilding, so a refresh does not add
            // duplicates.
            KeywordsPanel.Controls.Clear();

            // Sets the width of each selectable item.
            var width = KeywordsPanel.Width - 30;

            // Create default selection (i.e. show all) item.
            var defaultItem = CreateNewKeywordItem(width, string.Empty);
            // This hidden "show all" item must stay first in the panel, because
            // ClearKeywordFilterClick selects Controls[0].
            defaultItem.Visible = false;
            KeywordsPanel.Controls.Add(defaultItem);

            // Create keywords filter list.
            foreach (var keyword in keywords)
            {
                var item = CreateNewKeywordItem(width, keyword);
                KeywordsPanel.Controls.Add(item);
            }
        }

        /// <summary>
        /// Creates the metro radio button for the keywords list.
        /// </summary>
        /// <param name="width">The width.</param>
        /// <param name="keyword">The keyword.</param>
        /// <returns></returns>
        private MetroRadioButton CreateNewKeywordItem(int width, string keyword)
        {
            var item = new MetroRadioButton
            {
                Text = keyword,
                Width = width,
                TextAlign = ContentAlignment.MiddleLeft
            };
            item.ForeColor = SystemInformation.HighContrast ? SystemColors.WindowText : MetroColors.White;
            item.Cursor = Cursors.Hand;
            item.Click += KeywordItemClick;
            return item;
        }

        /// <summary>
        /// Runs code that responds to the keywords list view item click.
        /// </summary>
        private void KeywordItemClick(object sender, EventArgs e)
        {
            FilterReports((sender as MetroRadioButton).Text);
        }

        /// <summary>
        /// Runs code that responds to a list view item (tile) click.
        /// </summary>
        private void KeywordTileClick(object sender, EventArgs e)
        {
            foreach (MetroTile tile in KeywordsPanel.Controls)
            {
                tile.TileTextFontWeight = MetroTileTextWeight.Light;
            }
            var selectedTile = (MetroTile)sender;
            selectedTile.TileTextFontWeight = MetroTileTextWeight.Bold;
            FilterReports(selectedTile.Text);
        }

        /// <summary>
        /// Displays the list of reports available within this practice.
        /// </summary>
        /// <param name="reports">The list of reports.</param>
        private void DisplayReports(List<ReportModel> reports)
        {
            // Items are cleared before groups, so no item is left pointing at a removed group.
            ReportsListView.Items.Clear();
            ReportsListView.Groups.Clear();
            ReportDescription.Text = "Select a report";
            // Painting is suspended while groups and items are rebuilt, and it resumes below.
            ReportsListView.BeginUpdate();
            // Groups are made distinct by Id and Description and then ordered by Id. The key is
            // Id.ToString(), and the lookup further down depends on that same key.
            var groups = reports
                .Select(x => new { x.Group.Id, x.Group.Description })
                .OrderBy(x => x.Description)
                .Distinct()
                .OrderBy(x => x.Id)
                .ToList();
            foreach (var group in groups)
            {
                ReportsListView.Groups.Add(new ListViewGroup(group.Id.ToString(), group.Description));
            }
            foreach (var report in reports)
            {
                // "Report" is an image key defined in both the large and the small image lists.
                var item = new ListViewItem(report.Title, "Report")
                {
                    Tag = report
                };
                // Reports without a colour keep the list's default look. In high contrast mode the
                // system text colour is used instead of the report colour.
                if (!string.IsNullOrEmpty(report.Colour))
                {
                    item.ForeColor = SystemInformation.HighContrast
                        ? SystemColors.WindowText
                        : Color.FromName(report.Colour);
                    item.Font = new Font(item.Font, FontStyle.Bold);
                }
                ReportsListView.Items.Add(item);
                // This lookup finds the group created above by the same string key. Every report's
                // group is among those keys because both come from the same list.
                ReportsListView.Groups[report.Group.Id.ToString()].Items.Add(item);
            }
            ReportsListView.EndUpdate();
            // Focus is only moved to the list when it has at least one item.
            if (!reports.Any())
            {
                return;
            }
            ReportsListView.Focus();
            ReportsListView.Select();
        }

        /// <summary>
        /// Gets a report at the mouse position.
        /// </summary>
        private void GetReport(ListView listView, Point location)
        {
            // Double-clicking empty space, or an item without a report in its Tag, does nothing
            // and leaves the form open.
            var listItem = listView.HitTest(location).Item;
            if (listItem == null)
            {
                return;
            }
            var report = listItem.Tag as ReportModel;
            if (report == null)
            {
                return;
            }
            // The timestamp comes out as yyyyMMdd_HHmm, because the space becomes an underscore
            // and the colon is removed. For example, 09:05 gives a suffix of "_0905". Saves made
            // in the same minute produce the same prefix.
            var timestamp = DateTime.Now.ToString("yyyyMMdd HH:mm").Replace(" ", "_").Replace(":", "");
            // The target folder is "LanraTec\Reports" under the user's personal folder. It is
            // created on first use.
            var path = System.IO.Path.GetFullPath(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), System.IO.Path.Combine("LanraTec", "Reports")));
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }
            // The file name is the timestamp, a space, the report title, " - ", the practice name,
            // then ".html". A character of the title or practice name that no file name may hold
            // (such as a slash) becomes an underscore, so the file stays in the reports folder.
            var fileName = System.IO.Path.Combine(path, timestamp + " " + string.Join("_", (report.Title + " - " + Program.Services.DesktopSettings.PracticeName).Split(System.IO.Path.GetInvalidFileNameChars())) + ".html");
            // The progress dialog is only opened when the report has no content yet. The form
            // closes in either case.
            if (string.IsNullOrEmpty(report.Content))
            {
                // The form is hidden before the dialog is shown with this form's owner as its
                // owner, so closing the form straight afterwards leaves the dialog open.
                Hide();
                var progressDialog = new ProgressDialog(Program.Services, report, fileName);
                progressDialog.Show(Owner);
            }
            Close();
        }

        /// <summary>
        /// Gets patient report details.
        /// </summary>
        private void GetPatientReportDetails()
        {
            ReportDescription.Text = string.Empty;
            // With no selection the prompt is shown again. MultiSelect is off, so at most the
            // first selected item matters.
            if (ReportsListView.SelectedItems.Count <= 0)
            {
                ReportDescription.Text = "Select a report";
                return;
            }
            var item = ReportsListView.SelectedItems[0];
            if (item == null)
            {
                return;
            }
            var report = item.Tag as ReportModel;
            if (report == null)
            {
                return;
            }
            // The description colour follows the report colour. Without one, it falls back to the
            // system text colour so that a previous report's colour does not carry over.
            if (!string.IsNullOrEmpty(report.Colour))
            {
                ReportDescription.ForeColor = SystemInformation.HighContrast ? SystemColors.WindowText : Color.FromName(report.Colour);
            }
            else
            {
                ReportDescription.ForeColor = SystemColors.WindowText;
            }
            ReportDescription.Text = report.Description;
        }

        /// <summary>
        /// Runs background tasks to refresh the list of reports.
        /// </summary>
        private void RefreshReports()
        {
            // RunWorkerAsync throws on a worker that is already busy. Because of this guard,
            // repeated refreshes during a load are ignored rather than queued.
            if (!ReportsBackgroundWorker.IsBusy)
            {
                ReportsBackgroundWorker.RunWorkerAsync();
            }
            if (!UserReportsBackgroundWorker.IsBusy)
            {
                UserReportsBackgroundWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Sets the cursor position.
        /// </summary>
        /// <param name="location">The location.</param>
        private void SetCursor(Point location)
        {
            if (ReportsListView.GetItemAt(location.X, location.Y) == null)
            {
                ReportsListView.Cursor = Cursors.Default;
                return;
            }
            ReportsListView.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Setups form data.
        /// </summary>
        private void Startup()
        {
            // The working area must be captured before SetLocation, which reads it.
            _screen = Screen.FromControl(this).WorkingArea;
            SetLocation();
            ReportSaveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            ReportDescription.Font = MetroFonts.TextBox(MetroTextBoxSize.Medium, MetroTextBoxWeight.Light);
            GetPatientReportDetails();
        }

        /// <summary>
        /// Works out where the form must be displayed on the current screen.
        /// </summary>
        private void SetLocation()
        {
            // The form is placed at the bottom right of the working area with a 64-pixel right
            // margin. For example, a 1920x1040 area and a 1000x530 form give (856, 510). The
            // area's right and bottom edges are used, so an area that does not start at the
            // origin (another monitor, a taskbar at the top or left) is followed.
            Location = new Point(_screen.Right - Width - 64, _screen.Bottom - Height);
        }

        /// <summary>
        /// Resets the keyword filter to show all reports loaded.
        /// </summary>
        private void ClearKeywordFilterClick(object sender, EventArgs e)
        {
            FilterReports(string.Empty);
            // After clearing the filter, the hidden first item is checked so that no visible
            // keyword item remains checked.
            ((MetroRadioButton)KeywordsPanel.Controls[0]).Checked = true;
        }
    }
}
