// Stand-in for Monosyne's extension helpers (Monosyne.Ext, Monosyne.Ext.Utils): number formatting, enum texts,
// reel-matrix transposing, task cancellation, random picks, one-time event handlers. They do the real work.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Monosyne.Ext
{
    public static class NumberFormatExtensions
    {
        private static readonly NumberFormatInfo Comma = new NumberFormatInfo { NumberGroupSeparator = ",", NumberDecimalSeparator = "." };
        /// <summary>1234567 -> "1,234,567".</summary>
        public static string ToCommaSeparatedString(this long value) => value.ToString("#,0", Comma);
        public static string ToCommaSeparatedString(this int value) => ((long)value).ToCommaSeparatedString();
        public static string ToCommaSeparatedString(this ulong value) => value.ToString("#,0", Comma);
        public static string ToCommaSeparatedString(this double value) => value.ToString("#,0", Comma);
        public static string ToCommaSeparatedString(this decimal value) => value.ToString("#,0", Comma);
        public static string ToCommaSeparatedString(this float value) => ((double)value).ToCommaSeparatedString();
        /// <summary>1 -> "1st", 2 -> "2nd", 3 -> "3rd", 11 -> "11th", 22 -> "22nd".</summary>
        public static string ToOrdinal(this int value)
        {
            if (value <= 0) return value.ToString(CultureInfo.InvariantCulture);
            var mod100 = value % 100;
            if (mod100 >= 11 && mod100 <= 13) return value + "th";
            switch (value % 10)
            {
                case 1: return value + "st";
                case 2: return value + "nd";
                case 3: return value + "rd";
                default: return value + "th";
            }
        }
        /// <summary>1234.5 -> "1,234.50"; whole numbers keep no fraction.</summary>
        public static string ToCommaSeparatedStringWithFractional(this double value) => value % 1 == 0 ? value.ToCommaSeparatedString() : value.ToString("#,0.00", Comma);
        public static string ToCommaSeparatedStringWithFractional(this decimal value) => ((double)value).ToCommaSeparatedStringWithFractional();
        public static string ToCommaSeparatedStringWithFractional(this float value) => ((double)value).ToCommaSeparatedStringWithFractional();
        public static string ToCommaSeparatedStringWithFractional(this long value) => value.ToCommaSeparatedString();
        /// <summary>2048 -> "2 KB".</summary>
        public static string ToShortenedBytesString(this long bytes)
        {
            string[] units = { "B", "KB", "MB", "GB", "TB" };
            double v = bytes; var u = 0;
            while (v >= 1024 && u < units.Length - 1) { v /= 1024; u++; }
            return v.ToString(u == 0 ? "0" : "0.#", CultureInfo.InvariantCulture) + " " + units[u];
        }
        public static string ToShortenedBytesString(this int bytes) => ((long)bytes).ToShortenedBytesString();
        public static string ToShortenedBytesString(this double bytes) => ((long)bytes).ToShortenedBytesString();
        public static DateTime FromUnixTime(this long seconds) => DateTimeOffset.FromUnixTimeSeconds(seconds).UtcDateTime;
        /// <summary>"27:05:09" (hours may pass 24).</summary>
        public static string ToTimeWithTotalHoursString(this TimeSpan time) => ((int)time.TotalHours).ToString("00") + time.ToString(@"\:mm\:ss");
        /// <summary>A timer's text, "hh:mm:ss" (hours may pass 24).</summary>
        public static string ToTimeString(this TimeSpan time) => time.ToTimeWithTotalHoursString();
    }

    public static class MemorySizeExtensions
    {
        /// <summary>A byte count in megabytes, as text.</summary>
        public static string BytesToMb(this int bytes) => (bytes / (1024f * 1024f)).ToString("0.##", global::System.Globalization.CultureInfo.InvariantCulture) + " MB";
        public static string BytesToMb(this long bytes) => (bytes / (1024f * 1024f)).ToString("0.##", global::System.Globalization.CultureInfo.InvariantCulture) + " MB";
    }

    public static class StringExtensions
    {
        public static bool IsNullOrEmpty(this string value) => string.IsNullOrEmpty(value);
    }

    public static class CommonNodeExtensions
    {
        public static bool IsInState(Monosyne.Scene.V3.AbstractNode node, string stateId) => node.IsInState(stateId);

        /// <summary>Shows the text in the node if it is a text node, else in the first text node under it.</summary>
        public static void ChangeText(this Monosyne.Scene.V3.AbstractNode node, string text)
        {
            var textNode = node as Monosyne.Scene.V3.AbstractTextRendererNode
                ?? node.FindByType<Monosyne.Scene.V3.AbstractTextRendererNode>().FirstOrDefault();
            if (textNode != null)
            {
                textNode.TextRenderer.Text = text;
            }
        }
    }

    public static class ActionExtensions
    {
        /// <summary>An action moving the node to a position (in its parent) or onto another node.</summary>
        public static Monosyne.Ext.Actions.Move.MoveToPosition GetMoveAction(this Monosyne.Scene.V3.AbstractNode node, Vector2D target, float durationInMilliseconds)
            => new Monosyne.Ext.Actions.Move.MoveToPosition(node, target, durationInMilliseconds);
        public static Monosyne.Ext.Actions.Move.MoveToPosition GetMoveAction(this Monosyne.Scene.V3.AbstractNode node, Monosyne.Scene.V3.AbstractNode target, float durationInMilliseconds)
            => new Monosyne.Ext.Actions.Move.MoveToObject(node, target, durationInMilliseconds);
        /// <summary>Moves the node along a quadratic Bezier curve (start, control, end) and finishes when it is there.</summary>
        public static Task QuadraticBezierMoveAsync(this Monosyne.Scene.V3.AbstractNode node, float durationInMilliseconds, Vector2D start, Vector2D control, Vector2D end)
            => new Monosyne.Ext.Actions.QuadraticBezierMoveAction(node, durationInMilliseconds, start, control, end).StartActionAsync(node.Game.FramePulse);
        /// <summary>Runs the action on the frame pulse (the action-first form of IFramePulse.StartActionAsync).</summary>
        public static Task<bool> StartActionAsync(this Monosyne.Actions.AbstractAction action, IFramePulse framePulse, CancellationToken token = default(CancellationToken))
            => framePulse.StartActionAsync(action, token);
    }

    public static class EnumTextExtensions
    {
        /// <summary>The [Value] text of an enum member (its name when it has none).</summary>
        public static string String(this Enum member) => member.Value();
    }

    public static class CollectionExtensions
    {
        /// <summary>Rows become columns: [reel][line] -> [line][reel].</summary>
        public static List<List<T>> Transpose<T>(this IEnumerable<IEnumerable<T>> matrix)
        {
            var rows = matrix.Select(r => r.ToList()).ToList();
            var width = rows.Count == 0 ? 0 : rows.Max(r => r.Count);
            return Enumerable.Range(0, width).Select(c => rows.Where(r => c < r.Count).Select(r => r[c]).ToList()).ToList();
        }
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> items) => items == null || !items.Any();
        public static List<T> ToListOrSelf<T>(this IEnumerable<T> items) => items as List<T> ?? items.ToList();
        /// <summary>Calls the action with (reel, line, item) for every cell of a [reel][line] matrix (the action may set the cells: 348's re-spin icons).</summary>
        public static void Foreach<T>(this IEnumerable<IEnumerable<T>> matrix, Action<int, int, T> action)
        {
            var r = 0;
            foreach (var reel in matrix) { var l = 0; foreach (var item in reel.ToList()) action(r, l++, item); r++; }
        }
        /// <summary>Disposes every item (of a copy of the list, as disposing a node takes it out of its parent's children).</summary>
        public static void DisposeAll<T>(this IEnumerable<T> items) where T : IDisposable
        {
            foreach (var item in items.ToList()) item?.Dispose();
        }
    }

    public static class TextNodeExtensions
    {
        /// <summary>
        /// Shows the text, cut with "..." while it is wider than the node's text box less the margin
        /// (the postfix always stays at the end); a text box of no width cuts nothing.
        /// </summary>
        public static void SetTrimmedText(this Monosyne.Scene.V3.BitmapTextNode node, string text, int margin = 25, string requiredPostfix = "")
        {
            if (string.IsNullOrWhiteSpace(text))
                return;

            var renderer = node.TextRenderer;
            renderer.Text = text;
            var maxWidth = renderer.Size.Width - margin;

            while (maxWidth > 0 && maxWidth < renderer.TextBounds.Width && text.Length > requiredPostfix.Length + 1)
            {
                text = text.Remove(text.Length - 1 - requiredPostfix.Length);
                renderer.Text = text + "...";
            }

            renderer.Text += requiredPostfix;
        }

        /// <summary>An action counting the node's number up to the value; the stand-in shows the end value when run.</summary>
        public static Monosyne.Actions.Interval.AbstractIntervalAction GetAnimateTextLabelDigitActionV3(this Monosyne.Scene.V3.AbstractTextRendererNode node,
            long value, float durationInMilliseconds = 1000, Func<long, string> format = null)
        {
            var action = new Monosyne.Actions.FuncIntervalAction(() => node.TextRenderer.Text = format != null ? format(value) : value.ToCommaSeparatedString());
            action.DurationInMilliseconds = durationInMilliseconds;
            return action;
        }
    }

}

namespace Monosyne.Ext.Utils
{
    public static class EventUtils
    {
        /// <summary>Subscribes the handler so that it runs on the event's first raise only (it is unsubscribed then).</summary>
        public static void SubscribeFireOnceEvent(Action<Action> onSubscribe, Action<Action> onUnSubscribe, Action onEvent)
        {
            Action once = null;
            once = () =>
            {
                onUnSubscribe(once);
                onEvent?.Invoke();
            };
            onSubscribe(once);
        }
    }

    public static class MatrixExtensions
    {
        /// <summary>Rows become columns: [reel][line] -> [line][reel].</summary>
        public static List<List<int>> Transpose(this List<List<int>> matrix) => Monosyne.Ext.CollectionExtensions.Transpose(matrix);
    }

    /// <summary>The engine's random numbers: one shared generator.</summary>
    public static class RandomUtils
    {
        private static readonly Random Random = new Random();
        public static int Next() { lock (Random) return Random.Next(); }
        public static int Next(int maxValue) { lock (Random) return Random.Next(maxValue); }
        public static int Next(int minValue, int maxValue) { lock (Random) return Random.Next(minValue, maxValue); }
        /// <summary>A random item of the list (default when empty).</summary>
        public static T RandomElement<T>(this IList<T> items)
        {
            if (items == null || items.Count == 0) return default(T);
            lock (Random) return items[Random.Next(items.Count)];
        }
        public static T RandomElement<T>(this IEnumerable<T> items) => items.ToList().RandomElement();
        /// <summary>A random index of the list.</summary>
        public static int RandomIndex<T>(this IList<T> items) { lock (Random) return Random.Next(items.Count); }
        /// <summary>The items in a random order.</summary>
        public static IEnumerable<T> Randomize<T>(this IEnumerable<T> items)
        {
            var list = items.ToList();
            lock (Random) for (var i = list.Count - 1; i > 0; i--) { var j = Random.Next(i + 1); var t = list[i]; list[i] = list[j]; list[j] = t; }
            return list;
        }
    }
}
