/*
 * Connects Slot101StackedWildActivator to reel events. Load must come before Initialize, because
 * Initialize takes the reel engine from the stored load context and sizes one activator slot per
 * reel. When a reel stops and all of its icons in the current stop response are stacked icons, the
 * activator's action runs on the scene's frame pulse and is kept in that reel's slot. When the
 * reels accelerate, every running action is stopped, the shared sound is stopped, and the slots
 * are cleared.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Actions;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot101.Wilds
{
    internal class Slot101StackedWildActivatorComponent : SlotComponent
    {
        private readonly List<int> _stackedIcons;
        private readonly Slot101StackedWildActivator _wildActivator;
        private LoadContext _loadContext;
        private ActionActivator[] _activators;
        private ReelEngine _reelEngine;

        public Slot101StackedWildActivatorComponent(IStackedIconsSlotParams parameters, Slot101StackedWildActivator wildActivator)
        {
            _stackedIcons = parameters.StackedIcons.Select(x => x.IconIndex).ToList();
            _wildActivator = wildActivator;
        }

        public override void Load(LoadContext context)
        {
            _loadContext = context;
            _wildActivator.Load(context.Scene);
        }

        public override void Initialize()
        {
            _reelEngine = _loadContext.ReelsGame.ReelEngine;
            _reelEngine.ReelStoped += OnReelStopped;
            _reelEngine.SlotsAccelerated += OnSlotsAccelerated;
            _wildActivator.Initialize(_reelEngine);
            _activators = new ActionActivator[_reelEngine.ReelConfig.ReelCount];
        }

        private void OnSlotsAccelerated()
        {
            for (var i = 0; i < _activators.Length; i++)
            {
                if (_activators[i] != null)
                {
                    _activators[i].Stop();
                    _wildActivator.StopSound();
                    _activators[i] = null;
                }
            }
        }

        private void OnReelStopped(int reel)
        {
            // All returns true for an empty reel, so an empty view reel also starts the animation.
            if (GameStateMachine.Stop.CurrentResponse.ViewReels[reel].All(x => _stackedIcons.Contains(x)))
            {
                var action = _wildActivator.Activate(reel);
                _activators[reel] = new ActionActivator(_loadContext.Scene.GetFramePulse(), action);
                _activators[reel].Start();
            }
        }

        public override void Unsubscribe()
        {
            // Null when Initialize never ran, in which case nothing was subscribed.
            if (_reelEngine != null)
            {
                _reelEngine.ReelStoped -= OnReelStopped;
                _reelEngine.SlotsAccelerated -= OnSlotsAccelerated;
            }
        }
    }
}
