/*
 * Binds the generic Slot118Builder to Slot118BuilderModule, so the shared builder logic runs with
 * that module. The constructor only passes the bootstrapper on and adds no components of its own.
 */
using Autofac;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.CheatArea.Component;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Core;
using Monosyne.Scene.Common.System;

#pragma warning disable 1591
namespace TelmeRia.Slot.Factory.Components
{
    public class Slot118Builder : Slot118Builder<BootstrapperModules.Slot118BuilderModule>
    {
        public Slot118Builder(SlotBootstrapper bootstraper) : base(bootstraper)
        {
        }
    }
}
