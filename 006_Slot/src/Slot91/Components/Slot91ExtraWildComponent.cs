/*
 * Reads the current spin through the ResponseWrapper captured in Load and drives the "extra_wild"
 * node found in OnGameSceneLoaded, so both must run before the action getters are used.
 * GetExtraWildAnimation and GetPauseAction check for the wild when they are called, not when they
 * are played. When the wild is missing they return an empty action, so a caller can sequence them
 * unconditionally. The pause sends the skip events that Slot91FooterComponent turns into skip
 * mode.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot91
{
    /// <summary>
    /// The extra wild of slot 91: a wild landed on the last reel shows its animation before the win lines, with a random
    /// voice on big wins, and holds the slot a while after them (skippable); on a bonus spin the lines go without it.
    /// </summary>
    internal class Slot91ExtraWildComponent : RandomVoiceComponent
    {
        /// <summary>
        /// Handed to the base constructor as its count.
        /// </summary>
        private const int RandomVoicesCount = 3;

        private ResponseWrapper _responseWrapper;
        private ControlNode _extraWild;

        public Slot91ExtraWildComponent() : base(RandomVoicesCount)
        {
        }

        public bool IsBonus => _responseWrapper?.SpinResult?.bonus ?? false;

        private bool IsExtraWild
        {
            get
            {
                var viewReels = _responseWrapper?.SpinResult?.viewReels;
                // The count check keeps the index in range when the view has too few reels; a
                // missing viewReels also reads as no wild.
                return viewReels != null && viewReels.Count > Slot91Helper.WILD_REEL_NUMBER
                    && viewReels[Slot91Helper.WILD_REEL_NUMBER].Contains(Slot91Helper.WILD_ICON_ID);
            }
        }

        public override void Load(LoadContext context)
        {
            base.Load(context);
            _responseWrapper = context.ResponseWrapper;
        }

        public override void OnGameSceneLoaded(ContainerNode scene)
        {
            base.OnGameSceneLoaded(scene);
            _extraWild = scene.FindById<ControlNode>("extra_wild");
        }

        public AbstractIntervalAction GetExtraWildAnimation()
        {
            if (!IsExtraWild)
            {
                return new EmptyIntervalAction();
            }

            // If the node was not found, the action still runs but posts nothing.
            return new FuncIntervalAction(() => _extraWild?.PostStateMachineEvent("show"), true);
        }

        public AbstractIntervalAction GetPauseAction()
        {
            if (!IsExtraWild)
            {
                return new EmptyIntervalAction();
            }

            // Skip is enabled before the delay and disabled together with the hide, so skip is
            // offered only during the hold.
            return new SequenceInterval(new List<AbstractIntervalAction>
            {
                new FuncIntervalAction(() => MachineEnvironment.EventAggregator.SendMessageAsync<TelmeRia.Slot.Events.SkipEvents.Enabled>(), true),
                ActionPlans.Delay(Slot91Helper.AFTER_WILD_SPIN_DELAY),
                new FuncIntervalAction(() =>
                {
                    _extraWild?.PostStateMachineEvent("hide");
                    MachineEnvironment.EventAggregator.SendMessageAsync<TelmeRia.Slot.Events.SkipEvents.Disabled>();
                }, true)
            });
        }
    }
}
