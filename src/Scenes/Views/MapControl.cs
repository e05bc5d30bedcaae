/*
 * Draws a top-down grid centred on the user's cell, 48 by 32 pixels per cell, with a coloured
 * marker and a name label for each known object. Clicks on NPCs are sent as NPC calls, and
 * Ctrl+wheel pages through a loot pile. Adding a ground item regroups all ground items into piles.
 * With compact loot on, only a pile's representative is drawn, at the anchor's cell, with a count
 * label, and hovering over the pile lists a page of five names. Labels are cached per (object,
 * line) in two dictionaries swapped each frame, so a label is rebuilt only when its text or
 * colours change and is released once it stops being drawn.
 */
using System.Windows.Forms;
using Client.Controls;
using Client.Envir;
using Client.Models;
using Library;
using Shared.Rendering;
using C = Library.Network.ClientPackets;

namespace Client.Scenes.Views
{
    /// <summary>The map around the player with the objects in view; without art each is drawn as a plain marker with its name.</summary>
    public sealed class MapControl : DXControl
    {
        public const int CellWidth = 48, CellHeight = 32, PileLines = 5;

        /// <summary>The frame counter the map's animations run on.</summary>
        public int Animation;
        /// <summary>
        /// Holds the next time Animation may advance; Process steps it at most once every 100 ms.
        /// </summary>
        private DateTime AnimationTime;

        public readonly List<MapObject> Objects = new List<MapObject>();
        internal readonly GroundLootPiles Piles = new GroundLootPiles();
        /// <summary>The labels drawn last frame by (object, line): line 0 is the name (ground item names come from GroundItemLabels).</summary>
        private Dictionary<(MapObject, int), DXLabel> Labels = new Dictionary<(MapObject, int), DXLabel>();
        private Dictionary<(MapObject, int), DXLabel> DrawnLabels = new Dictionary<(MapObject, int), DXLabel>();
        /// <summary>
        /// PagePile and Page are the pile being paged and its zero-based page. Page resets to 0
        /// when the hovered pile changes.
        /// </summary>
        private GroundLootPiles.Pile PagePile;
        private int Page;

        public MapControl()
        {
            BackColour = Color.FromArgb(24, 32, 24);
        }

        public void AddObject(MapObject ob)
        {
            // An object whose ObjectID is already listed replaces the old entry instead of being
            // added twice.
            Objects.RemoveAll(x => x.ObjectID == ob.ObjectID);
            Objects.Add(ob);
            // Adding an item rebuilds the piles from every ground item in the list.
            if (ob is ItemObject) Piles.Build(Objects.OfType<ItemObject>().ToList());
        }

        public override void Process()
        {
            base.Process();
            if (CEnvir.Now < AnimationTime) return;
            AnimationTime = CEnvir.Now.AddMilliseconds(100);
            // At 100 ms per step, Animation / 4 % 2 flips every 400 ms, which makes the highlight
            // border blink.
            Animation++;
        }

        /// <summary>The screen area of a map cell; the player's cell is in the middle.</summary>
        public Rectangle CellArea(Point cell)
        {
            Rectangle area = DisplayArea;
            Point user = MapObject.User?.CurrentLocation ?? Point.Empty;
            // Example: a 480 by 320 area at the origin with the user at (10, 10). The user's cell
            // starts at x = 240 - 24 = 216, which centres it, and cell (11, 10) starts at 240 + 48
            // - 24 = 264, y = 160 - 16 = 144.
            return new Rectangle(area.X + area.Width / 2 + (cell.X - user.X) * CellWidth - CellWidth / 2, area.Y + area.Height / 2 + (cell.Y - user.Y) * CellHeight - CellHeight / 2, CellWidth, CellHeight);
        }

        public Point CellAt(Point location)
        {
            Rectangle origin = CellArea(Point.Empty);
            // This is the inverse of CellArea. Offsets from cell (0, 0) are floor-divided, so a
            // point 1 pixel left of it gives -1 rather than 0.
            return new Point((int)Math.Floor((location.X - origin.X) / (double)CellWidth), (int)Math.Floor((location.Y - origin.Y) / (double)CellHeight));
        }

        private static Rectangle Marker(Rectangle cell, MapObject ob)
        {
            // Items get a 16 by 16 box inside the 48 by 32 cell; other objects get a box 28 pixels
            // wide and the full 32 high.
            if (ob is ItemObject) cell.Inflate(-16, -8);
            else cell.Inflate(-10, 0);
            return cell;
        }

        /// <summary>The pile drawn for an item: its own when compact loot is on and it leads a pile; null when another item stands for it.</summary>
        internal bool IsDrawn(ItemObject item, out GroundLootPiles.Pile pile)
        {
            pile = null;
            // Returns true when compact loot is off, when the item is in no pile, or when it is
            // its pile's representative. The pile is set only through TryGetPile.
            return !Config.GroundLootDense || !Piles.TryGetPile(item.ObjectID, out pile) || pile.Representative == item;
        }

        protected override void DrawControl()
        {
            RenderingPipelineManager.FillRectangle(DisplayArea, BackColour, false);
            // Items are drawn first, then other objects, then the user, so later markers and
            // labels paint over earlier ones. A null user is skipped below.
            foreach (MapObject ob in Objects.Where(x => x is ItemObject).Concat(Objects.Where(x => !(x is ItemObject))).Concat(new MapObject[] { MapObject.User }))
            {
                if (ob == null) continue;
                Point location = ob.CurrentLocation;
                GroundLootPiles.Pile pile = null;
                if (ob is ItemObject item)
                {
                    if (!IsDrawn(item, out pile)) continue;
                    // A drawn pile's marker goes on the anchor's cell rather than on the
                    // representative's own cell.
                    if (pile != null) location = pile.Anchor.CurrentLocation;
                }
                Rectangle cell = CellArea(location), marker = Marker(cell, ob);
                bool highlight = ob is ItemObject && ItemHighlights.Contains(ob.Name);
                Color colour = ob is NPCObject ? Color.SteelBlue : ob is MonsterObject ? Color.Firebrick : ob is ItemObject ground ? RarityColour(ground.Item?.Info?.Rarity ?? Rarity.Common) : Color.Silver;
                RenderingPipelineManager.FillRectangle(marker, colour, false);
                // Only highlighted items blink, alternating yellow and black every 400 ms.
                RenderingPipelineManager.DrawRectangle(marker, highlight && Animation / 4 % 2 == 0 ? Color.Yellow : Color.Black);

                Color fore = ob is NPCObject ? Color.Lime : highlight ? Color.Yellow : Color.White;
                DrawLabel(ob, 0, ob.Name, fore, highlight ? Color.FromArgb(200, 70, 40, 0) : Color.Empty, cell.X + cell.Width / 2, marker.Y - 1, true);
                if (pile != null && pile.Items.Count > 1)
                    DrawLabel(ob, 1, string.Format(CEnvir.Language.GroundLootCount, pile.Items.Count), Color.Orange, Color.Empty, cell.X + cell.Width / 2, marker.Bottom + 1, false);
            }
            // The hover page is drawn after every marker so it sits on top.
            DrawPilePage();

            // Labels still holds last frame's cache, so any key not drawn this frame is released.
            // After the swap, this frame's set becomes the cache, and the cleared dictionary
            // collects the next frame's labels.
            foreach (var pair in Labels.Where(x => !DrawnLabels.ContainsKey(x.Key))) Release(pair.Key, pair.Value);
            Labels.Clear();
            (Labels, DrawnLabels) = (DrawnLabels, Labels);
        }

        /// <summary>Over a pile with compact loot on: a page of its items (Ctrl + wheel turns the page).</summary>
        private void DrawPilePage()
        {
            // Paging needs compact loot on, the mouse over this control, a pile under the cursor,
            // and at least two items in it.
            if (!Config.GroundLootDense || MouseControl != this || !Piles.TryGetPile(CellAt(MouseLocation), out GroundLootPiles.Pile pile) || pile.Items.Count < 2) return;
            if (pile != PagePile) (PagePile, Page) = (pile, 0);
            Rectangle cell = CellArea(pile.Anchor.CurrentLocation);
            // Example: page 1 starts at index 5, listing the sixth to tenth items.
            int first = Page * PileLines, y = cell.Bottom + 14;
            for (int i = first; i < Math.Min(pile.Items.Count, first + PileLines); i++, y += 14)
                DrawLabel(pile.Items[i], 2, pile.Items[i].Name, ItemHighlights.Contains(pile.Items[i].Name) ? Color.Yellow : Color.White, Color.FromArgb(200, 16, 16, 16), cell.X + cell.Width / 2, y, false);
            // The footer shows the 1-based range on screen, so with 12 items, page 2 reads 11 to
            // 12 of 12.
            DrawLabel(pile.Representative, 3, string.Format(CEnvir.Language.GroundLootPage, first + 1, Math.Min(pile.Items.Count, first + PileLines), pile.Items.Count), Color.Orange, Color.Empty, cell.X + cell.Width / 2, y, false);
        }

        /// <summary>Draws a label centred on x, above or below y, made again only when its text or colours change.</summary>
        private void DrawLabel(MapObject ob, int line, string text, Color fore, Color back, int x, int y, bool above)
        {
            (MapObject, int) key = (ob, line);
            // A cached label is reused only if its text and both colours still match; otherwise it
            // is released and replaced.
            if (!Labels.TryGetValue(key, out DXLabel label) || label.Text != text || label.ForeColour != fore || label.BackColour != back)
            {
                if (label != null) Release(key, label);
                Labels.Remove(key);
                label = ob is ItemObject && line == 0 ? GroundItemLabels.Acquire(text, fore, back)
                    : string.IsNullOrEmpty(text) ? null : new DXLabel { Text = text, ForeColour = fore, BackColour = back, Border = back != Color.Empty, BorderColour = Color.Black, IsControl = false };
                if (label == null) return;
                Labels[key] = label;
            }
            DrawnLabels[key] = label;
            // The label is centred on x. When above is true, its bottom edge sits at y.
            label.Location = new Point(x - label.Size.Width / 2, above ? y - label.Size.Height : y);
            label.Draw();
            // The clip is set back to this control's area so the next marker and label are cut to
            // the map.
            RenderingPipelineManager.SetClip(ClipArea);
        }

        private static void Release((MapObject, int) key, DXLabel label)
        {
            // A label is released the same way it was made: item name labels go back to
            // GroundItemLabels, and every other label is disposed.
            if (key.Item1 is ItemObject && key.Item2 == 0) GroundItemLabels.Release(label);
            else label.Dispose();
        }

        /// <summary>
        /// The check uses enum order: rarities between Superior and Legendary get purple, and
        /// Legendary or higher gets orange.
        /// </summary>
        public static Color RarityColour(Rarity rarity) => rarity == Rarity.Common ? Color.SaddleBrown : rarity == Rarity.Superior ? Color.SeaGreen : rarity < Rarity.Legendary ? Color.MediumPurple : Color.DarkOrange;

        public override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // When NPC markers overlap, LastOrDefault picks the NPC drawn last, which is the one
            // on top.
            MapObject npc = Objects.LastOrDefault(x => x is NPCObject && Marker(CellArea(x.CurrentLocation), x).Contains(e.Location));
            if (npc != null) CEnvir.Enqueue(new C.NPCCall { ObjectID = npc.ObjectID });
        }

        public override void OnMouseWheel(MouseEventArgs e)
        {
            // The wheel turns pages only with Ctrl held over the pile already being shown. Any
            // other wheel input goes to the base handler.
            if ((Control.ModifierKeys & Keys.Control) == 0 || PagePile == null || !Piles.TryGetPile(CellAt(e.Location), out GroundLootPiles.Pile pile) || pile != PagePile)
            {
                base.OnMouseWheel(e);
                return;
            }
            // Wheel up goes back a page and wheel down goes forward, clamped to the range 0 to
            // (count - 1) / 5, so 12 items give pages 0 to 2.
            Page = Math.Max(0, Math.Min((pile.Items.Count - 1) / PileLines, Page + (e.Delta > 0 ? -1 : 1)));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Cached labels are released the same way as in Release, so item name labels
                // return to their pool instead of being disposed.
                foreach (var pair in Labels) Release(pair.Key, pair.Value);
                Labels.Clear();
            }
            base.Dispose(disposing);
        }
    }
}
