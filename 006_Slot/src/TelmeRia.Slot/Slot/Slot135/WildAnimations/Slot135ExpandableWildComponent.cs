/*
 * Plays the expandable-wild animation for game 135 once the reels have stopped. Initialize gathers
 * the wild icon ids from the slot params, drops icon 2 and creates an action activator on the game
 * frame pulse. Run then asks the wild operations for a qualifying reel, builds that reel's stop
 * animation and holds the awaiter until the action finishes. Initialize must run before Run.
 */
using System.Collections.Generic;
using System.Linq;
using ReelsEngine;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components;
using Monosyne.Actions;
using Monosyne.Ext.Utils;

namespace TelmeRia.Slot.Slot.Slot135.WildAnimations
{
    /// <summary>
    /// Компонент для анимации развороачиваемого wild-а.
    /// Работает после остановки барабанов.
    /// </summary>
    internal class Slot135ExpandableWildComponent : SlotComponent, IRunnerComponent
    {
        private readonly Slot135ExpandableWildOperations _wildOperations;

        private List<int> _expandableWildsIconsIndexes;

        private ActionActivator _actionActivator;

        public Slot135ExpandableWildComponent(Slot135ExpandableWildOperations wildOperations)
        {
            _wildOperations = wildOperations;
        }

        public override void Initialize()
        {
            base.Initialize();
            _expandableWildsIconsIndexes = MachineEnvironment.SlotParams.WildIcons.Select(icon => icon.IconIndex).ToList();
            // List.Remove drops only the first occurrence of 2.
            _expandableWildsIconsIndexes.Remove(2);
            _actionActivator = new ActionActivator(MachineEnvironment.Game.FramePulse);
        }

        public void Run(Core.Awaiter<bool> awaiter)
        {
            // The reference taken here is released on both paths: immediately when no wild reel is
            // found, or later when the action raises Done.
            awaiter.AddRef();
            var viewReels = MachineEnvironment.ResponseWrapper.SpinResult.viewReels;
            var wild = _wildOperations.WildPosition(viewReels, _expandableWildsIconsIndexes);
            // WildPosition returns -1 when no reel from the third onward holds a selectable wild.
            if (wild == -1)
            {
                awaiter.Release();
                return;
            }

            var action = _wildOperations.ExpandedWildSlotStopAction(MachineEnvironment, wild);
            _actionActivator.Action = action;

            // The handler is attached to Done and then detached through the second callback, so
            // the awaiter is released once per run.
            EventUtils.SubscribeFireOnceEvent(
                (e) =>
                {
                    action.Done += e;
                },
                (e) =>
                {
                    action.Done -= e;
                },
                () =>
                {
                    awaiter.Release();
                });

            // Started only after the subscription, so a Done raised while starting is still
            // caught.
            _actionActivator.Start();
        }
    }
}
