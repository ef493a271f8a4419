/*
 * A cancellable asynchronous load, a matching Unload, and an interval action that holds the good
 * fortune animations.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot269.Fortune
{
    public interface ISlot269GoodFortuneController
    {
        Task LoadAsync(CancellationToken token);
        void Unload();
        AbstractIntervalAction GetAnimationActions();
    }
}
