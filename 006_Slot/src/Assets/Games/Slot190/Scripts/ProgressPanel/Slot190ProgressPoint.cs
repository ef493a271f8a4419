namespace TelmeRia.Slot.Slot.Slot190.ProgressPanel
{
    /// <summary>
    /// A point of the slot 190 progress panel: its index on the panel, its progress coordinate, whether it is a win
    /// point (a checkpoint), and the win it gives.
    /// </summary>
    public class Slot190ProgressPoint
    {
        public Slot190ProgressPoint(int index, int coordinate, bool isWin, double winAmount)
        {
            Index = index;
            Coordinate = coordinate;
            IsWin = isWin;
            WinAmount = winAmount;
        }

        public int Index { get; }

        public int Coordinate { get; }

        public bool IsWin { get; }

        public double WinAmount { get; set; }
    }
}
