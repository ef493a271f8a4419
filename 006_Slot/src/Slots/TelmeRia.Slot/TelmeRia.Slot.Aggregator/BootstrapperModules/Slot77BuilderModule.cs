using Autofac;
using ZALVETIA.Common.Extensions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Footer;
using TelmeRia.Shared.LineAnimation.Managers;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.BaseGameSpecialTexts;
using TelmeRia.Shared.Slot.BaseGameSpecialTexts.Contracts;
using TelmeRia.Slot.Actions.Lines.SpinAnimations.BaseGame;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.BonusRound.FreeSpin;
using TelmeRia.Shared.Slot.Engine;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.Managers;
using TelmeRia.Shared.Slot.Sounds;
using TelmeRia.Shared.Slot.StickyIcons.EnvironmentComponents;
using TelmeRia.Shared.Slot.StickyIcons.Replacers;
using TelmeRia.Shared.Slot.StickyIcons.Replacers.Chains;
using TelmeRia.Shared.Slot.StickyIcons.TranslationActionPlans;
using TelmeRia.Shared.Slot.StickyIcons.Translations;
using TelmeRia.Shared.Slot.StickyIconForWin.Configs;
using TelmeRia.Shared.Slot.StickyIconForWin.Factory;
using TelmeRia.Shared.Slot.StickyIconForWin.InitData;
using TelmeRia.Shared.Slot.StickyIconForWin.PlacementRules;
using TelmeRia.Shared.Slot.StickyIconForWin.RandomizationStrategy;
using TelmeRia.Shared.Slot.StickyIconForWin.StickyCollision;
using TelmeRia.Shared.Slot.StickyIconForWin.StickyRespins;
using TelmeRia.Shared.Slot.StickyIconForWin.StickyRespins.Handlers;
using TelmeRia.Shared.Slot.StickyIconForWin.Tween;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot77;
using TelmeRia.Slot.Slot.Slot77.Animations.Collect;
using TelmeRia.Slot.Slot.Slot77.Machine;
using TelmeRia.Slot.Slot.Slot77.Sounds;
using Monosyne;
using Slots.Common.Utils;
using System.Linq;
using ProfilingTools;
using TelmeRia.Shared.Slot.CustomPayTableInfo;
using TelmeRia.Slot.Actions.Lines.SpinAnimations;
using TelmeRia.Slot.Actions.Lines.SpinAnimations.Respins;
using TelmeRia.Slot.Components.Jackpot.Base;
using TelmeRia.Slot.Components.Jackpot.Behaviors;
using TelmeRia.Slot.Components.Jackpot.ProgressiveJackpot;
using TelmeRia.Slot.Components.Multipliers;
using TelmeRia.Slot.EnvironmentComponents.Icons.DrawOrder;
using TelmeRia.Slot.EnvironmentComponents.Pam;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Footer.Animation;
using TelmeRia.Slot.Main;
using TelmeRia.Slot.Slot.Slot77.Machine.Commands.Footer;
using TelmeRia.Slot.Slot.Slot78;
using TelmeRia.Slot.SlotCommon.AnticipationIntensity;
using TelmeRia.Slot.SlotCommon.GameStateMachine.Pam;
using TelmeRia.Slot.SlotCommon.GameStateMachine.Pam.BaseGame;
using TelmeRia.Slot.Slot.Slot77.Lines;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot77BuilderModule : CommonGameStateMachineBuilderModule
    {
        #region Overrides of Module

        /// <inheritdoc />
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

           builder.RegisterType<StaticLinesBetManager>().AsSelf().As<GameFeatureManager>().InstancePerLifetimeScope();
           builder.Register(c => new ScaleComponent(c.Resolve<DeviceScreen>(), new Vector2D(-43, 5), new Vector2D(1.085f, 1.085f))).InstancePerLifetimeScope();
           builder.RegisterType<JekyllsJackpotGraphicsSlotParams>().AsSelf().As<IGraphicsSlotParams>().InstancePerLifetimeScope();

            builder.Register(c =>
                    new BrakingOffsetReelEngineComponent(
                        c.Resolve<JekyllsJackpotGraphicsSlotParams>()
                            .StackedIcons.Max(x => x.Length)))
                .As<ReelEngineComponentBase>()
                .InstancePerLifetimeScope();
            builder.RegisterType<FooterWithGameStateMachine<FooterWithoutLines>>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<GameConfigIconEnumeratorComponent>().As<IconEnumeratorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
            builder.RegisterType<JekyllsJackpotActionPlanBuilderComponent>().As<BaseActionPlanBuilderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<JekyllsJackpotFastCashComponent>().InstancePerLifetimeScope();
            builder.RegisterType<WelcomeSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<JekyllsJackpotIconsDrawOrderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<JekyllsJackpotIconModelComponent>().InstancePerLifetimeScope();
        }

        #endregion
    }
}
