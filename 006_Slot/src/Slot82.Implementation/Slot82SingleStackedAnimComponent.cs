/*
 * Wraps a stacked animation component created from T and forwards Load, Initialize, Unload and
 * Dispose to it. Load must run before Run, because Run reads the spin result through the stored
 * load context. Run trims the spin result's super stacks to at most one entry and hands the result
 * to the inner component. It holds the awaiter until the animation ends, keeps the footer busy
 * meanwhile, and then plays a random voice line.
 */
using System;
using TelmeRia.Core;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.Stack;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.Machine;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot82
{
    internal class Slot82SingleStackedAnimComponent<T> : SlotComponent, IRunnerComponent where T : StackedAnimationComponent, new()
    {
        private readonly StackedAnimationComponent _stackedAnimComponent;
        private LoadContext _loadContext;
        readonly Random _random = new Random();

        private AbstractNode _randomVoice;

        public Slot82SingleStackedAnimComponent()
        {
            _stackedAnimComponent = new T();
        }

        public override void Load(LoadContext context)
        {
            _loadContext = context;
            _stackedAnimComponent.Load(context);
            _stackedAnimComponent.SetGameEnvironment(MachineEnvironment);
        }

        public override void OnGameSceneLoaded(ContainerNode scene)
        {
            _randomVoice = scene.FindById<AbstractNode>("random_voice");
        }

        public override void Initialize()
        {
            _stackedAnimComponent.Initialize();
        }

        public override void Unload(LoadContext context)
        {
            _stackedAnimComponent.Unload(context);
        }

        public void Run(Awaiter<bool> awaiter)
        {
            // With no super stacks, Run returns before touching the footer or the awaiter, so the
            // runner does not wait.
            if (_loadContext?.ResponseWrapper?.SpinResult?.superStacks is null)
            {
                return;
            }

            MachineEnvironment.Footer.ToBusySpin();

            var stacks = _loadContext.ResponseWrapper.SpinResult.superStacks;
            // Drops leading stacks without a multiplier until one with a multiplier is reached.
            // For example, [plain, multiplier with lead 17, plain] loses its first entry, the lead
            // 17 becomes 2, and the trim below removes the trailing entry.
            while (stacks.Count > 0)
            {
                if (stacks[0].withMultiplier)
                {
                    // A multiplier stack whose lead is not the split wild stays unchanged.
                    if (stacks[0].leadIconId != Slot82Constants.SplitWildIconId)
                    {
                        break;
                    }

                    stacks[0].leadIconId = Slot82Constants.WildIconId;
                    break;
                }

                stacks.RemoveAt(0);
            }

            if (stacks.Count > 1)
            {
                stacks.RemoveRange(1, stacks.Count - 1);
            }
            else if (stacks.Count == 0)
            {
                // If no stack is left, the list is replaced by null rather than left empty.
                _loadContext.ResponseWrapper.SpinResult.superStacks = null;
            }

            // If no animation starts, the footer goes back to idle and the awaiter is never
            // referenced.
            if (!_stackedAnimComponent.StartAnimations(_loadContext.ResponseWrapper.SpinResult))
            {
                MachineEnvironment.Footer.ToIdleSpin();
                return;
            }

            // The reference taken here is released in the fire-once handler when the animation
            // ends.
            awaiter.AddRef();

            EventUtils.SubscribeFireOnceEvent
            (
                a => _stackedAnimComponent.OnAnimationEnded += a,
                a => _stackedAnimComponent.OnAnimationEnded -= a,
                () =>
                {
                    awaiter.Release();
                    MachineEnvironment.Footer.ToIdleSpin();
                    if (_randomVoice is not null)
                    {
                        _ = _randomVoice.PostStateMachineEventAsync("default");
                        // Next(0, 8) yields 0 to 7, so the event is one of vo_0 through vo_7,
                        // posted after "default".
                        _ = _randomVoice.PostStateMachineEventAsync("vo_" + _random.Next(0, 8).ToString());
                    }
                }
            );
        }


        public override void Dispose()
        {
            _stackedAnimComponent.Dispose();
            base.Dispose();
        }
    }
}
