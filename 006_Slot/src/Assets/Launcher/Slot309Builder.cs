/*
 * Binds slot 309's builder to its module. The non-generic Slot309Builder derives from the generic
 * Slot309Builder with Slot309BuilderModule and adds only a constructor that hands the bootstrapper
 * on. Every component choice therefore comes from the generic base.
 */
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Slot.Slot218;
using TelmeRia.Slot.Slot.Slot307.CashIcons;
using TelmeRia.Slot.Slot.Slot307.FreeSpins;
using TelmeRia.Slot.Slot.Slot307.Jackpot;
using TelmeRia.Slot.Slot.Slot307.StartSlot;

namespace TelmeRia.Slot.Factory.Components
{
	public class Slot309Builder : Slot309Builder<Slot309BuilderModule>
	{
		public Slot309Builder(SlotBootstrapper bootstrapper) : base(bootstrapper) { }
    }
}
