/*
 * Stores stat values by Stat. A missing entry reads as zero, and writing zero removes the entry,
 * so Count covers only non-zero stats. Both GetDisplay and GetAffinityElement read through the
 * indexer.
 */
namespace Library
{
    public class Stats
    {
        public Dictionary<Stat, int> Values { get; set; } = new Dictionary<Stat, int>();

        public int Count => Values.Count;

        public int this[Stat stat]
        {
            get => Values.TryGetValue(stat, out int value) ? value : 0;
            set
            {
                if (value == 0) Values.Remove(stat);
                else Values[stat] = value;
            }
        }

        public string GetDisplay(Stat stat)
        {
            int value = this[stat];
            // A zero stat gives null, so callers can skip lines for stats that are not set.
            if (value == 0) return null;

            string name = stat.ToString();
            // The format "+#;-#" signs the value: 5 gives "+5" and -3 gives "-3". Names ending in
            // Rate or starting with Critical also get a percent sign.
            return name.EndsWith("Rate") || name.StartsWith("Critical") ? $"{name}: {value:+#;-#}%" : $"{name}: {value:+#;-#}";
        }

        /// <summary>The element of the highest elemental attack; None when there is none.</summary>
        public Element GetAffinityElement()
        {
            Element element = Element.None;
            int best = 0;
            // The element is picked by offset, so the attack stats from FireAttack to
            // PhantomAttack must follow the same order as Element from Fire. The strict comparison
            // keeps the first stat of a tie, and if no value is positive the result stays None.
            for (Stat stat = Stat.FireAttack; stat <= Stat.PhantomAttack; stat++)
            {
                if (this[stat] <= best) continue;
                best = this[stat];
                element = (Element)((int)Element.Fire + (stat - Stat.FireAttack));
            }
            return element;
        }
    }
}
