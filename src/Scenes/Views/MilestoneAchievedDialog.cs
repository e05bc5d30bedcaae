/*
 * Shows a centred 640 by 480 overlay that announces an achieved milestone. The constructor builds
 * the background, the fixed caption, two end-cap images, a non-looping animation and a title
 * label, all from Interface2. Show fills and positions the title, moves the end caps around it,
 * starts the animation, plays a sound and brings the overlay to front. When the animation
 * finishes, its AfterAnimation handler hides the whole overlay again, so the dialog closes by
 * itself after one play.
 */
using Client.Controls;
using Client.Envir;
using Library;
using Library.SystemModels;
using Shared.Rendering;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Client.Scenes.Views
{
    public sealed class MilestoneAchievedDialog : DXControl
    {
        #region Properties

        public DXLabel Label, Title;

        public DXImageControl Background, LeftEnd, RightEnd;

        public DXAnimatedControl Animation;

        #endregion

        public MilestoneAchievedDialog()
        {
            Size = new Size(640, 480);
            Visible = false;
            IsControl = false;

            CEnvir.LibraryList.TryGetValue(LibraryFile.Interface2, out MirLibrary library);
            // The size of image 500 centres the background. For example, a 400 by 200 image is
            // placed at (120, 140).
            var size = library.GetSize(500);

            Background = new DXImageControl
            {
                Parent = this,
                Index = 500,
                LibraryFile = LibraryFile.Interface2,
                Location = new Point((Size.Width - size.Width) / 2, (Size.Height - size.Height) / 2),
                IsControl = false
            };

            Label = new DXLabel
            {
                Parent = this,
                Size = new Size(150, 25),
                Text = CEnvir.Language.MilestoneAchievedText,
                Font = new Font(Config.FontName, CEnvir.FontSize(11F), FontStyle.Bold),
                AutoSize = true,
                ForeColour = Color.FromArgb(122, 60, 55),
                Outline = false,
                DrawFormat = TextFormatFlags.HorizontalCenter,
                IsControl = false
            };

            // Set after construction because AutoSize sizes the label from its text. The caption
            // sits 20 pixels right of centre and 28 pixels above it.
            Label.Location = new Point((Size.Width - Label.Size.Width) / 2 + 20, (Size.Height - Label.Size.Height) / 2 - 28);

            LeftEnd = new DXImageControl
            {
                Parent = this,
                Index = 501,
                LibraryFile = LibraryFile.Interface2,
                IsControl = false
            };

            RightEnd = new DXImageControl
            {
                Parent = this,
                Index = 502,
                LibraryFile = LibraryFile.Interface2,
                IsControl = false
            };

            // This plays frames 550 to 568 once. Animated starts false so nothing plays until Show
            // turns it on.
            Animation = new DXAnimatedControl
            {
                Parent = this,
                Animated = false,
                Loop = false,
                LibraryFile = LibraryFile.Interface2,
                AnimationDelay = TimeSpan.FromMilliseconds(2000),
                Location = new Point(295, 224),
                BaseIndex = 550,
                FrameCount = 19,
                Blend = true,
                IsControl = false,
                UseOffSet = true
            };

            Animation.AfterAnimation += (o, e) => Visible = false;

            Title = new DXLabel
            {
                Parent = this,
                Size = new Size(100, 25),
                AutoSize = true,
                ForeColour = Color.White,
                Outline = true,
                OutlineColour = Color.Black,
                DrawFormat = TextFormatFlags.HorizontalCenter,
                IsControl = false,
            };
        }

        #region Methods

        public void Show(MilestoneInfo info)
        {
            // A null info leaves the dialog in whatever state it already had.
            if (info == null)
                return;

            Visible = true;

            Title.Text = info.GetTitle(Config.Language);
            Title.OutlineColour = info.OutlineColour;
            // Placed only after the text is assigned, so the AutoSize width is known. It uses the
            // same 20 pixel right shift as the caption.
            Title.Location = new Point((Size.Width - Title.Size.Width) / 2 + 20, (Size.Height - Title.Size.Height) / 2 - 2);

            // Each end cap overlaps the title by 15 pixels and sits 5 pixels higher. For example,
            // with title X 250, width 140 and cap width 60, the left cap lands at 205 and the
            // right cap at 375.
            LeftEnd.Location = new Point(Title.Location.X - LeftEnd.Size.Width + 15, Title.Location.Y - 5);
            RightEnd.Location = new Point(Title.Location.X + Title.Size.Width - 15, Title.Location.Y - 5);

            // The start time is reset before Animated is switched back on, so each Show begins the
            // animation from a fresh start time.
            Animation.AnimationStart = DateTime.MinValue;
            Animation.Animated = true;

            DXSoundManager.Play(SoundIndex.Ding);

            BringToFront();
        }
        
        #endregion

        #region IDisposable

        /// <summary>
        /// The base disposal runs first. Each child is disposed only if it is not already disposed,
        /// since each one is parented to this dialog. Each field is then cleared to null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                if (Label != null)
                {
                    if (!Label.IsDisposed)
                        Label.Dispose();
                    Label = null;
                }

                if (Title != null)
                {
                    if (!Title.IsDisposed)
                        Title.Dispose();
                    Title = null;
                }

                if (Background != null)
                {
                    if (!Background.IsDisposed)
                        Background.Dispose();
                    Background = null;
                }

                if (LeftEnd != null)
                {
                    if (!LeftEnd.IsDisposed)
                        LeftEnd.Dispose();
                    LeftEnd = null;
                }

                if (RightEnd != null)
                {
                    if (!RightEnd.IsDisposed)
                        RightEnd.Dispose();
                    RightEnd = null;
                }

                if (Animation != null)
                {
                    if (!Animation.IsDisposed)
                        Animation.Dispose();
                    Animation = null;
                }
            }
        }

        #endregion
    }
}
