using ZALVETIA.Common.UI.Popups;
using TelmeRia.Shared.ForceCommand;
using TelmeRia.Shared.Layers;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.CommonGcParams;
using TelmeRia.Shared.Popups.GcPopups.Api;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.PickBonus;
using TelmeRia.Shared.Popups.SocialJackpotWin.ShareWin;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.AsyncCommunication.Components;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Components.Jackpot.Fake;
using TelmeRia.Shared.Slot.CreativeCrafts;
using TelmeRia.Shared.Slot.Footer.MeterAnimation;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotControllerBaseInfra;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Shared.Version;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.EnvironmentComponents;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.EnvironmentComponents.Backgrounds.WinBackground;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.CommonWildActivator;
using TelmeRia.Slot.Slot.Slot5;
using TelmeRia.Slot.Slot.Slot64;
using TelmeRia.Slot.Slot.Slot64.Features.GiantJackpot;
using TelmeRia.Slot.Slot.Slot5.Features.Scatters;
using TelmeRia.Slot.Slot.Slot5.Features.Scatters.ScatterCoin;
using TelmeRia.Slot.Slot.Slot5.Features.Wilds.Activation;
using TelmeRia.Slot.Slot.Slot317.HoldScat;
using TelmeRia.Slot.Slot.Slot317.ReSpins.StickyIcons;
using TelmeRia.Slot.Slot.Slot356.CashIcons;
using TelmeRia.Slot.Slot.Slot356.InfoTooltip;
using TelmeRia.Slot.Slot.Slot356.ReSpins.RegularReSpins.Counter;
using TelmeRia.Slot.Slot.Slot385.ReSpins.RegularReSpinsWithMultiplier;
using TelmeRia.Slot.Slot.Slot385.ReSpins.RegularReSpinsWithMultiplier.Multipliers;
using Monosyne.Scene.Services;
using Monosyne.Scene.V3.Entities.Components;
using Slots.Common;
using Slots.Common.CreativeCrafts;
using Slots.Common.FeatureChecker;
using SlotsMachines.Configuration.General.Slots.Slot385;
using SlotBootstrapper = TelmeRia.Slot.Factory.Components.SlotBootstrapper;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.Slot.Slot385;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot356.DrawOrderComponent;
using TelmeRia.Slot.Slot.Slot317.CashIcons;
using TelmeRia.Slot.Slot.Slot385.ReSpins.RegularReSpinsWithMultiplier.Highlight;
using TelmeRia.Slot.Slot.Slot356.ReSpins.WinAnimation;
using TelmeRia.Slot.Slot.Slot385.Module;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot385Builder : MultiEngineGameStateMachineIocBuilder<Slot385BuilderModule>
    {
        public Slot385Builder(SlotBootstrapper bootstrapper)
            : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<AnticipatorsActivatorComponent>()
                .RemoveComponent<PopupEventSenderComponent>();

            Bootstrapper.AddDefaultJackpotComponents()
                .AddCommonSocialJackpotComponents()
                .AddSocialJackpotComponents("Slot385MegaJackpot");

            Bootstrapper
                .AddComponent<StateMachineStateComponent>()
                .AddComponent<TransitionComponent>()
                .AddComponent<OutOfCoinsComponent>()
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<LandedIconComponent>()
                .AddComponent<CompositeLandingAnimatorComponent>()
                .AddComponent<TotalWinAnimationComponent>()
                .AddComponent<AnticipationComponent>()
                .AddComponent<Slot317HoldScatFeatureComponent>()
                .AddComponent<Slot356CashIconsComponent>()
                .AddComponent<Slot356InfoTooltipComponent>()
                .AddComponent<StartSlotPopupComponentNew>()
                .AddComponent<Slot356RespinCounterPanelComponent>()
                .AddComponent<Slot317StickyIconRendererComponent>()
                .AddComponent<DefaultSlotSwitcherInitializerComponent>()
                .AddComponent<Slot356IconsDrawOrderComponent>()
                .AddComponent<MultiEngineLandedIconComponent>()
                .AddComponent<Slot356ScatSoundComponent>()
                .AddComponent<Slot385HighlightFrameComponent>()
                .AddComponent<ConditionalRandomSlotSoundComponent>()
            ;
        }
    }
}
