/*
 * Supplies the blue respin split data. It reads BlueReSpins from the current spin response when
 * one exists, and otherwise from the start game response.
 */
using TelmeRia.Slot.Slot.Slot366.Features.Respins.Split;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot366.Model.Spin;
using TelmeRia.Slot.Slot.Slot366.Model.StartGame;
using TelmeRia.Slot.Slot.Slot366.Model.ReSpin;

namespace TelmeRia.Slot.Slot.Slot366.Features.Respins.Split
{
    public class Slot366ScatSplitProvider : ISlot366ScatSplitProvider
    {
        private readonly IResponseProvider<Slot366MaasSpinModel> _spinResponseProvider;
        private readonly IResponseProvider<Slot366MaasStartGameModel> _startGameResponseProvider;
        public Slot366ScatSplitProvider(IResponseProvider<Slot366MaasSpinModel> spinResponseProvider,
            IResponseProvider<Slot366MaasStartGameModel> startGameResponseProvider)
        {
            _spinResponseProvider = spinResponseProvider;
            _startGameResponseProvider = startGameResponseProvider;
        }

        public Slot366SplitScatModel GetScats()
        {
            // The spin response wins whenever it is present, even if its BlueReSpins is null. In
            // that case the start game data is not consulted.
            if (_spinResponseProvider.Current != null)
            {
                // A null BlueReSpins becomes an empty model, so callers get a model rather than
                // null.
                return _spinResponseProvider.Current.BlueReSpins ?? new Slot366SplitScatModel();
            }

            return _startGameResponseProvider.Current.BlueReSpins ?? new Slot366SplitScatModel();
        }
    }
}
