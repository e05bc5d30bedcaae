/*
 * Builds the bag window around an 8 by 5 item grid bound to GameScene.Game.Inventory and sizes the
 * client area to fit the grid. A button placed under the grid toggles the atlas window's
 * visibility. The window is then sized to include the button and placed 10 pixels from the right
 * edge of the game area.
 */
using Client.Controls;
using Client.Envir;
using Client.UserModels;
using Library;

namespace Client.Scenes.Views
{
    /// <summary>The character's bag: a grid of the inventory's items.</summary>
    public sealed class InventoryDialog : DXWindow
    {
        public override WindowType Type => WindowType.None;
        public override bool CustomSize => false;
        public override bool AutomaticVisibility => false;

        public DXItemGrid Grid;
        public DXButton AtlasButton;

        public InventoryDialog()
        {
            Text = CEnvir.Language.InventoryDialogTitle;
            Grid = new DXItemGrid
            {
                Parent = this,
                GridSize = new Size(8, 5),
                GridType = GridType.Inventory,
                ItemGrid = GameScene.Game.Inventory,
            };
            // The client area is set from the grid first, so the button can be placed relative to
            // ClientArea afterwards.
            SetClientSize(Grid.Size);
            Grid.Location = ClientArea.Location;

            AtlasButton = new DXButton { Parent = this, Label = { Text = CEnvir.Language.InventoryDialogHadesAtlasButtonHint }, Hint = CEnvir.Language.InventoryDialogHadesAtlasButtonHint };
            // The button is right-aligned with the grid and sits one Margin below it.
            AtlasButton.Location = new Point(ClientArea.Right - AtlasButton.Size.Width, ClientArea.Bottom + Margin);
            AtlasButton.MouseClick += (o, e) => GameScene.Game.AtlasBox.Visible = !GameScene.Game.AtlasBox.Visible;
            // The height is extended to the button's bottom plus Margin, while the width stays as
            // SetClientSize made it.
            Size = new Size(Size.Width, AtlasButton.Location.Y + AtlasButton.Size.Height + Margin);
            // This is computed after the final size is set, so the right edge lands 10 pixels
            // inside the game area.
            Location = new Point(Config.GameSize.Width - Size.Width - 10, 150);
        }
    }
}
