/*
 * Drives a pet main page popup by sending named events to state machines on nodes in its scene.
 * InitializeComponents looks up top-level nodes on the scene object and nested nodes inside their
 * parents. OnInitialize subscribes to the three buttons, so it depends on those fields being
 * filled first, and then builds the treats-button state table. Callers change visuals through
 * one-line helpers that send an event without waiting, or await the toaster and quest-indicator
 * transitions through PostStateMachineEventAsync. The treats button's current state decides which
 * of two twin subtrees, normal or maxed out, supplies the treats animation and the amount field.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UI.UserInterface.Pet
{
    [SceneResource("PetCommon/MainPage/sceneMain.object")]
    [NotUniquePerMoment]
    public class PetMainPageUiControl : PopupV3Layout<Monosyne.Unit>
    {
        protected ControlNode _pageHolder;
        protected ControlNode _challenges2;
        protected LinearLayoutGroupNode _questsIndicatorsHolder;
        protected ControlNode _closebtn;
        protected ButtonNode _treatsBtn;
        protected ControlNode _swapDragonHolder;
        protected ControlNode _indicatorsStates;
        protected ControlNode _sweetPassHolder;
        protected ControlNode _dropDownMenuV2Holder;
        protected ControlNode _dropDownMenuHolder;
        protected ControlNode _coinsAnimationStates;
        protected ControlNode _questIndicatorStates;
        protected ControlNode _pageStoreHolder;
        protected LinearLayoutGroupNode _challenges2Holder;
        protected ButtonNode _closeBtn;
        protected ButtonNode _closeBtnV2;
        protected ContainerNode _normal;
        protected ContainerNode _maxedOut;
        protected ContainerNode _petShopIndicatorHolder;
        protected ContainerNode _washMeIndicatorHolder;
        protected ContainerNode _multipleRewardsIndicatorHolder;
        protected BitmapTextNode _coinsAmountText;
        protected ControlNode _petBonusState;
        protected ControlNode _tooltip;
        /// <summary>
        /// Named after both parent and child because the id questsIndicatorsHolder is also looked
        /// up at scene level into _questsIndicatorsHolder; this is the node found under
        /// _questIndicatorStates.
        /// </summary>
        protected LinearLayoutGroupNode _questIndicatorStatesquestsIndicatorsHolder;
        /// <summary>
        /// Holds every node with the id particlesState under the coins animation node, found with
        /// FindAllById rather than a single lookup.
        /// </summary>
        protected IReadOnlyCollection<ControlNode> _coinsAnimationStatesparticlesState;
        /// <summary>
        /// The normal and maxedOut subtrees of the treats button each contain a textAnim and a
        /// treatsAnim with the same ids, so each copy gets its own field.
        /// </summary>
        protected ControlNode _normaltextAnim;
        protected ControlNode _maxedOuttextAnim;
        protected ControlNode _normaltreatsAnim;
        protected ControlNode _maxedOuttreatsAnim;
        protected BitmapTextNode _normaltextAnimtreatsAmount;
        protected BitmapTextNode _maxedOuttextAnimtreatsAmount;

        /// <summary>
        /// Raised by either close button, _closeBtn or _closeBtnV2, so subscribers cannot tell
        /// which one was pressed.
        /// </summary>
        public event Action CloseClicked;
        public event Action BuyClicked;

        /// <summary>
        /// The ControlNode fields are returned as ContainerNode, so callers see them only as
        /// containers to add children into.
        /// </summary>
        public ContainerNode PageHolder => _pageHolder;

        public ContainerNode PageStoreHolder => _pageStoreHolder;

        public ContainerNode WashMeIndicatorHolder => _washMeIndicatorHolder;
        public ContainerNode MultipleRewardsTimerHolder => _multipleRewardsIndicatorHolder;

        public ContainerNode DropDownMenuV2Holder => _dropDownMenuV2Holder;
        public ContainerNode PetShopHolder => _petShopIndicatorHolder;
        public ContainerNode GamePassIndicatorHolder => _sweetPassHolder;
        public BitmapTextNode CoinsAmountText => _coinsAmountText;
        public LinearLayoutGroupNode Challenges2Holder => _challenges2Holder;

        /// <summary>
        /// Remembers which close-button variant to show, as chosen by ShowCloseButtonV2; while it
        /// is null, SetCloseButtonHidden(false) sends nothing.
        /// </summary>
        private Action _showCloseButtonState;
        
        /// <summary>
        /// Maps each handled treats state to the helper that sends its event; it stays empty until
        /// OnInitialize replaces it, so an earlier ChangeTreatsBtnState call only enables the
        /// button.
        /// </summary>
        private IReadOnlyDictionary<PetTreatsButtonState, Action> _treatsButtonStatesDic = new Dictionary<PetTreatsButtonState, Action>();
        
        public PetMainPageUiControl(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The lambdas read the event when the click happens, so handlers added after
            // initialization are still called, and the null check makes a click with no
            // subscribers do nothing.
            _closeBtn.Clicked += () =>  CloseClicked?.Invoke();
            _closeBtnV2.Clicked += () =>  CloseClicked?.Invoke();
            _treatsBtn.Clicked += () =>  BuyClicked?.Invoke();
            InitializeTreatsButtonStateDic();
        }

        private void InitializeTreatsButtonStateDic()
        {
            // Only Up, MaxedOut and Disabled have entries; any other value takes the fallback
            // branch in ChangeTreatsBtnState.
            _treatsButtonStatesDic = new Dictionary<PetTreatsButtonState, Action>()
            {
	            { PetTreatsButtonState.Up, TreatsBtn_Up },
	            { PetTreatsButtonState.MaxedOut, TreatsBtn_MaxedOut },
	            { PetTreatsButtonState.Disabled, TreatsBtn_Disabled },
            };
        }

        /// <summary>
        /// Only records the choice; nothing changes on screen until SetCloseButtonHidden(false)
        /// replays it.
        /// </summary>
        public void ShowCloseButtonV2(bool value)
        {
            if (value)
            {
                _showCloseButtonState = Closebtn_CloseBtnV2;
                return;
            }

            _showCloseButtonState = Closebtn_CloseBtn;
        }

        /// <summary>
        /// Hiding sends "default" to the close-button holder; showing replays the stored choice,
        /// for example ShowCloseButtonV2(true) followed by SetCloseButtonHidden(false) sends
        /// "closeBtnV2".
        /// </summary>
        public void SetCloseButtonHidden(bool value)
        {
            if (value)
            {
                Closebtn_Default();
                return;
            }

            _showCloseButtonState?.Invoke();
        }

        public void AddPetShop(PetStoreIconUiControl petStoreIconUiControl)
        {
            _petShopIndicatorHolder.AddChild(petStoreIconUiControl);
        }

        /// <summary>
        /// Clearing the event filters first means a second call does not leave the previous call's
        /// counter handler in place, although it also removes any other filters on that node. The
        /// "startCounter" handler is registered before the bellyBonus event is sent, so it is ready
        /// when that event name arrives, and it captures this call's reward values.
        /// </summary>
        public void ShowIncreaseBellyBonusAnimation(float baseReward, float totalReward, bool withBubbleChat)
        {
            _coinsAnimationStates.EventFilters.Clear();
            _coinsAnimationStates.EventFilters.Add(new EventFilterByEventName("startCounter", () =>
            {
                OnStartCounterAnimation(baseReward, totalReward);
            }));

            if (withBubbleChat)
            {
                Tooltip_Appear();
            }

            CoinsAnimationStates_BellyBonus();
        }

        /// <summary>
        /// Each value the animator produces is cast to double and written to _coinsAmountText
        /// through ToCommaSeparatedString. With baseReward 200 and totalReward 500 the text
        /// therefore shows values moving from 200 toward 500 while the animation runs.
        /// </summary>
        private void OnStartCounterAnimation(float baseReward, float totalReward)
        {
            var animator = new Monosyne.Animator(FramePulse);
            animator.LinearInterpolation(1000f, baseReward, totalReward,
                amount =>
                {
                    _coinsAmountText.TextRenderer.Text = ((double)amount).ToCommaSeparatedString();
                });
        }

        /// <summary>
        /// Show is awaited until the "show" transition completes or the token cancels, while
        /// HideDqToaster sends "hide" and returns an already completed task.
        /// </summary>
        public Task ShowDqToaster(CancellationToken token)
        {
            return _challenges2.PostStateMachineEventAsync("show", token);
        }

        public Task HideDqToaster(CancellationToken token)
        {
            Challenges2_Hide();
            return Task.CompletedTask;
        }

        /// <summary>
        /// The intro and outro forward the caller's token, so the returned task can end early on
        /// cancellation.
        /// </summary>
        public Task QuestIndicatorIntro(CancellationToken token)
        {
            return _questIndicatorStates.PostStateMachineEventAsync("introQuestIndicator", token);
        }

        public Task QuestIndicatorOutro(CancellationToken token)
        {
            return _questIndicatorStates.PostStateMachineEventAsync("outroQuestIndicator", token);
        }

        /// <summary>
        /// Switches the indicator row between a three-slot layout with the multiple rewards timer
        /// and a two-slot layout without it.
        /// </summary>
        public void SetStateWithMultipleRewardsTimer()
        {
            IndicatorsStates_Three();
        }

        public void SetStateWithoutMultipleRewardsTimer()
        {
            IndicatorsStates_Two();
        }

        /// <summary>
        /// Both copies get the same number so the amount is correct whichever subtree is visible;
        /// GetTreatsAmount reads only the normal copy and relies on this.
        /// </summary>
        public void SetTreatsAmount(int amount)
        {
            _normaltextAnimtreatsAmount.TextRenderer.Number = amount;
            _maxedOuttextAnimtreatsAmount.TextRenderer.Number = amount;
        }

        public int GetTreatsAmount()
        {
            // Number is cast back to int, so a non-integral value written elsewhere would be
            // truncated.
            return (int)_normaltextAnimtreatsAmount.TextRenderer.Number;
        }

        /// <summary>
        /// For a listed state the matching helper sends its event, and then the button is disabled
        /// unless it is in "up" when checked right after the event. Up therefore leaves it
        /// clickable, while MaxedOut and Disabled do not. An unlisted value changes no visual state
        /// and re-enables the button.
        /// </summary>
        public void ChangeTreatsBtnState(PetTreatsButtonState treatsButtonState)
        {
            if (_treatsButtonStatesDic.ContainsKey(treatsButtonState))
            {
	            _treatsButtonStatesDic[treatsButtonState].Invoke();
                _treatsBtn.Disabled = !_treatsBtn.IsInState("up");
                return;
            }

            _treatsBtn.Disabled = false;
        }

        /// <summary>
        /// The subtree to animate is chosen from the treats button's current state, so this should
        /// follow any ChangeTreatsBtnState call that switches it.
        /// </summary>
        public Task PlayTreatsButtonAnimAsync(CancellationToken cancellationToken)
        {
            if (IsMaxedOut())
            {
                return _maxedOuttreatsAnim.PostStateMachineEventAsync("play", cancellationToken);
            }
	            
            return _normaltreatsAnim.PostStateMachineEventAsync("play", cancellationToken);
        }

        /// <summary>
        /// Uses the same maxedOut test as PlayTreatsButtonAnimAsync, so callers get the text node
        /// inside the subtree that is currently in use.
        /// </summary>
        public BitmapTextNode GetTreatsAmountField()
        {
            if (IsMaxedOut())
            {
                return _maxedOuttextAnimtreatsAmount;
            }
	            
            return _normaltextAnimtreatsAmount;
        }

        private bool IsMaxedOut()
        {
            return _treatsBtn.IsInState("maxedOut");
        }

        public override bool OnNavigateBack()
        {
            return true;
        }

        #region private StateManagers

                /// <summary>
                /// Lists the event name strings that the helpers below send as literals.
                /// </summary>
                public static class States
                {
	                public const string Hide = "hide";
                    public const string Show = "show";
                    public const string Default = "default";
                    public const string CloseBtn = "closeBtn";
                    public const string CloseBtnV2 = "closeBtnV2";
                    public const string Up = "up";
                    public const string Empty = "empty";
                    public const string Disabled = "disabled";
                    public const string MaxedOut = "maxedOut";
                    public const string Stop = "stop";
                    public const string Play = "play";
                    public const string Two = "two";
                    public const string Three = "three";
                    public const string Off = "off";
                    public const string On = "on";
                    public const string BellyBonus = "bellyBonus";
                    public const string Happines = "happines";
                    public const string Accessory = "accessory";
                    public const string Together = "together";
                    public const string Appear = "appear";
                    public const string HideQuestIndicator = "hideQuestIndicator";
                    public const string IntroQuestIndicator = "introQuestIndicator";
                    public const string StaticQuestIndicator = "staticQuestIndicator";
                    public const string OutroQuestIndicator = "outroQuestIndicator";
                }
        
                public void Challenges2_Hide()
                {
                    _challenges2.StateMachine.SendEvent("hide");
                }

                public void Challenges2_Show()
                {
                    _challenges2.StateMachine.SendEvent("show");
                }

                /// <summary>
                /// "default" is the event SetCloseButtonHidden(true) uses to hide both close
                /// variants.
                /// </summary>
                public void Closebtn_Default()
                {
                    _closebtn.StateMachine.SendEvent("default");
                }

                public void Closebtn_CloseBtn()
                {
                    _closebtn.StateMachine.SendEvent("closeBtn");
                }

                public void Closebtn_CloseBtnV2()
                {
                    _closebtn.StateMachine.SendEvent("closeBtnV2");
                }

                public void CloseBtn_Up()
                {
                    _closeBtn.StateMachine.SendEvent("up");
                }

                public void CloseBtnV2_Up()
                {
                    _closeBtnV2.StateMachine.SendEvent("up");
                }

                /// <summary>
                /// "empty" has no entry in the treats state table, so ChangeTreatsBtnState never
                /// sends it; only a direct call does.
                /// </summary>
                public void TreatsBtn_Empty()
                {
                    _treatsBtn.StateMachine.SendEvent("empty");
                }

                public void TreatsBtn_Up()
                {
                    _treatsBtn.StateMachine.SendEvent("up");
                }

                public void TreatsBtn_Disabled()
                {
                    _treatsBtn.StateMachine.SendEvent("disabled");
                }

                public void TreatsBtn_MaxedOut()
                {
                    _treatsBtn.StateMachine.SendEvent("maxedOut");
                }

                public void NormaltextAnim_Stop()
                {
                    _normaltextAnim.StateMachine.SendEvent("stop");
                }

                public void NormaltextAnim_Play()
                {
                    _normaltextAnim.StateMachine.SendEvent("play");
                }

                public void NormaltreatsAnim_Stop()
                {
                    _normaltreatsAnim.StateMachine.SendEvent("stop");
                }

                public void NormaltreatsAnim_Play()
                {
                    _normaltreatsAnim.StateMachine.SendEvent("play");
                }

                public void MaxedOuttextAnim_Stop()
                {
                    _maxedOuttextAnim.StateMachine.SendEvent("stop");
                }

                public void MaxedOuttextAnim_Play()
                {
                    _maxedOuttextAnim.StateMachine.SendEvent("play");
                }

                public void MaxedOuttreatsAnim_Stop()
                {
                    _maxedOuttreatsAnim.StateMachine.SendEvent("stop");
                }

                public void MaxedOuttreatsAnim_Play()
                {
                    _maxedOuttreatsAnim.StateMachine.SendEvent("play");
                }

                public void IndicatorsStates_Two()
                {
                    _indicatorsStates.StateMachine.SendEvent("two");
                }

                public void IndicatorsStates_Three()
                {
                    _indicatorsStates.StateMachine.SendEvent("three");
                }

                public void CoinsAnimationStates_Off()
                {
                    _coinsAnimationStates.StateMachine.SendEvent("off");
                }

                public void CoinsAnimationStates_On()
                {
                    _coinsAnimationStates.StateMachine.SendEvent("on");
                }

                /// <summary>
                /// ShowIncreaseBellyBonusAnimation sends this only after installing its
                /// "startCounter" filter on the same node.
                /// </summary>
                public void CoinsAnimationStates_BellyBonus()
                {
                    _coinsAnimationStates.StateMachine.SendEvent("bellyBonus");
                }

                public void PetBonusState_Default()
                {
                    _petBonusState.StateMachine.SendEvent("default");
                }

                public void PetBonusState_Happines()
                {
                    _petBonusState.StateMachine.SendEvent("happines");
                }

                public void PetBonusState_Accessory()
                {
                    _petBonusState.StateMachine.SendEvent("accessory");
                }

                public void PetBonusState_Together()
                {
                    _petBonusState.StateMachine.SendEvent("together");
                }

                public void Tooltip_Off()
                {
                    _tooltip.StateMachine.SendEvent("off");
                }

                /// <summary>
                /// Called by ShowIncreaseBellyBonusAnimation only when withBubbleChat is true;
                /// nothing in this class sends "off" afterwards.
                /// </summary>
                public void Tooltip_Appear()
                {
                    _tooltip.StateMachine.SendEvent("appear");
                }

                public void QuestIndicatorStates_HideQuestIndicator()
                {
                    _questIndicatorStates.StateMachine.SendEvent("hideQuestIndicator");
                }

                public void QuestIndicatorStates_IntroQuestIndicator()
                {
                    _questIndicatorStates.StateMachine.SendEvent("introQuestIndicator");
                }

                public void QuestIndicatorStates_StaticQuestIndicator()
                {
                    _questIndicatorStates.StateMachine.SendEvent("staticQuestIndicator");
                }

                public void QuestIndicatorStates_OutroQuestIndicator()
                {
                    _questIndicatorStates.StateMachine.SendEvent("outroQuestIndicator");
                }
        #endregion

        #region InitializeComponents

        /// <summary>
        /// Top-level nodes are found on _sceneObject, and nested ones are searched only inside an
        /// already assigned parent. This lets repeated ids such as textAnim, treatsAnim and
        /// treatsAmount resolve to separate nodes, but it means every parent must be assigned
        /// before its children are looked up. The base implementation runs last, after all fields
        /// are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _pageHolder = _sceneObject.FindById<ControlNode>("pageHolder");
            _challenges2 = _sceneObject.FindById<ControlNode>("challenges2");
            _questsIndicatorsHolder = _sceneObject.FindById<LinearLayoutGroupNode>("questsIndicatorsHolder");
            _closebtn = _sceneObject.FindById<ControlNode>("closebtn");
            _treatsBtn = _sceneObject.FindById<ButtonNode>("treatsBtn");
            _swapDragonHolder = _sceneObject.FindById<ControlNode>("swapDragonHolder");
            _indicatorsStates = _sceneObject.FindById<ControlNode>("indicatorsStates");
            _sweetPassHolder = _sceneObject.FindById<ControlNode>("sweetPassHolder");
            _dropDownMenuV2Holder = _sceneObject.FindById<ControlNode>("dropDownMenuV2Holder");
            _dropDownMenuHolder = _sceneObject.FindById<ControlNode>("dropDownMenuHolder");
            _coinsAnimationStates = _sceneObject.FindById<ControlNode>("coinsAnimationStates");
            _questIndicatorStates = _sceneObject.FindById<ControlNode>("questIndicatorStates");
            _pageStoreHolder = _sceneObject.FindById<ControlNode>("pageStoreHolder");
            // From here on each lookup searches inside a node assigned above, so moving these
            // lines above their parents would search a null node.
            _challenges2Holder = _challenges2.FindById<LinearLayoutGroupNode>("challenges2Holder");
            _closeBtn = _closebtn.FindById<ButtonNode>("closeBtn");
            _closeBtnV2 = _closebtn.FindById<ButtonNode>("closeBtnV2");
            _normal = _treatsBtn.FindById<ContainerNode>("normal");
            _maxedOut = _treatsBtn.FindById<ContainerNode>("maxedOut");
            _petShopIndicatorHolder = _indicatorsStates.FindById<ContainerNode>("PetShopIndicatorHolder");
            _washMeIndicatorHolder = _indicatorsStates.FindById<ContainerNode>("washMeIndicatorHolder");
            _multipleRewardsIndicatorHolder = _indicatorsStates.FindById<ContainerNode>("multipleRewardsIndicatorHolder");
            _coinsAmountText = _coinsAnimationStates.FindById<BitmapTextNode>("coinsAmountText");
            _petBonusState = _coinsAnimationStates.FindById<ControlNode>("petBonusState");
            _tooltip = _coinsAnimationStates.FindById<ControlNode>("tooltip");
            _questIndicatorStatesquestsIndicatorsHolder = _questIndicatorStates.FindById<LinearLayoutGroupNode>("questsIndicatorsHolder");
            _coinsAnimationStatesparticlesState = _coinsAnimationStates.FindAllById<ControlNode>("particlesState");
            _normaltextAnim = _normal.FindById<ControlNode>("textAnim");
            _maxedOuttextAnim = _maxedOut.FindById<ControlNode>("textAnim");
            _normaltreatsAnim = _normal.FindById<ControlNode>("treatsAnim");
            _maxedOuttreatsAnim = _maxedOut.FindById<ControlNode>("treatsAnim");
            _normaltextAnimtreatsAmount = _normaltextAnim.FindById<BitmapTextNode>("treatsAmount");
            _maxedOuttextAnimtreatsAmount = _maxedOuttextAnim.FindById<BitmapTextNode>("treatsAmount");
            base.InitializeComponents();
        }
        #endregion
    }
}
