/*
 * Registers the slot 311 progressive feature: indicator lock and subscribe components, the
 * progress pipeline reused from slot 237, the progressive and minigame popups, and the scene nodes
 * and sound players they use. Nodes and sound players are registered by name and handed to
 * consumers through ResolvedParameter.ForNamed, so a name string links each consumer to one node.
 * Most services live once per lifetime scope. The popup controllers are instead created anew on
 * each resolve, and their disposal is left to the code that resolves them.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator.Listeners;
using TelmeRia.Slot.Slot.Slot237.Progress;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using TelmeRia.Slot.Slot.Slot290.Utils.Node;
using TelmeRia.Slot.Slot.Slot290.Utils.Sound;
using TelmeRia.Slot.Slot.Slot311.Progressive;
using TelmeRia.Slot.Slot.Slot311.Progressive.Components;
using TelmeRia.Slot.Slot.Slot311.Progressive.Indicator;
using TelmeRia.Slot.Slot.Slot311.Progressive.Minigame;
using TelmeRia.Slot.Slot.Slot311.Progressive.MinigameResult;
using TelmeRia.Slot.Slot.Slot311.Progressive.Progress;
using TelmeRia.Slot.Slot.Slot311.Progressive.StatePopup;

namespace TelmeRia.Slot.Slot.Slot311.Modules
{
    public class Slot311ProgressiveModule : Module
    {
        /// <summary>
        /// Name keys for the named ISlot290NodeSceneProvider registrations; each must match between
        /// its Named call and every ForNamed lookup.
        /// </summary>
        private static class SceneNodes
        {
            public const string ProgressiveIndicator = "ProgressiveIndicator";
            public const string FlyTarget = "FlyTarget";
        }

        /// <summary>
        /// These keys name both sound players and the scene nodes behind them. Autofac keys names
        /// per service type, so one string can name an ISlot290NodeSceneProvider and an
        /// ISlot290SoundPlayer without clashing.
        /// </summary>
        private static class Sounds
        {
            public const string WatermarkLanding = "WatermarkLanding";
            public const string WatermarkShow = "WatermarkShow";
        }

        protected override void Load(ContainerBuilder builder)
        {
            // These components are registered only as their own types, so consumers must ask for
            // the concrete class.
            builder.RegisterType<Slot311AfterBonusDataListenerComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot311ProgressivePopupComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<ProgressRestoreComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot311ProgressiveIndicatorLockScatterComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot311ProgressiveIndicatorLockFreeSpinRecoveryComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot311ProgressiveIndicatorUnlockEndFreeSpinsComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot311ProgressiveIndicatorUnsubscribeOnSpinComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot311ProgressiveIndicatorSubscribeIdleComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot311ProgressiveIndicatorSubscribeAfterAutoSpinsComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot311ProgressiveCalculatorWrapper>()
                .InstancePerLifetimeScope();

            // The TypedParameter fills every int constructor parameter of the provider with 4.
            builder.RegisterType<Slot311ProgressiveProvider>()
                .WithParameter(new TypedParameter(typeof(int), 4))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot311CoinReelsProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot237ProgressDataProvider>()
                .As<IProgressDataProvider<Slot237ProgressData>>()
                .InstancePerLifetimeScope();

            builder.RegisterType<ProgressController<Slot237ProgressData>>()
                .As<IProgressController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot237FlyProgressFactory>()
                .As<ISlot237FlyProgressFactory>()
                .InstancePerLifetimeScope();

            // The processor gets the WatermarkShow sound player, which is built on the scene node
            // named WatermarkShow with string "watermark_trail".
            builder.RegisterType<Slot311FlyProgressProcessor>()
                .As<ISlot237FlyProgressProcessor>()
                .WithParameter(ResolvedParameter.ForNamed<ISlot290SoundPlayer>(Sounds.WatermarkShow))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot311PuzzlePopupWithBonusProgress>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot311RegularStateUpdateProgress>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot311BonusStateUpdateProgress>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot311WinPuzzleStateUpdateProgress>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot311IndicatorAnimationProgress>()
                .InstancePerLifetimeScope();

            // The fly step receives the FlyTarget node ("fly_target") and the WatermarkLanding
            // sound player. Each is picked by name because several ISlot290NodeSceneProvider and
            // ISlot290SoundPlayer registrations exist.
            builder.RegisterType<Slot311FlyProgress>()
                .WithParameter(ResolvedParameter.ForNamed<ISlot290NodeSceneProvider>(SceneNodes.FlyTarget))
                .WithParameter(ResolvedParameter.ForNamed<ISlot290SoundPlayer>(Sounds.WatermarkLanding))
                .InstancePerLifetimeScope();

            // The pipeline is built by hand so the steps reach the sequence composite in exactly
            // this order, starting with the fly step and ending with the puzzle popup. The
            // sequence is the only child of the parallel composite. Each step is resolved from the
            // scope, so it is the same instance other consumers of that type receive.
            builder.Register(c => new CompositeParallelProgress<Slot237ProgressData>(
                    new CompositeSequenceProgress<Slot237ProgressData>(
                        c.Resolve<Slot311FlyProgress>(),
                        c.Resolve<Slot311RegularStateUpdateProgress>(),
                        c.Resolve<Slot311WinPuzzleStateUpdateProgress>(),
                        c.Resolve<Slot311BonusStateUpdateProgress>(),
                        c.Resolve<Slot311IndicatorAnimationProgress>(),
                        c.Resolve<Slot311PuzzlePopupWithBonusProgress>()
                    )
                ))
                .As<IProgress<Slot237ProgressData>>()
                .InstancePerLifetimeScope();

            // Popup controllers set no scope lifetime, so each resolve returns a new instance, and
            // ExternallyOwned keeps the container from disposing them.
            builder.RegisterType<Slot311ProgressivePopupController>().ExternallyOwned();
            builder.RegisterType<Slot311ProgressivePopupWithBonusController>().ExternallyOwned();
            builder.RegisterType<Slot311ProgressivePopupWithUpdateController>().ExternallyOwned();

            builder.RegisterType<Slot311MinigamePopupController>().ExternallyOwned();
            builder.RegisterType<Slot311MinigamePopupResultController>().ExternallyOwned();

            builder.RegisterType<Slot311ProgressiveStatePopupDataProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot311ProgressivePopupLauncher>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot311MinigameRequestor>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot311MinigameSelectionHandler>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot311ProgressiveIndicatorCounter>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot311ProgressiveIndicatorButton>()
                .InstancePerLifetimeScope();

            // The indicator is bound to the ProgressiveIndicator node, the one built with the
            // string "indicator".
            builder.RegisterType<Slot311ProgressiveIndicator>()
                .WithParameter(ResolvedParameter.ForNamed<ISlot290NodeSceneProvider>(SceneNodes.ProgressiveIndicator))
                .InstancePerLifetimeScope();

            // These node registrations differ only in their string argument and name. Named
            // registrations are not exposed as the default service, so asking for
            // ISlot290NodeSceneProvider without a name gets none of them.
            builder.RegisterType<Slot290NodeSceneProvider>()
                .InstancePerLifetimeScope()
                .WithParameter(new TypedParameter(typeof(string), "indicator"))
                .Named<ISlot290NodeSceneProvider>(SceneNodes.ProgressiveIndicator);

            builder.RegisterType<Slot290NodeSceneProvider>()
                .InstancePerLifetimeScope()
                .WithParameter(new TypedParameter(typeof(string), "fly_target"))
                .Named<ISlot290NodeSceneProvider>(SceneNodes.FlyTarget);

            builder.RegisterType<Slot290NodeSceneProvider>()
                .InstancePerLifetimeScope()
                .WithParameter(new TypedParameter(typeof(string), "watermark_landing"))
                .Named<ISlot290NodeSceneProvider>(Sounds.WatermarkLanding);

            // The player's node parameter is looked up by name when the player is resolved, so the
            // order of these named registrations does not matter.
            builder.RegisterType<Slot290SoundPlayer>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<ISlot290NodeSceneProvider>(Sounds.WatermarkLanding))
                .Named<ISlot290SoundPlayer>(Sounds.WatermarkLanding);

            builder.RegisterType<Slot290NodeSceneProvider>()
                .InstancePerLifetimeScope()
                .WithParameter(new TypedParameter(typeof(string), "watermark_trail"))
                .Named<ISlot290NodeSceneProvider>(Sounds.WatermarkShow);

            builder.RegisterType<Slot290SoundPlayer>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<ISlot290NodeSceneProvider>(Sounds.WatermarkShow))
                .Named<ISlot290SoundPlayer>(Sounds.WatermarkShow);
        }
    }
}
