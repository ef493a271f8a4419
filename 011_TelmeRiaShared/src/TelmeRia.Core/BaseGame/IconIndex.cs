using Monosyne;

namespace TelmeRia.Core.BaseGame
{
    /// <summary>
    /// An icon on the reels: its reel (column), line (row) and the icon drawn there.
    /// </summary>
    public class IconIndex
    {
        public IconIndex(int reel, int line) : this(reel, line, -1) { }

        public IconIndex(int reel, int line, int drawableIndex, bool isAnimated = false)
        {
            Reel = reel;
            Line = line;
            DrawableIndex = drawableIndex;
            IsAnimated = isAnimated;
        }

        public int Reel { get; set; }
        public int Line { get; set; }
        public int DrawableIndex { get; set; }
        public bool IsAnimated { get; set; }

        /// <summary>Position on the reels counted line by line: line * reelCount + reel.</summary>
        public int GetPosition(int reelCount) => Line * reelCount + Reel;

        /// <summary>The icon's cell on the reels: X is its reel, Y its line.</summary>
        public Point AsPoint() => new Point(Reel, Line);

        public override bool Equals(object obj) => obj is IconIndex o && o.Reel == Reel && o.Line == Line && o.DrawableIndex == DrawableIndex;
        public override int GetHashCode() => (Reel * 397 ^ Line) * 397 ^ DrawableIndex;
        public override string ToString() => $"[{Reel},{Line}]={DrawableIndex}";
    }
}
