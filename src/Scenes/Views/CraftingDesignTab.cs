/*
 * Builds the ingredient panel of a crafting design tab: five fixed rows, each an item cell with a
 * label, plus a vertical scroll bar that shifts which ingredients those rows show. Refresh fetches
 * the ingredient list for the tab's recipe and design number from CraftingRecipeDialog, sets the
 * scroll range, then lays out and fills the rows. Scrolling re-fetches the list and refills the
 * same rows. Mouse wheel input over the tab or any part of a row is routed to the scroll bar.
 * Assigning a different Recipe returns the scroll to the top, while Refresh is the call that
 * updates the scroll range.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Client.Controls;
using Client.Envir;
using Library;
using Library.SystemModels;

namespace Client.Scenes.Views
{
    /// <summary>
    /// One materials row inside a design tab: an icon cell with the held/needed
    /// text to its right. Rows render a <see cref="CraftingDesignIngredientInfo"/> entry (or hide
    /// when there is no ingredient at that position).
    /// </summary>
    sealed class CraftingIngredientRow : DXControl
    {
        readonly DXItemCell ItemCell;
        readonly DXLabel TextLabel;

        public CraftingIngredientRow(DXControl parent, Point location, int width,
            int rowHeight = 38, int cellSize = 36)
        {
            Parent = parent;

            // The cell gets its own one-slot grid, so whatever item SetIngredient assigns shows in
            // slot 0 and can't be changed by the user.
            ItemCell = new DXItemCell { Parent = this, Location = Point.Empty, ReadOnly = true, ItemGrid = new ClientUserItem[1], Slot = 0, ShowCountLabel = true, FixedBorder = true, Border = true };

            TextLabel = new DXLabel
            {
                Parent = this,
                AutoSize = false,
                DrawFormat = TextFormatFlags.VerticalCenter | TextFormatFlags.WordEllipsis,
                ForeColour = Constants.TextColour,
                Outline = true,
                OutlineColour = Color.Black,
            };

            ApplyLayout(location, width, rowHeight, cellSize);
        }

        public void ApplyLayout(Point location, int width, int rowHeight, int cellSize)
        {
            Location = location;
            Size = new Size(width, rowHeight);

            ItemCell.Location = Point.Empty;
            ItemCell.Size = new Size(cellSize, cellSize);

            // The text starts 7 pixels right of the icon; with cellSize 36 and width 300 the label
            // sits at x 43 and is 257 wide. Math.Max keeps the label width from going negative
            // when the row is narrower than that pad.
            int textPad = cellSize + 7;
            TextLabel.Location = new Point(textPad, 0);
            TextLabel.Size = new Size(Math.Max(0, width - textPad), rowHeight);
        }

        /// <summary>
        /// The handler is attached to the row and to both children so a wheel event over any part
        /// of the row reaches the tab's scroll bar.
        /// </summary>
        public void BindMouseWheel(EventHandler<MouseEventArgs> handler)
        {
            MouseWheel += handler;
            ItemCell.MouseWheel += handler;
            TextLabel.MouseWheel += handler;
        }

        /// <summary>
        /// Populates the row from a <see cref="CraftingDesignIngredientInfo"/> entry. A null entry
        /// hides the row so unused slots in the five-row grid render as blank space.
        /// </summary>
        public void SetIngredient(CraftingDesignIngredientInfo ingredient)
        {
            if (ingredient?.Item == null)
            {
                Visible = false;
                ItemCell.Item = null;
                TextLabel.Text = string.Empty;
                return;
            }

            Visible = true;
            // The held count comes from CraftingRecipeDialog.Available and is compared against the
            // needed amount below; holding 3 of 5 shows "3 / 5" in red, holding 5 or more shows it
            // in white.
            long available = CraftingRecipeDialog.Available(ingredient.Item);
            ItemCell.Item = CraftingRecipeDialog.DisplayItem(ingredient.Item, ingredient.Amount);
            TextLabel.Text = $"{ingredient.Item.ItemName}   {available:#,##0} / {ingredient.Amount:#,##0}";
            TextLabel.ForeColour = available >= ingredient.Amount ? Color.White : Color.Red;
        }
    }

    /// <summary>
    /// A design tab (I / II / III) of the Crafting design dialog. Renders up to
    /// five ingredient rows at a time for the tab's 1-based design number.
    /// </summary>
    sealed class CraftingDesignTab : DXTab
    {
        const int VisibleIngredientRows = 5;
        const int ScrollBarWidth = 14;
        const int ScrollBarGap = 4;

        readonly DXVScrollBar IngredientScrollBar;
        readonly Point RowLocation;
        readonly int RowSpacing;
        readonly int RowWidth;
        readonly int RowHeight;
        readonly int CellSize;

        public readonly int Design;
        readonly CraftingIngredientRow[] IngredientRows = new CraftingIngredientRow[VisibleIngredientRows];

        private CraftingRecipeInfo _Recipe;
        public CraftingRecipeInfo Recipe
        {
            get => _Recipe;
            set
            {
                // The object cast makes this a reference comparison, so assigning the same recipe
                // again keeps the current scroll position.
                if ((object)_Recipe == value) return;
                _Recipe = value;
                if (IngredientScrollBar != null) IngredientScrollBar.Value = 0;
            }
        }

        public CraftingDesignTab(int design, int minimumTabWidth, Point rowLocation, int rowSpacing, int rowWidth,
            int rowHeight = 38, int cellSize = 36)
        {
            Design = design;
            RowLocation = rowLocation;
            RowSpacing = rowSpacing;
            RowWidth = rowWidth;
            RowHeight = rowHeight;
            CellSize = cellSize;
            MinimumTabWidth = minimumTabWidth;

            BackColour = Color.Empty;
            Location = new Point(0, 22);

            // Designs 1 to 3 get Roman numerals; any other number is shown as digits.
            TabButton.Label.Text = design switch { 1 => "I", 2 => "II", 3 => "III", _ => design.ToString() };
            TabButton.Hint = string.Format(CEnvir.Language.CraftingDesignLabel, design);

            // The bar covers exactly the five rows: four spacings plus one row height, so spacing
            // 42 and height 38 give 206 pixels. It sits flush with the right edge of the row area.
            int scrollHeight = (VisibleIngredientRows - 1) * RowSpacing + RowHeight;
            IngredientScrollBar = new DXVScrollBar
            {
                Parent = this,
                Location = new Point(RowLocation.X + RowWidth - ScrollBarWidth, RowLocation.Y),
                Size = new Size(ScrollBarWidth, scrollHeight),
                VisibleSize = VisibleIngredientRows,
                Change = 1,
                HideWhenNoScroll = true,
                Border = false,
                BackColour = Color.Empty,
            };
            // Scroll changes call the parameterless overload, which fetches the ingredient list
            // again rather than reusing the one from the last Refresh.
            IngredientScrollBar.ValueChanged += (o, e) => RefreshRows();
            MouseWheel += IngredientScrollBar.DoMouseWheel;

            for (int i = 0; i < IngredientRows.Length; i++)
            {
                Point location = new(RowLocation.X, RowLocation.Y + (i * RowSpacing));
                IngredientRows[i] = new CraftingIngredientRow(this, location, RowWidth, RowHeight, CellSize);
                IngredientRows[i].BindMouseWheel(IngredientScrollBar.DoMouseWheel);
            }
        }

        /// <summary>
        /// Rebinds each ingredient row to the tab's recipe (or hides it).
        /// </summary>
        public void Refresh()
        {
            List<CraftingDesignIngredientInfo> ingredients = CraftingRecipeDialog.GetDesignIngredients(Recipe, Design);
            // The ingredient count becomes the scroll range, measured against a visible size of
            // five rows.
            IngredientScrollBar.MaxValue = ingredients.Count;
            RefreshRows(ingredients);
        }

        private void RefreshRows() => RefreshRows(CraftingRecipeDialog.GetDesignIngredients(Recipe, Design));

        private void RefreshRows(List<CraftingDesignIngredientInfo> ingredients)
        {
            // Only when there are more than five ingredients are rows narrowed to leave room for
            // the bar and gap; RowWidth 300 becomes 282. Otherwise the first row is forced to 0,
            // so a leftover scroll value is ignored.
            bool needsScroll = ingredients.Count > VisibleIngredientRows;
            int rowWidth = needsScroll
                ? Math.Max(0, RowWidth - ScrollBarWidth - ScrollBarGap)
                : RowWidth;
            int firstRow = needsScroll ? IngredientScrollBar.Value : 0;

            for (int i = 0; i < IngredientRows.Length; i++)
            {
                // With 7 ingredients and scroll value 2, rows show ingredients 2 to 6; indexes
                // past the end pass null, which hides that row.
                int ingredientIndex = firstRow + i;
                IngredientRows[i].ApplyLayout(new Point(RowLocation.X, RowLocation.Y + (i * RowSpacing)), rowWidth, RowHeight, CellSize);
                IngredientRows[i].SetIngredient(ingredientIndex < ingredients.Count ? ingredients[ingredientIndex] : null);
            }
        }
    }
}
