/*
 * After a spin, lights the gem of each reel whose visible icons are all cash icons. It then asks
 * for the ready jackpot id. If one is ready, it shows that frame, plays idle on the matching panel
 * item and stops every other item. If none is ready (a negative id), frames and panel are left as
 * they were. This class only turns gems on.
 */
namespace TelmeRia.Slot.Slot.Slot253.Jackpot
{
    using System.Linq;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Slot.Components.CashIcons;
    using TelmeRia.Shared.Slot.Components.Jackpot;

    public class Slot253JackpotAnimationManager : IJackpotAnimationManager
    {
        private readonly ICashIconConfig _config;
        private readonly IGemController? _gemController;
        private readonly IFrameController? _frameController;
        private readonly IReadyJackpotProvider? _readyJackpot;
        private readonly IResponseProvider<SpinResponse>? _response;
        private readonly IJackpotPanel<Slot253JackpotPanelItem> _jackpotPanel;

        public Slot253JackpotAnimationManager(
            IFrameController? frameController,
            IGemController? gemController,
            IReadyJackpotProvider? readyJackpot,
            IJackpotPanel<Slot253JackpotPanelItem> jackpotPanel,
            IResponseProvider<SpinResponse>? response,
            ICashIconConfig config)
        {
            _frameController = frameController;
            _gemController   = gemController;
            _readyJackpot    = readyJackpot;
            _jackpotPanel    = jackpotPanel;
            _response        = response;
            _config          = config;
        }

        public void UpdateJackpotAnimations()
        {
            ShowActiveGems();

            var readyJackpotId = _readyJackpot.GetReadyJackpotId();
            // A negative id, -1 from the data provider, means no jackpot mask is complete.
            if (readyJackpotId < 0)
            {
                return;
            }

            _frameController.Show(readyJackpotId);
            // Items are matched by their JackpotId, not by their position in the panel.
            for (var index = 0; index < _jackpotPanel.Items.Count; index++)
            {
                if (readyJackpotId == _jackpotPanel[index].JackpotId)
                {
                    _jackpotPanel[index].StartIdleAnimation();
                }
                else
                {
                    _jackpotPanel[index].StopAnimation();
                }
            }
        }

        private void ShowActiveGems()
        {
            for (var index = 0; index < _response.Current.ViewReels.Count; index++)
            {
                // An empty reel also counts, because All is true on an empty sequence.
                if (_response.Current.ViewReels[index].All(x => _config.CashIconIds.Contains(x)))
                {
                    _gemController.ShowLight(index);
                }
            }
        }
    }
}
