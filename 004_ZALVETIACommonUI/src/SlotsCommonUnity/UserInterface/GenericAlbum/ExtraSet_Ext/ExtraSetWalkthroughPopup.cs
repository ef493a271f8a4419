/*
 * Runs a step-by-step walkthrough popup for the extra set, in which steps 1 to 4 each have a
 * placeholder container and a walkthrough state. ProceedWithStep moves a caller's node into that
 * step's placeholder, switches the walkthroughSteps state machine to the step, and hands back the
 * node's former parent so the caller can put it back later. OnInitialize builds both step tables,
 * so it must run before ProceedWithStep. Back navigation only raises NavigatedBack and leaves the
 * response to subscribers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.ExtraSet
{
    #region Resource Settings
    [SceneResource("ExtraSet/ExtraSetWalkthrough/sceneMain.object")]
    #endregion

    #region class ExtraSetWalkthroughPopup
    public class ExtraSetWalkthroughPopup : PopupV3Layout<Unit>
    {
        #region fields
        /// <summary>
        /// Step number to the method that sends that step's state; Step5 and Empty have no entry
        /// and are reached only by calling their methods directly.
        /// </summary>
        private Dictionary<int, Action> _steps;
        /// <summary>
        /// Same keys as _steps; each value is the container a moved node is placed in for that
        /// step.
        /// </summary>
        private Dictionary<int, ContainerNode> _stepsHolders;



        protected ControlNode _walkthroughSteps;

        protected WidgetNode _fakeBtn;
        protected SpriteNode _overlayStates;
        protected ContainerNode _archiveBtnPlaceholder;
        protected ContainerNode _pageHolder;
        protected ContainerNode _lootLiftPlaceholder;
        protected ContainerNode _rewardsHolder;
        #endregion
        #region Events
        public event Action NavigatedBack;
        #endregion
        #region Constructor
        public ExtraSetWalkthroughPopup(ContainerNode node) : base(node)
        {
        }
        #endregion
        #region AbstractPopup members
        protected override void OnInitialize()
        {
            base.OnInitialize();
            _steps = new Dictionary<int, Action>
            { { 1, WalkthroughSteps_Step1 },
              { 2, WalkthroughSteps_Step2 },
              { 3, WalkthroughSteps_Step3 },
              { 4, WalkthroughSteps_Step4 }
            };
            // The holder table copies the placeholder references at this moment, so they must
            // already be found; a field initializer would have stored nulls.
            _stepsHolders = new Dictionary<int, ContainerNode>
            { { 1, _archiveBtnPlaceholder },
              { 2, _pageHolder },
              { 3, _lootLiftPlaceholder },
              { 4, _rewardsHolder }
            };

            _fakeBtn.AcceptAllTouchEvent();
        }
        /// <summary>
        /// Returns true after notifying subscribers; nothing else happens here, so closing the
        /// popup or stepping back is up to whoever handles NavigatedBack.
        /// </summary>
        public override bool OnNavigateBack()
        {
            NavigatedBack?.Invoke();
            return true;
        }
        #endregion
        #region Methods

        /// <summary>
        /// Accepts step numbers from the first key (1) through the count (4). For stepIndex 3 the
        /// node goes into lootLiftPlaceholder, Step3 is sent and the old parent is returned;
        /// stepIndex 0, stepIndex 5 or a null node return null with nothing changed. The returned
        /// parent is also null when the node had no parent or its parent is not a ContainerNode.
        /// </summary>
        public ContainerNode ProceedWithStep(int stepIndex, ContainerNode node)
        {
            if (node == null || stepIndex < _steps.First().Key  || stepIndex > _steps.Count)
                return null;

            // Read before the move, because the move takes the node out of its current parent.
            var parentNode = node.Parent as ContainerNode;
            _stepsHolders[stepIndex].AddChildWithRemoveParent(node);
            _steps[stepIndex]();

            return parentNode;
        }
        public void WalkthroughSteps_Empty()
        {
            _walkthroughSteps.StateMachine.SendEvent("empty");
        }

        public void WalkthroughSteps_Step1()
        {
            _walkthroughSteps.StateMachine.SendEvent("Step1");
        }

        public void WalkthroughSteps_Step2()
        {
            _walkthroughSteps.StateMachine.SendEvent("Step2");
        }

        public void WalkthroughSteps_Step3()
        {
            _walkthroughSteps.StateMachine.SendEvent("Step3");
        }

        public void WalkthroughSteps_Step4()
        {
            _walkthroughSteps.StateMachine.SendEvent("Step4");
        }

        public void WalkthroughSteps_Step5()
        {
            _walkthroughSteps.StateMachine.SendEvent("Step5");
        }
        #region AbstractUiControl members

        protected override void InitializeComponents()
        {
            _walkthroughSteps = _sceneObject.FindById<ControlNode>("walkthroughSteps");

            _fakeBtn = _sceneObject.FindById<WidgetNode>("fakeBtn");
            _overlayStates = _walkthroughSteps.FindById<SpriteNode>("overlayStates");
            _archiveBtnPlaceholder = _walkthroughSteps.FindById<ContainerNode>("archiveBtnPlaceholder");
            _pageHolder = _walkthroughSteps.FindById<ContainerNode>("pageHolder");
            _lootLiftPlaceholder = _walkthroughSteps.FindById<ContainerNode>("lootLiftPlaceholder");
            _rewardsHolder = _walkthroughSteps.FindById<ContainerNode>("rewardsHolder");
            base.InitializeComponents();
        }

        #endregion

        #endregion
        #region Supporting classes
        public static class States
        {
            public const string Empty = "empty";
            public const string Step1 = "Step1";
            public const string Step2 = "Step2";
            public const string Step3 = "Step3";
            public const string Step4 = "Step4";
            public const string Step5 = "Step5";
        }

        #endregion
    }
    #endregion
}
