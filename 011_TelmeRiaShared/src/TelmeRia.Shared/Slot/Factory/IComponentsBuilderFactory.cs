/*
 * Creates a common components builder from an Autofac lifetime scope; InitialOrientation can be
 * read without creating one.
 */
using Autofac;

using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Interfaces;
using TelmeRia.Slot.ReferenceAnticipators;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.Screen;
using TelmeRia.Slot.Factory.Components;

namespace TelmeRia.Slot.Factory;

public interface IComponentsBuilderFactory
{
    GameOrientation InitialOrientation { get; }

    ICommonComponentsBuilder Create(ILifetimeScope scope);
}
