/*
 * Binds the snaps walkthrough popup scene to code, stepping a "walkthroughStates" state machine
 * through seven named steps and a separate red arrow control through empty and show states. It
 * exposes image holders for each step, a reward holder with its title text, and a spin arrow
 * holder nested in the red arrow. The caller picks the step either through the Step helpers or by
 * passing a state name to SetWalkthroughStep. Back navigation is reported through its own public
 * event.
 */
using System;
using ZALVETIA.Common.UI.UserInterface.Snaps.Models;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Slots.Common.Scene.Resources;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Fsm;
using Monosyne.Components;

namespace ZALVETIA.Common.UI.UserInterface.Snaps
{
    [SceneResource(SceneObjectPath)]
    public class SnapsWalkthroughPopup : PopupV3Layout<SnapsPopUpScreenResult>
    {
        public static class States
        {
            /// <summary>
            /// Step names are case-sensitive state events and start with a capital letter, unlike
            /// the lowercase "empty" and "show".
            /// </summary>
            public const string Step1 = "Step1";
            public const string Step2 = "Step2";
            public const string Step3 = "Step3";
            public const string Step4 = "Step4";
            public const string Step5 = "Step5";
            public const string Step6 = "Step6";
            public const string Step7 = "Step7";

            public const string Empty = "empty";
            public const string Show = "show";
        }

        const string SceneObjectPath = "Snaps/Walkthrough/scene.object";

        protected ControlNode _walkthroughStates;
        protected ContainerNode _imageHolder;
        protected LinearLayoutGroupNode _shiftPanels;
        protected ControlNode _redArrow;
        protected ContainerNode _imageHolder2;
        protected BitmapTextNode _set_RewardTxt;
        protected LinearLayoutGroupNode _set_Reward;
        protected ContainerNode _imageHolder3;

        public LinearLayoutGroupNode RewardHolder => _set_Reward;
        public ContainerNode SpinArrowHolder => _imageHolder3;

        /// <summary>
        /// Raised by OnNavigateBack; unlike the other popups, back navigation is not tied to any
        /// button here.
        /// </summary>
        public event Action OnSnapsWalkthroughNavigatedBack;

        /// <summary>
        /// Reads and writes the text renderer of set_RewardTxt directly, so it needs
        /// InitializeComponents to have run.
        /// </summary>
        public string RewardTitle
        {
            get { return _set_RewardTxt.TextRenderer.Text; }
            set { _set_RewardTxt.TextRenderer.Text = value; }
        }

        public SnapsWalkthroughPopup(ContainerNode node)
            : base(node) { }

        /// <summary>
        /// Sends the given string as-is, so it must match a state event defined in the scene, such
        /// as States.Step3.
        /// </summary>
        public void SetWalkthroughStep(string walkthroughStep)
        {
            _walkthroughStates.StateMachine.SendEvent(walkthroughStep);
        }

        public override bool OnNavigateBack()
        {
            OnSnapsWalkthroughNavigatedBack?.Invoke();
            return true;
        }

        /// <summary>
        /// Step 7 returns imageHolder2; any other number, for example 3, returns imageHolder.
        /// </summary>
        public ContainerNode GetImageHolder(int currentWalkthroughStep)
        {
            //  The last walkthrough step uses the second image holder
            if (currentWalkthroughStep == 7)
            {
                return _imageHolder2;
            }
            
           return _imageHolder;
        }

        /// <summary>
        /// Disposes the children of both step image holders but leaves the spin arrow holder under
        /// the red arrow untouched.
        /// </summary>
        public void ClearImageHolders()
        {
            _imageHolder.RemoveAllChildren(ComponentRemoveMode.Dispose);
            _imageHolder2.RemoveAllChildren(ComponentRemoveMode.Dispose);
        }
        
        /// <summary>
        /// Passing true clears Ignore so the shift panels take part in layout; false sets Ignore
        /// and leaves them out.
        /// </summary>
        public void SetShift(bool isCutoutMoreThanZero)
        {
            _shiftPanels.LinearLayoutGroup.Ignore = !isCutoutMoreThanZero;
        }

        public void WalkthroughStates_Step1()
        {
            _walkthroughStates.StateMachine.SendEvent(States.Step1);
        }

        public void WalkthroughStates_Step2()
        {
            _walkthroughStates.StateMachine.SendEvent(States.Step2);
        }

        public void WalkthroughStates_Step3()
        {
            _walkthroughStates.StateMachine.SendEvent(States.Step3);
        }

        public void WalkthroughStates_Step4()
        {
            _walkthroughStates.StateMachine.SendEvent(States.Step4);
        }

        public void WalkthroughStates_Step5()
        {
            _walkthroughStates.StateMachine.SendEvent(States.Step5);
        }

        public void WalkthroughStates_Step6()
        {
            _walkthroughStates.StateMachine.SendEvent(States.Step6);
        }

        public void WalkthroughStates_Step7()
        {
            _walkthroughStates.StateMachine.SendEvent(States.Step7);
        }

        public void RedArrow_Empty()
        {
            _redArrow.StateMachine.SendEvent(States.Empty);
        }

        public void RedArrow_Show()
        {
            _redArrow.StateMachine.SendEvent(States.Show);
        }

        /// <summary>
        /// Every node is found under walkthroughStates, except imageHolder3, which is looked up
        /// inside redArrow; base initialisation runs after all fields are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _walkthroughStates = _sceneObject.FindById<ControlNode>("walkthroughStates");
            _imageHolder = _walkthroughStates.FindById<ContainerNode>("imageHolder");
            _shiftPanels = _walkthroughStates.FindById<LinearLayoutGroupNode>("shiftPanels");
            _redArrow = _walkthroughStates.FindById<ControlNode>("redArrow");
            _imageHolder2 = _walkthroughStates.FindById<ContainerNode>("imageHolder2");
            _set_RewardTxt = _walkthroughStates.FindById<BitmapTextNode>("set_RewardTxt");
            _set_Reward = _walkthroughStates.FindById<LinearLayoutGroupNode>("set_Reward");
            _imageHolder3 = _redArrow.FindById<ContainerNode>("imageHolder3");

            base.InitializeComponents();
        }
    }
}
