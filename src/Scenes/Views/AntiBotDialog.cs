/*
 * Shows a timed four-digit anti-bot prompt: the server's challenge image, a countdown, an
 * on-screen keypad whose digits are reshuffled per prompt, and a submit button that enqueues the
 * answer. ShowPrompt starts a challenge and resets all per-prompt state, ShowResult shows the
 * outcome and schedules closing, and Process, run each frame, counts down, handles the time-out
 * once and hides the window when AutoCloseTime passes. SubmitButton.Enabled doubles as the flag
 * for whether input is accepted, so disabling the buttons also stops digit entry and submission. A
 * position the user drags the window to is remembered and reused by later prompts.
 */
using Client.Controls;
using Client.Envir;
using Client.UserModels;
using Library.Network.ClientPackets;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Client.Scenes.Views
{
    public sealed class AntiBotDialog : DXWindow
    {
        /// <summary>
        /// Y position used when no dragged position has been remembered.
        /// </summary>
        const int SkillBarBottomOffsetY = 42;

        /// <summary>
        /// Client area size; every control below is placed relative to ClientArea using these
        /// heights.
        /// </summary>
        const int ClientW = 250;
        const int ClientH = 284;

        /// <summary>
        /// Heights of the stacked rows: title, captcha image, timer, hint, input display and
        /// result.
        /// </summary>
        const int TitleH = 16;
        const int CodeH = 44;
        const int TimerH = 16;
        const int HintH = 18;
        const int InputH = 18;
        const int ResultH = 16;

        /// <summary>
        /// Gap is the vertical spacing between rows, KeyGap the spacing between keypad buttons,
        /// which are BtnW by BtnH.
        /// </summary>
        const int Gap = 3;
        const int KeyGap = 3;
        const int BtnW = 56;
        const int BtnH = 24;

        public override WindowType Type => WindowType.None;
        public override bool CustomSize => false;
        public override bool AutomaticVisibility => false;

        DXLabel AntiTitleLabel;
        AntiBotCaptchaControl CaptchaBox;
        DXLabel TimerLabel;
        DXLabel AntiHintLabel;

        DXLabel ResultLabel;
        DXLabel InputDisplay;
        DXButton SubmitButton;

        DXButton[] DigitButtons;
        DXButton BackButton;
        DXButton DummyButton;

        /// <summary>
        /// Challenge id from ShowPrompt, echoed back in the response so the server can match the
        /// answer.
        /// </summary>
        int CurrentChallengeId;
        DateTime EndTime;
        /// <summary>
        /// When set, Process hides the window once this time passes; set by ShowResult or the
        /// time-out.
        /// </summary>
        DateTime? AutoCloseTime;
        /// <summary>
        /// Set once the countdown reaches zero; blocks further input until the next ShowPrompt
        /// clears it.
        /// </summary>
        bool TimedOut;
        /// <summary>
        /// Digits typed so far, at most four.
        /// </summary>
        string Entered = "";

        /// <summary>
        /// Last dragged position, already clamped; null until the user moves the window.
        /// </summary>
        Point? RememberedLocation;
        /// <summary>
        /// One Random per dialog, reused for every keypad shuffle.
        /// </summary>
        readonly Random KeypadRandom = new Random();

        /// <summary>
        /// Builds the controls top to bottom with the running cursor cy; the window starts hidden
        /// until ShowPrompt.
        /// </summary>
        public AntiBotDialog()
        {
            HasFooter = false;
            HasTitle = false;
            Movable = true;

            // No title, footer or close button, so the prompt can be dismissed only by a result or
            // time-out.
            CloseButton.Visible = false;
            Opacity = 0.95F;
            BackColour = Color.FromArgb(180, 10, 10, 10);
            Border = true;

            SetClientSize(new Size(ClientW, ClientH));

            int x = ClientArea.X;
            int y = ClientArea.Y;
            int w = ClientArea.Width;

            // cy advances by each row's height plus a gap, so changing a height constant shifts
            // every control below it.
            int cy = y;

            AntiTitleLabel = NewCenteredLabel(
                x,
                cy,
                w,
                TitleH,
                9F,
                FontStyle.Bold,
                CEnvir.Language.AntiBotTitle,
                Color.FromArgb(230, 200, 130),
                true
            );
            cy += TitleH + Gap;

            // The captcha box is 180 wide and centred horizontally in the client area.
            CaptchaBox = new AntiBotCaptchaControl
            {
                Parent = this,
                Size = new Size(180, CodeH),
                Location = new Point(x + (w - 180) / 2, cy),
                Border = true,
                BackColour = Color.FromArgb(20, 20, 20),
            };
            cy += CodeH + Gap;

            TimerLabel = NewCenteredLabel(
                x,
                cy,
                w,
                TimerH,
                10F,
                FontStyle.Bold,
                string.Format(CEnvir.Language.AntiBotTimeFormat, 0, 0),
                Color.FromArgb(220, 220, 220),
                true
            );
            cy += TimerH + Gap;

            AntiHintLabel = NewCenteredLabel(
                x,
                cy,
                w,
                HintH,
                7.5F,
                FontStyle.Regular,
                CEnvir.Language.AntiBotHint,
                Color.FromArgb(200, 200, 200),
                true
            );
            cy += HintH + 3;

            InputDisplay = NewCenteredLabel(
                x,
                cy,
                w,
                InputH,
                10F,
                FontStyle.Bold,
                "",
                Color.FromArgb(255, 255, 255),
                true
            );
            InputDisplay.Border = true;
            InputDisplay.BackColour = Color.FromArgb(90, 0, 0, 0);
            cy += InputH + 4;

            // Three buttons and two gaps make each row 56*3 + 3*2 = 174 wide; a 250-wide client
            // area gives startX = x + 38.
            int totalRowWidth = BtnW * 3 + KeyGap * 2;
            int startX = x + (w - totalRowWidth) / 2;

            // Index i of DigitButtons holds the button for digit i.
            DigitButtons = new DXButton[10];

            for (int i = 0; i <= 9; i++)
            {
                // Copies the loop variable so each click handler keeps its own digit.
                int digit = i;

                DigitButtons[i] = new DXButton
                {
                    Parent = this,
                    Size = new Size(BtnW, BtnH),
                };

                DigitButtons[i].Label.Text = digit.ToString();
                DigitButtons[i].MouseClick += (o, e) => AddDigit(digit);
            }

            // Backspace key in the bottom-right slot; it is not shuffled.
            BackButton = new DXButton
            {
                Parent = this,
                Size = new Size(BtnW, BtnH),
            };
            BackButton.Label.Text = "⌫";
            BackButton.MouseClick += (o, e) => Backspace();

            // Disabled blank key filling the bottom-left slot of the 4-by-3 grid.
            DummyButton = new DXButton
            {
                Parent = this,
                Size = new Size(BtnW, BtnH),
            };
            DummyButton.Enabled = false;
            DummyButton.Label.Text = "";

            // Initial phone-style layout: 1 to 9 in three rows, then blank, 0, backspace;
            // ShuffleKeypad later permutes the digit positions.
            PlaceBtn(DigitButtons[1], startX, cy);
            PlaceBtn(DigitButtons[2], startX + BtnW + KeyGap, cy);
            PlaceBtn(DigitButtons[3], startX + (BtnW + KeyGap) * 2, cy);

            PlaceBtn(DigitButtons[4], startX, cy + BtnH + KeyGap);
            PlaceBtn(DigitButtons[5], startX + BtnW + KeyGap, cy + BtnH + KeyGap);
            PlaceBtn(DigitButtons[6], startX + (BtnW + KeyGap) * 2, cy + BtnH + KeyGap);

            PlaceBtn(DigitButtons[7], startX, cy + (BtnH + KeyGap) * 2);
            PlaceBtn(DigitButtons[8], startX + BtnW + KeyGap, cy + (BtnH + KeyGap) * 2);
            PlaceBtn(DigitButtons[9], startX + (BtnW + KeyGap) * 2, cy + (BtnH + KeyGap) * 2);

            PlaceBtn(DummyButton, startX, cy + (BtnH + KeyGap) * 3);
            PlaceBtn(DigitButtons[0], startX + BtnW + KeyGap, cy + (BtnH + KeyGap) * 3);
            PlaceBtn(BackButton, startX + (BtnW + KeyGap) * 2, cy + (BtnH + KeyGap) * 3);

            // Moves the cursor below the four keypad rows plus 4 pixels.
            cy += (BtnH + KeyGap) * 4 + 4;

            SubmitButton = new DXButton
            {
                Parent = this,
                Size = new Size(140, 26),
                Location = new Point(x + (w - 140) / 2, cy),
            };
            SubmitButton.Label.Text = CEnvir.Language.AntiBotSubmit;
            SubmitButton.MouseClick += (o, e) => Send();

            cy += 30;

            ResultLabel = NewCenteredLabel(
                x,
                cy,
                w,
                ResultH,
                9F,
                FontStyle.Bold,
                "",
                Color.FromArgb(255, 120, 120),
                true
            );

            // Stays hidden until ShowPrompt is called.
            Visible = false;
        }

        /// <summary>
        /// Only positions from a user drag (IsMoving) are remembered, not ones set in code such as
        /// ShowPrompt's placement.
        /// </summary>
        public override void OnLocationChanged(Point oValue, Point nValue)
        {
            base.OnLocationChanged(oValue, nValue);

            if (IsMoving)
            {
                RememberedLocation = ClampToTarget(nValue);
            }
        }

        void PlaceBtn(DXButton btn, int bx, int by)
        {
            btn.Location = new Point(bx, by);
        }

        /// <summary>
        /// Permutes the current locations of the ten digit buttons with a Fisher–Yates shuffle, so
        /// the same ten slots are used and only which digit sits where changes; the blank and
        /// backspace keys keep their places.
        /// </summary>
        void ShuffleKeypad()
        {
            Point[] positions = new Point[DigitButtons.Length];

            for (int i = 0; i < DigitButtons.Length; i++)
                positions[i] = DigitButtons[i].Location;

            for (int i = positions.Length - 1; i > 0; i--)
            {
                // j ranges 0 to i inclusive, giving every arrangement an equal chance.
                int j = KeypadRandom.Next(i + 1);
                Point temp = positions[i];
                positions[i] = positions[j];
                positions[j] = temp;
            }

            for (int i = 0; i < DigitButtons.Length; i++)
                DigitButtons[i].Location = positions[i];
        }

        /// <summary>
        /// Creates a non-autosized, outlined label centred both ways in the given rectangle,
        /// single-line or word-wrapped.
        /// </summary>
        DXLabel NewCenteredLabel(int x, int y, int w, int h, float fontSize, FontStyle style,
                                 string text, Color colour, bool singleLine)
        {
            return new DXLabel
            {
                Parent = this,
                Location = new Point(x, y),
                Size = new Size(w, h),
                AutoSize = false,
                Outline = true,
                Text = text,
                ForeColour = colour,
                Font = new Font(Config.FontName, CEnvir.FontSize(fontSize), style),
                DrawFormat = (singleLine ? TextFormatFlags.SingleLine : TextFormatFlags.WordBreak) |
                             TextFormatFlags.HorizontalCenter |
                             TextFormatFlags.VerticalCenter,
            };
        }

        /// <summary>
        /// Starts a challenge: stores its id and deadline, loads the image, resets the text, input
        /// and flags left by an earlier prompt, reshuffles the keypad, re-enables input and shows
        /// the window.
        /// </summary>
        public void ShowPrompt(int challengeId, byte[] pixels, int width, int height, int seconds)
        {
            CurrentChallengeId = challengeId;

            // The deadline is absolute, so Process measures time left against CEnvir.Now each
            // frame.
            EndTime = CEnvir.Now.AddSeconds(seconds);
            CaptchaBox.SetCaptcha(pixels, width, height);

            // Initial timer text, e.g. 90 seconds shows as minutes 1, seconds 30.
            TimerLabel.Text = string.Format(
                CEnvir.Language.AntiBotTimeFormat,
                seconds / 60,
                seconds % 60
            );

            AntiHintLabel.Text = CEnvir.Language.AntiBotHint;

            ResultLabel.Text = "";
            ResultLabel.ForeColour = Color.FromArgb(255, 120, 120);

            // Clearing both flags lets Process count down and time out again for this prompt.
            TimedOut = false;
            AutoCloseTime = null;

            Entered = "";
            UpdateDisplay();

            // A fresh digit layout for each prompt.
            ShuffleKeypad();
            SetButtonsEnabled(true);

            Visible = true;

            // Placement order: remembered drag position, else near the top-left of the target,
            // else a fixed fallback when there is no target.
            if (RememberedLocation.HasValue)
            {
                Location = ClampToTarget(RememberedLocation.Value);
            }
            else if (CEnvir.Target != null)
            {
                Location = ClampToTarget(new Point(8, SkillBarBottomOffsetY));

                // Any exception from focusing the target is ignored so the prompt still appears.
                try
                {
                    CEnvir.Target.Focus();
                }
                catch
                {
                }
            }
            else
            {
                Location = new Point(20, SkillBarBottomOffsetY);
            }
        }

        /// <summary>
        /// Keeps the whole window inside the target's client area; returns the point unchanged when
        /// there is no target.
        /// </summary>
        Point ClampToTarget(Point p)
        {
            if (CEnvir.Target == null)
                return p;

            Size target = CEnvir.Target.ClientSize;

            // If the target is smaller than the window, the maximum is 0 and the window is pinned
            // to the left or top edge.
            int maxX = Math.Max(0, target.Width - Size.Width);
            int maxY = Math.Max(0, target.Height - Size.Height);

            int x = p.X;
            if (x < 0) x = 0;
            if (x > maxX) x = maxX;

            int y = p.Y;
            if (y < 0) y = 0;
            if (y > maxY) y = maxY;

            return new Point(x, y);
        }

        /// <summary>
        /// Shows the server's verdict, locks input and schedules the window to close.
        /// </summary>
        public void ShowResult(bool success, string message)
        {
            ResultLabel.ForeColour = success
                ? Color.FromArgb(120, 255, 120)
                : Color.FromArgb(255, 120, 120);

            // A null message falls back to the localised passed or failed text.
            ResultLabel.Text = message ?? (
                success
                    ? CEnvir.Language.AntiBotTestPassed
                    : CEnvir.Language.AntiBotTestFailed
            );

            SetButtonsEnabled(false);
            // Success closes after 1 second, failure after 1.6 seconds.
            AutoCloseTime = CEnvir.Now.AddSeconds(success ? 1.0 : 1.6);
        }

        /// <summary>
        /// Enables or disables submit, digits and backspace together; the blank key is always
        /// disabled.
        /// </summary>
        void SetButtonsEnabled(bool enabled)
        {
            SubmitButton.Enabled = enabled;

            for (int i = 0; i < DigitButtons.Length; i++)
                DigitButtons[i].Enabled = enabled;

            BackButton.Enabled = enabled;
            DummyButton.Enabled = false;
        }

        void UpdateDisplay()
        {
            InputDisplay.Text = Entered;
        }

        /// <summary>
        /// Adds a digit only while the window is visible, not timed out and input is enabled, and
        /// only up to four digits.
        /// </summary>
        void AddDigit(int digit)
        {
            if (!Visible) return;
            if (TimedOut) return;
            if (!SubmitButton.Enabled) return;
            if (Entered.Length >= 4) return;

            Entered += digit.ToString();
            UpdateDisplay();
        }

        /// <summary>
        /// Removes the last digit under the same conditions as AddDigit; does nothing when the
        /// input is empty.
        /// </summary>
        void Backspace()
        {
            if (!Visible) return;
            if (TimedOut) return;
            if (!SubmitButton.Enabled) return;
            if (Entered.Length == 0) return;

            Entered = Entered.Substring(0, Entered.Length - 1);
            UpdateDisplay();
        }

        /// <summary>
        /// Sends the answer only when exactly four characters were entered; fewer do nothing. Input
        /// stays enabled until ShowResult or the time-out disables it.
        /// </summary>
        void Send()
        {
            if (!Visible) return;
            if (TimedOut) return;
            if (!SubmitButton.Enabled) return;

            string txt = Entered?.Trim();

            if (string.IsNullOrEmpty(txt))
                return;

            if (txt.Length != 4)
                return;

            // The response pairs the typed digits with the challenge id from ShowPrompt.
            CEnvir.Enqueue(new AntiBotResponse
            {
                ChallengeId = CurrentChallengeId,
                Text = txt,
            });
        }

        public override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
        }

        /// <summary>
        /// Runs each frame while visible: first the scheduled close, then the countdown and the
        /// one-time time-out.
        /// </summary>
        public override void Process()
        {
            base.Process();

            if (!Visible) return;

            // A pending close takes priority, so the timer stops updating once a result or
            // time-out is showing.
            if (AutoCloseTime.HasValue && CEnvir.Now >= AutoCloseTime.Value)
            {
                Visible = false;
                return;
            }

            // Time left may go negative once the deadline has passed.
            TimeSpan left = EndTime - CEnvir.Now;

            // At or past the deadline the timer shows 0:00.
            if (left.TotalSeconds <= 0)
            {
                TimerLabel.Text = string.Format(CEnvir.Language.AntiBotTimeFormat, 0, 0);

                // The TimedOut latch makes the time-out handling run once per prompt; ShowPrompt
                // clears it. A result already shown (AutoCloseTime set) is left as it is.
                if (!TimedOut && !AutoCloseTime.HasValue)
                {
                    TimedOut = true;

                    SetButtonsEnabled(false);

                    AntiHintLabel.Text = CEnvir.Language.AntiBotTimeUp;
                    ResultLabel.ForeColour = Color.FromArgb(255, 120, 120);
                    ResultLabel.Text = CEnvir.Language.AntiBotNoResponse;

                    AutoCloseTime = CEnvir.Now.AddSeconds(1.6);
                }
            }
            else
            {
                // Minutes and Seconds are truncated parts, e.g. 89.7 seconds left shows as 1 and
                // 29.
                TimerLabel.Text = string.Format(
                    CEnvir.Language.AntiBotTimeFormat,
                    left.Minutes,
                    left.Seconds
                );
            }
        }
    }
}
