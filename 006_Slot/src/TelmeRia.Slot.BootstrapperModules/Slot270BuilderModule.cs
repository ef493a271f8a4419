/*
 * Registers slot 270's multi-engine services into each lifetime scope after the base multi-engine
 * registrations. The custom config is loaded for whichever slot id ICurrentSlotIdStorage holds.
 * Its watermark, fake reels and free spins mode parts are registered as services of their own, all
 * taken from that one per-scope config. The scatter icon indices of the registered slot params
 * drive the draw order, the landed icons and the landing animation. Watermarks, the swap icons
 * feature and the book are registered by three helpers at the end of Load.
 */
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Book;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Shared.Slot.Watermarks;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Scale;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Slot.Slot129;
using TelmeRia.Slot.Slot.Slot179;
using TelmeRia.Slot.Slot.Slot270;
using TelmeRia.Slot.Slot.Slot270.Book;
using TelmeRia.Slot.Slot.Slot270.Configs;
using TelmeRia.Slot.Slot.Slot270.Popups;
using TelmeRia.Slot.Slot.Slot270.ResponseValidator;
using TelmeRia.Slot.Slot.Slot270.StateMachine;
using TelmeRia.Slot.Slot.Slot270.StickyWatermarks;
using TelmeRia.Slot.Slot.Slot270.SwapIconsFeature;
using TelmeRia.Slot.Slot.Slot270.Transitions;
using TelmeRia.Slot.Slot.Slot270.Watermark;
using TelmeRia.Slot.Slot.Slot292;
using TelmeRia.Slot.Slot.Slot292.Watermark;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotMarket;
using Slots.Common.Utils;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// The components of 270, as Slot270Builder adds them. Where 270's own class is not here, 292's (its copy of 270)
    /// stands in: its watermark icon ids, its watermarks' fly action and its scatter landing animator.
    /// </summary>
    public class Slot270BuilderModule : MultiEngineComponentsBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<Slot270StateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();

            // The id comes from the current slot storage, not a constant, so any slot that runs on
            // this module loads its own Slot270Config without a subclass.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot270Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId)).InstancePerLifetimeScope();
            // Each of these resolves the same per-scope Slot270Config, so the parts always come
            // from the one loaded config; the last two are registered under their own types.
            builder.Register(c => c.Resolve<Slot270Config>().WatermarkIconsConfig).As<IWatermarkIconsConfig>().InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot270Config>().FakeReelsConfig).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot270Config>().FreeSpinsModeIdConfig).InstancePerLifetimeScope();
            // Slot params take no constructor arguments and are created through
            // PostConstructionFactory in a lambda rather than by type registration; the draw order
            // and landing registrations below read ScatterIcons from this instance.
            builder.Register(c => PostConstructionFactory.Create(() => new Slot270SlotParams())).As<IGraphicsSlotParams>().InstancePerLifetimeScope();

            builder.RegisterType<Slot270ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();
            // The plain requestor is registered first and the decorator wraps it: resolving
            // ISpinRequestor<SpinResponse> returns MultiEngineDecoratorSpinRequestor around
            // SpinRequestor. Without this line the decorator has nothing to wrap.
            builder.RegisterType<SpinRequestor>().As<ISpinRequestor<SpinResponse>>().InstancePerLifetimeScope();
            builder.RegisterDecorator<MultiEngineDecoratorSpinRequestor, ISpinRequestor<SpinResponse>>();

            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineDefaultReelEngineComponent>().InstancePerLifetimeScope();
            // Built in a lambda with true; as ReelEngineComponentBase it becomes the default over
            // any registration of that service made in base.Load.
            builder.Register(c => new MultiEngineReelEngineComponent(true)).As<ReelEngineComponentBase>().InstancePerLifetimeScope();
            // Scatter icon indices are copied into a list (ToConvertedList, then ToList) for the
            // draw order component; the two landing registrations below build the same ids again,
            // once as a list and once as an array.
            builder.Register(c => new UpperOrderedMultiEngineIconsDrawOrderComponent(c.Resolve<IGraphicsSlotParams>().ScatterIcons.ToConvertedList(i => i.IconIndex).ToList())).InstancePerLifetimeScope();
            builder.RegisterType<Slot270MultiEngineIconEnumeratorComponent>().As<IconEnumeratorComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot270FooterComponent>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot270FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot270AverageBetCorrector>().As<IAverageBetCorrector>().InstancePerLifetimeScope();
            builder.RegisterType<Slot270TotalWinAnimationComponent>().InstancePerLifetimeScope();

            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
            // Scatter icons get the anim animation and anticipation, passed here in an array.
            builder.Register(c => new LandedIconComponent(c.Resolve<IGraphicsSlotParams>().ScatterIcons.ToConvertedList(i => i.IconIndex).ToList(), "anim", new[] { "anticipation" })).InstancePerLifetimeScope();
            // Slot 129's scatter landing animator is reused for the same scatter ids, taken as an
            // array.
            builder.Register(c => new BaseSingleLandingAnimationComponent<Slot129ScatterLandingAnimator>(false, c.Resolve<IGraphicsSlotParams>().ScatterIcons.ToConvertedList(i => i.IconIndex).ToArray())).As<ILandingAnimator>().InstancePerLifetimeScope();
            // its slot params make no line models: the wins are shown with the icons' scale, as its actions do
            builder.RegisterType<MultiEngineScaleRegularSpinAnimationComponent>().As<RegularSpinAnimationComponent>().InstancePerLifetimeScope();
            // Gets the sound model registered under the name RegularSounds; its other constructor
            // parameters are resolved as usual.
            builder.RegisterType<Slot270AutoSpinWinLineActionProvider>().As<ISlotActionProvider<WinLineActionType>>().WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds")).InstancePerLifetimeScope();

            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ConditionalWelcomeSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot270SoundComponent>().InstancePerLifetimeScope();

            builder.RegisterType<ResponseValidatorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot270ResponseValidator>().As<IResponseValidator>().InstancePerLifetimeScope();

            RegisterWatermarks(builder);
            RegisterSwapIconsFeature(builder);
            RegisterBook(builder);
        }

        /// <summary>
        /// Registers the watermark module for Slot270WaterItem and the classes behind it: data and
        /// state providers, the engine controller, sticky watermarks with their fly action, and the
        /// tooltip and max watermark popups.
        /// </summary>
        private void RegisterWatermarks(ContainerBuilder builder)
        {
            builder.RegisterModule<WatermarkModule<Slot270WaterItem>>();
            builder.RegisterType<Slot270WatermarkComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot270WatermarkController>().InstancePerLifetimeScope();
            // One data provider instance answers both as the watermark data provider and as the
            // initialize state provider.
            builder.RegisterType<Slot270WatermarkIconDataProvider>()
                .As<IWatermarkDataProvider<Slot270WaterItem>>()
                .As<IWatermarkInitializeStateProvider>()
                .InstancePerLifetimeScope();
            // Likewise, the concrete type, the state provider interface and IWatermarkInitializer
            // share one state provider instance per scope.
            builder.RegisterType<Slot270WatermarkStateProvider>()
                .AsSelf()
                .As<IWatermarkStateProvider<Slot270WaterItem>>()
                .As<IWatermarkInitializer>()
                .InstancePerLifetimeScope();
            // TypedParameter.From supplies the string WatermarkHolder to the controller's
            // string-typed constructor parameter. The sticky loader and the fly action below get
            // their own holder strings the same way.
            builder.RegisterType<WatermarkEngineController<Slot270WaterItem>>()
                .As<IWatermarkEngineController>()
                .AsSelf()
                .WithParameter(TypedParameter.From("WatermarkHolder"))
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot292WatermarkIconIdsProvider>().As<IWatermarkIconIdsProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot270DenominationFeatureStateProvider>().As<IDenominationFeatureStateProvider>().InstancePerLifetimeScope();

            builder.RegisterType<Slot270StickyWatermarkComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot270StickyWatermarkController>().As<IStickyWatermarkController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot270IconsPositionProvider>().As<ISlotIconsPositionProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot270StickyWatermarkLoader>()
                .As<ISlot270StickyWatermarkLoader>()
                .WithParameter(TypedParameter.From("StickyWatermarkHolder"))
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot292FlyActionProvider>()
                .As<IFlyActionProvider>()
                .WithParameter(TypedParameter.From("FlyStickyIconsHolder"))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot270TooltipPopupComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot270TooltipPopupController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot270MaxWatermarkComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot270MaxWatermarkPopupController>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Each swap icons class is registered only as itself, so consumers must ask for the
        /// concrete types. FakeReelsConfig, registered in Load, is the fake reels config available
        /// in this scope.
        /// </summary>
        private void RegisterSwapIconsFeature(ContainerBuilder builder)
        {
            builder.RegisterType<Slot270SwapIconsFeatureComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot270SwapIconsFeatureDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot270SwapIconsFeaturePanelController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot270SwapIconsController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot270FakeReelsProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot270MultiEngineFakeReelsController>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Registers the book: its data, enabling and page-completed providers behind interfaces,
        /// the controller both as IBookController and as itself, the popups, and a button
        /// controller.
        /// </summary>
        private void RegisterBook(ContainerBuilder builder)
        {
            builder.RegisterType<BookComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot270BookDataProvider>().As<IBookDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot270BookController>().As<IBookController>().AsSelf().InstancePerLifetimeScope();
            // Slot 179's request helper is reused, registered as ISlotMarketRequestHelper and as
            // itself, with one instance for both.
            builder.RegisterType<Slot179RequestHelperComponent>()
                .As<ISlotMarketRequestHelper>()
                .AsSelf()
                .InstancePerLifetimeScope();
            builder.RegisterType<BookOpenPopupController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot270BookPopupController>().InstancePerLifetimeScope();
            builder.RegisterType<BookCompletePagePopupController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot270BookCardTypeProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot270BookFeatureEnablingDataProvider>().As<IBookFeatureEnablingDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot270BookPageCompletedDataProvider>().As<IBookPageCompletedDataProvider>().InstancePerLifetimeScope();
            // TypedParameter hands the string Button to the controller's string-typed constructor
            // parameter.
            builder.RegisterType<BookButtonController>().WithParameter(TypedParameter.From("Button")).InstancePerLifetimeScope();
        }
    }
}
