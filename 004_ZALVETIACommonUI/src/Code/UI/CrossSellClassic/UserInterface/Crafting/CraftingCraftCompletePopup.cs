/*
 * Drives a craft-complete popup that shows the crafted item's image, name and reward text. It also
 * exposes triggers for state machines on the popup body, the collect button, the extra reward
 * area, the reward name variant and a ready sound. InitializeComponents walks the scene tree from
 * the top down to resolve nodes, and OnInitialize then forwards collect-button clicks as
 * CollectButtonClicked. Most triggers are fire-and-forget SendEvent calls. PlayOutroAnimationAsync
 * is the one callers can await.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Crafting.Interfaces;
using ZALVETIA.Common.UI.UserInterface.Crafting.Popups;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Models;
using Slots.Common.Navigation;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.UserInterface.Crafting
{
    [SceneResource("Crafting/CompletedCraftPopup/CraftPopup.object")]
    public class CraftingCraftCompletePopup : PopupV3Layout<Unit>, ICraftingCollectPopup, ICraftingCompletePopup, INavigationBackSupport, IChangeOrientationSupport
    {
        /// <summary>
        /// These values match the literals used by the trigger methods below. Empty and Intro are
        /// each sent to both the popup and the collect-button state machines.
        /// </summary>
        public static class States
        {
            // popupStates
            public const string Intro = "intro";
            public const string Outro = "outro";
            public const string Empty = "empty";

            // collectBtnStates
            public const string Up = "up";

            // extraRewardControl
            public const string Show = "show";
            public const string Idle = "idle";
            public const string Hide = "hide";

            // rewardNameStates
            public const string Txt1 = "txt1";
            public const string Txt2 = "txt2";

            // craftReadySoundStates
            public const string On = "on";
        }

        // scene objects holders
        protected ControlNode _popupStates;
        protected ContainerNode _craftPopup;
        protected ControlNode _collectBtnStates;
        protected RenderStatesNode _craftHolder;
        protected BitmapTextNode _rewardText;
        protected BitmapTextNode _craftNameTxt;
        protected ControlNode _extraRewardControl;
        protected ControlNode _craftReadySoundStates;
        protected RenderStatesNode _coinsAnimationHolder;
        protected ButtonNode _collectBtn;
        protected ContainerNode _rewardPlaceholder;
        protected ControlNode _rewardNameStates;
        protected BitmapTextNode _rewardName1;
        protected BitmapTextNode _rewardName2;

        /// <summary>
        /// _coinsAnimationHolder is a RenderStatesNode under craftPopup, returned through a
        /// ContainerNode-typed property; CraftHolder does the same for the image holder.
        /// </summary>
        public ContainerNode AnimationHolder => _coinsAnimationHolder;

        public ContainerNode CraftHolder => _craftHolder;

        public event Action CollectButtonClicked;

        public CraftingCraftCompletePopup(ContainerNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // This needs _collectBtn to be assigned already by InitializeComponents, which finds
            // it inside collectBtnStates.
            _collectBtn.Clicked += OnCollectButtonClicked;
        }

        private void OnCollectButtonClicked()
        {
            CollectButtonClicked?.Invoke();
        }

        public void SetCookingPrize(string cookingPoints)
        {
            _rewardText.TextRenderer.Text = cookingPoints;
        }

        public void SetNameText(string name)
        {
            _craftNameTxt.TextRenderer.Text = name;
        }

        public void SetImage(WebImageNode win)
        {
            _craftHolder.SetSingleChild(win);
        }

        /// <summary>
        /// Unlike PopupStates_Outro, this posts the event and returns a task, so the caller can
        /// await the outro; the token is passed through to that post.
        /// </summary>
        public Task PlayOutroAnimationAsync(CancellationToken token)
        {
            return _popupStates.PostStateMachineEventAsync("outro", token);
        }

        /// <summary>
        /// This is a wrapper for callers of the interface and sends the same hide event as
        /// ExtraRewardControl_Hide.
        /// </summary>
        public void HideExtraRewardControl()
        {
            ExtraRewardControl_Hide();
        }

        public void PopupStates_Intro()
        {
            _popupStates.StateMachine.SendEvent("intro");
        }

        public void PopupStates_Outro()
        {
            _popupStates.StateMachine.SendEvent("outro");
        }

        public void PopupStates_Empty()
        {
            _popupStates.StateMachine.SendEvent("empty");
        }

        public void CollectBtnStates_Empty()
        {
            _collectBtnStates.StateMachine.SendEvent("empty");
        }

        public void CollectBtnStates_Intro()
        {
            _collectBtnStates.StateMachine.SendEvent("intro");
        }

        public void CollectBtn_Up()
        {
            _collectBtn.StateMachine.SendEvent("up");
        }

        public void ExtraRewardControl_Show()
        {
            _extraRewardControl.StateMachine.SendEvent("show");
        }

        public void ExtraRewardControl_Idle()
        {
            _extraRewardControl.StateMachine.SendEvent("idle");
        }

        public void ExtraRewardControl_Hide()
        {
            _extraRewardControl.StateMachine.SendEvent("hide");
        }

        /// <summary>
        /// Txt1 and Txt2 switch between the two reward name text nodes held under rewardNameStates.
        /// </summary>
        public void RewardNameStates_Txt1()
        {
            _rewardNameStates.StateMachine.SendEvent("txt1");
        }

        public void RewardNameStates_Txt2()
        {
            _rewardNameStates.StateMachine.SendEvent("txt2");
        }

        public void CraftReadySoundStates_On()
        {
            _craftReadySoundStates.StateMachine.SendEvent("on");
        }

        public void CraftReadySoundStates_Empty()
        {
            _craftReadySoundStates.StateMachine.SendEvent("empty");
        }

        protected override void InitializeComponents()
        {
            // The lookups are chained, each searching inside a node found earlier, so a parent
            // must be resolved before its children are searched; keep this order when adding
            // nodes.
            _popupStates = _sceneObject.FindById<ControlNode>("popupStates");
            _craftPopup = _popupStates.FindById<ContainerNode>("craftPopup");
            _collectBtnStates = _craftPopup.FindById<ControlNode>("collectBtnStates");
            _craftHolder = _craftPopup.FindById<RenderStatesNode>("craftHolder");
            _rewardText = _craftPopup.FindById<BitmapTextNode>("rewardText");
            _craftNameTxt = _craftPopup.FindById<BitmapTextNode>("craftNameTxt");
            _extraRewardControl = _craftPopup.FindById<ControlNode>("extraRewardControl");
            _craftReadySoundStates = _craftPopup.FindById<ControlNode>("craftReadySoundStates");
            _coinsAnimationHolder = _craftPopup.FindById<RenderStatesNode>("coinsAnimationHolder");
            // The button sits inside collectBtnStates, so that machine's intro and empty events
            // govern the button's container, while CollectBtn_Up targets the button's own state
            // machine.
            _collectBtn = _collectBtnStates.FindById<ButtonNode>("collectBtn");
            // The reward placeholder and the reward name states both sit inside
            // extraRewardControl, so its show, idle and hide events affect both of them.
            _rewardPlaceholder = _extraRewardControl.FindById<ContainerNode>("rewardPlaceholder");
            _rewardNameStates = _extraRewardControl.FindById<ControlNode>("rewardNameStates");
            _rewardName1 = _rewardNameStates.FindById<BitmapTextNode>("rewardName1");
            _rewardName2 = _rewardNameStates.FindById<BitmapTextNode>("rewardName2");

            base.InitializeComponents();
        }
    }
}
