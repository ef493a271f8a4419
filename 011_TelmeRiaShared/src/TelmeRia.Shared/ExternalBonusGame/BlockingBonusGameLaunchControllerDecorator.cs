/*
 * Wraps another bonus launch controller: it first switches the footer to its busy-spin state, then
 * hands the bonus on and returns the decoree's task unchanged, so the caller awaits the bonus
 * itself.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Footer;

namespace TelmeRia.Shared.ExternalBonusGame
{
    /// <summary>Keeps the footer busy (its spin button blocked) while the decorated launch controller plays the bonus.</summary>
    public class BlockingBonusGameLaunchControllerDecorator : IExternalBonusGameMachineLaunchController
    {
        private readonly IExternalBonusGameMachineLaunchController _decoree;
        private readonly ISpinStopFooter _footer;

        public BlockingBonusGameLaunchControllerDecorator(IExternalBonusGameMachineLaunchController decoree,
            ISpinStopFooter footer)
        {
            _decoree = decoree;
            _footer = footer;
        }

        public Task ProcessBonusAsync(CancellationToken token)
        {
            // Set before the call, so the footer is busy while the decoree starts. Nothing here
            // takes it out of that state afterwards.
            _footer.ToBusySpin();
            return _decoree.ProcessBonusAsync(token);
        }
    }
}
