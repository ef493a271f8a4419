using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components.InGameBonus;
using TelmeRia.Slot.Components.LockItLink;
using TelmeRia.Slot.Components.LockItLink.Rect;
using Slots.Common.Machines;

namespace TelmeRia.Slot.Slot.Slot190.InGameBonus
{
    /// <summary>
    /// The lock-it-link bonus: one processor plays every bonus stack (the data provider's) in turn; the bonus wins
    /// the sum of the stacks' wins, with the total win and win type of the last.
    /// </summary>
    public class Slot190InGameBonusController : InGameBonusControllerBase<Slot190BonusResult>
    {
        private readonly IInGameProcessorFactory<IRectStackItemAnimationController, Slot190BonusResult> _factory;
        private readonly IMinigameDataProvider<IRectStackItemAnimationController> _dataProvider;

        public Slot190InGameBonusController(
            IInGameProcessorFactory<IRectStackItemAnimationController, Slot190BonusResult> factory,
            IMinigameDataProvider<IRectStackItemAnimationController> dataProvider)
        {
            _factory = factory;
            _dataProvider = dataProvider;
        }

        public override async Task<Slot190BonusResult> ProcessBonusAsync(MinigameStartParams startParams)
        {
            var processor = _factory.Create(startParams);
            long winAmount = 0;
            Slot190BonusResult last = null;

            await processor.StartAsync();
            foreach (var item in _dataProvider.GetData())
            {
                last = await processor.ProcessNextAsync(item);
                winAmount += last.WinAmount;
            }
            await processor.EndAsync();

            return new Slot190BonusResult(winAmount, last?.TotalWin ?? 0, last?.WinType ?? ExtraWinType.Default);
        }
    }
}
