using System.Windows.Forms;
using Client.Envir;
using Client.Scenes;
using Library;
using Library.Network.ClientPackets;
using Shared.Rendering;

namespace Client.Controls
{
    /// <summary>
    /// One item slot of a grid (ItemGrid[Slot]). Clicking a cell picks its item up (SelectedCell and
    /// GameScene.MouseItem); clicking another cell moves it there, or, in a Linked grid, links the
    /// picked cell into it; a right click on an inventory cell uses its item. A linked cell shows the item of the cell it links to; that source cell is
    /// Locked while the server works on it.
    /// </summary>
    public class DXItemCell : DXControl
    {
        public const int CellWidth = 36, CellHeight = 36;

        public static DXItemCell SelectedCell;

        public DXItemGrid Grid;
        public ClientUserItem[] ItemGrid;
        public int Slot;
        public GridType GridType;
        public bool ReadOnly, FixedBorder, FixedBorderColour, ShowCountLabel = true, SuppressItemTooltip, Locked;
        public bool AllowLink = true;
        public long LinkedCount;
        public DXLabel CountLabel;
        private string ItemHint;

        public event EventHandler<EventArgs> LinkChanged;

        private ClientUserItem _Item;
        public ClientUserItem Item
        {
            get => ItemGrid != null && Slot >= 0 && Slot < ItemGrid.Length ? ItemGrid[Slot] : _Item;
            set
            {
                if (ItemGrid != null && Slot >= 0 && Slot < ItemGrid.Length) ItemGrid[Slot] = value;
                else _Item = value;
                RefreshItem();
            }
        }

        private DXItemCell _Link;
        public DXItemCell Link
        {
            get => _Link;
            set
            {
                if (_Link == value) return;
                _Link = value;
                LinkedCount = value?.Item?.Count ?? 0;
                Item = value?.Item;
                LinkChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool Linked => Grid?.Linked ?? false;

        public DXItemCell()
        {
            Size = new Size(CellWidth, CellHeight);
            Border = true;
            BorderColour = Constants.InactiveBorderColour;
            BackColour = Color.FromArgb(25, 20, 0);
            CountLabel = new DXLabel { Parent = this, IsControl = false, ForeColour = Color.Yellow };
        }

        /// <summary>Shows the cell's item: its count, and its name as the hint.</summary>
        public void RefreshItem()
        {
            ClientUserItem item = Item;
            CountLabel.Visible = ShowCountLabel && item != null && item.Count > 1;
            CountLabel.Text = item?.Count.ToString() ?? string.Empty;
            CountLabel.Location = new Point(Size.Width - CountLabel.Size.Width - 1, Size.Height - CountLabel.Size.Height);
            // The item's name is the hint unless the cell's owner gave it one of its own.
            if (!SuppressItemTooltip && (Hint == null || Hint == ItemHint)) Hint = ItemHint = item?.Info?.ItemName;
            TextureValid = false;
        }

        public override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (ReadOnly || GameScene.Game == null || GameScene.Game.Observer) return;

            if (Linked)
            {
                if (e.Button == MouseButtons.Right || SelectedCell == null)
                {
                    Link = null;
                    return;
                }
                if (!AllowLink || (Grid != null && !Grid.AllowLink) || SelectedCell.Item == null) return;
                Link = SelectedCell;
                Select(null);
                return;
            }

            if (e.Button == MouseButtons.Right)
            {
                if (GridType == GridType.Inventory && Item != null && !Locked) CEnvir.Enqueue(new ItemUse { Link = new CellLinkInfo { GridType = GridType, Slot = Slot, Count = 1 } });
                return;
            }

            if (SelectedCell == null)
            {
                if (Item != null && !Locked) Select(this);
                return;
            }
            if (SelectedCell == this || Locked)
            {
                Select(null);
                return;
            }

            CEnvir.Enqueue(new ItemMove { FromGrid = SelectedCell.GridType, FromSlot = SelectedCell.Slot, ToGrid = GridType, ToSlot = Slot });
            Select(null);
        }

        public static void Select(DXItemCell cell)
        {
            SelectedCell = cell;
            if (GameScene.Game != null) GameScene.Game.MouseItem = cell?.Item;
        }

        protected override void DrawControl()
        {
            base.DrawControl();
            ClientUserItem item = Item;
            if (item?.Info == null) return;
            // Without art the item shows as a swatch in its rarity's colour.
            Rectangle area = DisplayArea;
            area.Inflate(-6, -6);
            RenderingPipelineManager.FillRectangle(area, Locked ? Color.DimGray : item.Info.Rarity == Rarity.Common ? Color.SaddleBrown : item.Info.Rarity == Rarity.Superior ? Color.SeaGreen : Color.MediumPurple, false);
        }

        protected override void DrawBorder()
        {
            if (!Border) return;
            RenderingPipelineManager.DrawRectangle(DisplayArea, SelectedCell == this ? Color.Lime : MouseControl == this && !FixedBorderColour ? Color.FromArgb(198, 166, 99) : BorderColour);
        }
    }
}
