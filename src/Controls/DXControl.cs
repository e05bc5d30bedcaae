/*
 * Keeps a tree of controls in which each child's screen rectangle is its Location offset by its
 * parent's rectangle. Static fields track the scene and which controls hold the pointer, the focus
 * and the pressed button. The window's input arrives at the static Do methods, which hit-test from
 * the topmost modal window or from the scene root. Each frame, ProcessScene frees textures that
 * are unused past their expiry time, and DrawScene draws the tree, clipped by ancestors, followed
 * by the hint. Setters ignore equal values and then raise change events; visibility flows down to
 * the children through IsVisible.
 */
using System.Drawing;
using System.Windows.Forms;
using Client.Envir;
using Shared.Rendering;

namespace Client.Controls
{
    public enum HintPosition
    {
        Fluid,
        Above,
        Left,
    }

    /// <summary>
    /// Base of every drawn control: a tree of children placed relative to their parent, drawn each
    /// frame through the renderer, with the main window's mouse and keyboard routed to them.
    /// </summary>
    public class DXControl : IDisposable
    {
        #region Static

        public const int TabHeight = 24, SmallButtonHeight = 20, DefaultHeight = 24;

        /// <summary>The root control of the shown scene; the main window's input goes to it.</summary>
        public static DXControl ActiveScene;
        /// <summary>
        /// MouseControl is the control under the pointer. DownControl is the control that got the
        /// last press, and it receives moves and the release. FocusControl takes key events before
        /// the tree does.
        /// </summary>
        public static DXControl MouseControl, FocusControl, DownControl;
        public static Point MouseLocation;
        private static DXLabel HintLabel;

        /// <summary>The topmost visible control under a point that takes the mouse.</summary>
        public static DXControl FindControl(DXControl control, Point location)
        {
            // A hidden control, or a point outside its area, ends the search for the whole
            // subtree. A child that sticks out past its parent cannot be hit in the part that
            // sticks out.
            if (control == null || !control.IsVisible || !control.DisplayArea.Contains(location)) return null;
            // Searches the children from last to first, because later children are drawn over
            // earlier ones.
            for (int i = control.Controls.Count - 1; i >= 0; i--)
            {
                DXControl child = FindControl(control.Controls[i], location);
                if (child != null) return child;
            }
            // A non-control or pass-through control returns null, so the caller's loop goes on to
            // the siblings below it or to the parent.
            return control.IsControl && !control.PassThrough ? control : null;
        }

        private static DXControl InputRoot()
        {
            // Only direct children of the scene count. The last visible modal DXWindow among them
            // takes all pointer and key routing.
            DXControl modal = ActiveScene?.Controls.LastOrDefault(x => x.IsVisible && x is DXWindow window && window.Modal);
            return modal ?? ActiveScene;
        }

        public static void ProcessScene()
        {
            // Loops over a copy because DisposeTexture unregisters the control from this cache.
            // DrawControl pushes ExpireTime forward, so only textures not drawn for the cache
            // duration are freed.
            foreach (DXControl control in RenderingPipelineManager.ControlCaches.OfType<DXControl>().ToArray())
                if (control.ExpireTime < CEnvir.Now) control.DisposeTexture();
            ActiveScene?.Process();
        }

        public static void DrawScene()
        {
            if (ActiveScene == null) return;
            ActiveScene.Draw();
            // The hint is drawn last, so it appears above the whole scene.
            DrawHint();
        }

        private static void DrawHint()
        {
            DXControl control = MouseControl;
            // No hint is shown while a mouse button is held.
            if (control == null || string.IsNullOrEmpty(control.Hint) || !control.IsVisible || DownControl != null) return;
            // The shared hint label is created on first use, and created again if something
            // disposed it.
            if (HintLabel == null || HintLabel.IsDisposed)
                HintLabel = new DXLabel { BackColour = Color.FromArgb(230, 24, 16, 16), ForeColour = Color.White, Border = true, BorderColour = Color.FromArgb(198, 166, 99), IsControl = false };
            HintLabel.Text = " " + control.Hint + " ";
            Rectangle area = control.DisplayArea;
            Size size = HintLabel.Size;
            // Above centres the hint 2 pixels over the control, Left centres it vertically 2
            // pixels to its left, and Fluid places it 14 pixels right of and 18 pixels below the
            // pointer.
            Point location = control.HintPosition == HintPosition.Above ? new Point(area.X + (area.Width - size.Width) / 2, area.Y - size.Height - 2)
                : control.HintPosition == HintPosition.Left ? new Point(area.X - size.Width - 2, area.Y + (area.Height - size.Height) / 2)
                : new Point(MouseLocation.X + 14, MouseLocation.Y + 18);
            Size screen = ActiveScene.Size;
            // Keeps the hint inside the scene. On a scene 800 wide, a hint 100 wide at x 750 moves
            // to 700. A hint wider than the scene is pinned at 0.
            HintLabel.Location = new Point(Math.Max(0, Math.Min(location.X, screen.Width - size.Width)), Math.Max(0, Math.Min(location.Y, screen.Height - size.Height)));
            HintLabel.Draw();
        }

        public static void DoMouseMove(MouseEventArgs e)
        {
            MouseLocation = e.Location;
            DXControl control = FindControl(InputRoot(), e.Location);
            // Leave and enter fire only when the control under the pointer changes. The old
            // control leaves before the new one enters, and a disposed old control gets no leave.
            if (control != MouseControl)
            {
                DXControl old = MouseControl;
                MouseControl = control;
                if (old != null && !old.IsDisposed) old.OnMouseLeave();
                control?.OnMouseEnter();
            }
            (DownControl ?? MouseControl)?.OnMouseMove(e);
        }

        public static void DoMouseDown(MouseEventArgs e)
        {
            // Runs the move first, so the press goes to whatever is under the pointer now.
            DoMouseMove(e);
            DownControl = MouseControl;
            // Pressing on any control other than the focused one clears the focus.
            if (FocusControl != null && FocusControl != MouseControl) FocusControl = null;
            MouseControl?.OnMouseDown(e);
        }

        public static void DoMouseUp(MouseEventArgs e)
        {
            // DownControl is cleared before the handlers run, so they already see no button held.
            DXControl control = DownControl;
            DownControl = null;
            if (control == null || control.IsDisposed) return;
            control.OnMouseUp(e);
            // A click fires only if the release happens over the same control that was pressed.
            if (control == FindControl(InputRoot(), e.Location)) control.OnMouseClick(e);
        }

        public static void DoMouseDoubleClick(MouseEventArgs e) => MouseControl?.OnMouseDoubleClick(e);
        /// <summary>
        /// When nothing holds the pointer, a fresh hit test finds the target for the wheel.
        /// </summary>
        public static void DoMouseWheel(MouseEventArgs e) => (MouseControl ?? FindControl(InputRoot(), e.Location))?.OnMouseWheel(e);
        /// <summary>
        /// Key events without a focused control go to the input root, which passes them down its
        /// children.
        /// </summary>
        public static void DoKeyDown(KeyEventArgs e) => (FocusControl ?? InputRoot())?.OnKeyDown(e);
        public static void DoKeyUp(KeyEventArgs e) => (FocusControl ?? InputRoot())?.OnKeyUp(e);
        public static void DoKeyPress(KeyPressEventArgs e) => (FocusControl ?? InputRoot())?.OnKeyPress(e);

        /// <summary>Draws a texture over an area at the control's opacity.</summary>
        public static void PresentTexture(RenderTexture texture, DXControl parent, Rectangle displayArea, Color colour, DXControl control)
        {
            // Restores the previous opacity afterwards, so drawing after this call is not affected
            // by the control's Opacity.
            float old = RenderingPipelineManager.GetOpacity();
            RenderingPipelineManager.SetOpacity(control.Opacity);
            RenderingPipelineManager.DrawTexture(texture, null, displayArea, colour);
            RenderingPipelineManager.SetOpacity(old);
        }

        #endregion

        public List<DXControl> Controls = new List<DXControl>();
        public object Tag;
        public string Hint;
        public HintPosition HintPosition;
        /// <summary>
        /// IsControl and PassThrough set to false and true keep a control out of hit tests. Sort
        /// raises it to the front on a press, and Movable lets a left drag move it.
        /// </summary>
        public bool IsControl = true, PassThrough, Movable, IsMoving, Sort, DropShadow, CacheInParent = true;
        public bool DrawTexture = true;
        public bool IsDisposed { get; private set; }
        private Point MoveOffset;

        public RenderTexture ControlTexture;
        public bool TextureValid;
        public Size TextureSize;
        /// <summary>
        /// Each draw of a texture sets this ahead by Config.CacheDuration, and ProcessScene frees
        /// the texture once it passes.
        /// </summary>
        public DateTime ExpireTime;

        #region Properties

        private DXControl _Parent;
        public DXControl Parent
        {
            get => _Parent;
            set
            {
                if (_Parent == value) return;
                DXControl oldValue = _Parent;
                // Removing the control from its old list before adding it to the new one keeps it
                // in at most one parent's list. Being added at the end makes it the topmost child.
                oldValue?.Controls.Remove(this);
                _Parent = value;
                value?.Controls.Add(this);
                OnParentChanged(oldValue, value);
            }
        }
        public virtual void OnParentChanged(DXControl oValue, DXControl nValue)
        {
            // IsVisible depends on the parent, so it has to be worked out again after every change
            // of parent.
            UpdateIsVisible();
            ParentChanged?.Invoke(this, EventArgs.Empty);
        }

        private Point _Location;
        public Point Location
        {
            get => _Location;
            set
            {
                if (_Location == value) return;
                Point oldValue = _Location;
                _Location = value;
                OnLocationChanged(oldValue, value);
            }
        }
        public virtual void OnLocationChanged(Point oValue, Point nValue) => LocationChanged?.Invoke(this, EventArgs.Empty);

        private Size _Size;
        public Size Size
        {
            get => _Size;
            set
            {
                if (_Size == value) return;
                Size oldValue = _Size;
                _Size = value;
                OnSizeChanged(oldValue, value);
            }
        }
        public virtual void OnSizeChanged(Size oValue, Size nValue)
        {
            TextureValid = false;
            SizeChanged?.Invoke(this, EventArgs.Empty);
        }

        private bool _Visible = true;
        public bool Visible
        {
            get => _Visible;
            set
            {
                if (_Visible == value) return;
                _Visible = value;
                // It is valid to pass !value as the old value, because equal values returned
                // earlier.
                OnVisibleChanged(!value, value);
            }
        }
        public virtual void OnVisibleChanged(bool oValue, bool nValue)
        {
            VisibleChanged?.Invoke(this, EventArgs.Empty);
            UpdateIsVisible();
        }

        private bool _IsVisible = true;
        /// <summary>Shown on screen: visible itself and all its parents (a control without a parent keeps what it is set to).</summary>
        public bool IsVisible
        {
            get => _IsVisible;
            set
            {
                if (_IsVisible == value) return;
                _IsVisible = value;
                OnIsVisibleChanged(!value, value);
            }
        }
        public virtual void OnIsVisibleChanged(bool oValue, bool nValue)
        {
            // A control that becomes hidden gives up focus and the press and stops any drag;
            // MouseControl is not changed here.
            if (!nValue)
            {
                if (FocusControl == this) FocusControl = null;
                if (DownControl == this) DownControl = null;
                IsMoving = false;
            }
            IsVisibleChanged?.Invoke(this, EventArgs.Empty);
            // Each child works out its state again from this control's new IsVisible, so the
            // change spreads through the whole subtree.
            foreach (DXControl control in Controls.ToArray()) control.UpdateIsVisible();
        }
        /// <summary>
        /// For example, a visible control whose parent is hidden becomes not shown.
        /// </summary>
        public void UpdateIsVisible() => IsVisible = Visible && (Parent == null || Parent.IsVisible);

        private bool _Enabled = true;
        public bool Enabled
        {
            get => _Enabled;
            set
            {
                if (_Enabled == value) return;
                _Enabled = value;
                OnEnabledChanged(!value, value);
            }
        }
        public virtual void OnEnabledChanged(bool oValue, bool nValue)
        {
            TextureValid = false;
            EnabledChanged?.Invoke(this, EventArgs.Empty);
        }

        private string _Text;
        public string Text
        {
            get => _Text;
            set
            {
                if (_Text == value) return;
                string oldValue = _Text;
                _Text = value;
                OnTextChanged(oldValue, value);
            }
        }
        public virtual void OnTextChanged(string oValue, string nValue)
        {
            TextureValid = false;
            TextChanged?.Invoke(this, EventArgs.Empty);
        }

        private Color _ForeColour = Color.White, _BackColour = Color.Empty, _BorderColour = Constants.InactiveBorderColour;
        public Color ForeColour { get => _ForeColour; set { if (_ForeColour == value) return; _ForeColour = value; TextureValid = false; } }
        public Color BackColour { get => _BackColour; set { if (_BackColour == value) return; _BackColour = value; TextureValid = false; } }
        /// <summary>
        /// Setting this does not invalidate the texture, because DrawBorder paints the border fresh
        /// on every frame.
        /// </summary>
        public Color BorderColour { get => _BorderColour; set => _BorderColour = value; }
        public bool Border;
        public float Opacity = 1F;

        public Rectangle DisplayArea
        {
            get
            {
                // A root control's Location is its screen position. A parent at (100,50) with a
                // child whose Location is (10,5) puts the child at (110,55).
                if (Parent == null) return new Rectangle(Location, Size);
                Rectangle parent = Parent.DisplayArea;
                return new Rectangle(parent.X + Location.X, parent.Y + Location.Y, Size.Width, Size.Height);
            }
        }

        /// <summary>The part of the control its parents leave visible.</summary>
        public Rectangle ClipArea => Parent == null ? DisplayArea : Rectangle.Intersect(Parent.ClipArea, DisplayArea);

        #endregion

        #region Events

        public event EventHandler<EventArgs> ParentChanged, LocationChanged, SizeChanged, VisibleChanged, IsVisibleChanged, EnabledChanged, TextChanged;
        public event EventHandler<EventArgs> MouseEnter, MouseLeave, BeforeDraw, AfterDraw, Disposing;
        public event EventHandler<MouseEventArgs> MouseClick, MouseDoubleClick, MouseDown, MouseUp, MouseMove, MouseWheel;
        public event EventHandler<KeyEventArgs> KeyDown, KeyUp;
        public event EventHandler<KeyPressEventArgs> KeyPress;

        #endregion

        #region Input

        public virtual void OnMouseEnter() => MouseEnter?.Invoke(this, EventArgs.Empty);
        public virtual void OnMouseLeave() => MouseLeave?.Invoke(this, EventArgs.Empty);

        public virtual void OnMouseMove(MouseEventArgs e)
        {
            if (IsMoving)
            {
                // The stored offset keeps the grabbed point under the pointer. A press at
                // (130,110) on a control at (100,100) stores (30,10), so the pointer at (200,150)
                // moves the control to (170,140).
                Location = new Point(e.X - MoveOffset.X, e.Y - MoveOffset.Y);
                // No MouseMove event is raised while the control is being dragged.
                return;
            }
            MouseMove?.Invoke(this, e);
        }

        public virtual void OnMouseDown(MouseEventArgs e)
        {
            // This control and each ancestor with Sort set move to the front, even when this
            // control is disabled.
            for (DXControl control = this; control != null; control = control.Parent)
                if (control.Sort) control.BringToFront();
            if (!Enabled) return;
            if (Movable && e.Button == MouseButtons.Left)
            {
                IsMoving = true;
                MoveOffset = new Point(e.X - Location.X, e.Y - Location.Y);
            }
            MouseDown?.Invoke(this, e);
        }

        public virtual void OnMouseUp(MouseEventArgs e)
        {
            // IsMoving is cleared before the Enabled check, so a drag always ends when the button
            // is released.
            IsMoving = false;
            if (!Enabled) return;
            MouseUp?.Invoke(this, e);
        }

        public virtual void OnMouseClick(MouseEventArgs e)
        {
            if (!Enabled) return;
            MouseClick?.Invoke(this, e);
        }

        public virtual void OnMouseDoubleClick(MouseEventArgs e)
        {
            if (!Enabled) return;
            MouseDoubleClick?.Invoke(this, e);
        }

        /// <summary>A wheel no handler takes goes on to the parent, so it scrolls the list a row sits in.</summary>
        public virtual void OnMouseWheel(MouseEventArgs e)
        {
            // Only when no handler is attached does the wheel go up to the parent, and the parent
            // may pass it on in the same way.
            if (MouseWheel != null) MouseWheel(this, e);
            else Parent?.OnMouseWheel(e);
        }

        /// <summary>
        /// Simulates a left click at the last pointer location, and goes through the same Enabled
        /// check as a real click.
        /// </summary>
        public void InvokeMouseClick() => OnMouseClick(new MouseEventArgs(MouseButtons.Left, 1, MouseLocation.X, MouseLocation.Y, 0));

        /// <summary>Key events go to each visible child, topmost first, until one handles them.</summary>
        public virtual void OnKeyDown(KeyEventArgs e)
        {
            // The control's own handler runs first, then its children from topmost down. The loop
            // works on a copy, so handlers can change the child list, and it stops as soon as
            // Handled is set.
            KeyDown?.Invoke(this, e);
            foreach (DXControl control in ((IEnumerable<DXControl>)Controls).Reverse().ToArray())
            {
                if (e.Handled) return;
                if (control.IsVisible) control.OnKeyDown(e);
            }
        }

        public virtual void OnKeyUp(KeyEventArgs e)
        {
            KeyUp?.Invoke(this, e);
            foreach (DXControl control in ((IEnumerable<DXControl>)Controls).Reverse().ToArray())
            {
                if (e.Handled) return;
                if (control.IsVisible) control.OnKeyUp(e);
            }
        }

        public virtual void OnKeyPress(KeyPressEventArgs e)
        {
            KeyPress?.Invoke(this, e);
            foreach (DXControl control in ((IEnumerable<DXControl>)Controls).Reverse().ToArray())
            {
                if (e.Handled) return;
                if (control.IsVisible) control.OnKeyPress(e);
            }
        }

        #endregion

        public void BringToFront()
        {
            // Does nothing for a root control or one that is already last. Moving the control to
            // the end draws it last and makes FindControl check it first.
            if (Parent == null || Parent.Controls[Parent.Controls.Count - 1] == this) return;
            Parent.Controls.Remove(this);
            Parent.Controls.Add(this);
        }

        public virtual void Process()
        {
            // Hidden children, and everything under them, are not processed.
            foreach (DXControl control in Controls.ToArray())
                if (control.IsVisible) control.Process();
        }

        #region Drawing

        public void Draw()
        {
            // A hidden or zero-sized control, or one clipped away entirely, draws nothing, not
            // even its children.
            if (!IsVisible || Size.Width <= 0 || Size.Height <= 0) return;
            Rectangle clip = ClipArea;
            if (clip.Width <= 0 || clip.Height <= 0) return;

            OnBeforeDraw();
            // Opacity applies only to DrawControl. Each child sets its own Opacity in its Draw, so
            // a child's opacity is not multiplied by its parent's.
            RenderingPipelineManager.SetClip(clip);
            float oldOpacity = RenderingPipelineManager.GetOpacity();
            RenderingPipelineManager.SetOpacity(Opacity);
            DrawControl();
            RenderingPipelineManager.SetOpacity(oldOpacity);
            DrawChildControls();
            // Children set their own clip areas, so the clip is set again before the border is
            // drawn.
            RenderingPipelineManager.SetClip(clip);
            DrawBorder();
            OnAfterDraw();
        }

        protected virtual void OnBeforeDraw() => BeforeDraw?.Invoke(this, EventArgs.Empty);
        protected virtual void OnAfterDraw() => AfterDraw?.Invoke(this, EventArgs.Empty);

        /// <summary>Fills the back colour, then draws the control's cached texture, made again when invalid.</summary>
        protected virtual void DrawControl()
        {
            if (!DrawTexture) return;
            // The back colour is filled on every frame, underneath the cached texture.
            if (BackColour.A > 0) RenderingPipelineManager.FillRectangle(DisplayArea, BackColour, false);
            if (!TextureValid) CreateTexture();
            // If no usable texture exists, the method returns before ExpireTime, so nothing of
            // this control waits in the cache.
            if (!TextureValid || !ControlTexture.IsValid) return;
            RenderingPipelineManager.DrawTexture(ControlTexture, null, DisplayArea, Color.White);
            ExpireTime = CEnvir.Now + Config.CacheDuration;
        }

        protected virtual void DrawChildControls()
        {
            foreach (DXControl control in Controls.ToArray())
                control.Draw();
        }

        protected virtual void DrawBorder()
        {
            if (Border) RenderingPipelineManager.DrawRectangle(DisplayArea, BorderColour);
        }

        /// <summary>Makes the control's texture; a plain control has none.</summary>
        protected virtual void CreateTexture()
        {
            // A plain control marks itself valid while keeping a default texture, so DrawControl
            // stops at the IsValid check.
            TextureValid = true;
        }

        public virtual void DisposeTexture()
        {
            // Releases the texture only if it is valid. Resetting the fields makes the next draw
            // build it again.
            if (ControlTexture.IsValid) RenderingPipelineManager.ReleaseTexture(ControlTexture);
            ControlTexture = default;
            TextureSize = Size.Empty;
            TextureValid = false;
            RenderingPipelineManager.UnregisterControlCache(this);
        }

        public void InvalidateParentChildCache()
        {
            // Marks the parent's texture to be made again on its next draw.
            if (Parent != null) Parent.TextureValid = false;
        }

        #endregion

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            // IsDisposed is set before anything else, so calling Dispose again, including from a
            // Disposing handler, does nothing.
            if (!disposing || IsDisposed) return;
            IsDisposed = true;
            Disposing?.Invoke(this, EventArgs.Empty);
            // Works on a copy, because each child's Dispose sets its Parent to null, which removes
            // it from this list.
            foreach (DXControl control in Controls.ToArray()) control.Dispose();
            Parent = null;
            DisposeTexture();
            // Clears any static reference to this control, so input routing and drawing no longer
            // reach it.
            if (MouseControl == this) MouseControl = null;
            if (FocusControl == this) FocusControl = null;
            if (DownControl == this) DownControl = null;
            if (ActiveScene == this) ActiveScene = null;
        }
    }
}
