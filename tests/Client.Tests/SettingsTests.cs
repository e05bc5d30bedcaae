/*
 * Checks that the client takes its language from Client.ini and its English texts from
 * EnglishMessages.ini, with each test instance pointing ConfigReader.BaseDirectory at its own
 * temporary folder.
 */
using Client.Envir;
using Client.Envir.Translations;
using Client.UserControls;
using Library;

namespace Client.Tests
{
    [Collection("Settings")]
    public class SettingsTests : IDisposable
    {
        private readonly string directory = Path.Combine(Path.GetTempPath(), "client-settings-" + Guid.NewGuid().ToString("N"));
        private readonly string oldBase = ConfigReader.BaseDirectory;

        public SettingsTests()
        {
            Directory.CreateDirectory(Path.Combine(directory, "Translations"));
            ConfigReader.BaseDirectory = directory;
        }

        /// <summary>
        /// Restores the directory and English texts before deleting the folder, so later tests see
        /// the usual settings.
        /// </summary>
        public void Dispose()
        {
            ConfigReader.BaseDirectory = oldBase;
            Config.Language = "English";
            CEnvir.LoadLanguage();
            Directory.Delete(directory, true);
        }

        [Fact]
        public void LanguageComesFromTheSettingsFileAndEnglishTextsFromTheirIni()
        {
            File.WriteAllText(Path.Combine(directory, "Client.ini"), "[Game]\nLanguage=Polish\n");
            File.WriteAllText(Path.Combine(directory, "Translations", "EnglishMessages.ini"), "[Common]\nGroundLootCount=Piles: {0}\n");
            // This edited Polish value goes unused: the assertion below still expects the built-in
            // Polish text.
            File.WriteAllText(Path.Combine(directory, "Translations", "PolishMessages.ini"), "[Common]\nGroundLootCount=Edited\n");

            CEnvir.LoadSettings();
            Assert.IsType<PolishMessages>(CEnvir.Language);
            Assert.Equal("Łupów: {0}", CEnvir.Language.GroundLootCount);

            Config.Language = "English";
            ConfigReader.Save(typeof(Config));
            CEnvir.LoadSettings();
            Assert.IsType<EnglishMessages>(CEnvir.Language);
            Assert.Equal("Piles: {0}", CEnvir.Language.GroundLootCount);
            // This key is missing from the English file, so its default is used and, as checked
            // next, written back.
            Assert.Equal("Design {0}", CEnvir.Language.CraftingDesignLabel);
            string[] written = File.ReadAllLines(Path.Combine(directory, "Translations", "EnglishMessages.ini"));
            Assert.Contains("GroundLootCount=Piles: {0}", written);
            Assert.Contains("CraftingDesignLabel=Design {0}", written);

            int port = Config.Port;
            // 71101 exceeds the largest port, 65535, so typing it leaves Config.Port unchanged.
            new ConfigWindow().PortBox.TextBox.Text = "71101";
            Assert.Equal(port, Config.Port);
        }
    }
}
