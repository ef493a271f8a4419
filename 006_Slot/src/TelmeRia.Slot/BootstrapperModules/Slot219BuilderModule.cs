/*
 * Adds the bonus reel and the animation engine to slot 178's registrations. These registrations
 * come after base.Load, so for any service the base module also registers, a request for a single
 * instance gets this module's version. Several instances are shared within a scope. One
 * denomination panel serves the sticky icons, the regular animation icons and the bonus reel's
 * landing. One icons value provider feeds both cash components. The free spins animation at the
 * end is built from most of these.
 */
using Autofac;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Shared.Slot.Components.AnimMultiReelEngine;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Common.Denomination;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Components.ReelsEffects;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Interfaces;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot137.ReelsEngine;
using TelmeRia.Slot.Slot.Slot170.Animations;
using TelmeRia.Slot.Slot.Slot178;
using TelmeRia.Slot.Slot.Slot178.Animation;
using TelmeRia.Slot.Slot.Slot178.Denomination;
using TelmeRia.Slot.Slot.Slot219;
using TelmeRia.Slot.Slot.Slot219.Denomination;
using TelmeRia.Slot.Slot.Slot219.IconModel;
using TelmeRia.Slot.Slot.Slot219.Landing;
using TelmeRia.Slot.Slot.Slot219.ReSpin;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// Slot 219: slot 178's machine with a bonus reel (engine 5, Slot219SlotParams), its animation engine the last (6), icons
    /// doubled at 37 (Slot219Constants), and its own denomination panel, sticky icons, cash icons, icon model, scatter
    /// selector and the bonus reel's scatter landing; the rest is 178's module.
    /// </summary>
    public class Slot219BuilderModule : Slot178BuilderModule
    {
        /// <summary>
        /// Copied from the slot params, so the params and every component below use one index
        /// value; change it in the params.
        /// </summary>
        private const int AnimEngineIndex = Slot219SlotParams.AnimEngineIndex;

        protected override int MachineId => 219;

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            // OnActivated runs PostConstruction on each new instance, once per lifetime scope. The
            // other modules get the same step through PostConstructionFactory.
            builder.RegisterType<Slot219SlotParams>().As<IGraphicsSlotParams>().InstancePerLifetimeScope().OnActivated(p => p.Instance.PostConstruction());
            builder.RegisterType<Slot219IconModelComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();
            // One respin helper per scope, built on the regular and animation engine indices. The
            // scatter selector and the free spins animation both resolve this same instance.
            builder.Register(c => new Slot178RespinHelper(Slot219Constants.RegularEngineIndex, AnimEngineIndex)).As<IRespinHelper>().InstancePerLifetimeScope();
            // Registered only as itself. Both cash components below resolve this one provider,
            // built with the duplicate interval.
            builder.Register(c => new Slot178IconsValueProvider(Slot219Constants.DuplicateIconIndexInterval)).InstancePerLifetimeScope();
            // Also exposed as Slot178DenominationPanelComponent, so every request for the 178 type
            // in this scope gets this one instance rather than a second panel. That includes the
            // sticky icons, the regular animation and the landing below.
            builder.Register(c => new Slot219DenominationPanelComponent(c.Resolve<IDenominationHelper>(), c.Resolve<IActivityReSpinDetector>(), Slot219Constants.SelectScatterMiniGameIds, Slot178Constants.MightyCashIds))
                .AsSelf().As<Slot178DenominationPanelComponent>().InstancePerLifetimeScope();
            builder.Register(c => new Slot178AnimMultiReelEngineComponent(c.Resolve<IActivityReSpinDetector>(), AnimEngineIndex, 0, Slot219Constants.SelectScatterMiniGameIds))
                .AsSelf().As<IAnimMultiReelEngine>().InstancePerLifetimeScope();
            // Registered under the 178 type as well, so the free spins animation below receives
            // this 219 component.
            builder.Register(c => new Slot219ReSpinStickyIconComponent(c.Resolve<IActivityReSpinDetector>(), c.Resolve<Slot178DenominationPanelComponent>(), c.Resolve<Slot178SoundComponent>(),
                    AnimEngineIndex, Slot219Constants.BonusReelEngineIndex, Slot219Constants.DuplicateIconIndexInterval))
                .AsSelf().As<Slot178ReSpinStickyIconComponent>().InstancePerLifetimeScope();
            // AnimEngineIndex is passed twice, before and after the regular engine index. The
            // scatter selector resolves this instance through the 178 type.
            builder.Register(c => new Slot219RegularAnimationIconComponent(c.Resolve<IActivityReSpinDetector>(), c.Resolve<Slot178DenominationPanelComponent>(), c.Resolve<Slot178SoundComponent>(),
                    AnimEngineIndex, Slot219Constants.RegularEngineIndex, AnimEngineIndex))
                .AsSelf().As<Slot178RegularAnimationIconComponent>().InstancePerLifetimeScope();
            builder.Register(c => new Slot219ScatterFeatureSelectorComponent(c.Resolve<IRespinHelper>(), c.Resolve<Slot178RegularAnimationIconComponent>(), Slot219Constants.SelectScatterMiniGameIds, c.Resolve<IStageHolder>()))
                .InstancePerLifetimeScope();
            // Covers the regular and animation engines and is the scope's CashIconsComponent. The
            // bonus reel's cash icons come from the next registration.
            builder.Register(c => new Slot219IconsCashComponent(c.Resolve<Slot178IconsValueProvider>(), Slot178Constants.MightyCashIds, Slot219Constants.RegularEngineIndex, AnimEngineIndex))
                .AsSelf().As<CashIconsComponent>().InstancePerLifetimeScope();
            // Covers only the bonus reel engine and is registered as itself, so it does not
            // replace the CashIconsComponent above.
            builder.Register(c => new Slot137IconsCashComponent(c.Resolve<Slot178IconsValueProvider>(), Slot178Constants.MightyCashIds, new[] { Slot219Constants.BonusReelEngineIndex }))
                .AsSelf().InstancePerLifetimeScope();
            builder.RegisterType<InfoTooltipComponent>().InstancePerLifetimeScope();
            // The next four registrations pass AnimEngineIndex to their constructors by its int
            // type. This keeps the reel engine, the spin requests, the state machine and the
            // default reel engine on one index.
            builder.RegisterType<Slot137ReelEngineComponent>().WithParameter(TypedParameter.From(AnimEngineIndex)).As<ReelEngineComponentBase>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineSpinRequestor>().WithParameter(TypedParameter.From(AnimEngineIndex)).As<ISpinRequestor<SpinResponse>>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineGameStateMachineComponent>().WithParameter(TypedParameter.From(AnimEngineIndex)).As<BaseGameLogicComponent>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineDefaultReelEngineComponent>().WithParameter(TypedParameter.From(AnimEngineIndex)).InstancePerLifetimeScope();
            // The int passed by type here is the duplicate icon interval, not an engine index.
            builder.RegisterType<Slot178DeinitSlotVideosComponent>().WithParameter(TypedParameter.From(Slot219Constants.DuplicateIconIndexInterval)).InstancePerLifetimeScope();
            builder.Register(c => new LandedIconComponent(Slot219Constants.LandingIds, "anim", new[] { "anticipation" })).InstancePerLifetimeScope();
            // Adds an ILandingAnimator for the bonus reel's scatter. A request for
            // ILandingAnimator[] returns every registration of that service in the scope, so this
            // one is added to the others, not put in their place.
            builder.Register(c => new Slot219LandingAnimationComponent<Slot219LandingAnimator>(Slot219Constants.BonusReelEngineIndex, false, 1, c.Resolve<Slot178DenominationPanelComponent>(), new[] { 1 }, Slot219Constants.BonusReelScatterIconId))
                .As<ILandingAnimator>().InstancePerLifetimeScope();
            // Its sticky component is the 219 sticky component, and its landing animators include
            // the bonus reel's.
            builder.Register(c => new Slot178FreeSpinsAnimationComponent(c.Resolve<TelmeRia.Core.BaseGame.GenericStateMachine.IGameStateMachine<SpinResponse>>(), c.Resolve<IAnimMultiReelEngine>(),
                    c.Resolve<ILandingAnimator[]>(), c.Resolve<ISlot137Config>(), c.Resolve<IRespinHelper>(), c.Resolve<ISlot137RespinCounterPanel>(),
                    c.Resolve<Slot170RespinSoundsComponent>(), AnimEngineIndex, 0, c.Resolve<IActivityReSpinDetector>(), c.Resolve<Slot178ReSpinStickyIconComponent>(),
                    c.Resolve<Slot178SoundComponent>(), c.Resolve<IReelsEffect>()))
                .As<FreeSpinAnimationComponent>().InstancePerLifetimeScope();
        }
    }
}
