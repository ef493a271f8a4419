/*
 * Starts, restores and ends respins.
 */
namespace TelmeRia.Slot.Slot.Slot269.Respin
{
    public interface IRespinController
    {
        void StartRespins();
        void RestoreRespins();
        void EndRespin();
    }
}
