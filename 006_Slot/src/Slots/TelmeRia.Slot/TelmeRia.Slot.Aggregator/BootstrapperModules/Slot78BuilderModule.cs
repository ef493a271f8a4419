using Autofac;
using ZALVETIA.Common.Extensions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.ConfigReel;
using TelmeRia.Slot.Slot.Slot78;
using System.Collections.Generic;
using ReelsEngine;
using XLog.Log4Net;
using Slots.Common;
using Monosyne;
using TelmeRia.Shared.BootstrapperModules.Popups;
using TelmeRia.Shared.BootstrapperModules.Popups.Structure;
using TelmeRia.Shared.BootstrapperModules.Popups.Structure.ReSpins;
using TelmeRia.Shared.BootstrapperModules.Popups.Structure.ReSpins.ActualVision;
using TelmeRia.Shared.Footer.Component;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Plugins.ExtraWin;
using TelmeRia.Shared.Plugins.ExtraWin.Sounds;
using TelmeRia.Shared.Plugins.ExtraWin.Transfers;
using TelmeRia.Shared.Plugins.ExtraWin.Widget;
using TelmeRia.Shared.Plugins.ExtraWin.Widget.Text;
using TelmeRia.Shared.Plugins.Sequential;
using TelmeRia.Shared.Plugins.Sequential.Implementation;
using TelmeRia.Shared.Plugins.Sequential.PartSpawner.Implementation;
using TelmeRia.Shared.Plugins.Sequential.SourceCreator.PathAnimationCreator;
using TelmeRia.Shared.Plugins.Sequential.SourceCreator.PathAnimationCreator.Implementation;
using TelmeRia.Shared.Plugins.Sequential.SourceCreator.TransitionCreator.Implementation;
using TelmeRia.Shared.Plugins.Sequential.SourceCreator.TransitionCreator.Transitions;
using TelmeRia.Shared.Plugins.Sounds;
using TelmeRia.Shared.Plugins.Sounds.StructureSource;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.ExtraWin;
using TelmeRia.Shared.Popups.ExtraWin.Components;
using TelmeRia.Shared.Popups.ExtraWin.StateMachine;
using TelmeRia.Shared.Popups.ReSpins;
using TelmeRia.Shared.Popups.ReSpins.Modules.Infra;
using TelmeRia.Shared.Popups.ReSpins.Modules.Structure.SplitedPopups;
using TelmeRia.Shared.Popups.ReSpins.StateMachine;
using TelmeRia.Shared.Slot.AnticipationIntensity;
using TelmeRia.Shared.Slot.AnticipationIntensity.StateMachine;
using TelmeRia.Shared.Slot.AttractModeUtils;
using TelmeRia.Shared.Slot.BaseGameSpecialTexts;
using TelmeRia.Shared.Slot.BaseGameSpecialTexts.Geometric;
using TelmeRia.Shared.Slot.BenefitPopups.StateMachine;
using TelmeRia.Shared.Slot.BenefitPopups.StateMachine.Components;
using TelmeRia.Shared.Slot.EnvironmentComponents.ActionPlanBuilder;
using TelmeRia.Shared.Slot.Footer.Component;
using TelmeRia.Shared.Slot.FreeSpinEndOverlapPopup;
using TelmeRia.Shared.Slot.Icons;
using TelmeRia.Shared.Slot.JackpotMultiplier.StateMachine;
using TelmeRia.Shared.Slot.Multiplier.GameStates.Infra;
using TelmeRia.Shared.Slot.Multiplier.MultiplierAnimations;
using TelmeRia.Shared.Slot.Multiplier.MultiplierAnimations.GameStates;
using TelmeRia.Shared.Slot.Multiplier.PushBehavior;
using TelmeRia.Shared.Slot.ReSpin;
using TelmeRia.Shared.Slot.ReSpin.EnvironmentComponents;
using TelmeRia.Shared.Slot.ReSpin.Reveal;
using TelmeRia.Shared.Slot.ReSpins.EnvironmentComponents;
using TelmeRia.Shared.Slot.ReSpins.GameStateMachineComponents;
using TelmeRia.Shared.Slot.ReSpins.Multiplier.Components;
using TelmeRia.Shared.Slot.ReSpins.Multiplier.Context;
using TelmeRia.Shared.Slot.ReSpins.RespinIntro;
using TelmeRia.Shared.Slot.ReSpins.Sounds;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.RespinsSlot.AnticipationIntensity.Utils;
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin.GameStates;
using TelmeRia.Shared.Slot.RespinsSlot.FreeSpinEndOverlap.EnvironmentComponents;
using TelmeRia.Shared.Slot.RespinsSlot.FreeSpinEndOverlap.ExtraWin;
using TelmeRia.Shared.Slot.RespinsSlot.FreeSpinEndOverlap.ExtraWin.Components;
using TelmeRia.Shared.Slot.RespinsSlot.FreeSpinEndOverlap.ExtraWin.GameStates;
using TelmeRia.Shared.Slot.RespinsSlot.FreeSpinEndOverlap.FlyingElement;
using TelmeRia.Shared.Slot.RespinsSlot.FreeSpinEndOverlap.Functionality;
using TelmeRia.Shared.Slot.RespinsSlot.FreeSpinEndOverlap.v2;
using TelmeRia.Shared.Slot.RespinsSlot.Handlers;
using TelmeRia.Shared.Slot.RespinsSlot.IconsOverlayParticles.Utils;
using TelmeRia.Shared.Slot.RespinsSlot.Reveal;
using TelmeRia.Shared.Slot.RespinsSlot.Reveal.Preserved;
using TelmeRia.Shared.Slot.RespinsSlot.Reveal.ReelSpin;
using TelmeRia.Shared.Slot.RespinsSlot.Reveal.ReelSpin.AnimationFlyThisAway;
using TelmeRia.Shared.Slot.RespinsSlot.Reveal.ReelSpin.FlyingWildIcon;
using TelmeRia.Shared.Slot.RespinsSlot.StickyIcons.FlyingElements;
using TelmeRia.Shared.Slot.RespinsSlot.StickyIcons.TranslationComponent;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.StickyIconForWin;
using TelmeRia.Shared.Slot.StickyIconForWin.Configs;
using TelmeRia.Shared.Slot.StickyIconForWin.Handlers;
using TelmeRia.Shared.Slot.StickyIconForWin.Handlers.AttractMode;
using TelmeRia.Shared.Slot.StickyIconForWin.Interfaces;
using TelmeRia.Shared.Slot.StickyIconForWin.LifeTime;
using TelmeRia.Shared.Slot.StickyIconForWin.NetworkService;
using TelmeRia.Shared.Slot.StickyIconForWin.NetworkService.Strategies;
using TelmeRia.Shared.Slot.StickyIconForWin.Utils;
using TelmeRia.Shared.Slot.Wild.Tween;
using TelmeRia.Slot.Actions.FreeSpinEndOverlap;
using TelmeRia.Slot.Actions.FreeSpinEndOverlap.ComponentsV2;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.BigResults;
using TelmeRia.Slot.Behavior.ReelSetConfigBehaviors;
using TelmeRia.Slot.Components.BaseGameWin.ConfigReel;
using TelmeRia.Slot.Components.Neutralization;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot74.Animation;
using TelmeRia.Slot.Slot.Slot74.CanMergeSystem;
using TelmeRia.Slot.Slot.Slot74.Clouds;
using TelmeRia.Slot.Slot.Slot74.DevicePatches;
using TelmeRia.Slot.Slot.Slot74.FreeGamesRemainingComponent;
using TelmeRia.Slot.Slot.Slot74.NoLineTabInformation;
using TelmeRia.Slot.Slot.Slot74.ReSpins.BuiltInGroups;
using TelmeRia.Slot.Slot.Slot74.ReSpins.GameStates;
using TelmeRia.Slot.Slot.Slot74.ReSpins.MachineComponents;
using TelmeRia.Slot.Slot.Slot74.ReSpins.Multiplier;
using TelmeRia.Slot.Slot.Slot74.ReSpins.Multiplier2X2;
using TelmeRia.Slot.Slot.Slot74.ReSpins.Multiplier2X2.GameState;
using TelmeRia.Slot.Slot.Slot74.ReSpins.TotalWin;
using TelmeRia.Slot.Slot.Slot74.ReSpins.TurnedOnSticky;
using TelmeRia.Slot.Slot.Slot74.ReSpins.TwelveX;
using TelmeRia.Slot.Slot.Slot74.ReSpins.TwelveX.Structure;
using TelmeRia.Slot.Slot.Slot74.Sounds;
using TelmeRia.Slot.Slot.Slot74.Sounds.ReSpins;
using TelmeRia.Slot.Slot.Slot74.StartPopup;
using TelmeRia.Slot.Slot.Slot78.Footer.Multiplier;
using TelmeRia.Slot.SlotCommon.GameStateMachine.Pam.BaseGame;
using TelmeRia.Slot.Components.Wild.SpinAnimations;
using TelmeRia.Slot.Slot.Slot78.Footer.ControllersState;
using TelmeRia.Slot.Slot.Slot78.Footer.Events.AwardingMultipliers;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot78BuilderModule : CommonGameStateMachineBuilderModule
    {
        #region Overrides of Module

        /// <inheritdoc />
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            builder.RegisterType<Slot78FooterWithMultiplierComponent>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.Register(c => new DefaultGraphicsSlotParams
            {
                LineCount = 4,
                WildEnumerator = new FullReelWildEnumerator(4),
            }).As<IGraphicsSlotParams>().InstancePerLifetimeScope();
            builder.Register(c =>
                    new CommonWildActivatorComponent(
                        5,
                        new []
                        {
                            new IconDescr(2, 1),
                            new IconDescr(3, 1),
                        },
                        c.Resolve<IDispatcher>()));
            builder.Register(c => new StartSlotAnimationComponent(
                c.Resolve<ITouchAreaProvider>(),
                c.Resolve<IEventAggregator>(),
                c.Resolve<IDispatcher>(),
                "sound")).InstancePerLifetimeScope();
            builder.RegisterType<BaseActionPlanBuilderComponent<ExpandingWildActionPlanBuilder>>().InstancePerLifetimeScope();
            builder.Register(c => new Slot78IconsDrawOrderComponent(new List<int>{5})).InstancePerLifetimeScope();
            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
        }

        #endregion
    }
}
