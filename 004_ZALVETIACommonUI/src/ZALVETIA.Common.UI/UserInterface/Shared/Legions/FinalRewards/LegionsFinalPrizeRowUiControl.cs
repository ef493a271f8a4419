/*
 * Represents one row of the final rewards list: a rank badge and a line of reward icons.
 * OnInitialize builds a table mapping indexes 0 to 2 to the first, second and third rank states.
 * AddRewards uses that table to pick the badge and then adds each reward icon into the prize
 * layout. Indexes outside the table switch the badge to its text state and show the ordinal of the
 * index plus one.
 */
using System;
using System.Collections.Generic;
using ZALVETIA.Common.UI.UserInterface.Legions.Helpers;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Legions.Banner
{
    [SceneResource("Legions/FinalRewards/contentRowHow.object")]
    [NotUniquePerMoment(10)]
    public class LegionsFinalPrizeRowUiControl : LayoutElementUiControl
    {
        #region States

        /// <summary>
        /// Show and Hide go to the row machine; First, Second, Third and Text go to the rank
        /// machine.
        /// </summary>
        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";
            public const string First = "first";
            public const string Second = "second";
            public const string Third = "third";
            public const string Text = "text";
        }

        /// <summary>
        /// Indexed by zero-based rank and built in OnInitialize, so AddRewards needs the control to
        /// be initialized first.
        /// </summary>
        private IList<Action> _rowStates;
        #endregion

        #region Init

        public ContainerNode BackgroundHolder => _bgHolder;

        #region Content Holder

        protected ControlNode _statesRow;
        protected ContainerNode _bgHolder;
        protected ControlNode _rankStates;
        protected LinearLayoutGroupNode _prizeLine;
        protected BitmapTextNode _rankText;


        #endregion

        #endregion

        public LegionsFinalPrizeRowUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }

        #region Overrides of UiControl

        protected override void OnInitialize()
        {
            base.OnInitialize();

            _rowStates = new List<Action>
            {
                RankStates_First,
                RankStates_Second,
                RankStates_Third,
            };
        }


        #endregion

        #region Methods

        public void AddRewards(IList<LayoutElementUiControlBase> rewardsIcons, int index)
        {
            // When IsNullOrEmpty is true the method returns before setting the rank, so the row
            // keeps whatever badge state it already had.
            if (rewardsIcons.IsNullOrEmpty())
            {
                return;
            }

            // Nothing clears the prize line first, so each call adds to the icons already there.
            SetState(index);
            foreach (var reward in rewardsIcons)
            {
                _prizeLine.AddLayoutElementAsChild(reward);
            }
        }
        private void SetState(int index)
        {
            // Index 0 sends First and index 2 sends Third; index 3 fails the check, selects Text
            // and shows IntToOrdinal(4); a negative index also takes the text branch.
            if (index >= 0 && index < _rowStates.Count)
            {
                _rowStates[index]();
            }
            else
            {
                RankStates_Text();
                // Adds one to turn the zero-based index into a one-based rank before formatting.
                _rankText.TextRenderer.Text = LegionsUiConverter.IntToOrdinal(index + 1);
            }
        }

        #endregion

        #region Overrides of BaseScreen

        protected override void InitializeComponents()
        {

            // The row machine is found first because the other nodes are searched under it;
            // rankText is found under the rank machine.
            _statesRow = _sceneObject.FindById<ControlNode>("statesRow");
            _bgHolder = _statesRow.FindById<ContainerNode>("bgHolder");
            _rankStates = _statesRow.FindById<ControlNode>("rankStates");
            _prizeLine = _statesRow.FindById<LinearLayoutGroupNode>("prizeLine");
            _rankText = _rankStates.FindById<BitmapTextNode>("rankText");

            base.InitializeComponents();
        }

        public void StatesRow_Show()
        {
            _statesRow.StateMachine.SendEvent(States.Show);
        }

        public void StatesRow_Hide()
        {
            _statesRow.StateMachine.SendEvent(States.Hide);
        }

        public void RankStates_First()
        {
            _rankStates.StateMachine.SendEvent(States.First);
        }

        public void RankStates_Second()
        {
            _rankStates.StateMachine.SendEvent(States.Second);
        }

        public void RankStates_Third()
        {
            _rankStates.StateMachine.SendEvent(States.Third);
        }

        public void RankStates_Text()
        {
            _rankStates.StateMachine.SendEvent(States.Text);
        }

        #endregion
    }
}
