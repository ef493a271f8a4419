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
        public IconDescr() : this(0) { }
        public int IconIndex { get; set; }
        public int Length { get; set; }
        /// <summary>The engine's field names (object initializers of older params): the icon and its cells on a reel.</summary>
        public int iconId { get => IconIndex; set => IconIndex = value; }
        public int minCountIconOnReel { get => Length; set => Length = value; }
        /// <summary>The icon takes more than one cell of its reel.</summary>
        public bool IsLong => Length > 1;
    }

    public interface IReelsConfig
    {
        int ReelCount { get; }
        int LineCount { get; }
        Vector2D SymbolSize { get; }
        Vector2D SlotSize { get; }
        /// <summary>Where the slot's top-left cell is on the scene.</summary>
        Vector2D SlotPosition { get; }
        /// <summary>The shift of the reels' cells.</summary>
        Vector2D Offset { get; }
    }

    /// <summary>The reel engine's own copy of a reels config (engines for taller reels change it).</summary>
    public class InternalReelsConfig : IReelsConfig
    {
        protected int reelCount, lineCount;
        protected Vector2D symbolSize, slotSize, slotPosition, offset;
        public InternalReelsConfig() { }
        public InternalReelsConfig(IReelsConfig config)
        {
            reelCount = config.ReelCount; lineCount = config.LineCount; symbolSize = config.SymbolSize;
            slotSize = config.SlotSize; slotPosition = config.SlotPosition; offset = config.Offset;
        }
        public int ReelCount { get => reelCount; set => reelCount = value; }
        public int LineCount { get => lineCount; set => lineCount = value; }
        public Vector2D SymbolSize { get => symbolSize; set => symbolSize = value; }
        public Vector2D SlotSize { get => slotSize; set => slotSize = value; }
        public Vector2D SlotPosition { get => slotPosition; set => slotPosition = value; }
        public Vector2D Offset { get => offset; set => offset = value; }
        /// <summary>How a reel slows down to its stop (a time function on 0..1; plain: evenly).</summary>
        public virtual Func<float, float> GetStopEasing(int reelIndex) => t => t;
    }

    public class DefaultReelsConfig : InternalReelsConfig
    {
        public DefaultReelsConfig() { }

        /// <summary>The reels of a slot at slotPosition, slotSize big, each cell symbolSize big.</summary>
        public DefaultReelsConfig(Vector2D slotPosition, Vector2D slotSize, Vector2D symbolSize, int reelCount, int lineCount)
        {
            this.slotPosition = slotPosition; this.slotSize = slotSize; this.symbolSize = symbolSize;
            this.reelCount = reelCount; this.lineCount = lineCount;
        }
    }

    /// <summary>Gives the icon at each place a reel passes; at the stop it gives the reel's given symbols.</summary>
    public interface IIconEnumerator
    {
        int GetNext(int reel, uint enumerationId);
        int GetInitial(int reel, uint enumerationId);
        void SetInitialReels(List<List<int>> initialReels);
        void SetSpinedReels(List<List<int>> spinedReels);
        void SetWinTapes(int reel, IEnumerable<int> tapes);
        void SetMappedWinIndex(int reel, int line, uint enumerationId);
        void SetWinIndex(int reel, int line, int winIndex);
    }

    /// <summary>An enumerator whose reels can be nudged (moved on after the stop).</summary>
    public interface IIconMovingEnumerator : IIconEnumerator
    {
        void SetNudgingActive(int reelIndex, bool isActive);
    }

    /// <summary>The plain enumerator: while spinning a reel shows the spun rows (spinedReels[row][reel]); at the
    /// enumeration indexes mapped to its lines it shows the win tapes, the symbols it stops on.</summary>
    public class DefaultIconEnumerator : IIconEnumerator
    {
        protected readonly int reelCount;
        protected readonly int lineCount;
        protected List<List<int>> initialReels = new List<List<int>>();
        protected List<List<int>> spinedReels = new List<List<int>>();
        protected int[][] winTapes;
        protected uint[][] mappedWinIndex;
        protected uint[][] MappedWinIndex => mappedWinIndex;

        public DefaultIconEnumerator(int reelCount, int lineCount)
        {
            this.reelCount = reelCount; this.lineCount = lineCount;
            winTapes = new int[reelCount][];
            mappedWinIndex = new uint[reelCount][];
        }

        public int ReelCount => reelCount;
        public int LineCount => lineCount;

        public virtual int GetNext(int reelIndex, uint enumerationIndex)
        {
            var mapped = mappedWinIndex[reelIndex];
            if (mapped != null && winTapes[reelIndex] != null)
            {
                var line = Array.IndexOf(mapped, enumerationIndex);
                if (line >= 0 && line < winTapes[reelIndex].Length) return winTapes[reelIndex][line];
            }
            var rows = spinedReels.Count > 0 ? spinedReels : initialReels;
            if (rows.Count == 0) return winTapes[reelIndex]?.FirstOrDefault() ?? 0;
            var row = rows[(int)(enumerationIndex % (uint)rows.Count)];
            return reelIndex < row.Count ? row[reelIndex] : 0;
        }

        /// <summary>The icon shown before the first spin (initial reels are rows: [row][reel]).</summary>
        public virtual int GetInitial(int reel, uint enumerationId)
        {
            if (initialReels.Count == 0) return 0;
            var row = initialReels[(int)(enumerationId % (uint)initialReels.Count)];
            return row != null && reel < row.Count ? row[reel] : 0;
        }

        public virtual void SetInitialReels(List<List<int>> initialReels) => this.initialReels = initialReels ?? new List<List<int>>();

        public virtual void SetSpinedReels(List<List<int>> spinedReels) => this.spinedReels = spinedReels ?? new List<List<int>>();
        public virtual void SetWinTapes(int reel, IEnumerable<int> tapes) => winTapes[reel] = tapes?.ToArray();
        public virtual void SetMappedWinIndex(int reel, int line, uint enumerationId)
        {
            var m = mappedWinIndex[reel] ?? (mappedWinIndex[reel] = Enumerable.Repeat(uint.MaxValue, lineCount).ToArray());
            if (line >= 0 && line < m.Length) m[line] = enumerationId;
        }
        /// <summary>Which of the reel's win tapes the line shows.</summary>
        public virtual void SetWinIndex(int reel, int line, int winIndex)
        {
            var tapes = winTapes[reel];
            if (tapes == null || line < 0 || line >= tapes.Length || winIndex < 0 || winIndex >= tapes.Length) return;
            var moved = (int[])tapes.Clone();
            moved[line] = tapes[winIndex];
            winTapes[reel] = moved;
        }
        /// <summary>The symbols the reel stops on (shows), top line first.</summary>
        public IReadOnlyList<int> GetReel(int reel) => winTapes[reel] ?? new int[0];
    }

    /// <summary>An enumerator over reel strips of symbols that may cover several cells.</summary>
    public class SymbolEnumerator : DefaultIconEnumerator
    {
        public SymbolEnumerator(int reelCount, int lineCount, List<Symbol> superSymbols, Func<int, int> correctFunction = null, int[][] symbolReels = null)
            : base(reelCount, lineCount)
        {
            Symbols = superSymbols ?? new List<Symbol>();
            _correctFunction = correctFunction ?? (x => x);
            if (symbolReels != null) SetSpinedReels(symbolReels.Select(r => r.ToList()).ToList());
        }
        public List<Symbol> Symbols { get; }
        protected readonly Func<int, int> _correctFunction;
        public Func<int, int> CorrectFunction => _correctFunction;
        public override int GetNext(int reelIndex, uint enumerationIndex) => CorrectFunction(base.GetNext(reelIndex, enumerationIndex));
    }

    /// <summary>The icon nodes of a slot, by icon id.</summary>
    public interface IIconModel
    {
        /// <summary>The icon's node (its animated version when asked) on a reel.</summary>
        AbstractNode Icon(int iconId, bool animated = false, int reelIndex = 0);
        /// <summary>The sound the icon plays with its animation.</summary>
        SoundPlayerNode GetIconSound(int iconId);
    }

    public interface IIconNameConvention
    {
        string StaticIconPattern { get; }
        string AnimatedIconPattern { get; }
        string GetName(int iconId);
        string GetName(int iconId, bool animated);
        string GetSoundName(int iconId);
    }

    public interface IEntityCache
    {
        bool TryGet<T>(int id, out T value);
        /// <summary>The entity of a cell (reel, line).</summary>
        Monosyne.Entities.Entity this[int reel, int line] { get; set; }
        bool TryGet(int reel, int line, out Monosyne.Entities.Entity entity);
    }

    /// <summary>A reel engine that keeps its entities in an entity cache.</summary>
    public interface IEntityCacheProvider { }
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
        public const string Velocity = "Velocity";
        public const string MaxVelocity = "MaxVelocity";
        public const string AccelerationInterpolate = "AccelerationInterpolate";
        public const string BrakingInterpolate = "BrakingInterpolate";
        public const string CalculationReadyFlag = "CalculationReadyFlag";
        public const string RelocatedFlag = "RelocatedFlag";
        public const string ProcessAnimation = "ProcessAnimation";
        public const string DrawAnimation = "DrawAnimation";
        public const string NudgeCalculationInfo = "NudgeCalculationInfo";
        public const string Cached = "Cached";
    }
}

namespace ReelsEngine.Utilites
{
    /// <summary>Named by the code's "using static" only, so far.</summary>
    public static class IndexesUtils { }
}
