using Autofac;
using Autofac.Core;
using ZALVETIA.Common.Extensions;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.BootstrapperModules.FreeSpinEndOverlap.Impl;
using TelmeRia.Shared.Lines.Structure.RespinsSlot;
using TelmeRia.Shared.Plugins.ExtraWin;
using TelmeRia.Shared.Plugins.ExtraWin.Transfers;
using TelmeRia.Shared.Plugins.ExtraWin.Widget;
using TelmeRia.Shared.Popups.ExtraWin.Modules;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.Footer.TotalWin;
using TelmeRia.Shared.Slot.Icons;
using TelmeRia.Shared.Slot.IconsOverlayParticles;
using TelmeRia.Shared.Slot.Jackpot.NetworkJackpot;
using TelmeRia.Shared.Slot.JackpotMultiplier;
using TelmeRia.Shared.Slot.Lines;
using TelmeRia.Shared.Slot.Multiplier;
using TelmeRia.Shared.Slot.Multiplier.GameStates.Times;
using TelmeRia.Shared.Slot.ReSpin;
using TelmeRia.Shared.Slot.ReSpins.Multiplier;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.RespinsSlot.CustomReSpin.Components;
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;
using TelmeRia.Shared.Slot.RespinsSlot.FreeSpinEndOverlap;
using TelmeRia.Shared.Slot.RespinsSlot.IconsOverlayParticles;
using TelmeRia.Shared.Slot.RespinsSlot.ReSpins;
using TelmeRia.Shared.Slot.RespinsSlot.ReSpins.ExtraSymbol;
using TelmeRia.Shared.Slot.RespinsSlot.Reveal.Preserved;
using TelmeRia.Shared.Slot.RespinsSlot.Reveal.Preserved.Base;
using TelmeRia.Shared.Slot.RespinsSlot.Reveal.Preserved.Base.PlusLines;
using TelmeRia.Shared.Slot.RespinsSlot.Reveal.Preserved.Base.PlusNewReveal;
using TelmeRia.Shared.Slot.RespinsSlot.Reveal.Preserved.Base.Strategies;
using TelmeRia.Shared.Slot.RespinsSlot.Reveal.Preserved.ExtraWin;
using TelmeRia.Shared.Slot.RespinsSlot.Reveal.Preserved.ExtraWin.Strategies;
using TelmeRia.Shared.Slot.RespinsSlot.RevealPtrBox;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.StickyIcons;
using TelmeRia.Shared.Slot.StickyIcons.EnvironmentComponents;
using TelmeRia.Shared.Slot.StickyIcons.Replacers;
using TelmeRia.Shared.Slot.StickyIcons.Replacers.Chains;
using TelmeRia.Shared.Slot.StickyIcons.Replacers.Chains.AwardedSticky;
using TelmeRia.Shared.Slot.StickyIcons.Replacers.Chains.ReSpinSticky;
using TelmeRia.Shared.Slot.StickyIcons.Strategies;
using TelmeRia.Shared.Slot.StickyIcons.Strategies.Pam;
using TelmeRia.Shared.Slot.StickyIcons.Strategies.Pam.ReSpins;
using TelmeRia.Shared.Slot.StickyIcons.Strategies.ReSpins;
using TelmeRia.Shared.Slot.StickyIcons.Translations;
using TelmeRia.Shared.Slot.StickyIcons.Translations.Defs;
using TelmeRia.Shared.Slot.SlotEventReceivers;
using TelmeRia.Shared.Slot.Wild;
using TelmeRia.Shared.Slot.Wild.Multiplied;
using TelmeRia.Shared.Slot.Wild.Tween;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Shared.Worker;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.AnticipatorsActivator;
using TelmeRia.Slot.Components.Jackpot;
using TelmeRia.Slot.Components.StartSlot;
using TelmeRia.Slot.Components.Wild;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot74;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Popups.StartSlot.StructurePopupWithShowComponent;
using System.Collections.Generic;
using ReelsEngine;
using XLog.Log4Net;
using Slots.Common;
using Slots.Common.Utils;
using Monosyne;
using TelmeRia.Shared.Slot.ReSpin.EnvironmentComponents;
using TelmeRia.Shared.Slot.SlotCommon.ConfigReel;
using TelmeRia.Slot.Components.Wild.Expandable;
using TelmeRia.Slot.EnvironmentComponents.Pam;
using TelmeRia.Slot.Slot.Slot74.CanMergeSystem;
using TelmeRia.Slot.Slot.Slot74.ReSpins;
using TelmeRia.Slot.Slot.Slot74.ReSpins.ExtraSymbol;
using TelmeRia.Slot.SlotCommon.GameStateMachine.Pam.BaseGame;
using TelmeRia.Shared.BootstrapperModules.Popups.Structure.ReSpins.ActualVision;
using TelmeRia.Shared.Plugins.ExtraWin.Sounds;
using TelmeRia.Shared.Plugins.ExtraWin.StateMachine;
using TelmeRia.Shared.Plugins.Sequential;
using TelmeRia.Shared.Plugins.Sequential.Implementation;
using TelmeRia.Shared.Plugins.Sequential.PartSpawner.Implementation;
using TelmeRia.Shared.Plugins.Sequential.SourceCreator.PathAnimationCreator.Implementation;
using TelmeRia.Shared.Plugins.Sequential.SourceCreator.TransitionCreator.Implementation;
using TelmeRia.Shared.Plugins.Sounds;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.ExtraWin;
using TelmeRia.Shared.Popups.ExtraWin.StateMachine;
using TelmeRia.Shared.Popups.ReSpins;
using TelmeRia.Shared.Popups.ReSpins.Modules.Infra;
using TelmeRia.Shared.Popups.ReSpins.Modules.Structure.SplitedPopups;
using TelmeRia.Shared.Popups.ReSpins.StateMachine;
using TelmeRia.Shared.Slot.AnticipationIntensity;
using TelmeRia.Shared.Slot.AttractModeUtils;
using TelmeRia.Shared.Slot.JackpotMultiplier.StateMachine;
using TelmeRia.Shared.Slot.Multiplier.GameStates.Infra;
using TelmeRia.Shared.Slot.Multiplier.MultiplierAnimations;
using TelmeRia.Shared.Slot.Multiplier.PushBehavior;
using TelmeRia.Shared.Slot.ReSpins.EnvironmentComponents;
using TelmeRia.Shared.Slot.ReSpins.GameStateMachineComponents;
using TelmeRia.Shared.Slot.ReSpins.Multiplier.Context;
using TelmeRia.Shared.Slot.ReSpins.RespinIntro;
using TelmeRia.Shared.Slot.ReSpins.Sounds;
using TelmeRia.Shared.Slot.RespinsSlot.AnticipationIntensity.Utils;
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin.GameStates;
using TelmeRia.Shared.Slot.RespinsSlot.FreeSpinEndOverlap.EnvironmentComponents;
using TelmeRia.Shared.Slot.RespinsSlot.FreeSpinEndOverlap.ExtraWin;
using TelmeRia.Shared.Slot.RespinsSlot.FreeSpinEndOverlap.ExtraWin.Components;
using TelmeRia.Shared.Slot.RespinsSlot.FreeSpinEndOverlap.ExtraWin.GameStates;
using TelmeRia.Shared.Slot.RespinsSlot.FreeSpinEndOverlap.FlyingElement;
using TelmeRia.Shared.Slot.RespinsSlot.FreeSpinEndOverlap.v2;
using TelmeRia.Shared.Slot.RespinsSlot.Handlers;
using TelmeRia.Shared.Slot.RespinsSlot.IconsOverlayParticles.Utils;
using TelmeRia.Shared.Slot.RespinsSlot.Reveal;
using TelmeRia.Shared.Slot.RespinsSlot.Reveal.ReelSpin;
using TelmeRia.Shared.Slot.RespinsSlot.Reveal.ReelSpin.AnimationFlyThisAway;
using TelmeRia.Shared.Slot.RespinsSlot.Reveal.ReelSpin.FlyingWildIcon;
using TelmeRia.Shared.Slot.RespinsSlot.StickyIcons.FlyingElements;
using TelmeRia.Shared.Slot.RespinsSlot.StickyIcons.TranslationComponent;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Plugins.Sequential.SourceCreator.PathAnimationCreator;
using TelmeRia.Shared.Slot.BaseGameSpecialTexts;
using TelmeRia.Shared.Slot.BaseGameSpecialTexts.Geometric;
using TelmeRia.Shared.Slot.BenefitPopups;
using TelmeRia.Shared.Slot.BenefitPopups.StateMachine;
using TelmeRia.Shared.Slot.EnvironmentComponents.ActionPlanBuilder;
using TelmeRia.Shared.Slot.ReSpin.Reveal;
using TelmeRia.Shared.Slot.StickyIcons.StickyIconAnimation;
using TelmeRia.Shared.Slot.StickyIconForWin;
using TelmeRia.Shared.Slot.StickyIconForWin.LifeTime;
using TelmeRia.Shared.Slot.SlotCommon.Footer;
using TelmeRia.Shared.Slot.SlotCommon.Footer.FooterElementsControllers;
using TelmeRia.Slot.Actions.ExpandableWilds;
using TelmeRia.Slot.Actions.FreeSpinEndOverlap.ComponentsV2;
using TelmeRia.Slot.BigResults;
using TelmeRia.Slot.Components.Neutralization;
using TelmeRia.Slot.Components.Wild.Components;
using TelmeRia.Slot.Components.Wild.ExpandList;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Footer.State;
using TelmeRia.Slot.Main;
using TelmeRia.Slot.Slot.Slot74.Animation;
using TelmeRia.Slot.Slot.Slot74.Animation.Background;
using TelmeRia.Slot.Slot.Slot74.Animation.Wild;
using TelmeRia.Slot.Slot.Slot74.Clouds;
using TelmeRia.Slot.Slot.Slot74.DevicePatches;
using TelmeRia.Slot.Slot.Slot74.DrawPriority.Icons;
using TelmeRia.Slot.Slot.Slot74.EnvirementComponent;
using TelmeRia.Slot.Slot.Slot74.Footer;
using TelmeRia.Slot.Slot.Slot74.FreeGamesRemainingComponent;
using TelmeRia.Slot.Slot.Slot74.NoLineTabInformation;
using TelmeRia.Slot.Slot.Slot74.ReSpins.DefaultReSpinTemplates.DefaultAnticipationIntensityAnimations;
using TelmeRia.Slot.Slot.Slot74.ReSpins.GameStates;
using TelmeRia.Slot.Slot.Slot74.ReSpins.MachineComponents;
using TelmeRia.Slot.Slot.Slot74.ReSpins.TotalWin;
using TelmeRia.Slot.Slot.Slot74.ReSpins.TurnedOnSticky;
using TelmeRia.Slot.Slot.Slot74.Sounds;
using TelmeRia.Slot.Slot.Slot74.Sounds.ReSpins;
using TelmeRia.Slot.Slot.Slot74.StartPopup;
using TelmeRia.Slot.Slot.Slot74.Wild;
using TelmeRia.Slot.VIP;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Icons;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Actions.Lines.SpinAnimations.BaseGame;
using TelmeRia.Slot.Actions.Lines.SpinAnimations.Respins;
using TelmeRia.Slot.CommunicationData;
using TelmeRia.Slot.Components.ExtraWin.BlowAndRemoveBigIcon;
using TelmeRia.Slot.Components.InfinityIconWilds;
using TelmeRia.Slot.Footer.FreeSpins.Components;
using TelmeRia.Slot.Footer.Animation;
using TelmeRia.Slot.Slot.Slot74.DrawPriority.Icons.Decorate;
using TelmeRia.Slot.Slot.Slot74.Footer.EventSenderExtendors.Respins;
using TelmeRia.Slot.Slot.Slot74.Footer.SpecialSpinButton;
using TelmeRia.Slot.StateResultBindings.Respins.Free;
using TelmeRia.Slot.Tutorials.AnticipationTutorial;
using TelmeRia.Shared.Slot.AnticipationIntensity.StateMachine;
using TelmeRia.Shared.Slot.BenefitPopups.StateMachine.Components;
using TelmeRia.Shared.Slot.Multiplier.MultiplierAnimations.GameStates;
using TelmeRia.Shared.Slot.RespinsSlot.FreeSpinEndOverlap.Functionality;
using TelmeRia.Shared.Slot.ReSpins.Multiplier.Components;
using TelmeRia.Shared.Slot.StickyIconForWin.Configs;
using TelmeRia.Shared.Slot.StickyIconForWin.Handlers;
using TelmeRia.Shared.Slot.StickyIconForWin.Interfaces;
using TelmeRia.Shared.Slot.StickyIconForWin.NetworkService;
using TelmeRia.Slot.Slot.Main.States;
using TelmeRia.Shared.Slot.Footer.Component;
using TelmeRia.Slot.Slot.Slot74.ReSpins.Slot74StickyMultiplier;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot74BuilderModule : DynamicGameStateMachineBuilderModule
    {
        #region Overrides of Module

        /// <inheritdoc />
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.Register(c => new ScaleComponent(c.Resolve<DeviceScreen>(), new Vector2D(-39, 0), new Vector2D(1.1f, 1.1f))).InstancePerLifetimeScope();

            builder.RegisterModule<StartSlotPopupModule>();
            builder.RegisterModule<CustomExtraWinModule>();
			builder.RegisterModule<ReSpinPopupsCommonModule>();
            builder.RegisterModule<SplitedPopupsReSpinsStartPopupModule>();
            builder.RegisterType<Slot74ReSpinsStartPopupWorker>().Named<IWorker>("BeginRespins").InstancePerLifetimeScope();
			builder.RegisterType<WorkerStateMachineController>().WithParameter(new ResolvedParameter((p, c) => p.ParameterType == typeof(IWorker), (p, c) => c.ResolveNamed<IWorker>("BeginRespins"))).WithParameter(TypedParameter.From("BeginRespins")).As<IStateMachineStateController>().InstancePerLifetimeScope();
			builder.RegisterType<Slot74BeginReSpinsPushBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();

            builder.RegisterType<ReSpinGameStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<RespinFreeSpinEndOverlapBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinExtraWinStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<RespinsGenericGameStateMachineAdapter<SpinResponse>>().As<IGameStateMachine<SpinResponse>>().InstancePerLifetimeScope();

            builder.RegisterType<StaticLinesBetManager>().AsSelf().As<GameFeatureManager>().InstancePerLifetimeScope();
            builder.Register(c => new LongIconsSlotParams
                {
                    FooterType = FooterType.Lines,
                    LineCount = 4,
                    OffSet = 4,
                    WildEnumerator = new FullReelWildEnumerator(4),
                    ExpandedWilds = new List<int>() { 2 },
                    LongIcons = new List<IconDescr> { new IconDescr(12, 4)},
                    WildIcons = new List<IconDescr> { new IconDescr(2, 4) },
                })
                .AsSelf()
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot74ExpandableWildOperations>()
                .As<IExpandableWildOperations>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot74StartSlotPopupValidator>().As<IStartSlotPopupValidator>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot74ShowStartSlotPopupController>().As<ShowStartSlotPopupController>().InstancePerLifetimeScope();
            builder.RegisterType<FooterComponentWithReSpin>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<StartSlotAnimationV3Component>().WithParameter(TypedParameter.From("sound")).InstancePerLifetimeScope();
            builder.RegisterType<StickyIconComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot74PrincessComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot74LineAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot74FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot74ReSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AnticipatorsActivatorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot74StickyWildComponent>().WithParameter(
                TypedParameter.From(new List<int> { 2, 12 })).InstancePerLifetimeScope();
            builder.RegisterType<Slot74RegularSpinAnimationComponent>().As<RegularSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot74RespinFreeSpinAnimationComponent>().As<FreeSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.Register(c => 
                    new Slot74WildActivatorComponent(
                        5,
                        c.Resolve<LongIconsSlotParams>().WildIcons,
                        c.Resolve<Slot74StickyWildComponent>(),
                        c.Resolve<IDispatcher>(),
                        1,
                        new List<int> { 1, 2, 3}))
                .As<CommonWildActivatorComponent>()
                .InstancePerLifetimeScope();
        }

        #endregion
    }
}
