/*
 * Controls one island element loaded from the island scene object, which is a layout element
 * holding island and chest state machines. InitializeComponents finds the nodes by id, and it must
 * run before any other member is used, because every node field stays null until then. The
 * Set*State methods are named aliases for the state-machine calls below them. Each state-machine
 * call sends one string from States to one node's machine. ChestClicked and ImageHolder give
 * outside code the chest's fake button and the island render holder without exposing the fields.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using System;

namespace ZALVETIA.Common.UI.UserInterface.SpotTheDiff
{
    [NotUniquePerMoment(9)]
    [SceneResource("SpotTheDiff/LobbyScreen/island.object")]
    public class SpotTheDiffStageUiControl : LayoutElementUiControl
    {
        /// <summary>
        /// Has no delegate of its own: add and remove go straight to the fake button's Clicked, so
        /// handlers live on the button node. Subscribing before InitializeComponents throws,
        /// because _chestFakeButton is still null.
        /// </summary>
        public event Action ChestClicked
        {
            add { _chestFakeButton.Clicked += value; }
            remove { _chestFakeButton.Clicked -= value; }
        }

        #region Public properties

        /// <summary>
        /// Returns the islandHolder render node, which is nested inside islandAnimStates, typed as
        /// a plain ContainerNode so callers can place content in it.
        /// </summary>
        public ContainerNode ImageHolder => _islandHolder;

        #endregion Public properties

        #region UI nodes

        /// <summary>
        /// Every node field below is assigned only in InitializeComponents and is null before that
        /// runs.
        /// </summary>
        protected ControlNode _islandStates;
        protected ControlNode _chestStates;
        protected ButtonNode _chestFakeButton;
        protected ControlNode _islandAnimStates;
        protected ContainerNode _chest;
        protected ControlNode _chestGlowStates;
        protected ControlNode _doneStates;
        protected RenderStatesNode _islandHolder;

        #endregion UI nodes

        public SpotTheDiffStageUiControl(Monosyne.Scene.V3.Layout.BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }

        #region Animation calls

        /// <summary>
        /// Dimmed and available map to the island machine's fade and normal events. The intro
        /// methods drive the separate islandAnimStates machine nested inside it.
        /// </summary>
        public void SetDimmedState()
        {
            IslandStates_Fade();
        }

        public void SetAvailableState()
        {
            IslandStates_Normal();
        }

        public void SetIntroDelayState()
        {
            IslandAnimStates_IntroDelay();
        }

        public void SetIntroState()
        {
            IslandAnimStates_Intro();
        }

        /// <summary>
        /// Chest "open" sends idleAnim, and the open delay sends idleAnimDelay. These names differ
        /// from the method names, so callers should look here rather than at the event strings.
        /// </summary>
        public void SetChestOpenState()
        {
            ChestStates_IdleAnim();
        }

        public void SetChestShowDelayState()
        {
            ChestStates_ShowDelay();
        }

        public void SetChestOpenDelayState()
        {
            ChestStates_IdleAnimDelay();
        }

        public void SetChestIntroState()
        {
            ChestStates_Intro();
        }

        /// <summary>
        /// The outro is sent only while the chest is in idleAnim. A chest still in intro, showDelay
        /// or hide gets no event at all, so calling this at any time is harmless.
        /// </summary>
        public void SetChestOutroState()
        {
            if (_chestStates.IsInState(States.IdleAnim))
            {
                ChestStates_IdleAnimOutro();
            }
        }

        #endregion Animation calls

        #region State Machine calls

        /// <summary>
        /// Each method forwards one event name to the state machine of a single node. What the
        /// machine does with an event its current state does not handle is left to Monosyne.
        /// </summary>
        public void IslandStates_Normal()
        {
            _islandStates.StateMachine.SendEvent(States.Normal);
        }

        public void IslandStates_Fade()
        {
            _islandStates.StateMachine.SendEvent(States.Fade);
        }

        public void IslandAnimStates_Default()
        {
            _islandAnimStates.StateMachine.SendEvent(States.Default);
        }

        public void IslandAnimStates_Intro()
        {
            _islandAnimStates.StateMachine.SendEvent(States.Intro);
        }

        public void IslandAnimStates_Idle()
        {
            _islandAnimStates.StateMachine.SendEvent(States.Idle);
        }

        public void IslandAnimStates_Outro()
        {
            _islandAnimStates.StateMachine.SendEvent(States.Outro);
        }

        public void IslandAnimStates_IntroDelay()
        {
            _islandAnimStates.StateMachine.SendEvent(States.IntroDelay);
        }

        public void ChestStates_Show()
        {
            _chestStates.StateMachine.SendEvent(States.Show);
        }

        public void ChestStates_Hide()
        {
            _chestStates.StateMachine.SendEvent(States.Hide);
        }

        public void ChestStates_IdleAnim()
        {
            _chestStates.StateMachine.SendEvent(States.IdleAnim);
        }

        public void ChestStates_Intro()
        {
            _chestStates.StateMachine.SendEvent(States.Intro);
        }

        public void ChestStates_IdleAnimOutro()
        {
            _chestStates.StateMachine.SendEvent(States.IdleAnimOutro);
        }

        public void ChestStates_ShowDelay()
        {
            _chestStates.StateMachine.SendEvent(States.ShowDelay);
        }

        public void ChestStates_IdleAnimDelay()
        {
            _chestStates.StateMachine.SendEvent(States.IdleAnimDelay);
        }

        public void ChestGlowStates_ShineOn()
        {
            _chestGlowStates.StateMachine.SendEvent(States.ShineOn);
        }

        public void ChestGlowStates_ShineOff()
        {
            _chestGlowStates.StateMachine.SendEvent(States.ShineOff);
        }

        /// <summary>
        /// Uses the same "show" and "hide" strings as the chest methods, but they go to the
        /// separate doneStates machine nested in chestStates.
        /// </summary>
        public void DoneStates_Show()
        {
            _doneStates.StateMachine.SendEvent(States.Show);
        }

        public void DoneStates_Hide()
        {
            _doneStates.StateMachine.SendEvent(States.Hide);
        }

        public void ChestFakeButton_Up()
        {
            _chestFakeButton.StateMachine.SendEvent(States.Up);
        }

        #endregion State Machine calls

        #region States

        /// <summary>
        /// Strings passed unchanged to SendEvent, and in SetChestOutroState to IsInState.
        /// "idleAnim" therefore serves as both an event name and a state name, and each value must
        /// match a name in the loaded scene.
        /// </summary>
        public static class States
        {
            public const string Normal = "normal";
            public const string Fade = "fade";
            public const string Default = "default";
            public const string Intro = "intro";
            public const string Idle = "idle";
            public const string Outro = "outro";
            public const string IntroDelay = "introDelay";
            public const string Show = "show";
            public const string Hide = "hide";
            public const string IdleAnim = "idleAnim";
            public const string IdleAnimOutro = "idleAnimOutro";
            public const string ShowDelay = "showDelay";
            public const string IdleAnimDelay = "idleAnimDelay";
            public const string ShineOn = "shineOn";
            public const string ShineOff = "shineOff";
            public const string Up = "up";
        }

        #endregion States

        /// <summary>
        /// Top-level nodes are looked up on _sceneObject first. Nested nodes are then searched
        /// under their already-assigned parents: islandAnimStates under islandStates, chest, glow
        /// and done under chestStates, and islandHolder under islandAnimStates. Reordering these
        /// lines would search inside a null parent. base.InitializeComponents runs last, after
        /// every field is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _islandStates = _sceneObject.FindById<ControlNode>("islandStates");
            _chestStates = _sceneObject.FindById<ControlNode>("chestStates");
            _chestFakeButton = _sceneObject.FindById<ButtonNode>("chestFakeButton");
            _islandAnimStates = _islandStates.FindById<ControlNode>("islandAnimStates");
            _chest = _chestStates.FindById<ContainerNode>("chest");
            _chestGlowStates = _chestStates.FindById<ControlNode>("chestGlowStates");
            _doneStates = _chestStates.FindById<ControlNode>("doneStates");
            _islandHolder = _islandAnimStates.FindById<RenderStatesNode>("islandHolder");

            base.InitializeComponents();
        }
    }
}
