/*
 * Holds the shared static game-data tables, the loader that fills them from one text file, and
 * small helpers. LoadData finds every public static DBCollection field of Globals by reflection
 * and parses each section into new rows. It links rows by Index only after the whole file is read,
 * so a row may point at one defined further down. The collections are replaced only at the end, so
 * any InvalidDataException leaves them as they were. Find turns an index into a row for the client
 * models.
 */
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using Library.SystemModels;
using MirDB;

namespace Library
{
    public static partial class Globals
    {
        /// <summary>
        /// Anchored, so the whole name must be 3 to 15 ASCII letters or digits.
        /// </summary>
        public static Regex CharacterReg { get; } = new Regex(@"^[A-Za-z0-9]{3,15}$");
        public const int InventorySize = 40;
        /// <summary>
        /// Follows the member count of EquipmentSlot, currently 18.
        /// </summary>
        public static readonly int EquipmentSize = Enum.GetValues(typeof(EquipmentSlot)).Length;

        public static DBCollection<ItemInfo> ItemInfoList = new DBCollection<ItemInfo>();
        public static DBCollection<CurrencyInfo> CurrencyInfoList = new DBCollection<CurrencyInfo>();
        public static DBCollection<MagicInfo> MagicInfoList = new DBCollection<MagicInfo>();
        public static DBCollection<MonsterInfo> MonsterInfoList = new DBCollection<MonsterInfo>();
        public static DBCollection<DropInfo> DropInfoList = new DBCollection<DropInfo>();
        public static DBCollection<MapInfo> MapInfoList = new DBCollection<MapInfo>();
        public static DBCollection<MapRegion> MapRegionList = new DBCollection<MapRegion>();
        public static DBCollection<RespawnInfo> RespawnInfoList = new DBCollection<RespawnInfo>();
        public static DBCollection<NPCInfo> NPCInfoList = new DBCollection<NPCInfo>();
        public static DBCollection<NPCPage> NPCPageList = new DBCollection<NPCPage>();
        public static DBCollection<NPCGood> NPCGoodList = new DBCollection<NPCGood>();
        public static DBCollection<SeasonInfo> SeasonInfoList = new DBCollection<SeasonInfo>();
        public static DBCollection<CraftingInfo> CraftingInfoList = new DBCollection<CraftingInfo>();
        public static DBCollection<CraftingIngredientInfo> CraftingIngredientInfoList = new DBCollection<CraftingIngredientInfo>();
        public static DBCollection<CraftingCurrencyCostInfo> CraftingCurrencyCostInfoList = new DBCollection<CraftingCurrencyCostInfo>();
        public static DBCollection<CraftingRecipeInfo> CraftingRecipeInfoList = new DBCollection<CraftingRecipeInfo>();
        public static DBCollection<CraftingDesignIngredientInfo> CraftingDesignIngredientInfoList = new DBCollection<CraftingDesignIngredientInfo>();
        public static DBCollection<HelpInfo> HelpInfoList = new DBCollection<HelpInfo>();
        public static DBCollection<GuildShopItemInfo> GuildShopItemInfoList = new DBCollection<GuildShopItemInfo>();
        public static DBCollection<GuildBoostInfo> GuildBoostInfoList = new DBCollection<GuildBoostInfo>();
        public static DBCollection<MilestoneInfo> MilestoneInfoList = new DBCollection<MilestoneInfo>();

        /// <summary>
        /// Searches Binding in order and returns the first row with that Index; null when the list
        /// is null or nothing matches.
        /// </summary>
        public static T Find<T>(DBCollection<T> list, int index) where T : DBObject, new() => list?.Binding.FirstOrDefault(x => x.Index == index);

        /// <summary>
        /// Takes the Polish text only when language is exactly "Polish" and that text is non-empty;
        /// otherwise it returns the English text.
        /// </summary>
        internal static string Localise(string language, string english, string polish) => language == "Polish" && !string.IsNullOrEmpty(polish) ? polish : english;

        /// <summary>
        /// Reads the game data file: "[Kind]" starts a section, its first line names the columns, each further
        /// line is a row with '|' between cells. A column holding another kind takes that row's Index; after
        /// loading, each row is also added to the List of its kind that the linked row holds (a good to its page).
        /// The lists change only when the whole file reads without fault.
        /// </summary>
        public static void LoadData(string path)
        {
            // Maps each element type to its collection's Binding, cast to IList. Two fields with
            // the same element type would make ToDictionary throw.
            Dictionary<Type, IList> lists = typeof(Globals).GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(x => x.FieldType.IsGenericType && x.FieldType.GetGenericTypeDefinition() == typeof(DBCollection<>))
                .ToDictionary(x => x.FieldType.GetGenericArguments()[0], x => (IList)x.FieldType.GetProperty("Binding").GetValue(x.GetValue(null)));
            // Rows are staged here and leave the live lists untouched until parsing and linking
            // both succeed.
            Dictionary<Type, List<DBObject>> rows = lists.Keys.ToDictionary(x => x, x => new List<DBObject>());

            // Link cells are kept as raw indexes until every section is read.
            List<(DBObject Row, PropertyInfo Property, int Index)> links = new List<(DBObject, PropertyInfo, int)>();
            Type type = null;
            PropertyInfo[] columns = null;
            int lineNumber = 0;

            foreach (string raw in File.ReadAllLines(path))
            {
                lineNumber++;
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;

                if (line.StartsWith("["))
                {
                    // The section name must equal a table type's simple Name, such as ItemInfo.
                    string name = line.Trim('[', ']');
                    type = rows.Keys.FirstOrDefault(x => x.Name == name) ?? throw new InvalidDataException($"{path}({lineNumber}): unknown section {name}");
                    // Clearing the columns makes the next content line the header row of this
                    // section.
                    columns = null;
                    continue;
                }

                string[] cells = line.Split('|').Select(x => x.Trim()).ToArray();
                if (columns == null)
                {
                    // Header cells must be exact property names of the type; an unknown name fails
                    // with file and line.
                    columns = cells.Select(x => type.GetProperty(x) ?? throw new InvalidDataException($"{path}({lineNumber}): {type.Name} has no {x}")).ToArray();
                    continue;
                }

                DBObject row = (DBObject)Activator.CreateInstance(type);
                // Cells past the last column are ignored, and missing trailing cells leave
                // defaults.
                for (int i = 0; i < columns.Length && i < cells.Length; i++)
                {
                    // An empty cell keeps the property's default, and for a link column it means
                    // no link.
                    if (cells[i].Length == 0) continue;
                    try
                    {
                        // A column of another table's type stores only the Index here, to be
                        // resolved later.
                        if (typeof(DBObject).IsAssignableFrom(columns[i].PropertyType))
                            links.Add((row, columns[i], int.Parse(cells[i])));
                        else
                            columns[i].SetValue(row, ReadCell(columns[i].PropertyType, cells[i]));
                    }
                    catch (Exception ex) when (ex is FormatException || ex is ArgumentException || ex is OverflowException)
                    {
                        // Conversion errors are rethrown with path, line and column so the bad
                        // cell can be found.
                        throw new InvalidDataException($"{path}({lineNumber}): {columns[i].Name}: {ex.Message}");
                    }
                }
                rows[type].Add(row);
            }

            foreach ((DBObject row, PropertyInfo property, int index) in links)
            {
                // Searches the staged rows of exactly the property's type. For example, a good
                // whose page cell is 3 gets the NPCPage with Index 3, and a missing target stops
                // the load.
                DBObject target = rows[property.PropertyType].FirstOrDefault(x => x.Index == index)
                    ?? throw new InvalidDataException($"{path}: {row.GetType().Name} {row.Index} links to missing {property.PropertyType.Name} {index}");
                // After setting the link, the row is also appended to the first
                // List-of-its-own-type property on the target, if the target has one.
                property.SetValue(row, target);
                (target.GetType().GetProperties().FirstOrDefault(x => x.PropertyType == typeof(List<>).MakeGenericType(row.GetType()))?.GetValue(target) as IList)?.Add(row);
            }

            foreach (KeyValuePair<Type, IList> pair in lists)
            {
                // Each live list is cleared and refilled only at this point, so readers never see
                // a half-loaded file.
                pair.Value.Clear();
                foreach (DBObject row in rows[pair.Key]) pair.Value.Add(row);
            }
        }

        private static object ReadCell(Type type, string cell)
        {
            // Enums are read by name or number. Strings turn \n into newlines. Colours use HTML
            // notation such as "#FF0000" or a colour name. A Point is read as "x,y".
            if (type.IsEnum) return Enum.Parse(type, cell);
            if (type == typeof(string)) return cell.Replace("\\n", "\n");
            if (type == typeof(Color)) return ColorTranslator.FromHtml(cell);
            if (type == typeof(DateTime)) return DateTime.Parse(cell, CultureInfo.InvariantCulture);
            if (type == typeof(Point)) return new Point(int.Parse(cell.Split(',')[0]), int.Parse(cell.Split(',')[1]));
            if (type == typeof(TimeSpan)) return TimeSpan.Parse(cell, CultureInfo.InvariantCulture);
            if (type == typeof(Stats))
            {
                Stats stats = new Stats();
                // A Stats cell lists pairs such as "MaxHP=100,MaxDC=5"; each key must be a Stat
                // name.
                foreach (string pair in cell.Split(','))
                {
                    string[] parts = pair.Split('=');
                    stats[(Stat)Enum.Parse(typeof(Stat), parts[0].Trim())] = int.Parse(parts[1]);
                }
                return stats;
            }
            // Remaining types are converted with the invariant culture, so decimals use '.'.
            return Convert.ChangeType(cell, type, CultureInfo.InvariantCulture);
        }
    }
}
