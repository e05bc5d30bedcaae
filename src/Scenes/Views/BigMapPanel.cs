/*
 * Defines three pieces used by the big map view: a row model that is either a category heading or
 * an NPC entry, a list row control whose colours and indent follow its heading, selected and
 * custom-colour state, and a lime ring marker drawn directly with filled rectangles. The row
 * control recomputes its look through one routine whenever one of those three states actually
 * changes, so callers only need to set properties. The marker draws its ring clipped to its clip
 * area and restores the pipeline opacity it changed.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Client.Controls;
using Client.Envir;
using Client.Models;
using Client.Scenes.Views;
using Library;
using Library.Network.ClientPackets;
using Library.SystemModels;
using C = Library.Network.ClientPackets;
using Font = System.Drawing.Font;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace Client.Scenes.Views
{
    /// <summary>A row in the NPC list: a category heading OR an NPC entry.</summary>
    internal sealed class BigMapNPCListEntry
    {
        public NPCCategory Category { get; }
        public NPCInfo NPC { get; }
        /// <summary>
        /// An entry is a heading exactly when it has no NPC, so passing a null npc to the second
        /// constructor also produces a heading.
        /// </summary>
        public bool IsHeading => NPC == null;

        public BigMapNPCListEntry(NPCCategory category)
        {
            Category = category;
        }

        public BigMapNPCListEntry(NPCInfo npc, NPCCategory effectiveCategory)
        {
            NPC = npc;
            // The category is stored as given rather than read from the NPC, so the row is grouped
            // under whatever category the caller computed.
            Category = effectiveCategory;
        }
    }

    public sealed class BigMapListRow : DXControl
    {
        /// <summary>
        /// Untyped payload for whatever the row represents; it is cleared on dispose.
        /// </summary>
        public object Entry;

        public DXLabel NameLabel;

        private bool _Heading;
        public bool Heading
        {
            get { return _Heading; }
            set
            {
                // This setter, like those of RowForeColour and Selected, returns early when the
                // value is unchanged, so UpdateColours runs only on a real change.
                if (_Heading == value) return;
                _Heading = value;
                this.UpdateColours();
            }
        }

        private Color? _RowForeColour;
        public Color? RowForeColour
        {
            get { return _RowForeColour; }
            set
            {
                if (_RowForeColour == value) return;
                _RowForeColour = value;
                this.UpdateColours();
            }
        }

        public string DisplayText
        {
            // Both reads and writes tolerate a null label, which is its state after disposal:
            // reads then return an empty string and writes are dropped.
            get => NameLabel?.Text ?? string.Empty;
            set
            {
                if (NameLabel != null)
                    NameLabel.Text = value;
            }
        }

        private bool _Selected;
        public bool Selected
        {
            get { return _Selected; }
            set
            {
                if (_Selected == value) return;
                _Selected = value;
                this.UpdateColours();
            }
        }

        public BigMapListRow()
        {
            this.DrawTexture = true;
            this.BackColour = Constants.RowBackColour;

            NameLabel = new DXLabel
            {
                Parent = this,
                Location = new Point(5, 3),
                IsControl = false,
            };

            // Applies the initial look once NameLabel exists; with every flag at its default this
            // gives the normal row background, PrimaryColour text and a 10 px indent.
            UpdateColours();
        }

        private void UpdateColours()
        {
            // Heading takes priority over selection: a heading always gets the window background,
            // white text and a 5 px indent, ignoring Selected and RowForeColour, while other rows
            // use the selected or normal background and the custom text colour if one is set.
            this.BackColour = this.Heading
                ? Constants.WindowBackColour
                : (this.Selected ? Constants.SelectedRowBackColour : Constants.RowBackColour);

            if (this.NameLabel != null)
            {
                this.NameLabel.ForeColour = this.Heading ? Color.White : (this.RowForeColour ?? Constants.PrimaryColour);
                this.NameLabel.Location = new Point(this.Heading ? 5 : 10, 3);
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // Fields are cleared only for an explicit Dispose, after base disposal has run.
            if (!disposing) return;

            this.Entry = null;

            this._Heading = false;
            this._Selected = false;
            this._RowForeColour = null;

            if (this.NameLabel != null)
            {
                // The label is disposed only if it isn't already, and the reference is then
                // dropped so DisplayText and UpdateColours skip it.
                if (!this.NameLabel.IsDisposed) this.NameLabel.Dispose();
                this.NameLabel = null;
            }
        }
    }

    /// <summary>The green ring marker drawn over the map.</summary>
    public sealed class BigMapSelectionControl : DXControl
    {
        /// <summary>Ring outline, 15 px wide.</summary>
        private static readonly Rectangle[] Ring = new[]
        {
            new Rectangle(4, 0, 7, 1),
            new Rectangle(2, 1, 3, 1),
            new Rectangle(10, 1, 3, 1),
            new Rectangle(1, 2, 1, 3),
            new Rectangle(13, 2, 1, 3),
            new Rectangle(0, 4, 1, 7),
            new Rectangle(14, 4, 1, 7),
            new Rectangle(1, 10, 1, 3),
            new Rectangle(13, 10, 1, 3),
            new Rectangle(2, 13, 3, 1),
            new Rectangle(10, 13, 3, 1),
            new Rectangle(4, 14, 7, 1),
        };

        public BigMapSelectionControl()
        {
            this.PassThrough = true;
            this.CacheInParent = false;
        }

        protected override void DrawControl()
        {
            // Nothing is drawn when the control lies wholly outside its clip area.
            if (Rectangle.Intersect(this.ClipArea, this.DisplayArea).IsEmpty) return;

            // The current opacity is saved so the marker's own opacity applies only to its ring
            // and is put back afterwards.
            float oldOpacity = Shared.Rendering.RenderingPipelineManager.GetOpacity();
            Shared.Rendering.RenderingPipelineManager.SetOpacity(this.Opacity);

            foreach (Rectangle area in Ring)
            {
                Rectangle intersect = area;
                // Ring pieces are offsets from the control's top-left; for a control at (100, 50)
                // the piece (4, 0, 7, 1) becomes (104, 50, 7, 1), and a clip area ending at x 108
                // trims it to width 4.
                intersect.Offset(this.DisplayArea.Location);
                intersect = Rectangle.Intersect(intersect, this.ClipArea);
                // Pieces clipped away entirely are skipped rather than filled with an empty
                // rectangle.
                if (intersect.Width <= 0 || intersect.Height <= 0)
                    continue;

                Shared.Rendering.RenderingPipelineManager.FillRectangle(intersect, Color.Lime, false);
            }

            Shared.Rendering.RenderingPipelineManager.SetOpacity(oldOpacity);
        }
    }
}
