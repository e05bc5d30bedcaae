/*
 * Shares reference-counted ground-item labels. Acquire returns the existing DXLabel for a matching
 * text and colour pair, or creates one. Each Release lowers the count, and the label is disposed
 * when its last holder releases it.
 */
using Client.Controls;
using System.Collections.Generic;
using System.Drawing;

namespace Client.Models;

internal static class GroundItemLabels
{
    // Labels keyed by their rendered content so that ground items showing the same text share
    // one DXLabel (one drawn texture).
    private static readonly Dictionary<(string Text, Color Foreground, Color Background), Entry> entries = new();
    /// <summary>
    /// This is the reverse of entries, so Release can find an entry's key when it is given only the
    /// label.
    /// </summary>
    private static readonly Dictionary<DXLabel, (string Text, Color Foreground, Color Background)> keys = new();

    // A null label means there is nothing to show; nothing is acquired in that case.
    public static DXLabel Acquire(string text, Color foreground, Color background)
    {
        if (string.IsNullOrEmpty(text)) return null;

        // The colours are part of the key, so the same text in a different colour gets its own
        // label.
        var key = (text, foreground, background);
        if (!entries.TryGetValue(key, out var entry))
        {
            entry = new Entry
            {
                Label = new DXLabel
                {
                    Text = text,
                    ForeColour = foreground,
                    BackColour = background,
                    Outline = true,
                    OutlineColour = Color.Black,
                    Border = background != Color.Empty,
                    BorderColour = Color.Black,
                    IsControl = false,
                    IsVisible = true
                }
            };
            entries.Add(key, entry);
            // Both maps are filled together, and Release removes from both together, so they stay
            // in step.
            keys.Add(entry.Label, key);
        }

        // A new entry starts at 0, so its first Acquire leaves the count at 1.
        entry.References++;

        return entry.Label;
    }

    public static void Release(DXLabel label)
    {
        // A label that did not come from Acquire, or has already been fully released, is ignored.
        // This makes extra Release calls do nothing.
        if (label == null || !keys.TryGetValue(label, out var key)) return;

        var entry = entries[key];
        // With two holders, the first Release leaves the count at 1 and returns. The second
        // Release reaches 0 and removes and disposes the label.
        if (--entry.References > 0) return;

        entries.Remove(key);
        keys.Remove(label);

        if (!label.IsDisposed)
            label.Dispose();
    }

    private sealed class Entry
    {
        public DXLabel Label;
        public int References;
    }
}
