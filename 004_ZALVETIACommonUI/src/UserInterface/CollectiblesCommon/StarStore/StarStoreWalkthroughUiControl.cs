/*
 * A walkthrough popup whose pages are animated by events on a single "contentStates" node.
 * WalkthroughActions hands a caller seven asynchronous steps in a fixed order. The first step
 * posts "page1Appear", and step k, for k from 2 to 7, posts the disappear event of page k-1. The
 * ContentStates_ methods send the same event names synchronously, for direct control outside that
 * sequence. Every method needs _contentStates, which InitializeComponents sets.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using ZALVETIA.Common.UI.UserInterface.Popups;
using ZALVETIA.Common.UI.UserInterface.WalkthroughCommon;
using Slots.Common.Helpers;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.StarStore
{
    [DynamicSceneResource("{RomanRiddle}/StarStoreWalkthrough/StarStoreWalkthrough.object", AsyncStates.PreloadedAuto)]
    public class StarStoreWalkthroughUiControl : PopupV3Layout<Unit>, IWalkthroughActionsProvider
    {
        /// <summary>
        /// Six pages, each with appear, static and disappear states, plus "init".
        /// </summary>
        public static class States
        {
            public const string Init = "init";
            public const string Page1Appear = "page1Appear";
            public const string Page1Static = "page1Static";
            public const string Page1Disappear = "page1Disappear";
            public const string Page2Appear = "page2Appear";
            public const string Page2Static = "page2Static";
            public const string Page2Disappear = "page2Disappear";
            public const string Page3Appear = "page3Appear";
            public const string Page3Static = "page3Static";
            public const string Page3Disappear = "page3Disappear";
            public const string Page4Appear = "page4Appear";
            public const string Page4Static = "page4Static";
            public const string Page4Disappear = "page4Disappear";
            public const string Page5Appear = "page5Appear";
            public const string Page5Static = "page5Static";
            public const string Page5Disappear = "page5Disappear";
            public const string Page6Appear = "page6Appear";
            public const string Page6Static = "page6Static";
            public const string Page6Disappear = "page6Disappear";
        }

        protected ControlNode _contentStates;

        /// <summary>
        /// A new list is built on every read, so changing a returned list does not affect later
        /// reads. Example: index 0 posts "page1Appear", and index 2 (ShowThirdPageAsync) posts
        /// "page2Disappear".
        /// </summary>
        public List<Func<CancellationToken, Task>> WalkthroughActions => new List<Func<CancellationToken, Task>>
        {
            ShowFirstPageAsync,
            ShowSecondPageAsync,
            ShowThirdPageAsync,
            ShowFourthPageAsync,
            ShowFifthPageAsync,
            ShowSixthPageAsync,
            ShowSeventhPageAsync
        };

        public StarStoreWalkthroughUiControl(ContainerNode rootNode)
            : base(rootNode)
        {
        }

        public Task ShowFirstPageAsync(CancellationToken token)
        {
            // The same token is passed to both PostStateMachineEventAsync and WithCancellation.
            return _contentStates.PostStateMachineEventAsync("page1Appear", token).WithCancellation(token);
        }

        public Task ShowSecondPageAsync(CancellationToken token)
        {
            // Despite its name, this step posts the first page's disappear event, not the second
            // page's appear event.
            return _contentStates.PostStateMachineEventAsync("page1Disappear", token).WithCancellation(token);
        }

        public Task ShowThirdPageAsync(CancellationToken token)
        {
            return _contentStates.PostStateMachineEventAsync("page2Disappear", token).WithCancellation(token);
        }

        public Task ShowFourthPageAsync(CancellationToken token)
        {
            return _contentStates.PostStateMachineEventAsync("page3Disappear", token).WithCancellation(token);
        }

        public Task ShowFifthPageAsync(CancellationToken token)
        {
            return _contentStates.PostStateMachineEventAsync("page4Disappear", token).WithCancellation(token);
        }

        public Task ShowSixthPageAsync(CancellationToken token)
        {
            return _contentStates.PostStateMachineEventAsync("page5Disappear", token).WithCancellation(token);
        }

        public Task ShowSeventhPageAsync(CancellationToken token)
        {
            // The seventh step only ends page 6. No page 7 state exists among the States
            // constants.
            return _contentStates.PostStateMachineEventAsync("page6Disappear", token).WithCancellation(token);
        }

        //Block: ContentStates
        public void ContentStates_Init()
        {
            // These SendEvent calls return without awaiting, unlike the walkthrough steps, which
            // return the posted event's Task.
            _contentStates.StateMachine.SendEvent("init");
        }
        public void ContentStates_Page1Appear()
        {
            _contentStates.StateMachine.SendEvent("page1Appear");
        }
        public void ContentStates_Page1Static()
        {
            _contentStates.StateMachine.SendEvent("page1Static");
        }
        public void ContentStates_Page1Disappear()
        {
            _contentStates.StateMachine.SendEvent("page1Disappear");
        }
        public void ContentStates_Page2Appear()
        {
            _contentStates.StateMachine.SendEvent("page2Appear");
        }
        public void ContentStates_Page2Static()
        {
            _contentStates.StateMachine.SendEvent("page2Static");
        }
        public void ContentStates_Page2Disappear()
        {
            _contentStates.StateMachine.SendEvent("page2Disappear");
        }
        public void ContentStates_Page3Appear()
        {
            _contentStates.StateMachine.SendEvent("page3Appear");
        }
        public void ContentStates_Page3Static()
        {
            _contentStates.StateMachine.SendEvent("page3Static");
        }
        public void ContentStates_Page3Disappear()
        {
            _contentStates.StateMachine.SendEvent("page3Disappear");
        }
        public void ContentStates_Page4Appear()
        {
            _contentStates.StateMachine.SendEvent("page4Appear");
        }
        public void ContentStates_Page4Static()
        {
            _contentStates.StateMachine.SendEvent("page4Static");
        }
        public void ContentStates_Page4Disappear()
        {
            _contentStates.StateMachine.SendEvent("page4Disappear");
        }
        public void ContentStates_Page5Appear()
        {
            _contentStates.StateMachine.SendEvent("page5Appear");
        }
        public void ContentStates_Page5Static()
        {
            _contentStates.StateMachine.SendEvent("page5Static");
        }
        public void ContentStates_Page5Disappear()
        {
            _contentStates.StateMachine.SendEvent("page5Disappear");
        }
        public void ContentStates_Page6Appear()
        {
            _contentStates.StateMachine.SendEvent("page6Appear");
        }
        public void ContentStates_Page6Static()
        {
            _contentStates.StateMachine.SendEvent("page6Static");
        }
        public void ContentStates_Page6Disappear()
        {
            _contentStates.StateMachine.SendEvent("page6Disappear");
        }

        protected override void InitializeComponents()
        {
            // This is the only node the class uses. It is assigned before the base call.
            _contentStates = _sceneObject.FindById<ControlNode>("contentStates");
            base.InitializeComponents();
        }
    }
}
