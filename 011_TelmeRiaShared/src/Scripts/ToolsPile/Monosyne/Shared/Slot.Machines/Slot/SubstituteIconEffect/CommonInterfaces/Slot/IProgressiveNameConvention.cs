/*
 * Supplies the name strings for the progressive feature's elements and states: the holder, the bar
 * and its size, the end and current progress, prize coins and keys, spin feedback, the promotion
 * object with its state and reset, the flying object state and the win state.
 */
namespace TelmeRia.Slot
{
    public interface IProgressiveNameConvention
    {
        string ProgressHolder { get; }
        string ProgressBar { get; }
        string ProgressSize { get; }
        string EndProgress { get; }
        string CurrentProgress { get; }
        string PrizeCoins { get; }
        string PrizeKeys { get; }
        string SpinFeedBack { get; }
        string SpinFeedBackState { get; }
        string PromotionObject { get; }
        string PromotionState { get; }
        string PromotionStateReset { get; }
        string FlyingObjState { get; }
        string WinState { get; }
    }
}
