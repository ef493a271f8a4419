/*
 * Scene control for a sticky cash prize icon. It keeps two flags: _isLast, set by AppearAsync or
 * Static, and IsTriggered, set by Trigger and never cleared here. Every state-machine event name
 * is built from a fixed stem plus postfixes chosen by these flags, so the flags must be set before
 * Trigger, WinAsync or HideAsync read them. SetAmount writes to every "txt_count" text node found
 * in InitializeComponents. Calling it before initialization leaves _winAmountTexts null, and the
 * foreach throws.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using Slots.Common.Utils;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.CashStickyIcons.Icon
{
    [SlotResource("slot/rs_scatter_prize.object")][NotUniquePerMoment(12)]
    public class Slot290CashIconUiControl : UiControl
    {
        private bool _isLast;

        protected IEnumerable<MultilineBitmapTextNode> _winAmountTexts;

        public bool IsTriggered { get; private set; }

        public Slot290CashIconUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public void SetAmount(long amount)
        {
            foreach (MultilineBitmapTextNode textNode in _winAmountTexts)
            {
                // The same shortened string is written to each text node, so every copy shows one
                // value.
                textNode.TextRenderer.Text = amount.ToShortenedString(3, 1, "#.#", TypeExtensions.RoundingMode.HalfEven);
            }
        }

        public Task AppearAsync(bool isLast, CancellationToken token)
        {
            _isLast = isLast;
            string postfix = isLast ? "_last" : "_static";
            // Posts "anim_last" or "anim_static"; WithCancellation lets the caller stop waiting
            // when the token cancels.
            return this._sceneObject.PostStateMachineEventAsync("anim" + postfix, token).WithCancellation(token);
        }

        public Task WinAsync(CancellationToken token)
        {
            // An untriggered icon has no win animation; it returns a completed task.
            if (IsTriggered)
            {
                string postfix = this._isLast ? "_active_last_win" : "_active_win";
                return _sceneObject.PostStateMachineEventAsync("static" + postfix, token);
            }

            return Task.CompletedTask;
        }

        public Task HideAsync(CancellationToken token)
        {
            string postfix = IsTriggered ? "_active" : string.Empty;
            // Yields one of four events, e.g. triggered and last gives "static_active_last_hide",
            // untriggered and not last gives "static_hide".
            postfix = postfix + (_isLast ? "_last_hide" : "_hide");
            return _sceneObject.PostStateMachineEventAsync("static" + postfix, token);
        }

        public void Static(bool isLast)
        {
            _isLast = isLast;
            // Posts "static" or "static_last", and records the flag for later events, as
            // AppearAsync does.
            string postfix = isLast ? "_last" : string.Empty;
            _sceneObject.PostStateMachineEvent("static" + postfix);
        }

        public void Trigger()
        {
            // Set before posting, so WinAsync and HideAsync pick the active variants from now on.
            IsTriggered = true;
            string postfix = _isLast ? "_active_last" : "_active";
            _sceneObject.PostStateMachineEvent("static" + postfix);
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            this._winAmountTexts = _sceneObject.FindAllById<MultilineBitmapTextNode>("txt_count");
        }
    }
}
