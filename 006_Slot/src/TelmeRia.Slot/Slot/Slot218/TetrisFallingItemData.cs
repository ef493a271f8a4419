namespace TelmeRia.Slot.Slot.Slot218
{
    /// <summary>An egg of slot 218's re-spins field that falls: its icon, its column and the lines it falls from and to.</summary>
    public class TetrisFallingItemData
    {
        public int Column { get; }

        public int StartLine { get; }

        public int EndLine { get; }

        public int IconIndex { get; }

        public TetrisFallingItemData(int column, int startLine, int endLine, int iconIndex)
        {
            Column = column;
            StartLine = startLine;
            EndLine = endLine;
            IconIndex = iconIndex;
        }
    }
}
