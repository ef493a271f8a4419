/*
 * Registers the character controller and its background animation states for this slot, each kept
 * once per lifetime scope. A node scene provider bound to the spine animation name is registered
 * under a private key and handed only to the character controller. A series of state appliers,
 * each fixed to one animation name or name pattern, are all registered as ISlot290StateApplier, so
 * a consumer can receive the whole set.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Slot.Slot.Slot290.Character;
using TelmeRia.Slot.Slot.Slot290.Character.Component;
using TelmeRia.Slot.Slot.Slot290.Utils.Node;
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot290.Character.State;

namespace TelmeRia.Slot.Slot.Slot290.Modules
{
	public class Slot290CharacterModule : Autofac.Module
	{
		/// <summary>
		/// Holds the registration keys that pair named services with their consumers inside this
		/// module.
		/// </summary>
		private class NodeProviders
		{
			public const string Character = "Character";
		}

		protected override void Load(ContainerBuilder builder)
		{
			builder.RegisterType<Slot290CharacterWinComponent>()
				.InstancePerLifetimeScope();
			builder.RegisterType<Slot290CharacterReSpinsIdleComponent>()
				.InstancePerLifetimeScope();
			builder.RegisterType<Slot290CharacterIdleComponent>()
				.InstancePerLifetimeScope();
			builder.RegisterType<Slot290CharacterMissComponent>()
				.InstancePerLifetimeScope();

			// This provider is registered only by name, so a plain resolve of
			// ISlot290NodeSceneProvider does not find it. The typed parameter supplies the
			// animation name to the constructor's string argument.
			builder.RegisterType<Slot290NodeSceneProvider>()
				.Named<ISlot290NodeSceneProvider>(NodeProviders.Character)
				.WithParameter(TypedParameter.From("panther_spine_anim"))
				.InstancePerLifetimeScope();

			// ResolvedParameter.ForNamed feeds the named provider above into the controller's
			// ISlot290NodeSceneProvider argument, so renaming the key on only one side breaks this
			// link.
			builder.RegisterType<Slot290CharacterController>()
				.WithParameter(ResolvedParameter.ForNamed<ISlot290NodeSceneProvider>(NodeProviders.Character))
				.InstancePerLifetimeScope();

			// Character state

			builder.RegisterType<Slot290CharacterStateHolder>()
				.InstancePerLifetimeScope();

			// All of the following appliers share the ISlot290StateApplier service. Resolving
			// IEnumerable<ISlot290StateApplier> gives all 17 of them in registration order, while
			// a single resolve gets the last one registered, rs_row_add_2_transition.
			builder.RegisterType<Slot290StateApplier>()
				.As<ISlot290StateApplier>()
				.WithParameter(TypedParameter.From("bg_idle_1"))
				.InstancePerLifetimeScope();

			builder.RegisterType<Slot290StateApplier>()
				.As<ISlot290StateApplier>()
				.WithParameter(TypedParameter.From("bg_idle_2"))
				.InstancePerLifetimeScope();

			// The random enumeration applier takes a pattern with a {0} slot and a list of numbers
			// as two typed parameters. Autofac matches each one to a constructor argument by its
			// type, string or List<int>.
			builder.RegisterType<Slot290RandomEnumerationStateApplier>()
				.As<ISlot290StateApplier>()
				.WithParameter(TypedParameter.From("bg_miss_{0}"))
				.WithParameter(TypedParameter.From(new List<int>
				{
					1, 2, 3, 4
				}))
				.InstancePerLifetimeScope();

			builder.RegisterType<Slot290RandomEnumerationStateApplier>()
				.As<ISlot290StateApplier>()
				.WithParameter(TypedParameter.From("bg_win_{0}"))
				.WithParameter(TypedParameter.From(new List<int>
				{
					1, 2, 3
				}))
				.InstancePerLifetimeScope();

			builder.RegisterType<Slot290StateApplier>()
				.As<ISlot290StateApplier>()
				.WithParameter(TypedParameter.From("bg_nudge_1_up"))
				.InstancePerLifetimeScope();

			builder.RegisterType<Slot290StateApplier>()
				.As<ISlot290StateApplier>()
				.WithParameter(TypedParameter.From("bg_nudge_2_up"))
				.InstancePerLifetimeScope();

			builder.RegisterType<Slot290StateApplier>()
				.As<ISlot290StateApplier>()
				.WithParameter(TypedParameter.From("bg_nudge_1_down"))
				.InstancePerLifetimeScope();

			builder.RegisterType<Slot290StateApplier>()
				.As<ISlot290StateApplier>()
				.WithParameter(TypedParameter.From("bg_nudge_2_down"))
				.InstancePerLifetimeScope();

			builder.RegisterType<Slot290StateApplier>()
				.As<ISlot290StateApplier>()
				.WithParameter(TypedParameter.From("bg_nudge_3_down"))
				.InstancePerLifetimeScope();

			builder.RegisterType<Slot290StateApplier>()
				.As<ISlot290StateApplier>()
				.WithParameter(TypedParameter.From("bg_nudge_4_down"))
				.InstancePerLifetimeScope();

			builder.RegisterType<Slot290StateApplier>()
				.As<ISlot290StateApplier>()
				.WithParameter(TypedParameter.From("rs_idle_1"))
				.InstancePerLifetimeScope();

			// rs_idle_1 is registered on its own just above, so this list starts at 2 and covers
			// rs_idle_2 and rs_idle_3.
			builder.RegisterType<Slot290RandomEnumerationStateApplier>()
				.As<ISlot290StateApplier>()
				.WithParameter(TypedParameter.From("rs_idle_{0}"))
				.WithParameter(TypedParameter.From(new List<int>
				{
					2, 3
				}))
				.InstancePerLifetimeScope();

			builder.RegisterType<Slot290RandomEnumerationStateApplier>()
				.As<ISlot290StateApplier>()
				.WithParameter(TypedParameter.From("rs_win_{0}"))
				.WithParameter(TypedParameter.From(new List<int>
				{
					1, 2, 3
				}))
				.InstancePerLifetimeScope();

			// For i = 1 and 2 this adds rs_row_add_1_idle, rs_row_add_1_transition,
			// rs_row_add_2_idle and rs_row_add_2_transition, in that order.
			for (int i = 1; i <= 2; ++i)
			{
				builder.RegisterType<Slot290StateApplier>()
					.As<ISlot290StateApplier>()
					.WithParameter(TypedParameter.From($"rs_row_add_{i}_idle"))
					.InstancePerLifetimeScope();
				builder.RegisterType<Slot290StateApplier>()
					.As<ISlot290StateApplier>()
					.WithParameter(TypedParameter.From($"rs_row_add_{i}_transition"))
					.InstancePerLifetimeScope();
			}
		}
	}
}
