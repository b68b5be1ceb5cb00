/*
 * Shows one consultation prompt for a patient as a Windows Forms user control, with a title, a
 * description, a row of response buttons and an optional "More Information" section. On Load,
 * SetupPrompt subscribes to the parent form's closing and the prompt's ActionChanged event, fills
 * the labels, builds the buttons in the order actions, change, references, then calls UpdateAction
 * to set which of them are visible and enabled. Clicking a response button posts it through
 * Program.Services.Desktop, records it on the prompt and hides the other choices behind a change
 * button. ChangeAction shows the choices again, and a link click opens an http or https URL and
 * posts it. Each event handler hands its work to FormUtilities.Execute together with the parent
 * form.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MetroFramework;
using MetroFramework.Controls;
using LanraTec.Forms;
using LanraTec.Models.Actions;
using LanraTec.Models.Data;
using LanraTec.Models.Prompts;
using LanraTec.Models.Practice;

namespace LanraTec.Desktop.Controls
{
    /// <summary>
    /// Buttons created at runtime are found again by Name inside ActionsFlowLayoutPanel. The names
    /// ActionButton{Id}, ChangeButton and ReferencesButton therefore tie the Add methods to
    /// UpdateAction and ChangeAction, and renaming one side alone leaves that button's visibility
    /// no longer updated.
    /// </summary>
    public class PromptControl : UserControl
    {
        #region Fields

        /// <summary>
        /// Created in SetupPrompt rather than the constructor, because the high-contrast colour
        /// choice is made at Load time; it is released in Dispose.
        /// </summary>
        private Pen _borderPen;
        /// <summary>
        /// Shared by every dynamically built button, label and list row, so all prompt controls
        /// draw with the same two Metro label fonts.
        /// </summary>
        private readonly Font _metroFontMedium;
        private readonly Font _metroFontSmall;

        /// <summary>
        /// Supplies the EID sent with every posted action and URL.
        /// </summary>
        private readonly PatientModel _patient;
        /// <summary>
        /// Holds the prompt definition and the currently recorded response in Action; UpdateAction
        /// and ChangeAction read that response to decide button state.
        /// </summary>
        private readonly ConsultationPromptModel _prompt;

        private IContainer components;
        private FlowLayoutPanel ActionsFlowLayoutPanel;
        private MetroLabel TitleLabel;
        private MetroLabel DescriptionLabel;
        private ToolTip PromptToolTip;
        private ImageList PromptImageList;
        private ListView ReferencesListView;
        private ColumnHeader ItemColumnHeader;
        private ColumnHeader ValueColumnHeader;
        private FlowLayoutPanel ReferencesFlowLayoutPanel;
        private MetroLabel ReferencesLabel;

        #endregion

        #region Constructors

        /// <summary>
        /// Runs only the designer layout, without patient or prompt data.
        /// </summary>
        public PromptControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both arguments are required, and the fonts are set before InitializeComponent so they
        /// exist when Load later builds the buttons.
        /// </summary>
        public PromptControl(PatientModel patient, ConsultationPromptModel prompt)
        {
            _patient = patient ?? throw new ArgumentNullException(nameof(patient));
            _prompt = prompt ?? throw new ArgumentNullException(nameof(prompt));

            _metroFontMedium = MetroFonts.Label(MetroLabelSize.Medium, MetroLabelWeight.Regular);
            _metroFontSmall = MetroFonts.Label(MetroLabelSize.Small, MetroLabelWeight.Light);

            InitializeComponent();
        }

        #endregion

        #region Event Handlers

        private void ActionButtonClick(object sender, EventArgs e)
        {
            // A sender that is not a Button becomes null, which Action treats as nothing to do.
            FormUtilities.Execute(this.ParentForm, () => Action(sender as Button), true, Program.Services);
        }

        private void ActionChanged(object sender, EventArgs e)
        {
            FormUtilities.Execute(this.ParentForm, UpdateAction, true, Program.Services);
        }

        private void ChangeButtonClick(object sender, EventArgs e)
        {
            FormUtilities.Execute(this.ParentForm, ChangeAction, true, Program.Services);
        }

        /// <summary>
        /// Detaching from the prompt stops its ActionChanged event from calling into this control
        /// after the form closes; the empty catch lets closing go on even if removal fails.
        /// </summary>
        private void FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                _prompt.ActionChanged -= ActionChanged;
            }
            catch
            {
            }
        }

        private void LinkLabelClick(object sender, EventArgs e)
        {
            FormUtilities.Execute(this.ParentForm, () => ShowLink(sender as LinkLabel), true, Program.Services);
        }

        private void PromptControlLoad(object sender, EventArgs e)
        {
            FormUtilities.Execute(this.ParentForm, SetupPrompt, true, Program.Services);
        }

        private void PromptControlPaint(object sender, PaintEventArgs e)
        {
            // Draws a single line along the top edge as the control's border, in the pen colour
            // chosen in SetupPrompt.
            e.Graphics.DrawLine(_borderPen, 0, 0, Width, 0);
        }

        private void ReferencesButtonClick(object sender, EventArgs e)
        {
            FormUtilities.Execute(this.ParentForm, () => ShowReferences(sender as Button), true, Program.Services);
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Ignores buttons whose Tag is not a PromptActionModel or whose Id is zero or negative, so
        /// the change and references buttons, whose tags are strings, can never post a response.
        /// </summary>
        private void Action(Button button = null)
        {
            var action = button?.Tag as PromptActionModel;
            if (action == null || action.Id <= 0)
            {
                return;
            }

            var actionModel = new ActionPromptModel
            {
                ActionId = action.Id,
                EncryptedId = _patient.EID,
                StaffId = Program.Services.PractitionerSettings.PractitionerId
            };
            // The request carries a list of prompt ids, but this control always sends just its own
            // prompt.
            actionModel.PromptIds.Add(_prompt.Prompt.PromptId);

            Program.Services.Desktop.Value.PromptAction(actionModel);

            // The response is stored locally only once it has been posted, so a post that throws
            // leaves the prompt unanswered.
            _prompt.Action = action;
            UpdateAction();
        }

        private void AddActionButton(PromptActionModel action)
        {
            // ImageIndex is Id minus one, so id 1 uses the first image in PromptImageList and the
            // images must stay in id order. Id 5 starts hidden, and UpdateAction recomputes
            // visibility afterwards.
            var newActionButton = new Button
            {
                AccessibleDescription = action.Action,
                AccessibleName = "Action Button",
                AccessibleRole = AccessibleRole.PushButton,
                BackColor = SystemColors.Window,
                CausesValidation = false,
                Cursor = Cursors.Hand,
                FlatStyle = FlatStyle.Flat,
                Font = _metroFontSmall,
                ForeColor = SystemColors.WindowText,
                ImageIndex = action.Id - 1,
                ImageList = PromptImageList,
                ImageAlign = ContentAlignment.MiddleCenter,
                Margin = new Padding(0, 0, 3, 3),
                Name = $"ActionButton{action.Id}",
                Size = new Size(70, 70),
                Tag = action,
                Text = action.Action,
                TextAlign = ContentAlignment.BottomCenter,
                TextImageRelation = TextImageRelation.ImageAboveText,
                Visible = action.Id != 5
            };
            newActionButton.FlatAppearance.BorderSize = 0;
            // In high contrast mode the pressed colour follows the system text colour instead of
            // the Metro orange.
            newActionButton.FlatAppearance.MouseDownBackColor = SystemInformation.HighContrast ? SystemColors.WindowText : MetroColors.Orange;
            // The tooltip puts the action name on the first line and any extra tooltip text on the
            // next.
            if (!string.IsNullOrEmpty(action.Tooltip))
            {
                PromptToolTip.SetToolTip(newActionButton, action.Action + Environment.NewLine + action.Tooltip);
            }
            else
            {
                PromptToolTip.SetToolTip(newActionButton, action.Action);
            }
            // Each button carries its action in Tag, which is how ActionButtonClick knows which
            // response to post.
            newActionButton.Click += ActionButtonClick;
            ActionsFlowLayoutPanel.Controls.Add(newActionButton);
        }

        private void AddActionButtons()
        {
            // Actions with id 7 get no button, so the name lookups in UpdateAction and
            // ChangeAction find nothing for them and skip them.
            foreach (var action in _prompt.Prompt.Actions.Where(action => action.Id != 7))
            {
                AddActionButton(action);
            }
        }

        /// <summary>
        /// The change button is created hidden; UpdateAction shows it only once a response other
        /// than id 7 is recorded.
        /// </summary>
        private void AddChangeButton()
        {
            var changeButton = new Button
            {
                AccessibleDescription = "Change Action",
                AccessibleName = "Action Button",
                AccessibleRole = AccessibleRole.PushButton,
                BackColor = SystemColors.Window,
                CausesValidation = false,
                Cursor = Cursors.Hand,
                FlatStyle = FlatStyle.Flat,
                Font = _metroFontSmall,
                ForeColor = SystemColors.WindowText,
                ImageKey = "Change",
                ImageList = PromptImageList,
                ImageAlign = ContentAlignment.MiddleCenter,
                Margin = new Padding(0, 0, 3, 3),
                Name = "ChangeButton",
                Size = new Size(70, 70),
                Tag = "Change",
                Text = "Change my action",
                TextAlign = ContentAlignment.BottomCenter,
                TextImageRelation = TextImageRelation.ImageAboveText,
                Visible = false
            };
            changeButton.FlatAppearance.BorderSize = 0;
            changeButton.FlatAppearance.MouseDownBackColor = SystemInformation.HighContrast ? SystemColors.WindowText : MetroColors.Orange;
            PromptToolTip.SetToolTip(changeButton, "Change my action");
            changeButton.Click += ChangeButtonClick;
            ActionsFlowLayoutPanel.Controls.Add(changeButton);
        }

        private void AddReferences()
        {
            // With no reference data, links or text there is nothing to show, so no references
            // button is added and the hidden panel stays empty.
            if (!_prompt.Prompt.ReferenceData.Any() &&
                !_prompt.Prompt.ReferenceLinks.Any() &&
                string.IsNullOrEmpty(_prompt.Prompt.ReferenceText))
            {
                return;
            }

            // The medium font is set before the list rows are added, so the row bounds that size
            // the list below reflect it.
            ActionsFlowLayoutPanel.Font = _metroFontMedium;
            ReferencesListView.Font = _metroFontMedium;

            var referencesButton = new Button
            {
                AccessibleDescription = "Display References",
                AccessibleName = "Action Button",
                AccessibleRole = AccessibleRole.PushButton,
                BackColor = SystemColors.Window,
                CausesValidation = false,
                Cursor = Cursors.Hand,
                FlatStyle = FlatStyle.Flat,
                Font = _metroFontSmall,
                ForeColor = SystemColors.WindowText,
                ImageKey = "References",
                ImageList = PromptImageList,
                ImageAlign = ContentAlignment.MiddleCenter,
                Margin = new Padding(0, 0, 3, 3),
                Name = "ReferencesButton",
                Size = new Size(70, 70),
                Tag = "References",
                Text = "More Info",
                TextAlign = ContentAlignment.BottomCenter,
                TextImageRelation = TextImageRelation.ImageAboveText
            };
            referencesButton.FlatAppearance.BorderSize = 0;
            referencesButton.FlatAppearance.MouseDownBackColor = SystemInformation.HighContrast ? SystemColors.WindowText : MetroColors.Orange;
            if (!string.IsNullOrEmpty(_prompt.Prompt.ReferenceTooltip))
            {
                PromptToolTip.SetToolTip(referencesButton, "More Information" + Environment.NewLine + _prompt.Prompt.ReferenceTooltip);
            }
            else
            {
                PromptToolTip.SetToolTip(referencesButton, "More Information");
            }
            referencesButton.Click += ReferencesButtonClick;
            ActionsFlowLayoutPanel.Controls.Add(referencesButton);

            // Each reference item becomes one row, with the description in the Item column and the
            // value in the Value column; the tooltip joins them as "description: value".
            foreach (var referenceData in _prompt.Prompt.ReferenceData)
            {
                ReferencesListView.Items.Add(new ListViewItem(new[] { referenceData.Description, referenceData.Value })
                {
                    BackColor = SystemColors.Window,
                    Font = _metroFontMedium,
                    ForeColor = SystemColors.WindowText,
                    ToolTipText = referenceData.Description + ": " + referenceData.Value,
                    UseItemStyleForSubItems = true
                });
            }
            if (ReferencesListView.Items.Count > 0)
            {
                ReferencesListView.Visible = true;
                // The list has scrolling turned off, so it must be sized to fit every row. The
                // height is 8 pixels of border plus the header row (the first row starts below it)
                // plus one row per item. For example, with a 24-pixel header, 17-pixel rows and 3
                // items: 8 + 24 + 51 = 83.
                ReferencesListView.Height = 8 + ReferencesListView.Items[0].Bounds.Top + (ReferencesListView.Items[0].Bounds.Height * ReferencesListView.Items.Count);
            }
            else
            {
                ReferencesListView.Visible = false;
            }

            // Free reference text gets its own auto-sized label, appended after the list already
            // in the panel.
            if (!string.IsNullOrEmpty(_prompt.Prompt.ReferenceText))
            {
                var referencesLabel = new Label
                {
                    AccessibleDescription = "References",
                    AccessibleName = "References",
                    AccessibleRole = AccessibleRole.Text,
                    AutoSize = true,
                    BorderStyle = BorderStyle.None,
                    Cursor = Cursors.Default,
                    Font = _metroFontMedium,
                    Margin = new Padding(0, 3, 0, 6),
                    Text = _prompt.Prompt.ReferenceText
                };
                ReferencesFlowLayoutPanel.Controls.Add(referencesLabel);
            }
            // Links with an empty Url are skipped. The visible text is the description, or the URL
            // itself when there is no description.
            foreach (var linkModel in _prompt.Prompt.ReferenceLinks)
            {
                if (!string.IsNullOrEmpty(linkModel.Url))
                {
                    var linkLabel = new LinkLabel
                    {
                        AccessibleDescription = linkModel.Description,
                        AccessibleName = "Reference Link",
                        AccessibleRole = AccessibleRole.Link,
                        ActiveLinkColor = MetroColors.Orange,
                        AutoSize = true,
                        AutoEllipsis = true,
                        BorderStyle = BorderStyle.None,
                        Cursor = Cursors.Hand,
                        Font = _metroFontMedium,
                        LinkColor = MetroColors.Blue,
                        Margin = new Padding(0, 3, 0, 6),
                        Text = !string.IsNullOrEmpty(linkModel.Description) ? linkModel.Description : linkModel.Url,
                        Tag = linkModel,
                        VisitedLinkColor = MetroColors.Blue
                    };
                    linkLabel.Click += LinkLabelClick;
                    // The URL is shown as a tooltip only when the label displays a description,
                    // since otherwise the label already shows it.
                    if (linkLabel.Text != linkModel.Url)
                    {
                        PromptToolTip.SetToolTip(linkLabel, linkModel.Url);
                    }
                    ReferencesFlowLayoutPanel.Controls.Add(linkLabel);
                }
            }
        }

        /// <summary>
        /// Returns to the no-response layout so another response can be chosen, but keeps the
        /// current response's button disabled. For example, with response 2 recorded, buttons 1, 3,
        /// 4 and 6 become visible and enabled, 2 is visible but disabled, 5 and 7 stay hidden, and
        /// the change button is hidden. _prompt.Action is not cleared, so the next UpdateAction
        /// hides the choices again.
        /// </summary>
        private void ChangeAction()
        {
            foreach (var action in _prompt.Prompt.Actions)
            {
                var control = ActionsFlowLayoutPanel.Controls[$"ActionButton{action.Id}"];
                if (control != null)
                {
                    control.Visible = action.Id != 7 && action.Id != 5;
                    control.Enabled = _prompt.Action.Id != action.Id;
                }
            }

            var referencesButton = ActionsFlowLayoutPanel.Controls["ReferencesButton"];
            if (referencesButton != null)
            {
                // The references button only shows while the references panel is still collapsed.
                referencesButton.Visible = !ReferencesFlowLayoutPanel.Visible;
            }

            var changeButton = ActionsFlowLayoutPanel.Controls["ChangeButton"];
            if (changeButton != null)
            {
                changeButton.Visible = false;
            }
        }

        /// <summary>
        /// The order matters: UpdateAction finds buttons by name, so every Add method must run
        /// before it.
        /// </summary>
        private void SetupPrompt()
        {
            // These subscriptions are undone in FormClosing; only the ActionChanged one is
            // explicitly removed.
            ParentForm.FormClosing += FormClosing;
            _prompt.ActionChanged += ActionChanged;

            _borderPen = new Pen(SystemInformation.HighContrast ? SystemColors.WindowText : MetroColors.Orange);
            TitleLabel.AccessibleDescription = _prompt.Prompt.Title;
            TitleLabel.Text = _prompt.Prompt.Title;
            DescriptionLabel.AccessibleDescription = _prompt.Prompt.Description;
            DescriptionLabel.Text = _prompt.Prompt.Description;

            AddActionButtons();
            AddChangeButton();
            AddReferences();

            UpdateAction();
        }

        /// <summary>
        /// Only absolute http or https URLs are opened; anything else returns without opening or
        /// posting. The URL is posted after Process.Start, so if starting it throws, nothing is
        /// posted.
        /// </summary>
        private void ShowLink(LinkLabel linkLabel = null)
        {
            if (string.IsNullOrEmpty((linkLabel?.Tag as PromptLinkModel)?.Url))
            {
                return;
            }

            var promptLink = (PromptLinkModel)linkLabel.Tag;
            if (!Uri.TryCreate(promptLink.Url, UriKind.Absolute, out var linkUri) ||
                (linkUri.Scheme != Uri.UriSchemeHttp && linkUri.Scheme != Uri.UriSchemeHttps))
            {
                return;
            }
            Process.Start(linkUri.AbsoluteUri);

            var actionModel = new ActionPromptUrlModel
            {
                EncryptedId = _patient.EID,
                PromptId = _prompt.Prompt.PromptId,
                StaffId = Program.Services.PractitionerSettings.PractitionerId,
                Url = promptLink.Url
            };
            Program.Services.Desktop.Value.PromptUrlAction(actionModel);
        }

        /// <summary>
        /// Hides the clicked button first, then either shows the panel or reports that there is no
        /// information, using the same emptiness test as AddReferences.
        /// </summary>
        private void ShowReferences(Button button = null)
        {
            if (button != null)
            {
                button.Visible = false;
            }

            if (!_prompt.Prompt.ReferenceData.Any() &&
                !_prompt.Prompt.ReferenceLinks.Any() &&
                string.IsNullOrEmpty(_prompt.Prompt.ReferenceText))
            {
                MetroMessageBox.Show(ParentForm, "\nThere is no extra information available for this prompt.", Program.Services.Information.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            ReferencesFlowLayoutPanel.Visible = true;
            // The panel sits below the buttons, so the control grows by the panel's height to make
            // room. With the designer's 145 pixels and a 172-pixel panel, the height becomes 317.
            Height += ReferencesFlowLayoutPanel.Height;
        }

        /// <summary>
        /// A recorded action of id 7 counts as no response. With no response, every button except
        /// ids 5 and 7 is visible and enabled and the change button is hidden. With response 3,
        /// only button 3 is visible and it is disabled, and the change button is shown.
        /// </summary>
        private void UpdateAction()
        {
            var hasPromptAction = _prompt.Action != null && _prompt.Action.Id != 7;

            foreach (var action in _prompt.Prompt.Actions)
            {
                var control = ActionsFlowLayoutPanel.Controls[$"ActionButton{action.Id}"];
                if (control != null)
                {
                    if (hasPromptAction)
                    {
                        // Once a response is recorded, only that response's button stays visible,
                        // and it is disabled below so it cannot be sent twice.
                        control.Visible = action.Id != 7 && _prompt.Action.Id == action.Id;
                    }
                    else
                    {
                        control.Visible = action.Id != 7 && action.Id != 5;
                    }

                    // When there is no response this is true for every button, which re-enables
                    // any button that ChangeAction left disabled.
                    control.Enabled = !hasPromptAction || _prompt.Action.Id != action.Id;
                }
            }

            var referencesButton = ActionsFlowLayoutPanel.Controls["ReferencesButton"];
            if (referencesButton != null)
            {
                referencesButton.Visible = !ReferencesFlowLayoutPanel.Visible;
            }

            var changeButton = ActionsFlowLayoutPanel.Controls["ChangeButton"];
            if (changeButton != null)
            {
                changeButton.Visible = hasPromptAction;
            }
        }

        #endregion

        #region Base Methods

        /// <summary>
        /// The designer container owns the tooltip and image list; the pen is not part of it, so it
        /// is released here separately.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                _borderPen?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the fixed parts of the control: title at y 9, description at 40, the action row
        /// at 71 and the hidden references panel at 147. Image positions 0 to 6 serve ImageIndex =
        /// Id - 1, and the "Change" and "References" keys serve the ImageKey lookups of the change
        /// and references buttons.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(PromptControl));
            ActionsFlowLayoutPanel = new FlowLayoutPanel();
            TitleLabel = new MetroLabel();
            DescriptionLabel = new MetroLabel();
            PromptToolTip = new ToolTip(components);
            PromptImageList = new ImageList(components);
            ReferencesListView = new ListView();
            ItemColumnHeader = new ColumnHeader();
            ValueColumnHeader = new ColumnHeader();
            ReferencesFlowLayoutPanel = new FlowLayoutPanel();
            ReferencesLabel = new MetroLabel();
            ReferencesFlowLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // ActionsFlowLayoutPanel
            // 
            ActionsFlowLayoutPanel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            ActionsFlowLayoutPanel.AutoSize = true;
            ActionsFlowLayoutPanel.BackColor = SystemColors.Window;
            ActionsFlowLayoutPanel.Location = new Point(0, 71);
            ActionsFlowLayoutPanel.Margin = new Padding(0, 6, 0, 0);
            ActionsFlowLayoutPanel.Name = "ActionsFlowLayoutPanel";
            ActionsFlowLayoutPanel.Size = new Size(384, 70);
            ActionsFlowLayoutPanel.TabIndex = 2;
            ActionsFlowLayoutPanel.WrapContents = false;
            // 
            // TitleLabel
            // 
            TitleLabel.AccessibleName = "Title";
            TitleLabel.AccessibleRole = AccessibleRole.Text;
            TitleLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            TitleLabel.CausesValidation = false;
            TitleLabel.FontSize = MetroLabelSize.Tall;
            TitleLabel.Location = new Point(0, 9);
            TitleLabel.Margin = new Padding(0, 9, 0, 0);
            TitleLabel.Name = "TitleLabel";
            TitleLabel.Size = new Size(384, 25);
            TitleLabel.TabIndex = 0;
            TitleLabel.Text = "Title";
            TitleLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // DescriptionLabel
            // 
            DescriptionLabel.AccessibleName = "Description";
            DescriptionLabel.AccessibleRole = AccessibleRole.Text;
            DescriptionLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            DescriptionLabel.CausesValidation = false;
            DescriptionLabel.FontWeight = MetroLabelWeight.Regular;
            DescriptionLabel.Location = new Point(0, 40);
            DescriptionLabel.Margin = new Padding(0, 6, 0, 0);
            DescriptionLabel.Name = "DescriptionLabel";
            DescriptionLabel.Size = new Size(384, 25);
            DescriptionLabel.TabIndex = 1;
            DescriptionLabel.Text = "Description";
            DescriptionLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // PromptToolTip
            // 
            PromptToolTip.AutoPopDelay = 3000;
            PromptToolTip.InitialDelay = 500;
            PromptToolTip.ReshowDelay = 100;
            PromptToolTip.ToolTipTitle = "Prompt Action";
            // 
            // PromptImageList
            // 
            PromptImageList.ImageStream = (ImageListStreamer)resources.GetObject("PromptImageList.ImageStream");
            PromptImageList.TransparentColor = Color.Transparent;
            PromptImageList.Images.SetKeyName(0, "1_Agree_Action");
            PromptImageList.Images.SetKeyName(1, "2_Next_Time");
            PromptImageList.Images.SetKeyName(2, "3_Agree_Override");
            PromptImageList.Images.SetKeyName(3, "4_Wrong");
            PromptImageList.Images.SetKeyName(4, "5_Not_Meant_For_Me");
            PromptImageList.Images.SetKeyName(5, "6_Dismiss");
            PromptImageList.Images.SetKeyName(6, "7_Not_Actioned");
            PromptImageList.Images.SetKeyName(7, "Change");
            PromptImageList.Images.SetKeyName(8, "References");
            // 
            // ReferencesListView
            // 
            ReferencesListView.AccessibleDescription = "References";
            ReferencesListView.AccessibleName = "References";
            ReferencesListView.AccessibleRole = AccessibleRole.Table;
            ReferencesListView.CausesValidation = false;
            ReferencesListView.Columns.AddRange(new[] { ItemColumnHeader, ValueColumnHeader });
            ReferencesListView.Enabled = false;
            ReferencesListView.FullRowSelect = true;
            ReferencesListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            ReferencesListView.HideSelection = false;
            ReferencesListView.Location = new Point(0, 40);
            ReferencesListView.Margin = new Padding(0, 3, 0, 6);
            ReferencesListView.MultiSelect = false;
            ReferencesListView.Name = "ReferencesListView";
            ReferencesListView.Scrollable = false;
            ReferencesListView.ShowGroups = false;
            ReferencesListView.ShowItemToolTips = true;
            ReferencesListView.Size = new Size(384, 120);
            ReferencesListView.TabIndex = 0;
            ReferencesListView.UseCompatibleStateImageBehavior = false;
            ReferencesListView.View = View.Details;
            // 
            // ItemColumnHeader
            // 
            ItemColumnHeader.Text = "Item";
            ItemColumnHeader.Width = 234;
            // 
            // ValueColumnHeader
            // 
            ValueColumnHeader.Text = "Value";
            ValueColumnHeader.Width = 150;
            // 
            // ReferencesFlowLayoutPanel
            // 
            ReferencesFlowLayoutPanel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            ReferencesFlowLayoutPanel.AutoSize = true;
            ReferencesFlowLayoutPanel.Controls.Add(ReferencesLabel);
            ReferencesFlowLayoutPanel.Controls.Add(ReferencesListView);
            ReferencesFlowLayoutPanel.FlowDirection = FlowDirection.TopDown;
            ReferencesFlowLayoutPanel.Location = new Point(0, 147);
            ReferencesFlowLayoutPanel.Margin = new Padding(0, 6, 0, 0);
            ReferencesFlowLayoutPanel.Name = "ReferencesFlowLayoutPanel";
            ReferencesFlowLayoutPanel.Padding = new Padding(0, 0, 0, 6);
            ReferencesFlowLayoutPanel.Size = new Size(384, 172);
            ReferencesFlowLayoutPanel.TabIndex = 3;
            ReferencesFlowLayoutPanel.Visible = false;
            ReferencesFlowLayoutPanel.WrapContents = false;
            // 
            // ReferencesLabel
            // 
            ReferencesLabel.AccessibleName = "References";
            ReferencesLabel.AccessibleRole = AccessibleRole.Text;
            ReferencesLabel.CausesValidation = false;
            ReferencesLabel.FontSize = MetroLabelSize.Tall;
            ReferencesLabel.Location = new Point(0, 6);
            ReferencesLabel.Margin = new Padding(0, 6, 0, 6);
            ReferencesLabel.Name = "ReferencesLabel";
            ReferencesLabel.Size = new Size(384, 25);
            ReferencesLabel.TabIndex = 2;
            ReferencesLabel.Text = "More Information";
            ReferencesLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // PromptControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Window;
            Controls.Add(ReferencesFlowLayoutPanel);
            Controls.Add(DescriptionLabel);
            Controls.Add(TitleLabel);
            Controls.Add(ActionsFlowLayoutPanel);
            Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ForeColor = SystemColors.WindowText;
            Margin = new Padding(0);
            Name = "PromptControl";
            Size = new Size(384, 145);
            Load += PromptControlLoad;
            Paint += PromptControlPaint;
            ReferencesFlowLayoutPanel.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
