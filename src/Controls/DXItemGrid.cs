/*
 * Lays out a Width × Height block of DXItemCell controls that all read and write one shared item
 * array, each cell bound to the slot matching its position. The ReadOnly, GridType and ItemGrid
 * setters push the new value to every existing cell. The GridSize setter rebuilds the cells from
 * the current values of those same properties, so they can be set before or after the size.
 */
using Library;

namespace Client.Controls
{
    /// <summary>A block of item cells over one item array; a Linked grid's cells link to cells of other grids.</summary>
    public class DXItemGrid : DXControl
    {
        public DXItemCell[] Grid = new DXItemCell[0];
        public bool Linked, AllowLink = true;

        private bool _ReadOnly;
        public bool ReadOnly
        {
            get => _ReadOnly;
            set
            {
                _ReadOnly = value;
                foreach (DXItemCell cell in Grid) cell.ReadOnly = value;
            }
        }

        private GridType _GridType;
        public GridType GridType
        {
            get => _GridType;
            set
            {
                _GridType = value;
                foreach (DXItemCell cell in Grid) cell.GridType = value;
            }
        }

        private ClientUserItem[] _ItemGrid;
        public ClientUserItem[] ItemGrid
        {
            get => _ItemGrid;
            set
            {
                _ItemGrid = value;
                foreach (DXItemCell cell in Grid)
                {
                    cell.ItemGrid = value;
                    cell.RefreshItem();
                }
            }
        }

        private Size _GridSize;
        public Size GridSize
        {
            get => _GridSize;
            set
            {
                _GridSize = value;
                // The old cells are disposed before the array is replaced, so resizing drops every
                // cell together with its link.
                foreach (DXItemCell cell in Grid) cell.Dispose();
                Grid = new DXItemCell[value.Width * value.Height];
                // Slots run row by row: in a grid 4 wide, slot 6 sits at column 2, row 1, which is
                // location (72, 36).
                for (int i = 0; i < Grid.Length; i++)
                    Grid[i] = new DXItemCell
                    {
                        Parent = this,
                        Grid = this,
                        Slot = i,
                        GridType = GridType,
                        ItemGrid = ItemGrid,
                        ReadOnly = ReadOnly,
                        Location = new Point(i % value.Width * DXItemCell.CellWidth, i / value.Width * DXItemCell.CellHeight),
                    };
                Size = new Size(value.Width * DXItemCell.CellWidth, value.Height * DXItemCell.CellHeight);
            }
        }

        public void ClearLinks()
        {
            // Clearing a link also sets the cell's Item to null, which empties its slot in
            // ItemGrid when one is bound. LinkChanged is raised for each cell whose link actually
            // changes.
            foreach (DXItemCell cell in Grid) cell.Link = null;
        }
    }
}
