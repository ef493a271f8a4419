/*
 * Adds a flare to the base flight: halfway through each flight, the "show" animation of the
 * "jackpot_blick" node starts unless it is still running from an earlier flight.
 */
using System.Collections.ObjectModel;
using TelmeRia.Core;
using TelmeRia.Slot.Actions;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot125
{
    internal class Slot125FlyingObjectActivator : Slot125FlyingObjectActivatorBase
    {
        /// <summary>
        /// A single activator shared by all flights.
        /// </summary>
        private readonly ActionActivator _flareActivator;
        
        public Slot125FlyingObjectActivator(ContainerNode scene, Game game, IResourceFactory resourceFactory,
            ReadOnlyCollection<ReelEngine> reelEngines, string flyObjectName) :
            base(scene, game, resourceFactory, reelEngines, flyObjectName)
        {
            var flare = scene.FindById<ControlNode>("jackpot_blick");
            _flareActivator = new ActionActivator(game.FramePulse, flare.GetAnimation("show"));
        }

        protected override AbstractIntervalAction GetBlinkAction()
        {
            return new FuncIntervalAction(() =>
            {
                // The Started check keeps overlapping flights from restarting the flare while it
                // plays.
                if (!_flareActivator.Started)
                {
                    _flareActivator.Start();
                }
            }, true);
        }
    }
}
