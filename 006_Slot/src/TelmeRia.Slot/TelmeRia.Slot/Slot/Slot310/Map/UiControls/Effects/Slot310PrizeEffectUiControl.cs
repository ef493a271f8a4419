/*
 * Drives the prize effect by posting named events to the state machine of its "anim" node. Each
 * event can be posted without waiting or as a task the caller can await and cancel with a token.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot310.Map.UiControls.Effects
{
    /// <summary>
    /// The effect played over a prize of the slot 310 map when the character wins it: idle, idle over a bonus item,
    /// win, or nothing shown.
    /// </summary>
    [NotUniquePerMoment(1)]
    [SceneResource("game310/slot/tilemap/prize_effect.object")]
    public class Slot310PrizeEffectUiControl : UiControl
    {
        /// <summary>
        /// Null until InitializeComponents assigns it, so each method below needs that call to have
        /// run first.
        /// </summary>
        protected ControlNode _anim;

        public Slot310PrizeEffectUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Win and WinAsync post the same "FX_win" event; only the async form lets the caller wait
        /// for it.
        /// </summary>
        public void Win() => _anim.PostStateMachineEvent("FX_win");

        public void Anim_FXIdle() => _anim.PostStateMachineEvent("FX_idle");

        /// <summary>
        /// Posts "default", the state used when no effect is shown, rather than an event of the FX_
        /// family.
        /// </summary>
        public void Empty() => _anim.PostStateMachineEvent("default");

        public Task WinAsync(CancellationToken token) => _anim.PostStateMachineEventAsync("FX_win", token);

        public Task IdleAsync(CancellationToken token) => _anim.PostStateMachineEventAsync("FX_idle", token);

        /// <summary>
        /// Idle over a bonus item has only an awaitable form; there is no fire-and-forget
        /// counterpart.
        /// </summary>
        public Task IdleBonusItemAsync(CancellationToken token) => _anim.PostStateMachineEventAsync("FX_idle_bonus_item", token);

        protected override void InitializeComponents()
        {
            _anim = _sceneObject.FindById<ControlNode>("anim");
            base.InitializeComponents();
        }
    }
}
