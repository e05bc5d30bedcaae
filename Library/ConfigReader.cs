/*
 * Saves and loads settings classes as ini-style text through reflection. A class opts in with
 * ConfigPath, whose path is taken relative to BaseDirectory. A ConfigSection on a property opens a
 * section that also covers the properties after it. Load parses section, key and value lines and
 * converts each value with Parse, leaving a property unchanged when its key is absent or its text
 * fails to convert. Save writes every readable, writable, non-indexer property under its section
 * using Format, which produces the text Parse reads back. Both go through GetEntries, so they
 * agree on which properties exist and where they belong.
 */
using System.Globalization;
using System.Reflection;
using System.Drawing;
using System.Text;

namespace Library
{
    /// <summary>Names the settings file of a class; a Disabled file is neither read nor written.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ConfigPathAttribute : Attribute
    {
        public string Path { get; }
        /// <summary>
        /// When true, Load and Save both return without touching the file.
        /// </summary>
        public bool Disabled { get; set; }

        public ConfigPathAttribute(string path)
        {
            Path = path;
        }
    }

    /// <summary>Starts a section of the settings file: it holds this property and those after it.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ConfigSectionAttribute : Attribute
    {
        public string Section { get; }

        public ConfigSectionAttribute(string section)
        {
            Section = section;
        }
    }

    /// <summary>Reads and writes the settable properties of a ConfigPath class as an ini file.</summary>
    public static class ConfigReader
    {
        /// <summary>
        /// Public and mutable. GetPath reads it at call time, so changing it before Load or Save
        /// moves where files are read and written.
        /// </summary>
        public static string BaseDirectory = AppDomain.CurrentDomain.BaseDirectory;

        public static string GetPath(Type type)
        {
            ConfigPathAttribute path = type.GetCustomAttribute<ConfigPathAttribute>();
            if (path == null) return null;
            // Backslashes become the platform separator, then leading dots and separators are
            // trimmed. On Linux, ".\Config\App.ini" becomes "Config/App.ini" under BaseDirectory.
            return Path.Combine(BaseDirectory, path.Path.Replace('\\', Path.DirectorySeparatorChar).TrimStart('.', Path.DirectorySeparatorChar));
        }

        /// <summary>
        /// A type without ConfigPath counts as disabled because of the true fallback, so Load and
        /// Save do nothing for it.
        /// </summary>
        public static bool IsDisabled(Type type) => type.GetCustomAttribute<ConfigPathAttribute>()?.Disabled ?? true;

        /// <summary>The static or instance properties with their sections; a derived class's sections win.</summary>
        private static List<KeyValuePair<string, PropertyInfo>> GetEntries(Type type, bool isStatic)
        {
            List<KeyValuePair<string, PropertyInfo>> entries = new List<KeyValuePair<string, PropertyInfo>>();
            BindingFlags flags = BindingFlags.Public | (isStatic ? BindingFlags.Static : BindingFlags.Instance);
            List<Type> chain = new List<Type>();
            // Inserting at the front builds the chain base-first: for B derived from A, the chain
            // is [A, B]. Base sections are recorded first, and a derived class overwrites them for
            // the same property name.
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType) chain.Insert(0, t);

            Dictionary<string, string> sections = new Dictionary<string, string>();
            foreach (Type t in chain)
            {
                // Resets at each class in the chain, so a derived class's first properties fall
                // under General rather than inheriting its base's last section.
                string section = "General";
                // Properties are ordered by metadata token so that a section attribute carries
                // over to the properties that follow it in that order.
                foreach (PropertyInfo property in t.GetProperties(flags | BindingFlags.DeclaredOnly).OrderBy(x => x.MetadataToken))
                {
                    // The attribute is read before the skip check below, so a ConfigSection on a
                    // read-only property still opens the section for the properties after it.
                    ConfigSectionAttribute attribute = property.GetCustomAttribute<ConfigSectionAttribute>(false);
                    if (attribute != null) section = attribute.Section;
                    if (!property.CanRead || !property.CanWrite || property.GetIndexParameters().Length > 0) continue;
                    // The dictionary is keyed by name, so a later class in the chain replaces an
                    // earlier class's section for a property of the same name.
                    sections[property.Name] = section;
                }
            }

            foreach (PropertyInfo property in type.GetProperties(flags))
                if (sections.TryGetValue(property.Name, out string section))
                    entries.Add(new KeyValuePair<string, PropertyInfo>(section, property));

            return entries;
        }

        public static void Load(Type type) => Load(type, null);

        public static void Load(object target) => Load(target.GetType(), target);

        private static void Load(Type type, object target)
        {
            string path = GetPath(type);
            // Returns silently when the class is disabled, unattributed or has no file, leaving
            // every property at its current value.
            if (IsDisabled(type) || path == null || !File.Exists(path)) return;

            Dictionary<string, string> values = new Dictionary<string, string>();
            // Keys above the first header land in section "", which only a ConfigSection with an
            // empty name would match.
            string section = "";
            foreach (string raw in File.ReadAllLines(path, Encoding.UTF8))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith(";")) continue;
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    // The name between the brackets is taken verbatim; spaces inside the brackets
                    // are kept.
                    section = line.Substring(1, line.Length - 2);
                    continue;
                }
                int index = line.IndexOf('=');
                if (index < 0) continue;
                // Keys join section and name with a newline, which cannot occur inside a single
                // line. The value is cut from the untrimmed line after the first '=', and each
                // literal \n becomes a newline, undoing Format. A repeated key keeps the last
                // value.
                values[section + "\n" + line.Substring(0, index).Trim()] = raw.Substring(raw.IndexOf('=') + 1).Replace("\\n", "\n");
            }

            // A null target selects static properties, matching the Load(Type) overload.
            foreach (KeyValuePair<string, PropertyInfo> entry in GetEntries(type, target == null))
            {
                // An absent key leaves the property untouched.
                if (!values.TryGetValue(entry.Key + "\n" + entry.Value.Name, out string text)) continue;
                try
                {
                    // A FormatException or ArgumentException from the conversion is swallowed, so
                    // a bad value keeps the current setting.
                    entry.Value.SetValue(target, Parse(entry.Value.PropertyType, text));
                }
                catch (FormatException) { }
                catch (ArgumentException) { }
            }
        }

        public static void Save(Type type) => Save(type, null);

        public static void Save(object target) => Save(target.GetType(), target);

        private static void Save(Type type, object target)
        {
            string path = GetPath(type);
            if (IsDisabled(type) || path == null) return;

            StringBuilder builder = new StringBuilder();
            // GroupBy writes each section header once, in the order the sections are first met,
            // even when their properties are not next to each other.
            foreach (IGrouping<string, KeyValuePair<string, PropertyInfo>> group in GetEntries(type, target == null).GroupBy(x => x.Key))
            {
                builder.AppendLine($"[{group.Key}]");
                foreach (KeyValuePair<string, PropertyInfo> entry in group)
                    builder.AppendLine($"{entry.Value.Name}={Format(entry.Value.GetValue(target))}");
                builder.AppendLine();
            }

            // The folder is created before writing; the whole file is rewritten, so hand-added
            // comments and unknown keys in the old file are lost.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, builder.ToString(), Encoding.UTF8);
        }

        private static string Format(object value)
        {
            // Sizes and points become "x,y" and a colour its signed ARGB integer (opaque white is
            // -1). Other IFormattable values, enums included, use the invariant culture so
            // decimals keep '.'. Anything else, such as strings and bools, uses ToString with
            // newlines escaped as \n.
            return value switch
            {
                null => "",
                Size size => $"{size.Width},{size.Height}",
                Point point => $"{point.X},{point.Y}",
                Color colour => colour.ToArgb().ToString(CultureInfo.InvariantCulture),
                IFormattable formattable => formattable.ToString(null, CultureInfo.InvariantCulture),
                _ => value.ToString().Replace("\n", "\\n"),
            };
        }

        private static object Parse(Type type, string text)
        {
            // Strings are returned before trimming, so leading and trailing spaces of a value
            // survive.
            if (type == typeof(string)) return text;
            text = text.Trim();
            if (type == typeof(Size) || type == typeof(Point))
            {
                string[] parts = text.Split(',');
                // Reads the "x,y" pair that Format writes, for example "800,600".
                int x = int.Parse(parts[0], CultureInfo.InvariantCulture), y = int.Parse(parts[1], CultureInfo.InvariantCulture);
                return type == typeof(Size) ? new Size(x, y) : new Point(x, y);
            }
            if (type == typeof(Color)) return Color.FromArgb(int.Parse(text, CultureInfo.InvariantCulture));
            if (type == typeof(TimeSpan)) return TimeSpan.Parse(text, CultureInfo.InvariantCulture);
            // Accepts the member name that Format writes; the match is case-sensitive.
            if (type.IsEnum) return Enum.Parse(type, text);
            // Handles the remaining primitives and decimal with the invariant culture, so "1.5"
            // reads the same on every machine.
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}
