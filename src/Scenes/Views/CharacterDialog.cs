/*
 * Builds the character window as a grid of equipment cells bound to GameScene.Game.Equipment, one
 * cell per slot, then draws item effect images over it once the child controls are drawn. Each
 * cell's Slot is its index into the equipment array, and its position follows from that index:
 * column i % 6, row i / 6, so slot 7 sits in column 1, row 1. DrawChildControls calls the base
 * draw first so the effects land on top of the cells.
 */
using Client.Controls;
using Client.Envir;
using Client.Scenes.Views.Character;
using Client.UserModels;
using Library;

namespace Client.Scenes.Views
{
    /// <summary>The character window: a cell for each equipment slot, and room for the cells other windows register.</summary>
    public sealed class CharacterDialog : DXWindow
    {
        public override WindowType Type => WindowType.None;
        public override bool CustomSize => false;
        public override bool AutomaticVisibility => false;

        public DXItemCell[] Grid;

        public CharacterDialog()
        {
            Text = CEnvir.Language.CharacterCharacterTabLabel;
            // The client area is fixed at 6 by 3 cells.
            SetClientSize(new Size(6 * DXItemCell.CellWidth, 3 * DXItemCell.CellHeight));
            Location = new Point(Config.GameSize.Width - Size.Width - 10, 420);
            // The array holds at least 29 entries even when EquipmentSize is smaller; only the
            // first EquipmentSize entries get a cell here, and the rest stay null.
            Grid = new DXItemCell[Math.Max(Globals.EquipmentSize, 29)];
            for (int i = 0; i < Globals.EquipmentSize; i++)
                Grid[i] = new DXItemCell
                {
                    Parent = this,
                    Location = new Point(ClientArea.X + i % 6 * DXItemCell.CellWidth, ClientArea.Y + i / 6 * DXItemCell.CellHeight),
                    GridType = GridType.Equipment,
                    ItemGrid = GameScene.Game.Equipment,
                    Slot = i,
                    Hint = ((EquipmentSlot)i).ToString(),
                };
        }

        /// <summary>Over the doll: each equipped item's effect and the fame aura of the emblem's shape (blank without art).</summary>
        protected override void DrawChildControls()
        {
            base.DrawChildControls();
            // Effect offsets are measured from the screen position of the client area's top-left
            // corner.
            Point doll = new Point(DisplayArea.X + ClientArea.X, DisplayArea.Y + ClientArea.Y);
            foreach (ClientUserItem item in GameScene.Game.Equipment)
                if (item?.Info != null) DrawEffect(ItemEffectDecider.GetItemEffectImageOrNull(item.Info.ItemType, item.Info.Shape, out int x, out int y), doll, x, y);
            // The emblem's fame aura is drawn after the item effects, so it lands on top of them.
            ClientUserItem emblem = GameScene.Game.Equipment[(int)EquipmentSlot.Emblem];
            if (emblem?.Info != null) DrawEffect(FameEffectDecider.GetFameEffectImageOrNull(emblem.Info.Shape, out int fx, out int fy), doll, fx, fy);
        }

        private void DrawEffect(MirImage image, Point doll, int x, int y)
        {
            // A null image, meaning there is no art, draws nothing.
            if (image != null) PresentTexture(image.Image, null, new Rectangle(doll.X + x, doll.Y + y, image.Width, image.Height), Color.White, this);
        }
    }
}
