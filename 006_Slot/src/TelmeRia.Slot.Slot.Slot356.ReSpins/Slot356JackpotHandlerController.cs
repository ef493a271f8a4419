/*
 * Extends the Slot305 jackpot handler so that each processed jackpot first plays the jackpot panel
 * item animation and then runs the inherited processing unchanged. The constructor adds the
 * animation controller to the base dependencies and forwards all the others, including megaJpId,
 * to the base class. Only ProcessJackpotAsync is overridden, so everything else, including when
 * and how it is called, stays with the base handler.
 */
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Popups.Jackpot.Controllers;
using TelmeRia.Shared.Popups.Jackpot.Data;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data.Panel;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Animation;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.JackpotId;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot280.Footer;
using TelmeRia.Slot.Slot.Slot305.Config;
using TelmeRia.Slot.Slot.Slot305.Jackpot;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins
{
    internal class Slot356JackpotHandlerController : Slot305JackpotHandlerController
    {
        private readonly int _megaJpId;
        private readonly JackpotPanelItemAnimationController _animationController;

        /// <summary>
        /// Only animationController is new here; the rest go straight to the base, so the argument
        /// order in the base call must match the base constructor.
        /// </summary>
        public Slot356JackpotHandlerController(int megaJpId, IFramePulse framePulse,
                                               JackpotPanelItemAnimationController animationController,
                                               Slot305JackpotConfig jackpotConfig,
                                               IMultiEngineReelMapping reelMapping,
                                               IJackpotTypeToIntegrationMappingConfig jackpotTypeToIntegrationMapping,
                                               GameFeatureManager featureManager,
                                               IStartGameResponseProvider startGameResponseProvider,
                                               IResponseProvider<SpinResponse> responseProvider,
                                               JackpotIconsProvider jackpotIconsProvider,
                                               ISlot280TotalWinAnimator totalWinAnimator,
                                               ISlotSwitcherEngineConfig switcherConfig,
                                               JackpotPopupDataQueue jackpotPopupDataQueue,
                                               IJackpotPopupController jackpotWinPopupController,
                                               ISlot305JackpotIconsExtractor jackpotIconsExtractor,
                                               ISocialJackpotItemController jackpotItemController,
                                               IJackpotPanelController jackpotPanelController,
                                               IJackpotPanelDataProvider jackpotPanelDataProvider) :
            base(megaJpId,
                 framePulse,
                 jackpotConfig,
                 reelMapping,
                 jackpotTypeToIntegrationMapping,
                 featureManager,
                 startGameResponseProvider,
                 responseProvider,
                 jackpotIconsProvider,
                 totalWinAnimator,
                 switcherConfig,
                 jackpotPopupDataQueue,
                 jackpotWinPopupController,
                 jackpotIconsExtractor,
                 jackpotItemController,
                 jackpotPanelController,
                 jackpotPanelDataProvider)
        {
            _megaJpId = megaJpId;
            _animationController = animationController;
        }

        /// <summary>
        /// The base result is returned as is, so the value the base computes from winAmount and
        /// multiplier does not depend on the animation.
        /// </summary>
        protected override async Task<double> ProcessJackpotAsync(int jackpotId, double winAmount, int multiplier, System.Threading.CancellationToken token)
        {
            // The animation is awaited before base processing starts, so whatever the base does
            // for this jackpot begins only after it ends. If the animation throws or the token is
            // cancelled, the exception propagates and base processing for this jackpot does not
            // run.
            await _animationController.AnimAsync(jackpotId, token);
            return await base.ProcessJackpotAsync(jackpotId, winAmount, multiplier, token);
        }
    }
}
