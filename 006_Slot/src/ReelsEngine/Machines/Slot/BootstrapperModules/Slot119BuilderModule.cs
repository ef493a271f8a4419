/*
 * Registers the Slot119 machine's components with Autofac on top of the multi-engine base module,
 * each as one instance per lifetime scope. Three landing animators are registered under string
 * keys. The scatter, regular-spin, free-spin and composite landing components get their animator
 * lists by resolving those keys, so within one scope they share the same animator instances. The
 * progressive component takes the game state machine and the spin response provider from the
 * container, and the remaining entries mostly map Slot119-specific types onto the common base
 * types that other components ask for.
 */
using System.Collections.Generic;
using System.Linq;
using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot119;
using TelmeRia.Slot.Slot.Slot119.FreeSpins;
using TelmeRia.Slot.Slot.Slot119.Jackpot;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Utils.Collections;
using TelmeRia.Shared;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot119.Animations;
using TelmeRia.Slot.SoundsComponents;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using Slots.Common.Utils;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot119BuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// These keys tie the named animator registrations to the components that resolve them; a
        /// key that does not match a registration fails only when the consuming component is first
        /// resolved, not when the container is built.
        /// </summary>
        private const string RegularSpinsLandingAnimatorsKey1 = "RegularSpinsLandingAnimatorsKey1";
        private const string RegularSpinsLandingAnimatorsKey2 = "RegularSpinsLandingAnimatorsKey2";
        private const string FreeSpinsLandingAnimators = "FreeSpinsLandingAnimators";


        protected override void Load(ContainerBuilder builder)
        {
            // The base module registers first, so a later registration here for the same service
            // becomes the default, because Autofac resolves the last registration of a service.
            base.Load(builder);

            builder.Register(c => Factory.PostConstructionFactory.Create<Slot119SlotParams>()).As<IGraphicsSlotParams>().InstancePerLifetimeScope();
            builder.Register(c => new Slot119IconEnumeratorComponent(Slot119Helper.RegularSpinFakeIcons, Slot119Helper.FreeSpinsFakeIcons, 16)).As<IconEnumeratorComponent>().InstancePerLifetimeScope();
            // The id list {1, 14, 28, 29} is exactly the union of the ids handed to the three
            // landing animators below (1, then 28 and 29, then 14).
            builder.Register(c => new LandedIconComponent(new List<int> { 1, 14, 28, 29 }, "anim", "anticipation", "minor", "major", "grand")).InstancePerLifetimeScope();

            //Multi Engine
            builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot119ReelEngineComponent>().As<ReelEngineComponentBase>().InstancePerLifetimeScope();
            builder.RegisterType<FooterWithTotalWinComponent>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot119RandomSlotSoundsComponent>().As<RandomSlotSoundsComponent>().InstancePerLifetimeScope();

            //Providers
            builder.RegisterType<Game119NetAPIProviderFactory>().As<IProviderFactory>().InstancePerLifetimeScope();

            // The lambda runs only when this component is resolved, so the named animators it asks
            // for may be registered further down in this method.
            builder.Register(c => new Slot119ScatterAnimationComponent(
                new List<ILandingAnimator>
                {
                    c.ResolveNamed<ILandingAnimator>(RegularSpinsLandingAnimatorsKey1),
                    c.ResolveNamed<ILandingAnimator>(RegularSpinsLandingAnimatorsKey2)
                }))
                .As<ScatterAnimationComponent>()
                .InstancePerLifetimeScope();

            builder.Register(c => new Slot119RegularSpinAnimationComponent(
                    new List<ILandingAnimator>
                    {
                        c.ResolveNamed<ILandingAnimator>(RegularSpinsLandingAnimatorsKey1),
                        c.ResolveNamed<ILandingAnimator>(RegularSpinsLandingAnimatorsKey2)
                    }))
                .As<RegularSpinAnimationComponent>()
                .InstancePerLifetimeScope();

            // Only the free-spins animator is passed here, while the regular-spin and scatter
            // components both get the two regular-spin animators.
            builder.Register(c => new Slot119FreeSpinsAnimationComponent(new List<ILandingAnimator> { c.ResolveNamed<ILandingAnimator>(FreeSpinsLandingAnimators) }))
                .As<FreeSpinAnimationComponent>()
                .InstancePerLifetimeScope();

            // The composite receives all three named animators; with per-scope lifetime these are
            // the same objects held by the scatter, regular-spin and free-spin components.
            builder.Register(c => new CompositeLandingAnimatorComponent(new List<ILandingAnimator>
                               {
                                   c.ResolveNamed<ILandingAnimator>(RegularSpinsLandingAnimatorsKey1),
                                   c.ResolveNamed<ILandingAnimator>(RegularSpinsLandingAnimatorsKey2),
                                   c.ResolveNamed<ILandingAnimator>(FreeSpinsLandingAnimators),
                               }))
                          .InstancePerLifetimeScope();

            builder.Register(c => new MultiEngineIconsDrawOrderComponent(new List<int> { 1, 2 })).InstancePerLifetimeScope();
            builder.Register(c => new Slot119ProgressiveComponent(Slot119Helper.FreeSpinsSlotsPassOrder, 14, 33, 300, c.Resolve<IGameStateMachine<SpinResponse>>(), c.Resolve<IResponseProvider<SpinResponse>>()))
                   .InstancePerLifetimeScope();

            // Each animator is also exposed as plain ILandingAnimator, so an unnamed resolve
            // returns the last one registered (the free-spins animator) and a request for
            // IEnumerable<ILandingAnimator> yields all three.
            builder.Register(c => new BaseLandingAnimationComponent<ConditionalLandingAnimator>(0.GetArray(), false, new[] { 1 }))
                .As<ILandingAnimator>().Named<ILandingAnimator>(RegularSpinsLandingAnimatorsKey1)
                .InstancePerLifetimeScope();

            builder.Register(c => new BaseLandingAnimationComponent<Slot119JackpotLandingAnimator>(0.GetArray(), false, new[] { 28, 29 }))
                   .As<ILandingAnimator>().Named<ILandingAnimator>(RegularSpinsLandingAnimatorsKey2)
                   .InstancePerLifetimeScope();

            // Enumerable.Range(1, 4) produces 1, 2, 3, 4, and the boolean argument is true here
            // but false for both regular-spin animators.
            builder.Register(c => new BaseLandingAnimationComponent<Slot119FreeSpinsLandingAnimator>(Enumerable.Range(1, 4).ToList(), true, new[] { 14 }))
                   .As<ILandingAnimator>().Named<ILandingAnimator>(FreeSpinsLandingAnimators)
                   .InstancePerLifetimeScope();

            // TypedParameter.From supplies this string to whichever constructor parameter of the
            // welcome sound component has type string, and all other parameters still come from
            // the container.
            builder.RegisterType<Slot119WelcomeSoundComponent>().WithParameter(TypedParameter.From("welcom")).InstancePerLifetimeScope();
            builder.RegisterType<Slot119JackpotComponent>().InstancePerLifetimeScope();
            builder.RegisterType<InfoTooltipComponent>().InstancePerLifetimeScope();
            builder.RegisterType<SpinSoundModelsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<TotalWinAnimationComponent>().InstancePerLifetimeScope();
        }
    }
}
