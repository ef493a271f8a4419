using System;
using System.Threading.Tasks;
using Slots.Common.StagesBase;
using XLog;
using ZALVETIA.Common.UserInterface.Factory;

namespace Slots.Common
{
    /// <summary>
    /// The 'OUT OF COINS' flow of the machines: the screen factory's out-of-coins message on the current stage's screen,
    /// then the coins store (no coins store is built in this version: its opening is logged and skipped).
    /// </summary>
    public class OutOfCoinsController : IOutOfCoinsController
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("OutOfCoinsController");

        private readonly IScreenFactory _screenFactory;
        private readonly IStageHolder _stageHolder;

        public OutOfCoinsController(IScreenFactory screenFactory, IStageHolder stageHolder)
        {
            _screenFactory = screenFactory;
            _stageHolder = stageHolder;
        }

        public Task OutOfCoinsAsync()
        {
            return ShowOutOfCoinsPopupAsync(true);
        }

        public async Task ShowOutOfCoinsPopupAsync(bool openStoreAfterPopup)
        {
            var popup = await _screenFactory.OutOfCoinsPopup();
            var stage = _stageHolder.CurrentStage;
            await stage.Screen.ShowModalPopupV3Async(popup, stage.StageCancellationToken);
            if (openStoreAfterPopup)
            {
                await ShowCoinsStoreAsync();
            }
        }

        public Task ShowCoinsStoreAsync()
        {
            Log.Warn(new NotSupportedException("No CoinsStore is built in this version").Message);
            return Task.CompletedTask;
        }
    }
}
