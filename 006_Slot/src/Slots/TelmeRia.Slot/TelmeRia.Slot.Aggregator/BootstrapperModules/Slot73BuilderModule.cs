using Autofac;
using Autofac.Core;
using ReelsEngine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.Footer.Worker;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Components.BigIcon;
using TelmeRia.Slot.Components.BigIcon.Calculator;
using TelmeRia.Slot.Components.BigIcon.Controller;
using TelmeRia.Slot.Components.BigIcon.StateMachine;
using TelmeRia.Slot.Components.BigIcon.Processor;
using TelmeRia.Slot.Slot.Slot73.BigIcon;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.ConfigReel;
using TelmeRia.Slot.SlotCommon.Jeckpot;
using Monosyne;
using Slots.Common;
using Slots.Common.Utils;
using XLog.Log4Net;
using Autofac.Features.AttributeFilters;
using TelmeRia.Core.BaseGame.GeneratedElement;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine.Behavior;
using TelmeRia.Core.Icons;
using TelmeRia.Shared.Engine;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Popups.ExtraWin;
using TelmeRia.Shared.Popups.ExtraWin.StateMachine;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot.AnticipationIntensity;
using TelmeRia.Shared.Slot.BenefitPopups;
using TelmeRia.Shared.Slot.ConfigReel;
using TelmeRia.Slot.Components.ExtraWin.BlowAndRemoveBigIcon;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Slot.EnvironmentComponents;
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
using TelmeRia.Shared.Slot.SlotCommon.ConfigReel;
using TelmeRia.Shared.Slot.StickyIcons;
using TelmeRia.Shared.Slot.StickyIcons.EnvironmentComponents;
using TelmeRia.Shared.Slot.SlotCommon.Footer;
using TelmeRia.Shared.Slot.SmallIcons;
using TelmeRia.Shared.Slot.SmallIcons.Model;
using TelmeRia.Shared.Slot.SlotCommon.Header;
using TelmeRia.Shared.Slot.SlotCommon.HyperBonus;
using TelmeRia.Shared.Slot.SlotEventReceivers;
using TelmeRia.Shared.Slot.Sounds;
using TelmeRia.Shared.Slot.Wild.Tween;
using TelmeRia.Shared.Slot.Wild;
using TelmeRia.Shared.Plugins.ExtraWin;
using TelmeRia.Shared.Plugins.ExtraWin.Transfers;
using TelmeRia.Slot.Actions.ExpandableWilds;
using TelmeRia.Slot.Actions.Lines.SpinAnimations.BaseGame;
using TelmeRia.Slot.Actions.Lines.SpinAnimations.Respins;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.Jackpot;
using TelmeRia.Slot.Components.StartSlot;
using TelmeRia.Slot.Components.Wild;
using TelmeRia.Slot.Components.Wild.ExpandList;
using TelmeRia.Slot.CommunicationData;
using TelmeRia.Slot.EnvironmentComponents.Pam;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Footer.State;
using TelmeRia.Slot.Main;
using TelmeRia.Slot.SlotCommon.GameStateMachine.Pam;
using TelmeRia.Slot.SlotCommon.GameStateMachine.PushBehavior.ExtraWin;
using TelmeRia.Slot.Slot.Slot74.Animation;
using TelmeRia.Slot.Slot.Slot74.Animation.Background;
using TelmeRia.Slot.Slot.Slot74.Animation.Wild;
using TelmeRia.Slot.Slot.Slot74.CanMergeSystem;
using TelmeRia.Slot.Slot.Slot74.Clouds;
using TelmeRia.Slot.Slot.Slot74.DevicePatches;
using TelmeRia.Slot.Slot.Slot74.DrawPriority.Icons;
using TelmeRia.Slot.Slot.Slot74.EnvirementComponent;
using TelmeRia.Slot.Slot.Slot74.FreeGamesRemainingComponent;
using TelmeRia.Slot.Slot.Slot74.Footer;
using TelmeRia.Slot.Slot.Slot74.ReSpins;
using TelmeRia.Slot.Slot.Slot74.ReSpins.ExtraSymbol;
using TelmeRia.Slot.Slot.Slot74.ReSpins.Factories;
using TelmeRia.Slot.Slot.Slot74.ReSpins.MachineComponents;
using TelmeRia.Slot.Slot.Slot74.Sounds;
using TelmeRia.Slot.Slot.Slot74.StartPopup;
using TelmeRia.Slot.Slot.Slot74.Wild;
using TelmeRia.Slot.SlotCommon.GameStateMachine.Pam.BaseGame;
using TelmeRia.Slot.SlotCommon.GameStateMachine.Pam.ExtraWin;
using TelmeRia.Shared.Plugins.ExtraWin.Widget;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.SlotCommon.Footer.FooterElementsControllers;
using TelmeRia.Slot.Footer.Animation;
using TelmeRia.Slot.Tutorials;
using TelmeRia.Slot.Tutorials.AnticipationTutorial;
using TelmeRia.Shared.Worker;
using TelmeRia.Shared.Components.Background;
using TelmeRia.Shared.Slot.BaseGameSpecialTexts;
using TelmeRia.Slot.Components.SmallIcons.Model;
using TelmeRia.Shared.Slot.BaseGameSpecialTexts.Geometric;
using TelmeRia.Slot.Components.Jackpot.ProgressiveJackpot;
using TelmeRia.Slot.Slot.Slot74.ReSpins.TurnedOnSticky;
using TelmeRia.Slot.Slot.Slot74.FooterSettingsButtons;
using TelmeRia.Slot.Slot.Slot74.NoLineTabInformation;
using TelmeRia.Slot.Slot.Slot74.ReSpins.GameStates;
using TelmeRia.Slot.Slot.Slot74.ReSpins.TotalWin;
using TelmeRia.Slot.Slot.Slot74.Sounds.ReSpins;
using TelmeRia.Slot.VIP;
using TelmeRia.Minigame.Components.Minigames;
using TelmeRia.Shared.Slot.Engine;
using TelmeRia.Slot.Components.Wild.ExpandList.Base;
using Facebook.Common.View;
using TelmeRia.Shared.Plugins.Sounds;
using TelmeRia.Shared.Plugins.ExtraWin.Sounds;
using TelmeRia.Shared.Slot.ReSpin.EnvironmentComponents;
using TelmeRia.Shared.Slot.StickyIconForWin;
using TelmeRia.Shared.Plugins.Sequential;
using TelmeRia.Shared.Plugins.Sequential.SourceCreator.TransitionCreator.Implementation;
using TelmeRia.Shared.Plugins.Sequential.SourceCreator.PathAnimationCreator.Implementation;
using TelmeRia.Shared.Plugins.Sequential.PartSpawner.Implementation;
using TelmeRia.Shared.Plugins.Sequential.Implementation;
using TelmeRia.Shared.Slot.BenefitPopups.StateMachine;
using TelmeRia.Shared.Slot.Wild.Multiplied.ValutBased;
using TelmeRia.Slot.Components.Wild.Expandable;
using TelmeRia.Shared.Slot.EnvironmentComponents.ActionPlanBuilder;
using TelmeRia.Slot.Slot.Slot73.BigIcon.PushPopup;
using TelmeRia.Slot.BigResults;
using TelmeRia.Slot.Actions.Lines.SpinAnimations;
using TelmeRia.Slot.Behavior.ReelSetConfigBehaviors;
using TelmeRia.Slot.Components.Wild.SpinAnimations;
using TelmeRia.Slot.Components.InfinityIconWilds;
using TelmeRia.Slot.Footer.FreeSpins.Components;
using TelmeRia.Slot.StateResultBindings.Respins.Free;
using TelmeRia.Slot.Slot.Slot74.Footer.SpecialSpinButton;
using TelmeRia.Shared.Slot.RespinsSlot.FreeSpinEndOverlap.v2;
using TelmeRia.Shared.Slot.RespinsSlot.FreeSpinEndOverlap.Functionality;
using TelmeRia.Shared.Slot.FreeSpinEndOverlapPopup;
using TelmeRia.Slot.Actions.FreeSpinEndOverlap.ComponentsV2;
using TelmeRia.Shared.Slot.Footer.Component;
using TelmeRia.Slot.Slot.Slot74.Footer.EventSenderExtendors.Respins;
using TelmeRia.Shared.Slot.ReSpin.Reveal;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot73BuilderModule : DynamicGameStateMachineBuilderModule
    {
        #region Overrides of Module

        /// <inheritdoc />
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<BigIconHolder>().WithParameter(TypedParameter.From("stack_anim_pos")).InstancePerLifetimeScope();
            builder.RegisterType<BigIconParallelProcessor>().As<IBigIconProcessor>().InstancePerLifetimeScope();

            //Big Icons
            builder.RegisterType<Slot73BigIconCalculator>().As<IBigIconCalculator>().InstancePerLifetimeScope();
            builder.RegisterType<Slot73BigIconController>().As<IBigIconController>().InstancePerLifetimeScope();
            builder.RegisterType<BigIconStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<BigIconWorker>().InstancePerLifetimeScope();

            builder.RegisterType<FooterToBusySpinWorker>().InstancePerLifetimeScope();
            builder.Register(c => new CompositeSequenceWorker(new IWorker[]
                {
                    c.Resolve<FooterToBusySpinWorker>(),
                    c.Resolve<BigIconWorker>()
                })).Named<IWorker>("BigIcons").InstancePerLifetimeScope();
            builder.RegisterType<WorkerStateMachineController>().WithParameter(new ResolvedParameter((p, c) => p.ParameterType == typeof(IWorker), (p, c) => c.ResolveNamed<IWorker>("BigIcons"))).WithParameter(TypedParameter.From("BigIcons")).As<IStateMachineStateController>().InstancePerLifetimeScope();

            builder.RegisterType<AnticipatorsActivatorComponent>().InstancePerLifetimeScope();

            builder.RegisterType<DefaultGraphicsSlotParams>().As<IGraphicsSlotParams>().InstancePerLifetimeScope();

            builder.Register(c => new ScaleComponent(c.Resolve<DeviceScreen>(), new Vector2D(-39, 0), new Vector2D(1.1f, 1.1f))).InstancePerLifetimeScope();
            builder.Register(c => new StartSlotAnimationComponent(
                c.Resolve<ITouchAreaProvider>(),
                c.Resolve<IEventAggregator>(),
                c.Resolve<IDispatcher>(),
                "sound")).InstancePerLifetimeScope();

            builder.RegisterType<BetManager>().AsSelf().As<GameFeatureManager>().InstancePerLifetimeScope();
		}

        #endregion
    }
}
