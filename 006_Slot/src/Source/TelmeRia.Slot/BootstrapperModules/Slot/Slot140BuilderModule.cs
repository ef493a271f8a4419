/*
 * Configures the Autofac container for slot machine 140, building mostly on the Slot129
 * implementation: its constants, sticky wild component and helper, progress panel, scatter landing
 * animator and network provider factory. The machine-specific pieces are the progress panel view,
 * the graphics params and the start bonus component. The shared animation services are mapped to
 * non-anticipator variants. After base.Load, every registration is per lifetime scope.
 */
using System.Collections.Generic;

using Autofac;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Components.ProgressPanel;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot129;
using TelmeRia.Slot.Slot.Slot129.NonAnticipator;
using TelmeRia.Slot.Slot.Slot129.ProgressPanel;
using TelmeRia.Slot.Slot.Slot140;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot140BuilderModule : DynamicGameStateMachineBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Base registrations come first, so the registrations below become the defaults for
            // any service that both modules declare.
            base.Load(builder);

            builder.Register(c => new ScaleComponent(c.Resolve<Slots.Common.Utils.DeviceScreen>(), new Monosyne.Vector2D(-32f, 5f), new Monosyne.Vector2D(1.09f, 1.09f))).InstancePerLifetimeScope();

            builder.Register(c => new StickyIconsDrawOrderComponent(Slot129Constants.ScatterIconIds, new[] { (int) Common.Icons.StickyWild }))
                .InstancePerLifetimeScope();
            builder.Register(c => new LandedIconComponent(Slot129Constants.ScatterIconIds, "anim", new[] { "anticipation" }))
                .InstancePerLifetimeScope();
            // The view is registered as its own concrete type so the panel registration below can
            // resolve it and share the scope's single instance.
            builder.Register(c => new Slot140ProgressPanelView(c.Resolve<Slots.Common.IEventAggregator>(), Common.Icons.DragonKing, Common.Icons.MerpbeastKing)).InstancePerLifetimeScope();
            // The progress panel receives only the DragonKing id, while its view is built with
            // both DragonKing and MerpbeastKing.
            builder.Register(c => new Slot129ProgressPanel(c.Resolve<Slot140ProgressPanelView>(), new List<int> { (int) Common.Icons.DragonKing }))
                .InstancePerLifetimeScope();
            
            // Provides the ReelEngineComponentBase service as the rhombus engine, sized by the
            // Slot129 reel height.
            builder.Register(c => new RhombusReelEngineComponent(Slot129Constants.ReelsHeight, new RhombusReelEngineOffsetCalculator(), true))
                .As<ReelEngineComponentBase>().InstancePerLifetimeScope();

            builder.Register(c => new AlternativeFreeSpinsBgSoundComponent(c.Resolve<SlotStateListenerComponent>()
                                                             , new []{ "reels_spin_0" })).InstancePerLifetimeScope();
            // Registered as ILandingAnimator for the same scatter ids that LandedIconComponent and
            // the draw-order component receive.
            builder.Register(c => new BaseSingleLandingAnimationComponent<Slot129ScatterLandingAnimator>(false, Slot129Constants.ScatterIconIds.ToArray()))
                .As<ILandingAnimator>().InstancePerLifetimeScope();
            builder.RegisterType<TotalWinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot129StickyWildComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot129ProgressPanelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<WelcomeSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            // Unlike machine 138, the graphics parameters come from a class registered by type
            // rather than being built inline.
            builder.RegisterType<Slot140Params>().As<IGraphicsSlotParams>().InstancePerLifetimeScope();
            builder.RegisterType<NullSlotBonus>().As<ISlotBonus>().InstancePerLifetimeScope();
            builder.RegisterType<RightIconModelComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Game129NetAPIProviderFactory>().As<IProviderFactory>().InstancePerLifetimeScope();

            builder.RegisterType<FooterWithTotalWinComponent>().As<FooterComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot140StartBonusComponent>().As<StartBonusComponent>().InstancePerLifetimeScope();
            // All four non-anticipator classes are exposed under the shared animation base types,
            // so code that resolves those base types gets these variants.
            builder.RegisterType<NonAnticipatorRegularSpinAnimationComponent>()
                .As<Actions.Lines.Animations.RegularSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<NonAnticipatorFreespinAnimationComponent>()
                .As<Actions.Lines.Animations.FreeSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<NonAnticipatorScatterAnimationComponent>()
                .As<Actions.Lines.Animations.ScatterAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<NonAnticipatorBonusAnimationComponent>()
                .As<BonusAnimationComponent>().InstancePerLifetimeScope();

            // The TypedParameter makes Autofac pass the StickyWild id to the helper's constructor
            // parameter of type int.
            builder.RegisterType<Slot129StickyWildHelper>().As<BaseStickyWildHelper>().WithParameter(new TypedParameter(typeof(int), (int)Common.Icons.StickyWild)).InstancePerLifetimeScope();
        }
    }
}
