namespace TelmeRia.Slot.MultiEngine
{
    /// <summary>
    /// Which of the response's win lines belong to one reel engine: the lines numbered FirstLine .. FirstLine + Count - 1
    /// (line numbers start at 1). <see cref="Wrong"/> takes no line (an engine that has no lines of its own).
    /// </summary>
    public class WinLinesMapping
    {
        public static readonly WinLinesMapping Wrong = new WinLinesMapping(-1, 0);

        public readonly int FirstLine;
        public readonly int Count;

        public WinLinesMapping(int firstLine, int count)
        {
            FirstLine = firstLine;
            Count = count;
        }

        public bool IsWrong => FirstLine < 0 || Count <= 0;

        public bool Contains(int lineIndex) => !IsWrong && lineIndex >= FirstLine && lineIndex < FirstLine + Count;

        /// <summary>The line's number inside its engine (the engine's lines start at 1 as well).</summary>
        public int ToEngineLine(int lineIndex) => lineIndex - FirstLine + 1;
    }
}
