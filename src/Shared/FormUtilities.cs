using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanraTec.Common.Status;
using LanraTec.Desktop;
using LanraTec.Models.Core;
using LanraTec.Services;
using MetroFramework;
using MetroFramework.Forms;

namespace LanraTec.Forms
{
    /// <summary>
    /// The one error path of every handler, and the look the shared windows share with the
    /// first commit's forms.
    /// </summary>
    public static class FormUtilities
    {
        /// <summary>
        /// Runs the action on the calling thread: background workers call this from their own
        /// thread, and their work must stay there. A failure is logged and, unless the caller is
        /// shutting down (showErrors false), shown on the form's UI thread.
        /// </summary>
        /// <param name="services">The caller's services. The log goes through Program, which writes
        /// it into the same services' folder.</param>
        public static void Execute(this Form form, Action action, bool showErrors, LanraTecServices services)
        {
            try
            {
                action();
            }
            catch (Exception exception)
            {
                try
                {
                    Program.OnStatusChanged(form, new StatusChangedEventArgs(exception));
                }
                catch (Exception)
                {
                    // A log that cannot be written must not hide the error itself.
                }
                if (showErrors)
                {
                    ShowError(form, exception);
                }
            }
        }

        /// <summary>
        /// Shows the error owned by the form. A form that is gone (a closed window whose handlers
        /// still fire, or no parent form at all) has nowhere to show it, and the log has it.
        /// </summary>
        static void ShowError(Form form, Exception exception)
        {
            if (form == null || form.IsDisposed || !form.IsHandleCreated)
            {
                return;
            }
            MethodInvoker show = () =>
            {
                if (!form.IsDisposed)
                {
                    new ErrorForm(exception, string.Empty, false).Show(form);
                }
            };
            try
            {
                if (form.InvokeRequired)
                {
                    form.BeginInvoke(show);
                }
                else
                {
                    show();
                }
            }
            catch (InvalidOperationException)
            {
                // The form's handle went away between the check and the call.
            }
        }

        /// <summary>
        /// Turns on the practice software's third-party support, which lets LanraTec's database user
        /// read the practice database. The service is built from the given settings, so it talks to
        /// the practice those settings name even before they are saved.
        /// </summary>
        /// <returns>True when it was turned on; false when the user said No.</returns>
        public static bool EnableBestPracticeThirdPartySupport(Form owner, DesktopSettings settings, bool ask)
        {
            if (ask && MetroMessageBox.Show(owner,
                    "LanraTec cannot read the Best Practice database because third party support is turned off.\n\nTurn Best Practice third party support on now?",
                    "Best Practice", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return false;
            }
            new DesktopService(settings).EnableThirdPartySupport();
            return true;
        }

        /// <summary>
        /// Grows a window with the content of its body up to the working area (beyond that the body
        /// scrolls) and places it bottom-right, 64 px in from the edge so the sidebar stays uncovered.
        /// </summary>
        internal static void FitToContent(Form form, Panel body)
        {
            form.PerformLayout();
            var area = Screen.FromControl(form).WorkingArea;
            var content = body.Controls.Cast<Control>().Sum(control => control.Height + control.Margin.Vertical);
            form.Height = Math.Min(area.Height, form.Height - body.Height + content);
            form.Location = new Point(area.Right - form.Width - 64, area.Bottom - form.Height);
        }

        /// <summary>
        /// Gives a shared window the frame of the first commit's forms and a context menu whose Close
        /// closes it, as theirs do.
        /// </summary>
        internal static void Setup(MetroForm form, string title, int width, int height)
        {
            form.BorderStyle = MetroFormBorderStyle.FixedSingle;
            form.ShadowType = MetroFormShadowType.AeroShadow;
            form.Resizable = false;
            form.ClientSize = new Size(width, height);
            form.Font = new Font("Segoe UI", 9F);
            form.ForeColor = SystemColors.WindowText;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.ShowIcon = false;
            form.ShowInTaskbar = false;
            form.Padding = new Padding(20, 60, 20, 20);
            form.StartPosition = FormStartPosition.CenterScreen;
            form.Text = title;
            var menu = new ContextMenuStrip();
            menu.Items.Add("Close", null, (sender, e) => form.Close());
            form.ContextMenuStrip = menu;
            // The form does not own the menu it is given, so it is freed with the form here.
            form.Disposed += (sender, e) => menu.Dispose();
        }

        /// <summary>
        /// A row of buttons along the bottom of a window, the first on the right.
        /// </summary>
        internal static FlowLayoutPanel ButtonRow(params Button[] buttons)
        {
            var row = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40, Padding = new Padding(0, 10, 0, 0) };
            row.Controls.AddRange(buttons);
            return row;
        }

        /// <summary>
        /// A Metro button of the size the first commit's forms use.
        /// </summary>
        internal static MetroFramework.Controls.MetroButton CreateButton(string text, EventHandler click)
        {
            var button = new MetroFramework.Controls.MetroButton { Text = text, Size = new Size(100, 25), UseSelectable = true, Cursor = Cursors.Hand };
            if (click != null)
            {
                button.Click += click;
            }
            return button;
        }
    }
}
