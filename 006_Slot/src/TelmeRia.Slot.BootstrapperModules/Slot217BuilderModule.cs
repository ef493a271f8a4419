/*
 * Declares the container module for sub-game 217 by inheriting every registration from
 * Slot118BuilderModule and changing only the sub-game id it reports.
 */
using Autofac;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot155;
using TelmeRia.Slot.Slot.Slot155.Animations;
using TelmeRia.Slot.Slot.Slot196;
using TelmeRia.Slot.Slot.Slot196.FastCash;
using TelmeRia.Slot.Slot.Slot196.RandomWild;
using TelmeRia.Slot.Slot.Slot211.Animations;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.Slot;
using Slots.Common.Utils;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot217BuilderModule : Slot118BuilderModule
    {
        /// <summary>
        /// The only override here, so base code that reads SubGameId sees 217 instead of the
        /// inherited value.
        /// </summary>
        protected override int SubGameId => 217;
    }
}
