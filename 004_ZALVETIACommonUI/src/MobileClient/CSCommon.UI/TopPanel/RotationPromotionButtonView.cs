/*
 * Rotates a button through the state-machine states of several promotions. SwitchState replaces
 * the promotion list and drops names that have no matching scene state. It then shows the empty
 * state or a static state, or starts an async loop that steps through the promotions using intro
 * and outro states or a single anim state. The loop rereads the list on each step, so SwitchState
 * can change the list while the loop runs. Hide, HideAsync and Dispose stop the loop, and while
 * the button is hidden, showing and clicks are suppressed until Show.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZALVETIA.Common.Model.Promotions;
using ZALVETIA.Common.Model.Tooltip;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Helpers;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UserInterface.TopPanel
{
    internal class RotationPromotionButtonView : PromotionButtonView, IDisposable
    {
        private const string StaticStatus = "_static";
        private const string AnimStatus = "_anim";
        private const string IntroStatus = "_intro";
        private const string OutroStatus = "_outro";

        protected List<string> Promotions { get; } = new List<string>();
        protected const int OneState = 1;

        /// <summary>
        /// Kept across rotation runs. The loop resets it to 0 once it reaches the list length,
        /// which also covers a list that has shrunk.
        /// </summary>
        private int _currentRotationIndex;
        /// <summary>
        /// Prevents a second loop from starting. It is cleared by StopRotation and when the loop
        /// ends with fewer than two promotions.
        /// </summary>
        private bool _isRotationStarted;
        private readonly string _emptyState;
        private System.Threading.CancellationTokenSource _cancelationSource;
        private bool _promotionsHidden;

      
        protected RotationPromotionButtonView(ButtonNode button, IEventAggregator eventAggregator,
            PromotionTooltipType tooltipType, string statesContainer, string emptyState) : base(button, eventAggregator, tooltipType, statesContainer)
        {
            _emptyState = emptyState;
        }

        protected void SwitchState(IEnumerable<string> promoStates)
        {
            Promotions.Clear();

            // Filtering happens before the list is refilled, so Promotions holds only names that
            // have states to post.
            CleanupStates(ref promoStates);
            promoStates.ForEach(promo => { Promotions.Add(promo); });

            ShowPromotions();
        }

        protected override void OnPromotionClicked()
        {
            if (!_promotionsHidden)
            {
                base.OnPromotionClicked();
            }
        }

        private void ShowPromotions()
        {
            if (_promotionsHidden)
            {
                return;
            }
            
            // Zero promotions post the empty state and one posts its static state. More start the
            // loop without awaiting it, and a loop that is already running picks up the new list
            // on its next step.
            switch (Promotions.Count)
            {
                case 0:
                    SetNoPromotion();
                    break;
                case OneState:
                    SetStaticPromotion();
                    break;
                default:
                    if (!_isRotationStarted)
                    {
                        _isRotationStarted = true;
                        StartRotationAsync();
                    }
                    break;
            }
            
        }

        public void Dispose()
        {
            StopRotation();
        }

        /// <summary>
        /// Each pass posts the current promotion's states and advances the index, wrapping to 0
        /// past the end. If both intro and outro states exist, they are posted in turn and each is
        /// skipped when already active; otherwise the anim state is posted. The awaited posts set
        /// the pace of the rotation. Cancellation, or any other exception, ends the loop through
        /// the empty catch.
        /// </summary>
        public async Task StartRotationAsync()
        {
            _cancelationSource = new System.Threading.CancellationTokenSource();
            try
            {
                for (; ; )
                {
                    if(_cancelationSource.IsCancellationRequested)
                        return;
                    
                    // Once fewer than two promotions remain, the loop ends and settles on the
                    // static or empty state.
                    if (Promotions.Count < 2)
                    {
                        _isRotationStarted = false;
                        if (Promotions.Count == 1)
                        {
                            SetStaticPromotion();
                        }
                        else
                        {
                            SetNoPromotion();
                        }
                        
                        break;
                    }

                    if (Promotions.Count > _currentRotationIndex)
                    {
                        _isRotationStarted = true;
                        var introStateName = GetStateName(_currentRotationIndex, IntroStatus);
                        var outroStateName = GetStateName(_currentRotationIndex, OutroStatus);
                        if (AvailableStates.Any(s => s.Id == introStateName) &&
                            AvailableStates.Any(s => s.Id == outroStateName))
                        {
                            if (introStateName != StateContainer.GetActiveStateId())
                            {
                                await StateContainer.PostStateMachineEventAsync(introStateName, _cancelationSource.Token)
                                    .WithCancellation(_cancelationSource.Token);
                            }
                            if (outroStateName != StateContainer.GetActiveStateId())
                            {
                                await StateContainer.PostStateMachineEventAsync(outroStateName, _cancelationSource.Token)
                                    .WithCancellation(_cancelationSource.Token);
                            }
                        }
                        else
                        {
                            var animStateName = GetStateName(_currentRotationIndex, AnimStatus);
                            await StateContainer.PostStateMachineEventAsync(animStateName, _cancelationSource.Token)
                                .WithCancellation(_cancelationSource.Token);
                        }

                        _currentRotationIndex++;
                        continue;
                    }

                    _currentRotationIndex = 0;
                }
            }
            catch
            {
               // ignored
            }
        }

        private void StopRotation()
        {
            _cancelationSource?.Cancel(true);
            _isRotationStarted = false;
        }

        /// <summary>
        /// Always uses index 0, so it needs at least one promotion; every caller here reaches it
        /// only when there is exactly one.
        /// </summary>
        protected void SetStaticPromotion()
        {
            if (_promotionsHidden)
            {
                return;
            }

            var stateName = GetStateName(0, StaticStatus);
            StateContainer.PostStateMachineEvent(stateName);
        }

        /// <summary>
        /// A name is kept if some available state id contains it and ends in "_static" or "_anim",
        /// or if ids ending in both "_intro" and "_outro" contain it. Because the match is by
        /// substring, a name found inside another promotion's state id also counts.
        /// </summary>
        private void CleanupStates(ref IEnumerable<string> promoStates)
        {
            var fixedStates = new List<string>(promoStates);
            foreach (var pState in promoStates)
            {
                var hasPromotionState = AvailableStates.Any(s => s.Id.Contains(pState) && s.Id.EndsWith(StaticStatus));
                var hasPromotionStateAnim = AvailableStates.Any(s => s.Id.Contains(pState) && s.Id.EndsWith(AnimStatus));
                var hasPromotionIntroOutroAnim = AvailableStates.Any(s => s.Id.Contains(pState) && s.Id.EndsWith(IntroStatus)) &&
                                          AvailableStates.Any(s => s.Id.Contains(pState) && s.Id.EndsWith(OutroStatus));

                if (!hasPromotionState && !hasPromotionStateAnim && !hasPromotionIntroOutroAnim)
                {
                    fixedStates.Remove(pState);
                }
            }

            promoStates = fixedStates;
        }

        private void SetNoPromotion()
        {
            Update(_emptyState);
        }

        /// <summary>
        /// Builds the promotion name, then the additional part, then the status. For example,
        /// "promo" with "_intro" and no added part gives "promo_intro". As a side effect it sets
        /// CurrentState, which subclasses put into their tooltip events.
        /// </summary>
        private string GetStateName(int index, string status)
        {
            var name = string.Empty;
            var state = Promotions[index];
            name = GetAdditionalPartStateName(state, name);
            CurrentState = state;

            return CurrentState + name + status;
        }

        protected virtual string GetAdditionalPartStateName(string state, string name)
        {
            return name;
        }

        /// <summary>
        /// Strips a trailing "_intro", "_outro" or "_static": "promo_static" gives ("promo",
        /// "_static"). An "_anim" id comes back whole with a null status.
        /// </summary>
        private (string Name, string Status) GetStateParts(string stateName)
        {
            foreach (var status in new[] {IntroStatus, OutroStatus, StaticStatus})
            {
                if(stateName.EndsWith(status)) return (stateName.Substring(0, stateName.Length - status.Length), status);
            }
            return (stateName, null);
        }

        /// <summary>
        /// Plays an outro only when the active state is an intro or static state and its outro
        /// exists. Otherwise nothing changes, not even the hidden flag. The outro is awaited before
        /// the empty state is posted.
        /// </summary>
        public async Task HideAsync(System.Threading.CancellationToken token = default)
        {
            var (name, status) = GetStateParts(StateContainer.GetActiveStateId());
            if (status == IntroStatus || status == StaticStatus)
            {
                var outroStateName = name + OutroStatus;
                if (AvailableStates.Any(s => s.Id == outroStateName))
                {
                    _promotionsHidden = true;
                    StopRotation();
                    await StateContainer.PostStateMachineEventAsync(outroStateName, token);
                    SetNoPromotion();
                }
            }
        }

        /// <summary>
        /// Unlike HideAsync, this hides at once without playing an outro.
        /// </summary>
        public void Hide()
        {
            _promotionsHidden = true;
            StopRotation();
            SetNoPromotion();
        }

        /// <summary>
        /// With several promotions the rotation starts again here, because StopRotation cleared the
        /// started flag.
        /// </summary>
        public void Show()
        {
            if (_promotionsHidden)
            {
                _promotionsHidden = false;
                ShowPromotions();   
            }
        }
    }
}
