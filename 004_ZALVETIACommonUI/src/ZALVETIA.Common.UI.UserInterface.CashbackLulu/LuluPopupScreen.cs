/*
 * Drives a cashback popup scene made of many layered nodes, each with its own state machine that
 * plays animations in response to named string events. InitializeComponents resolves every node
 * from the scene by id and must run before any other member is used, because every node field
 * starts out null. Callers mostly use the higher-level methods for showing the popup, Lulu's
 * appearance, the water, the close button and the outro, and these map onto the per-node event
 * senders further down. The void methods fire an event and return at once, while the
 * Task-returning ones let the caller await the state machine. Close-button clicks and back
 * navigation are merged into one CloseButtonClicked event, and placeholder nodes are exposed so
 * other code can insert the wheel, page content and odds disclosure.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.Model.CashbackLulu;
using ZALVETIA.Common.UI.UserInterface.OddsDisclosure;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Utils;
using TaskCompletionSource = Slots.Common.TaskCompletionSource;

namespace ZALVETIA.Common.UI.UserInterface.CashbackLulu
{
    /// <summary>
    /// Names the scene resource whose node tree InitializeComponents searches by id.
    /// </summary>
    [SceneResourceAttribute("CashbackLulu/Popup/scene.object")]
    public class LuluPopupScreen : PopupV3Layout<LuluPopupScreenResult>, IOddsHolderUiControl
    {
        /// <summary>
        /// Event and state names understood by the scene's state machines. The methods below pass
        /// the same strings as literals rather than through these constants, so renaming a state in
        /// the scene means changing both places.
        /// </summary>
        public static class States
        {
            public const string Empty = "empty";
            public const string Show = "show";
            public const string Intro = "intro";
            public const string Static = "static";
            public const string Outro = "outro";
            public const string Idle = "idle";
            public const string Up = "up";
            public const string Disable = "disable";
            public const string IntroWater = "introWater";
            public const string IdleWater = "idleWater";
            public const string OutroWater = "outroWater";
            public const string IntroWaterStrong = "introWaterStrong";
            public const string IdleWaterStrong = "idleWaterStrong";
            public const string OutroWaterStrong = "outroWaterStrong";
            public const string YesSound = "yesSound";
            public const string NoSound = "noSound";
            public const string HideCloseBtn = "hideCloseBtn";
            public const string ShowCloseBtn = "showCloseBtn";
            public const string StaticCloseBtn = "staticCloseBtn";
            public const string OutroCloseBtn = "outroCloseBtn";
        }
        
        /// <summary>
        /// Each node field is assigned only in InitializeComponents. Two are looked up from the
        /// scene root, most from under _popupStates, and a few from further down inside other
        /// nodes.
        /// </summary>
        protected ControlNode _popupStates;
        protected ControlNode _coinsAnimationHolder;
        protected ControlNode _generalOverlayerStates;
        protected ControlNode _luluStates;
        protected ControlNode _backStates;
        protected ControlNode _woodStates;
        protected ControlNode _logoStates;
        protected ControlNode _grassFlowersStates;
        protected ContainerNode _leftContentPlaceholder;
        protected ControlNode _spinOverlayerStates;
        protected ControlNode _waterPipeStates;
        protected ContainerNode _wheelPlaceholder;
        protected ControlNode _stonesFlowerStates;
        protected ControlNode _luluAppearStates;
        protected ContainerNode _paymentPagesPlaceholder;
        protected ControlNode _closeBtnStates;
        protected ControlNode _soundTransition;
        protected ContainerNode _oddsDisclosureHolder;
        protected ButtonNode _infoBtn;
        protected ControlNode _waterStates;
        protected ButtonNode _closeBtn;
        protected ControlNode _idleWaterSound;
        protected ControlNode _idleStrongWaterSound;

        /// <summary>
        /// Handlers attach directly to the info button's Clicked event, so adding one before
        /// InitializeComponents has resolved _infoBtn would fail.
        /// </summary>
        public event Action InfoButtonClicked
        {
            add => _infoBtn.Clicked += value;
            remove => _infoBtn.Clicked -= value;
        }
        
        /// <summary>
        /// Each handler is attached twice, to the close button's click and to the private
        /// NavigatedBack event. Subscribers therefore run on either a click or a back navigation
        /// made while the close button is shown, and removing a handler detaches it from both.
        /// </summary>
        public event Action CloseButtonClicked
        {
            add
            {
                _closeBtn.Clicked += value;
                NavigatedBack += value;
            }
            remove
            {
                _closeBtn.Clicked -= value;
                NavigatedBack -= value;
            }
        }
        
        /// <summary>
        /// Raised only from OnNavigateBack, and subscribed to only through CloseButtonClicked.
        /// </summary>
        private event Action NavigatedBack;

        /// <summary>
        /// Placeholder nodes that other code fills with the wheel, the left-side content, the
        /// payment pages and the coin animation. The properties return the nodes found in
        /// InitializeComponents.
        /// </summary>
        public ContainerNode WheelHolder => _wheelPlaceholder;
        public ContainerNode ContentHolder => _leftContentPlaceholder;
        public ContainerNode LiftedContentHolder => _paymentPagesPlaceholder;
        public ContainerNode AnimationHolder => _coinsAnimationHolder;

        /// <summary>
        /// Backed by the scene node whose id is "OddsDisclosureHolder", which is spelled with a
        /// capital letter unlike the other ids.
        /// </summary>
        public ContainerNode OddsDisclosureHolder => _oddsDisclosureHolder;
        
        public LuluPopupScreen(ContainerNode node) : base(node)
        {}

        /// <summary>
        /// Toggles the water node's Active flag directly. It sends no event, so the water's state
        /// machine keeps whatever state it was in.
        /// </summary>
        public void ActivateWater()
        {
            _waterStates.Active = true;
        }

        public void InactivateWater()
        {
            _waterStates.Active = false;
        }

        /// <summary>
        /// Sends "yesSound" to the transition sound node. "noSound" is sent only through
        /// SoundTransition_NoSound.
        /// </summary>
        public void PlaySoundTransition()
        {
            SoundTransition_YesSound();
        }

        public void ShowPopupScreen()
        {
            PopupStates_Show();
        }
        
        /// <summary>
        /// Lulu uses two separate state machines. "Behind content" plays intro on _luluStates,
        /// while "over content" puts _luluAppearStates into idle. OutroPopupScreen checks both of
        /// them.
        /// </summary>
        public void ShowLuluBehindContent()
        {
            LuluStates_Intro();
        }
        
        public void ShowLuluOverContent()
        {
            LuluAppearStates_Idle();
        }

        public void HidePopupScreen()
        {
            PopupStates_Empty();
        }

        public void ShowCloseButton()
        {
            CloseBtnStates_ShowCloseBtn();
        }

        public void HideCloseButton()
        {
            CloseBtnStates_HideCloseBtn();
        }

        /// <summary>
        /// The content overlay is the spin overlayer. Showing it plays its intro, and hiding it
        /// jumps straight to empty with no outro animation.
        /// </summary>
        public void ShowContentOverlay()
        {
            SpinOverlayerStates_Intro();
        }

        public void HideContentOverlay()
        {
            SpinOverlayerStates_Empty();
        }
        
        /// <summary>
        /// Despite the method name, this posts "introWater" and returns the resulting task so the
        /// caller can await it or cancel it through the token.
        /// </summary>
        public Task StartIdleWaterFlowing(CancellationToken cancellationToken)
        {
            return _waterStates.PostStateMachineEventAsync("introWater", cancellationToken);
        }
        
        /// <summary>
        /// Plays Lulu's wand animation and finishes only when the scene reports
        /// "luluWandAnimationComplete". The awaited completion source is either completed by that
        /// notification or cancelled by the token, whichever comes first. The token registration is
        /// disposed when the using block ends.
        /// </summary>
        public async Task LuluFlickWand(CancellationToken cancellationToken)
        {
            var flickWandTcs = new TaskCompletionSource();
            using (cancellationToken.Register(() =>
            {
                flickWandTcs.TrySetCanceled();
            }))
            {
                // The one-shot filter is added before the intro event is sent, so it is already
                // listening when the wand animation starts and ends.
                _luluAppearStates.AddFilterOnce("luluWandAnimationComplete",
                    () =>
                    {
                        // The strong water is switched to idle before the awaiting caller resumes,
                        // so by the time LuluFlickWand returns the water has already been told to
                        // flow strongly.
                        _waterStates.PostStateMachineEvent("idleWaterStrong");
                        flickWandTcs.TrySetResult();
                    });
                
                LuluAppearStates_Intro();
                await flickWandTcs.Task;
            }
        }

        /// <summary>
        /// Sends "outroWaterStrong" and returns without waiting for the water animation.
        /// </summary>
        public void StopStrongWaterFlowing()
        {
            WaterStates_OutroWaterStrong();
        }

        /// <summary>
        /// While the close button is visible, back navigation is handled here by raising
        /// NavigatedBack (which reaches CloseButtonClicked subscribers) and returning true without
        /// calling the base. When the button is hidden, the base implementation decides.
        /// </summary>
        public override bool OnNavigateBack()
        {
            if(_closeBtn.Hidden == false)
            {
                NavigatedBack?.Invoke();
                return true;
            }
            
            return base.OnNavigateBack();
        }

        /// <summary>
        /// Starts the outro on every layered node at once and returns a task that completes when
        /// all of them have finished. The popup root, the water, the sound nodes and the info
        /// button receive no outro here.
        /// </summary>
        public Task OutroPopupScreen(CancellationToken cancellationToken)
        {
            // The number passed to the list is only its initial capacity. The list ends up holding
            // 9 tasks, or up to 11 when both Lulu machines also receive an outro.
            List<Task> outroTasks = new List<Task>(9)
            {
                _generalOverlayerStates.PostStateMachineEventAsync("outro", cancellationToken)
            };   
            
            // Each Lulu machine is sent "outro" only when its active state is neither "empty" nor
            // "outro". For example, if Lulu was shown only through ShowLuluOverContent,
            // _luluStates is skipped, provided it is still in "empty" or "outro".
            var luluStateId = _luluStates.GetActiveStateId();
            if (luluStateId != "empty" && luluStateId != "outro")
            {
                outroTasks.Add(_luluStates.PostStateMachineEventAsync("outro", cancellationToken));
            }

            var luluAppearStateId = _luluAppearStates.GetActiveStateId();
            if (luluAppearStateId != "empty" && luluAppearStateId != "outro")
            {
                outroTasks.Add(_luluAppearStates.PostStateMachineEventAsync("outro", cancellationToken));
            }

            outroTasks.Add(_backStates.PostStateMachineEventAsync("outro", cancellationToken));
            outroTasks.Add(_woodStates.PostStateMachineEventAsync("outro", cancellationToken));
            outroTasks.Add(_logoStates.PostStateMachineEventAsync("outro", cancellationToken));
            outroTasks.Add(_grassFlowersStates.PostStateMachineEventAsync("outro", cancellationToken));
            outroTasks.Add(_spinOverlayerStates.PostStateMachineEventAsync("outro", cancellationToken));
            outroTasks.Add(_waterPipeStates.PostStateMachineEventAsync("outro", cancellationToken));
            outroTasks.Add(_stonesFlowerStates.PostStateMachineEventAsync("outro", cancellationToken));
            // The close button's machine uses its own event name, "outroCloseBtn", rather than the
            // shared "outro".
            outroTasks.Add(_closeBtnStates.PostStateMachineEventAsync("outroCloseBtn", cancellationToken));

            // Task.WhenAll waits for every posted outro, and it ends faulted or cancelled if any
            // of those tasks does.
            return Task.WhenAll(outroTasks);
        }
        

        /// <summary>
        /// The methods from here to InitializeComponents each send one event straight to one node's
        /// state machine through SendEvent and do not wait for it. Each name joins the target node
        /// to the event.
        /// </summary>
        public void PopupStates_Empty()
        {
            _popupStates.StateMachine.SendEvent("empty");
        }
        public void PopupStates_Show()
        {
            _popupStates.StateMachine.SendEvent("show");
        }
        public void GeneralOverlayerStates_Empty()
        {
            _generalOverlayerStates.StateMachine.SendEvent("empty");
        }
        public void GeneralOverlayerStates_Intro()
        {
            _generalOverlayerStates.StateMachine.SendEvent("intro");
        }
        public void GeneralOverlayerStates_Static()
        {
            _generalOverlayerStates.StateMachine.SendEvent("static");
        }
        public void GeneralOverlayerStates_Outro()
        {
            _generalOverlayerStates.StateMachine.SendEvent("outro");
        }
        public void LuluStates_Empty()
        {
            _luluStates.StateMachine.SendEvent("empty");
        }
        public void LuluStates_Intro()
        {
            _luluStates.StateMachine.SendEvent("intro");
        }
        
        public void LuluStates_Outro()
        {
            _luluStates.StateMachine.SendEvent("outro");
        }

        public void BackStates_Empty()
        {
            _backStates.StateMachine.SendEvent("empty");
        }
        public void BackStates_Intro()
        {
            _backStates.StateMachine.SendEvent("intro");
        }
        public void BackStates_Static()
        {
            _backStates.StateMachine.SendEvent("static");
        }
        public void BackStates_Outro()
        {
            _backStates.StateMachine.SendEvent("outro");
        }
        public void WoodStates_Empty()
        {
            _woodStates.StateMachine.SendEvent("empty");
        }
        public void WoodStates_Intro()
        {
            _woodStates.StateMachine.SendEvent("intro");
        }
        public void WoodStates_Static()
        {
            _woodStates.StateMachine.SendEvent("static");
        }
        public void WoodStates_Outro()
        {
            _woodStates.StateMachine.SendEvent("outro");
        }
        public void LogoStates_Empty()
        {
            _logoStates.StateMachine.SendEvent("empty");
        }
        public void LogoStates_Intro()
        {
            _logoStates.StateMachine.SendEvent("intro");
        }
        public void LogoStates_Idle()
        {
            _logoStates.StateMachine.SendEvent("idle");
        }
        public void LogoStates_Outro()
        {
            _logoStates.StateMachine.SendEvent("outro");
        }
        /// <summary>
        /// The info and close buttons also have their own state machines, separate from the state
        /// nodes that contain them.
        /// </summary>
        public void InfoBtn_Up()
        {
            _infoBtn.StateMachine.SendEvent("up");
        }
        public void InfoBtn_Disable()
        {
            _infoBtn.StateMachine.SendEvent("disable");
        }
        public void GrassFlowersStates_Empty()
        {
            _grassFlowersStates.StateMachine.SendEvent("empty");
        }
        public void GrassFlowersStates_Intro()
        {
            _grassFlowersStates.StateMachine.SendEvent("intro");
        }
        public void GrassFlowersStates_Static()
        {
            _grassFlowersStates.StateMachine.SendEvent("static");
        }
        public void GrassFlowersStates_Outro()
        {
            _grassFlowersStates.StateMachine.SendEvent("outro");
        }
        public void SpinOverlayerStates_Empty()
        {
            _spinOverlayerStates.StateMachine.SendEvent("empty");
        }
        public void SpinOverlayerStates_Intro()
        {
            _spinOverlayerStates.StateMachine.SendEvent("intro");
        }
        public void SpinOverlayerStates_Static()
        {
            _spinOverlayerStates.StateMachine.SendEvent("static");
        }
        public void SpinOverlayerStates_Outro()
        {
            _spinOverlayerStates.StateMachine.SendEvent("outro");
        }
        public void WaterPipeStates_Empty()
        {
            _waterPipeStates.StateMachine.SendEvent("empty");
        }
        public void WaterPipeStates_Intro()
        {
            _waterPipeStates.StateMachine.SendEvent("intro");
        }
        public void WaterPipeStates_Outro()
        {
            _waterPipeStates.StateMachine.SendEvent("outro");
        }
        public void WaterStates_Empty()
        {
            _waterStates.StateMachine.SendEvent("empty");
        }
        public void WaterStates_IntroWater()
        {
            _waterStates.StateMachine.SendEvent("introWater");
        }
        public void WaterStates_IdleWater()
        {
            _waterStates.StateMachine.SendEvent("idleWater");
        }
        public void WaterStates_OutroWater()
        {
            _waterStates.StateMachine.SendEvent("outroWater");
        }
        public void WaterStates_IntroWaterStrong()
        {
            _waterStates.StateMachine.SendEvent("introWaterStrong");
        }
        public void WaterStates_IdleWaterStrong()
        {
            _waterStates.StateMachine.SendEvent("idleWaterStrong");
        }
        public void WaterStates_OutroWaterStrong()
        {
            _waterStates.StateMachine.SendEvent("outroWaterStrong");
        }
        /// <summary>
        /// The idle water sound nodes sit inside the water states node and are switched on or off
        /// independently of the water animation.
        /// </summary>
        public void IdleWaterSound_YesSound()
        {
            _idleWaterSound.StateMachine.SendEvent("yesSound");
        }
        public void IdleWaterSound_NoSound()
        {
            _idleWaterSound.StateMachine.SendEvent("noSound");
        }
        public void IdleStrongWaterSound_YesSound()
        {
            _idleStrongWaterSound.StateMachine.SendEvent("yesSound");
        }
        public void IdleStrongWaterSound_NoSound()
        {
            _idleStrongWaterSound.StateMachine.SendEvent("noSound");
        }
        public void StonesFlowerStates_Empty()
        {
            _stonesFlowerStates.StateMachine.SendEvent("empty");
        }
        public void StonesFlowerStates_Intro()
        {
            _stonesFlowerStates.StateMachine.SendEvent("intro");
        }
        public void StonesFlowerStates_Static()
        {
            _stonesFlowerStates.StateMachine.SendEvent("static");
        }
        public void StonesFlowerStates_Outro()
        {
            _stonesFlowerStates.StateMachine.SendEvent("outro");
        }
        public void LuluAppearStates_Empty()
        {
            _luluAppearStates.StateMachine.SendEvent("empty");
        }
        public void LuluAppearStates_Intro()
        {
            _luluAppearStates.StateMachine.SendEvent("intro");
        }
        public void LuluAppearStates_Idle()
        {
            _luluAppearStates.StateMachine.SendEvent("idle");
        }
        public void LuluAppearStates_Outro()
        {
            _luluAppearStates.StateMachine.SendEvent("outro");
        }
        public void CloseBtnStates_HideCloseBtn()
        {
            _closeBtnStates.StateMachine.SendEvent("hideCloseBtn");
        }
        public void CloseBtnStates_ShowCloseBtn()
        {
            _closeBtnStates.StateMachine.SendEvent("showCloseBtn");
        }
        public void CloseBtnStates_StaticCloseBtn()
        {
            _closeBtnStates.StateMachine.SendEvent("staticCloseBtn");
        }
        public void CloseBtnStates_OutroCloseBtn()
        {
            _closeBtnStates.StateMachine.SendEvent("outroCloseBtn");
        }
        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent("up");
        }
        public void SoundTransition_NoSound()
        {
            _soundTransition.StateMachine.SendEvent("noSound");
        }
        public void SoundTransition_YesSound()
        {
            _soundTransition.StateMachine.SendEvent("yesSound");
        }

        /// <summary>
        /// Lookups run in dependency order. Most nodes are searched for under _popupStates, and the
        /// info button, water states, close button and water sound nodes are searched for under
        /// parents that are assigned earlier in this method, so reordering these lines could search
        /// a null parent.
        /// </summary>
        protected override void InitializeComponents()
        {
            _popupStates = _sceneObject.FindById<ControlNode>("popupStates");
            _coinsAnimationHolder = _sceneObject.FindById<ControlNode>("coinsAnimationHolder");
            _generalOverlayerStates = _popupStates.FindById<ControlNode>("generalOverlayerStates");
            _luluStates = _popupStates.FindById<ControlNode>("luluStates");
            _backStates = _popupStates.FindById<ControlNode>("backStates");
            _woodStates = _popupStates.FindById<ControlNode>("woodStates");
            _logoStates = _popupStates.FindById<ControlNode>("logoStates");
            _grassFlowersStates = _popupStates.FindById<ControlNode>("grassFlowersStates");
            _leftContentPlaceholder = _popupStates.FindById<ContainerNode>("leftContentPlaceholder");
            _spinOverlayerStates = _popupStates.FindById<ControlNode>("spinOverlayerStates");
            _waterPipeStates = _popupStates.FindById<ControlNode>("waterPipeStates");
            _wheelPlaceholder = _popupStates.FindById<ContainerNode>("wheelPlaceholder");
            _stonesFlowerStates = _popupStates.FindById<ControlNode>("stonesFlowerStates");
            _luluAppearStates = _popupStates.FindById<ControlNode>("luluAppearStates");
            _paymentPagesPlaceholder = _popupStates.FindById<ContainerNode>("paymentPagesPlaceholder");
            _closeBtnStates = _popupStates.FindById<ControlNode>("closeBtnStates");
            _soundTransition = _popupStates.FindById<ControlNode>("soundTransition");
            _oddsDisclosureHolder = _popupStates.FindById<ContainerNode>("OddsDisclosureHolder");
            
            // These nodes are nested one level deeper, inside the logo, water pipe, close button
            // and water state nodes.
            _infoBtn = _logoStates.FindById<ButtonNode>("infoBtn");
            _waterStates = _waterPipeStates.FindById<ControlNode>("waterStates");
            _closeBtn = _closeBtnStates.FindById<ButtonNode>("closeBtn");
            _idleWaterSound = _waterStates.FindById<ControlNode>("idleWaterSound");
            _idleStrongWaterSound = _waterStates.FindById<ControlNode>("idleStrongWaterSound");

            // The base initialization runs only after every field has been assigned.
            base.InitializeComponents();
        }
    }
}
