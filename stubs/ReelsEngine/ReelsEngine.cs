// Stand-in for the reel engine (ReelsEngine): symbols, icon enumerators, reel config, reel scene objects.
// Plain, but it keeps the reels' symbols: a reel stops on the tapes (symbols) it is given, and reading a reel
// (GetReel / GetNext at the stop positions) returns them.
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Scene.V3;

namespace ReelsEngine
{
    /// <summary>A symbol of a reel set: its icon index and how many cells it covers.</summary>
    public class Symbol
    {
        public Symbol(int index, int height = 1, int width = 1) { Index = index; Height = height; Width = width; }
        public int Index { get; set; }
        public int Height { get; set; }
        public int Width { get; set; }
        public int ComplexIndex => GetComplexIndex(Index, Height, Width);
        public static int GetComplexIndex(int index, int height, int width) => index * 10000 + height * 100 + width;
    }

    /// <summary>An icon of the paytable and its length (cells) on a reel.</summary>
    public class IconDescr
    {
        public IconDescr(int iconIndex, int length = 1) { IconIndex = iconIndex; Length = length; }
        public int IconIndex { get; set; }
        public int Length { get; set; }
    }

    public interface IReelsConfig
    {
        int ReelCount { get; }
        int LineCount { get; }
        Vector2D SymbolSize { get; }
        Size SlotSize { get; }
    }

    public class InternalReelsConfig : IReelsConfig
    {
        public int ReelCount { get; set; }
        public int LineCount { get; set; }
        public Vector2D SymbolSize { get; set; }
        public Size SlotSize { get; set; }
    }

    public class DefaultReelsConfig : InternalReelsConfig { }

    /// <summary>Gives the icon at each place a reel passes; at the stop it gives the reel's given symbols.</summary>
    public interface IIconEnumerator
    {
        int GetNext(int reelIndex, uint enumerationIndex);
        int GetInitial(int reelIndex, int line);
        void SetInitialReels(List<List<int>> initialReels);
        void SetSpinedReels(List<List<int>> spinedReels);
        void SetWinTapes(int reel, IEnumerable<int> tapes);
        void SetMappedWinIndex(int reel, int line, uint enumerationId);
        void SetWinIndex(int reel, uint enumerationId);
        IReadOnlyList<int> GetReel(int reel);
    }

    public interface IIconMovingEnumerator : IIconEnumerator { }

    public class DefaultIconEnumerator : IIconEnumerator
    {
        private readonly List<int>[] _initial, _spined, _tapes;
        private readonly Dictionary<uint, int>[] _winIndex;

        public DefaultIconEnumerator(int reelCount, int lineCount)
        {
            ReelCount = reelCount; LineCount = lineCount;
            _initial = new List<int>[reelCount]; _spined = new List<int>[reelCount]; _tapes = new List<int>[reelCount];
            _winIndex = Enumerable.Range(0, reelCount).Select(_ => new Dictionary<uint, int>()).ToArray();
        }

        public int ReelCount { get; }
        public int LineCount { get; }

        /// <summary>The icon entering the reel at this enumeration index: a given stop symbol where the index is
        /// mapped to a line, else the spun (or initial) reel strip.</summary>
        public virtual int GetNext(int reelIndex, uint enumerationIndex)
        {
            if (_winIndex[reelIndex].TryGetValue(enumerationIndex, out var line) && _tapes[reelIndex] != null && line < _tapes[reelIndex].Count)
                return _tapes[reelIndex][line];
            var strip = _spined[reelIndex] ?? _initial[reelIndex] ?? _tapes[reelIndex];
            return strip == null || strip.Count == 0 ? 0 : strip[(int)(enumerationIndex % (uint)strip.Count)];
        }

        public virtual int GetInitial(int reelIndex, int line)
        {
            var r = _initial[reelIndex];
            return r == null || r.Count == 0 ? 0 : r[line % r.Count];
        }

        public virtual void SetInitialReels(List<List<int>> initialReels)
        {
            for (var i = 0; i < ReelCount && initialReels != null && i < initialReels.Count; i++)
            {
                _initial[i] = initialReels[i]?.ToList();
                if (_tapes[i] == null) _tapes[i] = _initial[i]?.ToList();
            }
        }

        public virtual void SetSpinedReels(List<List<int>> spinedReels)
        {
            for (var i = 0; i < ReelCount && spinedReels != null && i < spinedReels.Count; i++) _spined[i] = spinedReels[i]?.ToList();
        }

        /// <summary>The symbols the reel stops on, top line first.</summary>
        public virtual void SetWinTapes(int reel, IEnumerable<int> tapes) => _tapes[reel] = tapes?.ToList();
        public virtual void SetMappedWinIndex(int reel, int line, uint enumerationId) => _winIndex[reel][enumerationId] = line;
        /// <summary>Maps the lines of the reel to consecutive enumeration indexes starting here.</summary>
        public virtual void SetWinIndex(int reel, uint enumerationId)
        {
            _winIndex[reel].Clear();
            for (var line = 0; line < LineCount; line++) _winIndex[reel][enumerationId + (uint)line] = line;
        }
        /// <summary>The symbols the reel shows (stopped on).</summary>
        public IReadOnlyList<int> GetReel(int reel) => (IReadOnlyList<int>)_tapes[reel] ?? new int[0];
    }

    /// <summary>An enumerator over reel strips of symbols that may cover several cells.</summary>
    public class SymbolEnumerator : DefaultIconEnumerator
    {
        public SymbolEnumerator(int reelCount, int lineCount, List<Symbol> symbols, Func<int, int> correctFunction, int[][] symbolReels = null)
            : base(reelCount, lineCount)
        {
            Symbols = symbols ?? new List<Symbol>();
            CorrectFunction = correctFunction ?? (x => x);
            if (symbolReels != null) SetSpinedReels(symbolReels.Select(r => r.ToList()).ToList());
        }
        public List<Symbol> Symbols { get; }
        public Func<int, int> CorrectFunction { get; }
        public override int GetNext(int reelIndex, uint enumerationIndex) => CorrectFunction(base.GetNext(reelIndex, enumerationIndex));
    }

    public interface IIconModel { }

    public interface IIconNameConvention
    {
        string StaticIconPattern { get; }
        string AnimatedIconPattern { get; }
        string GetName(int iconId);
        string GetSoundName(int iconId);
    }

    public interface IEntityCache
    {
        bool TryGet<T>(int id, out T value);
    }
}

namespace ReelsEngine.ReelsSceneObjects
{
    /// <summary>An icon drawn on the reels: its id and where it is.</summary>
    public class IconsInfo
    {
        public int Id { get; set; }
        public Vector2D Position { get; set; }
        public AbstractNode Icon { get; set; }
    }

    public interface IReelsIconsObject
    {
        ContainerNode Node { get; }
        List<IconsInfo> DrawableIcons { get; }
        IComparer<IconsInfo> IconDrawOrderComparer { get; set; }
    }

    public class ReelsIconsObject : IReelsIconsObject
    {
        public ContainerNode Node { get; } = new ContainerNode("icons");
        public List<IconsInfo> DrawableIcons { get; } = new List<IconsInfo>();
        public IComparer<IconsInfo> IconDrawOrderComparer { get; set; }
    }
}

namespace ReelsEngine.Components
{
    /// <summary>The names of the reel entities' components.</summary>
    public static class ComponentNames
    {
        public const string DrawableIndex = "DrawableIndex";
        public const string ReelIndex = "ReelIndex";
        public const string Position = "Position";
        public const string LineIndex = "LineIndex";
        public const string BrakingCalculationInfo = "BrakingCalculationInfo";
        public const string EnumerationIndex = "EnumerationIndex";
        public const string Visible = "Visible";
        public const string PositionInReel = "PositionInReel";
        public const string FinalPosition = "FinalPosition";
        public const string FinalEnumerationIndex = "FinalEnumerationIndex";
    }
}
