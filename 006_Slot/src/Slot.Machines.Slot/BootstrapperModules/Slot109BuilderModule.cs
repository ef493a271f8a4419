/*
 * Wires the dependency-injection container for one slot game by extending the registrations of
 * DynamicGameStateMachineBuilderModule. The base Load runs first. Each registration after it
 * either swaps a game-specific type in for a shared service or adds an extra component, and each
 * is shared within a lifetime scope. The one helper method builds the icon draw-order queue for
 * the upper draw-order component, reading icon groups from the same slot parameters object the
 * container exposes.
 */
using System.Collections.Generic;
using System.Linq;
using Autofac;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.StartSlot;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.ReferenceAnticipators;
using TelmeRia.Slot.Slot.Slot109;
using TelmeRia.Slot.Slot.Slot109.Response;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Shared.Slot.Components.Sounds;
using Monosyne;
using ReelsEngine;
using Slots.Common.Utils;

namespace TelmeRia.Slot.BootstrapperModules
{
	public class Slot109BuilderModule : DynamicGameStateMachineBuilderModule
	{
		protected override void Load(ContainerBuilder builder)
		{
			// This must come first: in Autofac the last registration of a service becomes its
			// default, so the overrides below only win because the base ones are already in place.
			base.Load(builder);
			builder.Register(c => new ScaleComponent(c.Resolve<DeviceScreen>(), new Vector2D(-30, 20), new Vector2D(1f, 1.12f))).InstancePerLifetimeScope();
			// AsSelf is needed as well as the interface, because the draw-order registration below
			// resolves Slot109SlotParameters by its concrete type.
			builder.RegisterType<Slot109SlotParameters>().As<IGraphicsSlotParams>().AsSelf().InstancePerLifetimeScope();
			builder.RegisterType<FooterWithTotalWinComponent>().As<FooterComponent>().InstancePerLifetimeScope();
			builder.RegisterType<ReferenceAnticipatorsActivatorComponent>().As<AnticipatorsActivatorComponent>().InstancePerLifetimeScope();
			builder.RegisterType<Slot109IconModelComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();
			builder.RegisterType<Slot109GameStateMachineComponent>().As<BaseGameLogicComponent>().InstancePerLifetimeScope();
			builder.RegisterType<Slot109ResponseProcessor>().As<TelmeRia.Shared.Slot.ResponseProcessors.IResponseProcessor>().AsSelf().InstancePerLifetimeScope();
			builder.RegisterType<GameConfigIconEnumeratorComponent>().As<IconEnumeratorComponent>().InstancePerLifetimeScope();
			builder.RegisterType<ProcessableSpinRequestor>().As<TelmeRia.Core.BaseGame.GameStateMachine.ISpinRequestor<TelmeRia.Core.ReelNetAPI.SpinResponse>>().InstancePerLifetimeScope();
			builder.RegisterType<Slot109TightenComponent>().InstancePerLifetimeScope();
			builder.RegisterType<CustomAnticipatorsReelSoundModelComponent>().InstancePerLifetimeScope();
			builder.RegisterType<TelmeRia.Shared.Slot.StickyIcons.StickyIconComponent>().InstancePerLifetimeScope();
			// Both Resolve calls return the same scoped parameters object. HighIcons is passed on
			// its own and is also folded into the queue built by GetIconsDrawOrdewQueue.
			builder.Register(c => new Slot109UpperOrderedIconsDrawOrderComponent(c.Resolve<Slot109SlotParameters>().HighIcons, GetIconsDrawOrdewQueue(c.Resolve<Slot109SlotParameters>()))).InstancePerLifetimeScope();
			builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
			builder.Register(c => new AlternativeFreeSpinsBgSoundComponent(c.Resolve<SlotStateListenerComponent>(), new string[] { "reels_spin_0" })).InstancePerLifetimeScope();
			builder.RegisterType<AdditionalFreeSpinsBgComponent>().InstancePerLifetimeScope();
			builder.RegisterType<TotalWinAnimationComponent>().InstancePerLifetimeScope();
			// TypedParameter supplies the string "sound" to the component's constructor parameter
			// of type string.
			builder.RegisterType<StartSlotAnimationV3Component>().WithParameter(TypedParameter.From("sound")).InstancePerLifetimeScope();
			builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
			builder.RegisterType<StaticLinesBetManager>().As<GameFeatureManager>().AsSelf().InstancePerLifetimeScope();
		}

		/// <summary>
		/// Concatenates, in this order, the super symbols' ComplexIndex values, the high icons, the
		/// scatter icon indices and finally 15, without removing duplicates. For example, super
		/// {20, 21}, high {1, 2} and scatter {9} give [20, 21, 1, 2, 9, 15]. An empty group adds
		/// nothing, so the result always ends in 15.
		/// </summary>
		private List<int> GetIconsDrawOrdewQueue(Slot109SlotParameters parameters)
		{
			List<int> list = new List<int>();
			List<int> list2 = new List<int>(parameters.SuperSymbols.Select((Symbol x) => x.ComplexIndex));
			List<int> list3 = new List<int>(parameters.ScatterIcons.Select((IconDescr v) => v.IconIndex));
			int item = 15;
			list.AddRange(list2);
			list.AddRange(parameters.HighIcons);
			list.AddRange(list3);
			list.Add(item);
			return list;
		}
	}
}
