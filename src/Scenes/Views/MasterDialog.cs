/*
 * Window that shows the player's master and student, lets the player invite someone by character
 * name, remove either partner, and toggle whether invites are allowed, queuing a client packet for
 * each action through CEnvir.Enqueue. The public fields hold the shared state: other code sets
 * them and then calls UpdateInterface or Clear, which copy them into the labels and button states.
 * While the window is visible and at least one partner is set, Process adds one second per tick to
 * the matching elapsed time and redraws. OnIsVisibleChanged restarts the tick clock, so time spent
 * hidden is never counted.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Client.Controls;
using Client.Envir;
using Client.UserModels;
using Library;
using Library.Network.ClientPackets;

namespace Client.Scenes.Views
{
    public sealed class MasterDialog : DXWindow
    {
        public ClientPlayerInfo Master;
        /// <summary>
        /// A null Master or Student makes UpdateInterface show "-" for the name and disable the
        /// matching remove button.
        /// </summary>
        public ClientPlayerInfo Student;
        public TimeSpan Duration;
        public decimal Experience;
        public int StudentCount;
        /// <summary>
        /// UpdateInterface copies this onto AllowMasterBox; Clear leaves it and StudentCount
        /// unchanged.
        /// </summary>
        public bool AllowMaster;

        /// <summary>
        /// Time of the last one-second step taken by Process; a visibility change also resets it.
        /// </summary>
        private DateTime _lastTick;

        /// <summary>
        /// Elapsed times shown on the two tabs; Process advances each only while its partner is
        /// set, and Clear sets both back to zero.
        /// </summary>
        public TimeSpan MasterDuration;
        public TimeSpan StudentDuration;

        private DXCheckBox AllowMasterBox;
        private DXTabControl Tabs;
        private DXTab MasterTab, StudentTab;
        private DXLabel MasterNameLabel, MasterTimeLabel;
        private DXLabel StudentNameLabel, StudentTimeLabel, StudentExpLabel, StudentCountLabel;
        private DXButton InviteButton, RemoveMasterButton, RemoveStudentButton;

        public override WindowType Type => WindowType.None;
        public override bool CustomSize => false;
        public override bool AutomaticVisibility => false;

        public MasterDialog()
        {
            HasTitle = true;
            Text = CEnvir.Language.MasterDialogTitle;
            if (TitleLabel != null) TitleLabel.Text = CEnvir.Language.MasterDialogTitle;

            Movable = true;
            AllowResize = false;
            Size = new Size(260, 210);
            Opacity = 0.95F;
            Border = true;

            AllowMasterBox = new DXCheckBox
            {
                Parent = this,
                Label = { Text = CEnvir.Language.MasterDialogAllowInvites }
            };
            AllowMasterBox.Location = new Point(10, 32);
            // Each change of the box queues MasterSwitch with the new state, except in observer
            // mode; a null GameScene.Game counts as not observing, so the packet is still sent.
            AllowMasterBox.CheckedChanged += (o, e) =>
            {
                if ((GameScene.Game?.Observer ?? false)) return;
                CEnvir.Enqueue(new MasterSwitch { Allow = AllowMasterBox.Checked });
            };

            InviteButton = new DXButton
            {
                Parent = this,
                Label = { Text = CEnvir.Language.MasterDialogInviteButton },
                Location = new Point(170, 28),
                Size = new Size(70, 24)
            };
            InviteButton.MouseClick += (o, e) =>
            {
                if ((GameScene.Game?.Observer ?? false)) return;
                // The confirm button starts disabled and is turned on only by the text handler
                // below.
                var window = new DXInputWindow(CEnvir.Language.MasterDialogEnterCharacterName, CEnvir.Language.MasterDialogRequestTitle)
                {
                    ConfirmButton = { Enabled = false },
                    Modal = true
                };
                window.ValueTextBox.TextBox.TextChanged += (o1, e1) =>
                {
                    // Confirm is enabled only while the typed name matches Globals.CharacterReg,
                    // so MasterRequest is never queued with text that fails that pattern.
                    window.ConfirmButton.Enabled = Globals.CharacterReg.IsMatch(window.ValueTextBox.TextBox.Text);
                };
                window.ConfirmButton.MouseClick += (o1, e1) =>
                {
                    CEnvir.Enqueue(new MasterRequest { Name = window.Value });
                };
            };

            Tabs = new DXTabControl
            {
                Parent = this,
                Location = new Point(8, 60),
                Size = new Size(DisplayArea.Width - 16, DisplayArea.Height - 68),
                MarginLeft = 10
            };

            MasterTab = new DXTab
            {
                Parent = Tabs,
                TabButton = { Label = { Text = CEnvir.Language.MasterDialogMasterTab } },
                BackColour = Color.Empty,
                Location = new Point(0, 24)
            };

            StudentTab = new DXTab
            {
                Parent = Tabs,
                TabButton = { Label = { Text = CEnvir.Language.MasterDialogStudentTab } },
                BackColour = Color.Empty,
                Location = new Point(0, 24)
            };

            // Master tab
            MasterNameLabel = new DXLabel
            {
                Parent = MasterTab,
                Location = new Point(10, 10),
                Text = string.Format(CEnvir.Language.MasterDialogMasterNameFormat, "-")
            };
            MasterTimeLabel = new DXLabel
            {
                Parent = MasterTab,
                Location = new Point(10, 30),
                Text = string.Format(CEnvir.Language.MasterDialogTimeFormat, "-")
            };
            // Starts disabled; UpdateInterface enables it only while Master is set.
            RemoveMasterButton = new DXButton
            {
                Parent = MasterTab,
                Label = { Text = CEnvir.Language.MasterDialogRemoveMasterButton },
                Location = new Point(10, 60),
                Size = new Size(110, 24),
                Enabled = false
            };
            RemoveMasterButton.MouseClick += (o, e) =>
            {
                if ((GameScene.Game?.Observer ?? false)) return;
                // Removal asks first; only the Yes button queues MasterRemove, and answering No
                // sends nothing.
                var confirm = new DXMessageBox(CEnvir.Language.MasterDialogRemoveMasterConfirm, CEnvir.Language.MasterDialogConfirmTitle, DXMessageBoxButtons.YesNo);
                confirm.YesButton.MouseClick += (o1, e1) => CEnvir.Enqueue(new MasterRemove());
            };

            // Student tab
            StudentNameLabel = new DXLabel
            {
                Parent = StudentTab,
                Location = new Point(10, 10),
                Text = string.Format(CEnvir.Language.MasterDialogStudentNameFormat, "-")
            };
            StudentTimeLabel = new DXLabel
            {
                Parent = StudentTab,
                Location = new Point(10, 30),
                Text = string.Format(CEnvir.Language.MasterDialogTimeFormat, "-")
            };
            StudentExpLabel = new DXLabel
            {
                Parent = StudentTab,
                Location = new Point(10, 50),
                Text = string.Format(CEnvir.Language.MasterDialogMasterExpFormat, 0)
            };
            StudentCountLabel = new DXLabel
            {
                Parent = StudentTab,
                Location = new Point(10, 70),
                Text = string.Format(CEnvir.Language.MasterDialogStudentsTrainedFormat, 0)
            };
            RemoveStudentButton = new DXButton
            {
                Parent = StudentTab,
                Label = { Text = CEnvir.Language.MasterDialogRemoveStudentButton },
                Location = new Point(10, 95),
                Size = new Size(110, 24),
                Enabled = false
            };
            // Same confirm-then-send flow as the master tab, queuing StudentRemove on Yes.
            RemoveStudentButton.MouseClick += (o, e) =>
            {
                if ((GameScene.Game?.Observer ?? false)) return;
                var confirm = new DXMessageBox(CEnvir.Language.MasterDialogRemoveStudentConfirm, CEnvir.Language.MasterDialogConfirmTitle, DXMessageBoxButtons.YesNo);
                confirm.YesButton.MouseClick += (o1, e1) => CEnvir.Enqueue(new StudentRemove());
            };

            // Fills every label from the default field values, so the window shows "-" and zeros
            // before any field is set.
            UpdateInterface();
        }

        /// <summary>
        /// Returns the window to the no-partner state and redraws; unlike Process, it does not
        /// check visibility.
        /// </summary>
        public void Clear()
        {
            Master = null;
            Student = null;
            Duration = TimeSpan.Zero;
            MasterDuration = TimeSpan.Zero;
            StudentDuration = TimeSpan.Zero;
            Experience = 0;

            UpdateInterface();
        }

        /// <summary>
        /// Rebuilds all text from the fields; names fall back to "-", and both remove buttons
        /// follow whether their partner is null.
        /// </summary>
        public void UpdateInterface()
        {
            // Puts the stored AllowMaster value on the checkbox through SetSilentState.
            if (AllowMasterBox != null)
                AllowMasterBox.SetSilentState(AllowMaster);

            MasterNameLabel.Text = string.Format(CEnvir.Language.MasterDialogMasterNameFormat, Master?.Name ?? "-");
            MasterTimeLabel.Text = string.Format(CEnvir.Language.MasterDialogTimeFormat, FormatDuration(MasterDuration));
            RemoveMasterButton.Enabled = Master != null;

            StudentNameLabel.Text = string.Format(CEnvir.Language.MasterDialogStudentNameFormat, Student?.Name ?? "-");
            StudentTimeLabel.Text = string.Format(CEnvir.Language.MasterDialogTimeFormat, FormatDuration(StudentDuration));
            StudentExpLabel.Text = string.Format(CEnvir.Language.MasterDialogMasterExpFormat, Experience);
            StudentCountLabel.Text = string.Format(CEnvir.Language.MasterDialogStudentsTrainedFormat, StudentCount);
            RemoveStudentButton.Enabled = Student != null;
        }

        /// <summary>
        /// Picks the two largest units, e.g. 90,061 s (1 d 1 h 1 m 1 s) gives "1d 1h", 3,725 s
        /// gives "1h 2m", and 125 s gives "2m 5s"; the leading unit uses the truncated total, so 50
        /// hours shows as "2d 2h".
        /// </summary>
        private static string FormatDuration(TimeSpan ts)
        {
            // Zero or negative time, including the cleared state, shows as "-".
            if (ts <= TimeSpan.Zero) return "-";

            if (ts.TotalDays >= 1)
                return $"{(int)ts.TotalDays}d {ts.Hours}h";
            if (ts.TotalHours >= 1)
                return $"{(int)ts.TotalHours}h {ts.Minutes}m";
            return $"{(int)ts.TotalMinutes}m {ts.Seconds}s";
        }

        public override void OnIsVisibleChanged(bool oValue, bool nValue)
        {
            base.OnIsVisibleChanged(oValue, nValue);
            // Starting the count from now means the first step after the window appears comes a
            // full second later.
            _lastTick = CEnvir.Now;
        }

        public override void Process()
        {
            base.Process();

            if (!Visible) return;
            // No partner means nothing is counting, so the labels are left alone.
            if (Master == null && Student == null) return;

            // Each step adds exactly one second however long it has been since the last, so a
            // 2.5-second stall between calls still advances the times by only one second.
            if (_lastTick.AddSeconds(1) > CEnvir.Now) return;
            _lastTick = CEnvir.Now;

            if (Master != null) MasterDuration = MasterDuration.Add(TimeSpan.FromSeconds(1));
            if (Student != null) StudentDuration = StudentDuration.Add(TimeSpan.FromSeconds(1));
            UpdateInterface();
        }
    }
}
