/*
 * Extends the shared frenzy icon collector with jackpot handling for this slot. After an icon's
 * reward is collected, the override takes the icon's price from the view provider. For an icon
 * listed as a social jackpot, it instead resolves the jackpot type, takes the win from the current
 * spin's social jackpot feature and plays that win on the social jackpot panel. Every collected
 * icon then goes to the jackpot popup controller with the resulting win.
 */
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot340.Configs;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Config;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Collector;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Config;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller.Composite;
using Monosyne;
using System.Linq;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Controller.Icon;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Controller.Provider;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Footer;
using TelmeRia.Slot.Slot.Slot340.Jackpots;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot340.Slot340Frenzy
{
    internal class Slot340CollectableFrenzyIconsCollector : CollectableFrenzyIconsCollector
    {
        private readonly Slot340JackpotsConfig _jackpotsConfig;
        private readonly Slot340JackpotPopupController _jackpotPopupController;
        private readonly JackpotIconsProvider _jackpotIconsProvider;
        private readonly ISocialJackpotPanelController _socialJackpotController;
        private readonly ICollectableFrenzyIconViewProvider _frenzyIconViewProvider;
        private readonly IJackpotTypeToIdMappingConfig _jackpotTypeToIdMapping;

        public Slot340CollectableFrenzyIconsCollector(Slot340JackpotsConfig jackpotsConfig,
            Slot340JackpotPopupController jackpotPopupController,
            JackpotIconsProvider jackpotIconsProvider, ISocialJackpotPanelController socialJackpotController,
            IResponseProvider<SpinResponse> responseProvider, IFrenzyCollectConfig frenzyCollectConfig,
            IFrenzyConfig frenzyConfig, IFramePulse framePulse, IMultiReelEngine multiReelEngine,
            ISlotSceneProvider sceneProvider, ICollectableFooterAnimationController footerAnimationController,
            ICollectableFrenzyIconViewProvider frenzyIconViewProvider, IStageHolder stageHolder,
            IJackpotTypeToIdMappingConfig jackpotTypeToIdMapping) : base(
            responseProvider, frenzyCollectConfig, frenzyConfig, framePulse, multiReelEngine,
            sceneProvider, footerAnimationController, stageHolder)
        {
            _jackpotsConfig = jackpotsConfig;
            _jackpotPopupController = jackpotPopupController;
            _jackpotIconsProvider = jackpotIconsProvider;
            _socialJackpotController = socialJackpotController;
            _frenzyIconViewProvider = frenzyIconViewProvider;
            _jackpotTypeToIdMapping = jackpotTypeToIdMapping;
        }

        protected override async Task PostCollectRewardAsync(CollectableFrenzyIconController frenzyIcon,
            IconIndex point, System.Threading.CancellationToken token)
        {
            var reelWin = _frenzyIconViewProvider.GetPrice(point.DrawableIndex);

            // Unlike the view provider, this check reads only the config list and does not test
            // for the communal jackpot feature, so a listed icon always takes this branch.
            if (IsSocialJackpotIcon(point.DrawableIndex))
            {
                var jackpotId = _jackpotIconsProvider.GetJackpotId(point.DrawableIndex);
                // Reverse lookup: with a mapping of TypeA to 3 and a jackpot id of 3, the result
                // is TypeA; First throws InvalidOperationException when no type maps to that id.
                var socialJackpot = _jackpotTypeToIdMapping.TypeToIdMapping
                    .First(p => p.Value == jackpotId).Key;

                // The price read above is replaced, so the panel and the popup both show the win
                // from the current response.
                reelWin = GetSocialJackpotWin();
                // Awaited so the panel win plays out before the popup step.
                await _socialJackpotController.PlayCurrentWinAsync(socialJackpot, reelWin, token);
            }

            // Called for every collected icon with a count of 1 and the final win; whether a popup
            // actually appears is left to the controller.
            await _jackpotPopupController.TryShowPopupAsync(point, 1, reelWin, token);
        }

        private bool IsSocialJackpotIcon(int drawableIndex)
        {
            return _jackpotsConfig.SocialJackpotsIds.Contains(drawableIndex);
        }

        private long GetSocialJackpotWin()
        {
            return (long) _responseProvider.Current.GetSocialJackpotFeature().JackpotWin;
        }
    }
}
