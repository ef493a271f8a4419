namespace TelmeRia.Shared.SharedSlot.Sdk.Dto
{
    /// <summary>The wagers the shared slot's machine offers and the one that is played.</summary>
    public class SharedSlotWagersInfo
    {
        public int[] Wagers { get; }

        public int ActiveWager { get; private set; }

        public SharedSlotWagersInfo(int[] wagers, int activeWager)
        {
            Wagers = wagers;
            ActiveWager = activeWager;
        }

        public void ChangeActiveWager(int wager)
        {
            ActiveWager = wager;
        }
    }
}
