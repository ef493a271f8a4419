/*
 * Before the base auto-spin handling runs on a spin press, adds the current spin's win to the
 * session coin total when that response has no free spins, waits one frame, and then passes the
 * message on to the base auto-spin animation handling.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Events.FooterEvents;
using TelmeRia.Slot.Footer;
using Monosyne;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot366.Features
{
    public class Slot366AutoSpinAnimationComponent : AutoSpinAnimationComponent
    {
        private readonly IGameSession _gameSession;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Game _game;

        public Slot366AutoSpinAnimationComponent(FooterComponent footerComponent, IFaceliftFeatureChecker faceliftFeatureChecker,
                                                IGameSession gameSession, IStageHolder stageHolder, IResponseProvider<SpinResponse> responseProvider, Game game)
            : base(footerComponent, faceliftFeatureChecker, gameSession, stageHolder)
        {
            _gameSession = gameSession;
            _responseProvider = responseProvider;
            _game = game;
        }

        public async override void Handle(SpinPressed message)
        {
            // When the free-spins list is not empty, no coins are added and base handling runs at
            // once in the same call. Otherwise base handling runs only after the one-frame wait.
            if (_responseProvider.Current.FreeSpins.Count == 0)
            {
                _gameSession.AddToCoinsFromSlot(_responseProvider.Current.WinAmount);
                await _game.NextFrameActionPass;
            }

            base.Handle(message);
        }
    }
}
