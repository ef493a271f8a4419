/*
 * Drives a popup with three puzzle options. It caches the scene's nodes, maps a zero-based option
 * index to that option's node, lock node, lock button and store item holder, and sends named
 * events to their state machines. SetOptionState puts an option directly into a state with no
 * transition. ChangeOptionState and RunOfferCompletionAnimation instead play transitions and
 * return a Task that callers can await before the next step. The holder properties let callers
 * place their own content, such as store items, backgrounds, the timer and the odds disclosure,
 * into fixed spots of the layout, and all of this depends on InitializeComponents having filled
 * the fields.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Tools;
using Slots.Common.Scene.Resources;
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;

namespace ZALVETIA.Common.UI.UserInterface.RollingOfferPP
{
    [SceneResource("RollingOffer/Puzzle/rollingOfferV3.object")]
    public class RollingOfferPuzzleLayoutUiControl : PopupV3Layout<bool>
    {
        /// <summary>
        /// Event names that the scene's state machines accept, spelled as the scene expects them,
        /// including Appeare. The methods pass the same strings as literals rather than using these
        /// constants, so renaming an event means changing both places.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Transition = "transition";
            public const string Title2 = "title2";
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Empty = "empty";
            public const string Available = "available";
            public const string Locked = "locked";
            public const string LockedToAvailable = "lockedToAvailable";
            public const string AvailableToComplete = "availableToComplete";
            public const string Complete = "complete";
            public const string CompleteAppear = "completeAppear";
            public const string Appeare = "appeare";
            public const string Static = "static";
            public const string Tooltip = "tooltip";
            public const string Unlock = "unlock";
            public const string Up = "up";
            public const string Pressed = "pressed";
        }

        protected ControlNode _title;
        protected ControlNode _popup;
        protected ButtonNode _closeBtn;
        protected RenderStatesNode _timerHolder;
        protected ControlNode _oddsDisclosureHolder;
        protected RenderStatesNode _title1Holder;
        protected RenderStatesNode _title2Holder;
        protected ControlNode _puzzleWinEffect;
        protected ContainerNode _itemBackPictureHolder3;
        protected ContainerNode _itemBackPictureHolder2;
        protected ContainerNode _itemBackPictureHolder1;
        protected ContainerNode _puzzleBgTemplateBounds;
        protected ControlNode _option3;
        protected ControlNode _option2;
        protected ControlNode _option1;
        protected ButtonNode _lockTooltipBtn3;
        protected ButtonNode _lockTooltipBtn2;
        protected ButtonNode _lockTooltipBtn1;
        protected LinearLayoutGroupNode _option3storeItemHolder;
        protected LinearLayoutGroupNode _option2storeItemHolder;
        protected LinearLayoutGroupNode _option1storeItemHolder;
        protected ControlNode _option3lock;
        protected ControlNode _option2lock;
        protected ControlNode _option1lock;

        /// <summary>
        /// Callers receive every holder typed as ContainerNode, so the RenderStatesNode and
        /// ControlNode behind them are not exposed.
        /// </summary>
        public ContainerNode TimerHolder => _timerHolder;
        public ContainerNode TopPanelBgHolder => _title1Holder;
        public ContainerNode TopPanelFinalBgHolder => _title2Holder;
        public ContainerNode Option1BgHolder => _itemBackPictureHolder1;
        public ContainerNode Option2BgHolder => _itemBackPictureHolder2;
        public ContainerNode Option3BgHolder => _itemBackPictureHolder3;
        public ContainerNode PuzzleBgBoundsTemplate => _puzzleBgTemplateBounds;
        public ContainerNode OddsDisclosureHolder => _oddsDisclosureHolder;


        public RollingOfferPuzzleLayoutUiControl(ContainerNode node)
            : base(node)
        {
        }

        /// <summary>
        /// Option indexes are zero-based: 0 returns option1's holder, 1 returns option2's and 2
        /// returns option3's. Any other value, negative numbers included, throws.
        /// </summary>
        public ContainerNode GetOptionHolderByIndex(int optionIndex)
        {
            switch (optionIndex)
            {
                case 0:
                    return _option1storeItemHolder;
                case 1:
                    return _option2storeItemHolder;
                case 2:
                    return _option3storeItemHolder;
                default:
                    throw new Exception("Unsupported optionIndex in Puzzle Rolling Offer GetOptionHolderByIndex");
            }
        }

        /// <summary>
        /// The title transition is sent first and not awaited. The returned Task comes only from
        /// posting show to the win effect, so awaiting it does not wait on the title.
        /// </summary>
        public Task RunOfferCompletionAnimation()
        {
            Title_Transition();
            return _puzzleWinEffect.PostStateMachineEventAsync("show");
        }

        /// <summary>
        /// Sends tooltip to the lock node of the given option. An index outside 0 to 2 throws
        /// inside GetLockControlNode before any event is sent.
        /// </summary>
        public void ShowLockedTooltipForOption(int optionIndex)
        {
            GetLockControlNode(optionIndex).StateMachine.SendEvent("tooltip");;
        }

        /// <summary>
        /// Sets an option's state directly, with no transition: Before shows it available, After
        /// plays its completed appearance, and Lock shows it locked and wires its lock button. All
        /// three lookups run first, so a bad index throws before any event is sent.
        /// </summary>
        public void SetOptionState(int optionIndex, RollingOfferStates state)
        {
            var optionNode = GetOptionControlNode(optionIndex);
            var lockBtn = GetLockTooltipBtn(optionIndex);
            var lockControlNode = GetLockControlNode(optionIndex);
            switch (state)
            {
                case RollingOfferStates.Before:
                    optionNode.StateMachine.SendEvent("available");
                    break;
                case RollingOfferStates.After:
                        optionNode.StateMachine.SendEvent("completeAppear");
                    break;
                case RollingOfferStates.Lock:
                    // Every call with Lock adds one more handler to this button's Clicked event.
                    // Each handler captures this option's lock node, so a click sends tooltip to
                    // the lock of the same option.
                    lockBtn.Clicked += () =>
                    {
                        lockControlNode.StateMachine.SendEvent("tooltip"); 
                    };
                    optionNode.StateMachine.SendEvent("locked");
                    break;
                default:
                    // Any other value, including an undefined cast to the enum, throws.
                    throw new Exception("invalid RollingOfferStates value");
            }
        }

        /// <summary>
        /// Animated counterpart of SetOptionState: Before posts lockedToAvailable and After posts
        /// availableToComplete, and the method returns the Task from that post. Lock has no
        /// transition here and throws, as does any other value.
        /// </summary>
        public Task ChangeOptionState(int optionIndex, RollingOfferStates state)
        {
            var optionNode = GetOptionControlNode(optionIndex);
            switch (state)
            {
                case RollingOfferStates.Before:
                    return optionNode.PostStateMachineEventAsync("lockedToAvailable");
                case RollingOfferStates.After:
                    return optionNode.PostStateMachineEventAsync("availableToComplete");
                default:
                    throw new Exception("invalid RollingOfferStates value");
            }
        }

        /// <summary>
        /// Uses the same index mapping as GetOptionHolderByIndex. This lookup and the two below
        /// must stay in step with it, so that index 1 always refers to option2 together with
        /// option2's own lock node and lock button.
        /// </summary>
        private ControlNode GetOptionControlNode(int optionIndex)
        {
            switch (optionIndex)
            {
                case 0:
                    return _option1;
                case 1:
                    return _option2;
                case 2:
                    return _option3;
                default:
                    throw new Exception("invalid optionIndex");
            }
        }

        private ButtonNode GetLockTooltipBtn(int optionIndex)
        {
            switch (optionIndex)
            {
                case 0:
                    return _lockTooltipBtn1;
                case 1:
                    return _lockTooltipBtn2;
                case 2:
                    return _lockTooltipBtn3;
                default:
                    throw new Exception("invalid optionIndex");
            }
        }

        private ControlNode GetLockControlNode(int optionIndex)
        {
            switch (optionIndex)
            {
                case 0:
                    return _option1lock;
                case 1:
                    return _option2lock;
                case 2:
                    return _option3lock;
                default:
                    throw new Exception("invalid optionIndex");
            }
        }
        
        /// <summary>
        /// These two methods only flip the close button's Disabled flag and send no state event, so
        /// callers must pair each block with an unblock.
        /// </summary>
        public void BlockCloseBtn() => _closeBtn.Disabled = true;
        public void UnblockCloseBtn() => _closeBtn.Disabled = false;
        
        /// <summary>
        /// Each method from here on sends one fixed event to one node's state machine and returns
        /// nothing to await. They suit callers that want a single step instead of the index-based
        /// methods above.
        /// </summary>
        public void Title_Default()
        {
            _title.StateMachine.SendEvent("default");
        }

        public void Title_Transition()
        {
            _title.StateMachine.SendEvent("transition");
        }

        public void Title_Title2()
        {
            _title.StateMachine.SendEvent("title2");
        }

        public void Popup_Show()
        {
            _popup.StateMachine.SendEvent("show");
        }

        public void Popup_Hide()
        {
            _popup.StateMachine.SendEvent("hide");
        }

        public void PuzzleWinEffect_Empty()
        {
            _puzzleWinEffect.StateMachine.SendEvent("empty");
        }

        public void PuzzleWinEffect_Show()
        {
            _puzzleWinEffect.StateMachine.SendEvent("show");
        }

        public void Option3_Available()
        {
            _option3.StateMachine.SendEvent("available");
        }

        public void Option3_Locked()
        {
            _option3.StateMachine.SendEvent("locked");
        }

        public void Option3_LockedToAvailable()
        {
            _option3.StateMachine.SendEvent("lockedToAvailable");
        }

        public void Option3_AvailableToComplete()
        {
            _option3.StateMachine.SendEvent("availableToComplete");
        }

        public void Option3_Complete()
        {
            _option3.StateMachine.SendEvent("complete");
        }

        public void Option3_CompleteAppear()
        {
            _option3.StateMachine.SendEvent("completeAppear");
        }

        public void Option3lock_Appeare()
        {
            _option3lock.StateMachine.SendEvent("appeare");
        }

        public void Option3lock_Static()
        {
            _option3lock.StateMachine.SendEvent("static");
        }

        public void Option3lock_Tooltip()
        {
            _option3lock.StateMachine.SendEvent("tooltip");
        }

        public void Option3lock_Unlock()
        {
            _option3lock.StateMachine.SendEvent("unlock");
        }

        public void LockTooltipBtn3_Up()
        {
            _lockTooltipBtn3.StateMachine.SendEvent("up");
        }

        public void LockTooltipBtn3_Pressed()
        {
            _lockTooltipBtn3.StateMachine.SendEvent("pressed");
        }

        public void Option2_Available()
        {
            _option2.StateMachine.SendEvent("available");
        }

        public void Option2_Locked()
        {
            _option2.StateMachine.SendEvent("locked");
        }

        public void Option2_LockedToAvailable()
        {
            _option2.StateMachine.SendEvent("lockedToAvailable");
        }

        public void Option2_AvailableToComplete()
        {
            _option2.StateMachine.SendEvent("availableToComplete");
        }

        public void Option2_Complete()
        {
            _option2.StateMachine.SendEvent("complete");
        }

        public void Option2_CompleteAppear()
        {
            _option2.StateMachine.SendEvent("completeAppear");
        }

        public void Option2lock_Appeare()
        {
            _option2lock.StateMachine.SendEvent("appeare");
        }

        public void Option2lock_Static()
        {
            _option2lock.StateMachine.SendEvent("static");
        }

        public void Option2lock_Tooltip()
        {
            _option2lock.StateMachine.SendEvent("tooltip");
        }

        public void Option2lock_Unlock()
        {
            _option2lock.StateMachine.SendEvent("unlock");
        }

        public void LockTooltipBtn2_Up()
        {
            _lockTooltipBtn2.StateMachine.SendEvent("up");
        }

        public void LockTooltipBtn2_Pressed()
        {
            _lockTooltipBtn2.StateMachine.SendEvent("pressed");
        }

        public void Option1_Available()
        {
            _option1.StateMachine.SendEvent("available");
        }

        public void Option1_Locked()
        {
            _option1.StateMachine.SendEvent("locked");
        }

        public void Option1_Unlock()
        {
            _option1.StateMachine.SendEvent("unlock");
        }

        public void Option1_AvailableToComplete()
        {
            _option1.StateMachine.SendEvent("availableToComplete");
        }

        public void Option1_Complete()
        {
            _option1.StateMachine.SendEvent("complete");
        }

        public void Option1_CompleteAppear()
        {
            _option1.StateMachine.SendEvent("completeAppear");
        }

        public void Option1lock_Appeare()
        {
            _option1lock.StateMachine.SendEvent("appeare");
        }

        public void Option1lock_Static()
        {
            _option1lock.StateMachine.SendEvent("static");
        }

        public void Option1lock_Tooltip()
        {
            _option1lock.StateMachine.SendEvent("tooltip");
        }

        public void Option1lock_Unlock()
        {
            _option1lock.StateMachine.SendEvent("unlock");
        }

        public void LockTooltipBtn1_Up()
        {
            _lockTooltipBtn1.StateMachine.SendEvent("up");
        }

        public void LockTooltipBtn1_Pressed()
        {
            _lockTooltipBtn1.StateMachine.SendEvent("pressed");
        }
        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent("up");
        }

        /// <summary>
        /// Lookup order matters here. title, popup and the three option nodes must be found before
        /// anything else, because the title holders, the win effect, the background holders and
        /// every per-option child are searched inside them.
        /// </summary>
        protected override void InitializeComponents()
        {
            _title = _sceneObject.FindById<ControlNode>("title");
            _popup = _sceneObject.FindById<ControlNode>("popup");
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            _timerHolder = _sceneObject.FindById<RenderStatesNode>("timerHolder");
            _oddsDisclosureHolder = _sceneObject.FindById<ControlNode>("OddsDisclosureHolder");
            _title1Holder = _title.FindById<RenderStatesNode>("title1Holder");
            _title2Holder = _title.FindById<RenderStatesNode>("title2Holder");
            _puzzleWinEffect = _popup.FindById<ControlNode>("puzzleWinEffect");
            _itemBackPictureHolder3 = _popup.FindById<ContainerNode>("itemBackPictureHolder3");
            _itemBackPictureHolder2 = _popup.FindById<ContainerNode>("itemBackPictureHolder2");
            _itemBackPictureHolder1 = _popup.FindById<ContainerNode>("itemBackPictureHolder1");
            _puzzleBgTemplateBounds = _popup.FindById<ContainerNode>("puzzleBgTemplateBounds");
            _option3 = _popup.FindById<ControlNode>("option3");
            _option2 = _popup.FindById<ControlNode>("option2");
            _option1 = _popup.FindById<ControlNode>("option1");
            _lockTooltipBtn3 = _option3.FindById<ButtonNode>("lockTooltipBtn3");
            _lockTooltipBtn2 = _option2.FindById<ButtonNode>("lockTooltipBtn2");
            _lockTooltipBtn1 = _option1.FindById<ButtonNode>("lockTooltipBtn1");
            // All three holders share the id storeItemHolder, and all three lock nodes share the
            // id lock, so only the option node each search starts from tells them apart.
            _option3storeItemHolder = _option3.FindById<LinearLayoutGroupNode>("storeItemHolder");
            _option2storeItemHolder = _option2.FindById<LinearLayoutGroupNode>("storeItemHolder");
            _option1storeItemHolder = _option1.FindById<LinearLayoutGroupNode>("storeItemHolder");
            _option3lock = _option3.FindById<ControlNode>("lock");
            _option2lock = _option2.FindById<ControlNode>("lock");
            _option1lock = _option1.FindById<ControlNode>("lock");
            // The base initialization runs only after every field has been assigned.
            base.InitializeComponents();
        }
    }
}
