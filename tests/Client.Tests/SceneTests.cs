/*
 * Exercises three client behaviours that share static state: grouping ground items into loot
 * piles, matching names against the highlight setting, and moving an inventory item into equipment
 * inside a running GameSession.
 */
using System.Drawing;
using System.Windows.Forms;
using Client.Controls;
using Client.Envir;
using Client.Models;
using Client.Scenes;
using Library;
using Library.SystemModels;
using Server;

namespace Client.Tests
{
    [Collection("Settings")]
    public class SceneTests
    {
        private static ItemObject Item(uint id, int x, int y, Rarity rarity = Rarity.Common, string name = "Item") =>
            new ItemObject { ObjectID = id, Name = name, CurrentLocation = new Point(x, y), Item = new ClientUserItem(new ItemInfo { Rarity = rarity }, 1) };

        [Fact]
        public void GroundItemsWithinTwoCellsChainIntoPilesLedByTheRarestWithTheMemberNearestTheMiddleAsAnchor()
        {
            // Items chain when at most two cells apart: a to b and b to c are two cells, c to d
            // one, while far at (7,0) is three cells from c and forms its own pile.
            ItemObject a = Item(5, 0, 0), b = Item(3, 2, 0), c = Item(4, 4, 0, Rarity.Epic, "b"), d = Item(2, 4, 1, Rarity.Epic, "A"), far = Item(1, 7, 0);
            GroundLootPiles piles = new GroundLootPiles();
            piles.Build(new[] { a, b, c, d, far });

            Assert.Equal(2, piles.Groups.Count);
            Assert.True(piles.TryGetPile(new Point(0, 0), out GroundLootPiles.Pile pile));
            // The two Epic items lead, d before c because "A" sorts ahead of "b", followed by the
            // Common items.
            Assert.Equal(new[] { d, c, b, a }, pile.Items);
            Assert.Same(d, pile.Representative);
            // The four positions average (2.5, 0.25), and b at (2,0) is the member nearest that
            // point.
            Assert.Same(b, pile.Anchor);
            // Only the pile's leader, d with id 2, is representative; c with id 4 is not.
            Assert.True(piles.IsRepresentative(2));
            Assert.False(piles.IsRepresentative(4));
            Assert.True(piles.TryGetPile(1u, out GroundLootPiles.Pile single) && single.Items.Count == 1);
            Assert.False(piles.TryGetPile(new Point(5, 5), out _));

            // A null list clears the earlier groups.
            piles.Build(null);
            Assert.Empty(piles.Groups);
        }

        [Fact]
        public void HighlightedItemsMatchTheSettingsListIgnoringCaseAndSpaces()
        {
            string old = Config.HighlightedItems;
            try
            {
                // Spaces inside entries are dropped and case ignored, so " Dragon Blade " matches
                // "dragonblade".
                Config.HighlightedItems = " Dragon Blade ,ruby,,";
                Assert.True(ItemHighlights.Contains("dragonblade"));
                Assert.True(ItemHighlights.Contains("RUBY"));
                Assert.False(ItemHighlights.Contains("Gold"));
                Assert.False(ItemHighlights.Contains(null));
                Config.HighlightedItems = null;
                Assert.False(ItemHighlights.Contains("Ruby"));
            }
            finally
            {
                // Config is static, so the original list is restored even when an assertion fails.
                Config.HighlightedItems = old;
            }
        }

        [Fact]
        public void EnteringTheGameShowsTheViewAndAnItemPickedUpMovesIntoAnotherGrid()
        {
            using (new GameSession())
            {
                // Map objects appear asynchronously, so the test polls until all 21 exist before
                // reading the piles.
                GameSession.Wait(() => GameScene.Game?.MapControl.Objects.Count == 21);
                GameScene game = GameScene.Game;
                Assert.Equal(new[] { 6, 2, 1 }, game.MapControl.Piles.Groups.Select(x => x.Items.Count));
                int slot = Array.FindIndex(game.Inventory, x => x?.Info?.ItemName == "Healing Potion");
                ClientUserItem potion = game.Inventory[slot];

                MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
                game.InventoryBox.Grid.Grid[slot].OnMouseClick(click);
                Assert.Same(potion, game.MouseItem);
                game.CharacterBox.Grid[(int)EquipmentSlot.Helmet].OnMouseClick(click);
                // The equip completes asynchronously; afterwards the client and server inventory
                // slots must both be empty.
                GameSession.Wait(() => game.Equipment[(int)EquipmentSlot.Helmet] != null);

                Assert.Equal(potion.InfoIndex, game.Equipment[(int)EquipmentSlot.Helmet].InfoIndex);
                Assert.Null(game.Inventory[slot]);
                Assert.Null(SEnvir.Player.Inventory[slot]);
                Assert.Null(DXItemCell.SelectedCell);
            }
        }
    }
}
