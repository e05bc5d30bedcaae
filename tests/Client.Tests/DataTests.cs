/*
 * Loads GameData.txt from the Data folder beside the test binaries into the Globals lists. It
 * checks that drops, respawns and NPC goods point at loaded records, in both directions for goods.
 * A second test feeds a file whose drop names an undefined monster, and expects
 * InvalidDataException with the earlier lists kept.
 */
using Library;
using Library.SystemModels;

namespace Client.Tests
{
    public class DataTests
    {
        private static readonly string DataPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "GameData.txt");

        [Fact]
        public void LoadingTheDataFileFillsTheListsAndResolvesTheLinks()
        {
            Globals.LoadData(DataPath);

            Assert.NotEmpty(Globals.ItemInfoList.Binding);
            Assert.Contains(Globals.MonsterInfoList.Binding, x => x.WorldBoss);
            Assert.NotEmpty(Globals.DropInfoList.Binding);
            Assert.All(Globals.DropInfoList.Binding, x =>
            {
                Assert.Contains(x.Monster, Globals.MonsterInfoList.Binding);
                Assert.Contains(x.Item, Globals.ItemInfoList.Binding);
            });
            Assert.All(Globals.RespawnInfoList.Binding, x => Assert.NotNull(x.Region.Map));

            NPCPage rental = Globals.NPCPageList.Binding.Single(x => x.DialogType == NPCDialogType.AppearanceRental);
            // The rental page's goods must equal, in the same order, the goods whose Page is that
            // page.
            Assert.Equal(Globals.NPCGoodList.Binding.Where(x => x.Page == rental), rental.Goods);
            Assert.All(rental.Goods, x => Assert.NotNull(x.Item));
            Assert.All(Globals.NPCGoodList.Binding, x => Assert.Contains(x, x.Page.Goods));

            Assert.Equal(5, Globals.CraftingRecipeInfoList.Binding[0].Ingredients.Count);
            Assert.True(Globals.MonsterInfoList.Binding.Single(x => x.MonsterName == "Ancient Dragon").Stats[Stat.MaxHP] > 0);
        }

        [Fact]
        public void AFileWithABrokenLinkIsRefusedAndTheLoadedDataStays()
        {
            Globals.LoadData(DataPath);
            int items = Globals.ItemInfoList.Binding.Count;
            string path = Path.GetTempFileName();
            // The file has sections in brackets, a header row, then pipe-separated rows. The drop
            // points at monster 99, but the file defines no monsters.
            File.WriteAllText(path, "[ItemInfo]\nIndex|ItemName\n1|Stick\n[DropInfo]\nIndex|Monster|Item\n1|99|1\n");
            try
            {
                Assert.Throws<InvalidDataException>(() => Globals.LoadData(path));
                // The item count is unchanged, so the failed load did not replace the item list.
                Assert.Equal(items, Globals.ItemInfoList.Binding.Count);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
