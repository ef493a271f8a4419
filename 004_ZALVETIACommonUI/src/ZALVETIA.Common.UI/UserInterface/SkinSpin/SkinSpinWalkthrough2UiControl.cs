/*
 * Drives the later walkthrough pages, numbered from PageOffset upward. InitializeComponents finds
 * the walkthrough control, its touch area and close button, and OnInitialize routes both of them
 * to OnScreenClicked. ShowPageAsync maps a page number onto the _openActionIds list and posts that
 * open event to the walkthrough state machine. Page numbers outside the list throw before anything
 * is posted. The Walkthrough_ and CloseBtn_ methods send single events synchronously.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.SkinSpin
{
    [SceneResource("SkinSpinBooster/walkthrough/walkthroughPart2.object", AsyncStates.Preload)]
    public class SkinSpinWalkthrough2UiControl : UiControl
    {
        /// <summary>
        /// Subtracted from a page number to index _openActionIds, so page 2 maps to index 0 and
        /// page 3 to index 1.
        /// </summary>
        private const int PageOffset = 2;

        public static class States
        {
            public const string Hide = "hide";
            public const string Step2Open = "step2_open";
            public const string Step2 = "step2";
            public const string Step3Open = "step3_open";
            public const string Step3 = "step3";
            public const string Up = "up";
        }

        public event Action OnScreenClicked;

        protected ControlNode _walkthrough;

        protected WidgetNode _touchArea;

        protected ButtonNode _closeBtn;

        /// <summary>
        /// Order matters: the entry at index i is the open event for page i + PageOffset. A new
        /// page needs its open state appended here.
        /// </summary>
        private List<string> _openActionIds = new List<string>()
        {
            States.Step2Open,
            States.Step3Open,
        };

        public SkinSpinWalkthrough2UiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Every touch raises OnScreenClicked and is then accepted, whatever the touch kind.
            _touchArea.TouchEvent += (sceneObject, e) =>
            {
                OnScreenClicked?.Invoke();
                e.Accept();
            };

            _closeBtn.Clicked += () => OnScreenClicked?.Invoke();
        }

        public Task ShowPageAsync(int page, CancellationToken token)
        {
            // Valid pages run from PageOffset to PageOffset + Count - 1, which is 2 and 3 with the
            // two entries above. Page 1 or 4 throws InvalidOperationException.
            if (page < PageOffset || page >= PageOffset + _openActionIds.Count)
            {
                throw new InvalidOperationException("Incorrect page was called during walkthrough");
            }

            // For example, page 3 gives index 3 - 2 = 1, which posts step3_open.
            return _walkthrough.PostStateMachineEventAsync(_openActionIds[page - PageOffset], token);
        }

        public void Walkthrough_Hide() => _walkthrough.StateMachine.SendEvent("hide");
        public void Walkthrough_Step2Open() => _walkthrough.StateMachine.SendEvent("step2_open");
        public void Walkthrough_Step2() => _walkthrough.StateMachine.SendEvent("step2");
        public void Walkthrough_Step3Open() => _walkthrough.StateMachine.SendEvent("step3_open");
        public void Walkthrough_Step3() => _walkthrough.StateMachine.SendEvent("step3");
        public void CloseBtn_Up() => _closeBtn.StateMachine.SendEvent("up");

        protected override void InitializeComponents()
        {
            // _touchArea and _closeBtn (id "CloseBtn") are looked up under _walkthrough, so it is
            // resolved first.
            _walkthrough = _sceneObject.FindById<ControlNode>("walkthrough");
            _touchArea = _walkthrough.FindById<WidgetNode>("touchArea");
            _closeBtn = _walkthrough.FindById<ButtonNode>("CloseBtn");

            base.InitializeComponents();
        }
    }
}
