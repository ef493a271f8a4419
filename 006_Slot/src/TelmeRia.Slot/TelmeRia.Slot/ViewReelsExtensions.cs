using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;

namespace TelmeRia.Slot
{
    /// <summary>
    /// Reads the view reels of a response (reels[reel][line] = icon). A position counts line by line: line * reelCount + reel.
    /// </summary>
    public static class ViewReelsExtensions
    {
        /// <summary>Reels of that size, every icon set to the given one.</summary>
        public static List<List<int>> Generate(int reelCount, int lineCount, int icon) =>
            Enumerable.Range(0, reelCount).Select(_ => Enumerable.Repeat(icon, lineCount).ToList()).ToList();

        private static readonly Random IconsRandom = new Random();

        /// <summary>Reels of that size (reelCount reels of lineCount icons), each icon picked at random from the given ones.</summary>
        public static List<List<int>> RandomizeAndWrapInViewReels(this IList<int> icons, int lineCount, int reelCount) =>
            Enumerable.Range(0, reelCount)
                .Select(_ => Enumerable.Range(0, lineCount).Select(__ => icons[IconsRandom.Next(icons.Count)]).ToList())
                .ToList();

        public static IList<IconIndex> Find(this List<List<int>> reels, IEnumerable<int> icons)
        {
            var set = new HashSet<int>(icons ?? Enumerable.Empty<int>());
            var result = new List<IconIndex>();
            if (reels == null) return result;
            for (var reel = 0; reel < reels.Count; reel++)
                result.AddRange(reels[reel].Find(reel, set));
            return result;
        }

        public static IList<IconIndex> Find(this List<List<int>> reels, params int[] icons) => reels.Find((IEnumerable<int>) icons);

        public static IList<IconIndex> Find(this List<List<int>> reels, IList<int> icons) => reels.Find((IEnumerable<int>) icons);

        /// <summary>Icons of one reel that are among the given ones.</summary>
        public static IList<IconIndex> Find(this IList<int> reelIcons, int reel, IEnumerable<int> icons)
        {
            var set = icons as ISet<int> ?? new HashSet<int>(icons);
            var result = new List<IconIndex>();
            for (var line = 0; line < reelIcons.Count; line++)
                if (set.Contains(reelIcons[line])) result.Add(new IconIndex(reel, line, reelIcons[line], true));
            return result;
        }

        public static IconIndex GetIndex(this List<List<int>> reels, int position) => reels.GetIndex(reels.Count, position);

        public static IconIndex GetIndex(this List<List<int>> reels, int reelCount, int position)
        {
            var reel = position % reelCount;
            var line = position / reelCount;
            return new IconIndex(reel, line, reels[reel][line]);
        }

        /// <summary>The cell of a position on reels of that many reels (the icon drawn there is not known).</summary>
        public static IconIndex GetIndex(this int position, int reelCount) => new IconIndex(position % reelCount, position / reelCount);

        /// <summary>The cell of a position on reels of that many reels, with the icon drawn there.</summary>
        public static IconIndex GetIndex(this int position, int reelCount, int drawableIndex) =>
            new IconIndex(position % reelCount, position / reelCount, drawableIndex);

        /// <summary>The cell of a position on the reels, with the given icon in place of the one drawn there.</summary>
        public static IconIndex GetReplacedIconIndex(this List<List<int>> reels, int position, int iconId) =>
            position.GetIndex(reels.Count, iconId);

        public static int GetPosition(this List<List<int>> reels, int reel, int line) => line * reels.Count + reel;

        /// <summary>Position of the first icon of that id, line by line; -1 if it is not on the reels.</summary>
        public static int GetIconPosition(this List<List<int>> reels, int icon)
        {
            var lines = reels.Count == 0 ? 0 : reels.Max(r => r.Count);
            for (var line = 0; line < lines; line++)
                for (var reel = 0; reel < reels.Count; reel++)
                    if (line < reels[reel].Count && reels[reel][line] == icon) return line * reels.Count + reel;
            return -1;
        }

        /// <summary>Position of a cell, line by line.</summary>
        public static int GetIconPosition(this List<List<int>> reels, IconIndex icon) => reels.GetPosition(icon.Reel, icon.Line);

        /// <summary>Every icon of the reels as its cell (reel by reel, line by line), turned by the selector.</summary>
        public static IEnumerable<T> Process<T>(this List<List<int>> reels, Func<IconIndex, T> selector)
        {
            for (var reel = 0; reel < reels.Count; reel++)
                for (var line = 0; line < reels[reel].Count; line++)
                    yield return selector(new IconIndex(reel, line, reels[reel][line]));
        }

        public static void For(this List<List<int>> reels, Action<List<List<int>>, int, int> action)
        {
            for (var reel = 0; reel < reels.Count; reel++)
                for (var line = 0; line < reels[reel].Count; line++)
                    action(reels, reel, line);
        }

        public static void ReplaceIcon(this List<List<int>> reels, int position, int icon)
        {
            reels[position % reels.Count][position / reels.Count] = icon;
        }

        /// <summary>Puts the second icon wherever the first one stands.</summary>
        public static void ReplaceIcons(this List<List<int>> reels, int iconToReplace, int iconForWhichReplace)
        {
            foreach (var reel in reels)
                for (var line = 0; line < reel.Count; line++)
                    if (reel[line] == iconToReplace) reel[line] = iconForWhichReplace;
        }

        public static void ReplaceIcon(this List<List<int>> reels, IconIndex iconIndex, int icon)
        {
            reels[iconIndex.Reel][iconIndex.Line] = icon;
        }

        public static int CountIcons(this IEnumerable<int> reelIcons, IEnumerable<int> icons)
        {
            var set = new HashSet<int>(icons);
            return reelIcons.Count(set.Contains);
        }

        /// <summary>Whether every icon of that reel is the given one.</summary>
        public static bool IsReelFullOf(this List<List<int>> reels, int reel, int icon) => reels[reel].All(i => i == icon);

        public static bool HasIntersection(this IEnumerable<int> reelIcons, IEnumerable<int> icons) => reelIcons.Intersect(icons).Any();

        /// <summary>Reels by line: result[line][reel].</summary>
        public static List<List<int>> Transpose(this List<List<int>> reels)
        {
            var lines = reels.Count == 0 ? 0 : reels.Max(r => r.Count);
            return Enumerable.Range(0, lines).Select(line => reels.Where(r => line < r.Count).Select(r => r[line]).ToList()).ToList();
        }

        /// <summary>Repeats each reel's lines so a field of several game fields has the height of all of them.</summary>
        public static List<List<int>> ExtendGameFields(this List<List<int>> reels, int multiplier)
        {
            return reels.Select(r => Enumerable.Repeat(r, multiplier).SelectMany(x => x).ToList()).ToList();
        }

        /// <summary>Lays a flat list of icons (counted line by line) out as reels of that size.</summary>
        public static List<List<int>> CreateViewReels(this IReadOnlyList<int> icons, int reelCount, int lineCount) =>
            Enumerable.Range(0, reelCount)
                .Select(reel => Enumerable.Range(0, lineCount).Select(line => icons[line * reelCount + reel]).ToList())
                .ToList();
    }
}
