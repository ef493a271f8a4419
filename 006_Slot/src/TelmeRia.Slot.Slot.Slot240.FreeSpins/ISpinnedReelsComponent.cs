namespace TelmeRia.Slot.Slot.Slot240.FreeSpins
{
    /// <summary>Sets the reels that slot 240 spins to the given icons set.</summary>
    public interface ISpinnedReelsComponent
    {
        void SetSpinnedReels(int iconsSetId);
    }
}
