using System;
using System.Threading.Tasks;
using Monosyne.Threading;
using Slots.Common.StagesBase;
using XLog;
using ZALVETIA.Common.UserInterface.Factory;

namespace Slots.Common
{
    /// <summary>
    /// The 'OUT OF COINS' flow of the machines: the screen factory's out-of-coins message on the current stage's screen,
    /// then the coins store (no coins store is built in this version: its opening is logged and skipped). A spin press asks
    /// for it on a worker thread (SendMessageAsync); the popup is shown on the game thread, where the engine changes the scenes.
    /// </summary>
    public class OutOfCoinsController : IOutOfCoinsController
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("OutOfCoinsController");

        private readonly IScreenFactory _screenFactory;
        private readonly IStageHolder _stageHolder;
        private readonly Monosyne.Game _game;

        public OutOfCoinsController(IScreenFactory screenFactory, IStageHolder stageHolder, Monosyne.Game game)
        {
            _screenFactory = screenFactory;
            _stageHolder = stageHolder;
            _game = game;
        }

        public Task OutOfCoinsAsync()
        {
            return ShowOutOfCoinsPopupAsync(true);
        }

        public async Task ShowOutOfCoinsPopupAsync(bool openStoreAfterPopup)
        {
            await SwitchContext.To(_game.Platform.GameThreadEnvironment);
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
