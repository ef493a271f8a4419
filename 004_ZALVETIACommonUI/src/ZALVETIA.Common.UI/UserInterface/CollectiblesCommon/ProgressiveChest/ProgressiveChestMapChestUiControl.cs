/*
 * Drives one chest marker on the progressive chest map by sending named events to the state
 * machines of nodes found in its scene object. InitializeComponents resolves the nested nodes, and
 * OnInitialize builds the rareness table that SetChestRareness uses, so both must run before the
 * public methods are called. The chest, star and arrow groups each have their own state machine
 * and change independently. The chest's icon button is both the click source for ChestIconClicked
 * and the target of IconBtn_Up.
 */
using System;
using System.Collections.Generic;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.ProgressiveChest
{
    [NotUniquePerMoment(5)]
    [DynamicSceneResource("{LantavexAscension}/ProgressiveChestMapPopup/mapChest.object")]
    public class ProgressiveChestMapChestUiControl : UiControl
    {
        /// <summary>
        /// Event names sent to the chest, star, arrow and button state machines; each method below
        /// sends one of them.
        /// </summary>
        public static class States
        {
            public const string NoElems = "noElems";
            public const string Active = "active";
            public const string Collected = "collected";
            public const string Locked = "locked";
            public const string LockedIdle = "lockedIdle";
            public const string Unlock = "unlock";
            public const string Static = "static";
            public const string HideChest = "hideChest";
            public const string N1star = "1star";
            public const string N2stars = "2stars";
            public const string N3stars = "3stars";
            public const string N4stars = "4stars";
            public const string N5stars = "5stars";
            public const string Hide = "hide";
            public const string ArrowIn = "arrowIn";
            public const string ArrowIdle = "arrowIdle";
            public const string ArrowHide = "arrowHide";
            public const string Up = "up";
        }

        /// <summary>
        /// Maps a rareness value to the method that shows that many stars; it stays null until
        /// OnInitialize runs.
        /// </summary>
        private Dictionary<int, Action> _rarenessActions;

        protected ControlNode _chestStates;
        protected RenderStatesNode _iconHolder;
        protected MultilineBitmapTextNode _minTxt;
        protected ControlNode _starStates;
        protected ControlNode _arrowStates;
        protected ButtonNode _iconBtn;
        protected SpriteNode _arrow_up_down;

        /// <summary>
        /// Forwards subscriptions straight to the icon button, so the button must already be
        /// resolved when a handler is added or removed.
        /// </summary>
        public event Action ChestIconClicked
        {
            add { _iconBtn.Clicked += value; }
            remove { _iconBtn.Clicked -= value; }
        }

        /// <summary>
        /// Exposes the icon holder node so callers can attach a chest image inside the chest states
        /// node.
        /// </summary>
        public ContainerNode ChestImagePlaceholder => _iconHolder;

        public ProgressiveChestMapChestUiControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The table is built after base initialization, and SetChestRareness relies on it
            // being in place.
            InitializeRarenessActions();
        }

        protected override void Dispose(bool disposing)
        {
            // Base disposal runs first, and the icon button handler is then detached only on an
            // explicit dispose, not from a finalizer.
            base.Dispose(disposing);

            if (disposing)
            {
                _iconBtn.Clicked -= IdleLockAnimation;
            }
        }

        private void InitializeRarenessActions()
        {
            _rarenessActions = new Dictionary<int, Action>
            {
                {1, StarStates_1star},
                {2, StarStates_2stars},
                {3, StarStates_3stars},
                {4, StarStates_4stars},
                {5, StarStates_5stars},
            };
        }

        /// <summary>
        /// Only 1 to 5 have entries, so any other value, such as 0 or 6, makes the dictionary
        /// indexer throw KeyNotFoundException rather than hiding the stars.
        /// </summary>
        public void SetChestRareness(int rareness)
        {
            _rarenessActions[rareness]();
        }

        /// <summary>
        /// Does nothing unless the chest state machine is currently in "locked"; for example, after
        /// ChestStates_Locked it sends "lockedIdle", and after ChestStates_Active it sends nothing.
        /// </summary>
        public void IdleLockAnimation()
        {
            if (_chestStates.IsInState(States.Locked))
            {
                ChestStates_LockedIdle();
            }
        }

        public void SetChestMinCount(int minCount)
        {
            // Writes the number with plain ToString, with no grouping separators, so 1500 shows as
            // "1500".
            _minTxt.TextRenderer.Text = minCount.ToString();
        }

        public void HideArrow()
        {
            ArrowStates_ArrowHide();
        }

        public void ChestStates_NoElems()
        {
            _chestStates.StateMachine.SendEvent(States.NoElems);
        }

        public void ChestStates_Active()
        {
            _chestStates.StateMachine.SendEvent(States.Active);
        }

        public void ChestStates_Collected()
        {
            _chestStates.StateMachine.SendEvent(States.Collected);
        }

        public void ChestStates_Locked()
        {
            _chestStates.StateMachine.SendEvent(States.Locked);
        }

        public void ChestStates_LockedIdle()
        {
            _chestStates.StateMachine.SendEvent(States.LockedIdle);
        }

        public void ChestStates_Unlock()
        {
            _chestStates.StateMachine.SendEvent(States.Unlock);
        }

        public void ChestStates_Static()
        {
            _chestStates.StateMachine.SendEvent(States.Static);
        }

        public void ChestStates_HideChest()
        {
            _chestStates.StateMachine.SendEvent(States.HideChest);
        }

        public void StarStates_1star()
        {
            _starStates.StateMachine.SendEvent(States.N1star);
        }

        public void StarStates_2stars()
        {
            _starStates.StateMachine.SendEvent(States.N2stars);
        }

        public void StarStates_3stars()
        {
            _starStates.StateMachine.SendEvent(States.N3stars);
        }

        public void StarStates_4stars()
        {
            _starStates.StateMachine.SendEvent(States.N4stars);
        }

        public void StarStates_5stars()
        {
            _starStates.StateMachine.SendEvent(States.N5stars);
        }

        public void StarStates_Hide()
        {
            _starStates.StateMachine.SendEvent(States.Hide);
        }

        public void ArrowStates_ArrowIn()
        {
            _arrowStates.StateMachine.SendEvent(States.ArrowIn);
        }

        public void ArrowStates_ArrowIdle()
        {
            _arrowStates.StateMachine.SendEvent(States.ArrowIdle);
        }

        public void ArrowStates_ArrowHide()
        {
            _arrowStates.StateMachine.SendEvent(States.ArrowHide);
        }

        public void IconBtn_Up()
        {
            // Sends the literal "up", the same text as States.Up.
            _iconBtn.StateMachine.SendEvent("up");
        }

        protected override void InitializeComponents()
        {
            // Every other node is looked up below chestStates, so this lookup has to come first.
            _chestStates = _sceneObject.FindById<ControlNode>("chestStates");
            _iconHolder = _chestStates.FindById<RenderStatesNode>("iconHolder");
            _minTxt = _chestStates.FindById<MultilineBitmapTextNode>("MinTxt");
            _starStates = _chestStates.FindById<ControlNode>("starStates");
            _arrowStates = _chestStates.FindById<ControlNode>("arrowStates");
            _iconBtn = _chestStates.FindById<ButtonNode>("iconBtn");
            // Searches under arrowStates, so it depends on the lookup two lines above having
            // already run.
            _arrow_up_down = _arrowStates.FindById<SpriteNode>("arrow_up_down");

            // Fields are assigned before base initialization runs.
            base.InitializeComponents();
        }
    }
}
