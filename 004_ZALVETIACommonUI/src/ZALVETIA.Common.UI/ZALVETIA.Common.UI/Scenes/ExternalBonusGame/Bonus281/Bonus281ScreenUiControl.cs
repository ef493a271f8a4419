/*
 * Partial popup layout that returns an ExternalBonusGameScreenResult and implements
 * IExternalBonusGameScreen for a bonus game screen. This declaration holds protected prize node
 * fields and a table of state-name strings for node state machines. The fields are declared here
 * without assignments. The table gives each state string a compile-time name, so code can
 * reference the constants instead of literals.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Animations;
using Monosyne.Scene.V3.Events;
using Monosyne.Scene.V3.FSM;
using Monosyne.Scene.V3.Services;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.UserInterface.ExternalBonusGame.Bonus281
{
    [DynamicSceneResource("SlotBonuses/Bonus{281}/bonusGame.object")]
    public partial class Bonus281ScreenUiControl : PopupV3Layout<ExternalBonusGameScreenResult>, IExternalBonusGameScreen
    {
        #region Scene nodes (the prizes whose states the other part of the class switches)
        /// <summary>
        /// Plain prize nodes, ten fields numbered 7 through 16.
        /// </summary>
        protected ControlNode _prize_7;
        protected ControlNode _prize_8;
        protected ControlNode _prize_9;
        protected ControlNode _prize_10;
        protected ControlNode _prize_11;
        protected ControlNode _prize_12;
        protected ControlNode _prize_13;
        protected ControlNode _prize_14;
        protected ControlNode _prize_15;
        protected ControlNode _prize_16;
        /// <summary>
        /// Dimmed-reward nodes are numbered 6 through 15, one lower than the plain prize range, so
        /// the numbers do not line up one to one across the groups.
        /// </summary>
        protected ControlNode _prize_6dimmed_reward;
        protected ControlNode _prize_7dimmed_reward;
        protected ControlNode _prize_8dimmed_reward;
        protected ControlNode _prize_9dimmed_reward;
        protected ControlNode _prize_10dimmed_reward;
        protected ControlNode _prize_11dimmed_reward;
        protected ControlNode _prize_12dimmed_reward;
        protected ControlNode _prize_13dimmed_reward;
        protected ControlNode _prize_14dimmed_reward;
        protected ControlNode _prize_15dimmed_reward;
        /// <summary>
        /// Reward nodes are numbered 7 through 15, nine fields, with no 16 to match _prize_16.
        /// </summary>
        protected ControlNode _prize_7reward;
        protected ControlNode _prize_8reward;
        protected ControlNode _prize_9reward;
        protected ControlNode _prize_10reward;
        protected ControlNode _prize_11reward;
        protected ControlNode _prize_12reward;
        protected ControlNode _prize_13reward;
        protected ControlNode _prize_14reward;
        protected ControlNode _prize_15reward;
        #endregion

        /// <summary>
        /// Passes the scene container node straight to the popup base.
        /// </summary>
        public Bonus281ScreenUiControl(ContainerNode node) : base(node)
        {
        }


        #region States
        /// <summary>
        /// Every value in this table is a distinct string, so no two names can trigger the same
        /// state by accident. Each constant's name mirrors its value with underscores removed.
        /// </summary>
        public static class States
        {
            /// <summary>
            /// The base visual states Static, Win, Empty and Anim, followed by dimmed variants that
            /// add a "dimmed_" prefix to the same words.
            /// </summary>
            public const string Static = "static";
            public const string Win = "win";
            public const string Empty = "empty";
            public const string Anim = "anim";
            public const string DimmedStatic = "dimmed_static";
            public const string DimmedWin = "dimmed_win";
            public const string DimmedEmpty = "dimmed_empty";
            public const string DimmedAnim = "dimmed_anim";
            /// <summary>
            /// Prize0 to Prize5 cover six indexed prize states, from "prize_0" to "prize_5".
            /// </summary>
            public const string Prize0 = "prize_0";
            public const string Prize1 = "prize_1";
            public const string Prize2 = "prize_2";
            public const string Prize3 = "prize_3";
            public const string Prize4 = "prize_4";
            public const string Prize5 = "prize_5";
            public const string Default = "default";
            public const string Hide = "hide";
            public const string Show = "show";
            public const string Up = "up";
            public const string Dimmed = "dimmed";
            public const string Idle = "idle";
            /// <summary>
            /// Eight arrow directions: four straight ones and four diagonals, with the horizontal
            /// part written first, as in "arrow_right_down".
            /// </summary>
            public const string ArrowDown = "arrow_down";
            public const string ArrowUp = "arrow_up";
            public const string ArrowLeft = "arrow_left";
            public const string ArrowRight = "arrow_right";
            public const string ArrowRightDown = "arrow_right_down";
            public const string ArrowLeftDown = "arrow_left_down";
            public const string ArrowLeftUp = "arrow_left_up";
            public const string ArrowRightUp = "arrow_right_up";
            /// <summary>
            /// Plain direction states from Start onward, followed by *Lose variants that add a
            /// "_lose" suffix to the same eight directions.
            /// </summary>
            public const string Start = "start";
            public const string Down = "down";
            public const string Left = "left";
            public const string Right = "right";
            public const string LeftDown = "left_down";
            public const string RightDown = "right_down";
            public const string LeftUp = "left_up";
            public const string RightUp = "right_up";
            public const string DownLose = "down_lose";
            public const string UpLose = "up_lose";
            public const string LeftLose = "left_lose";
            public const string RightLose = "right_lose";
            public const string LeftDownLose = "left_down_lose";
            public const string RightDownLose = "right_down_lose";
            public const string LeftUpLose = "left_up_lose";
            public const string RightUpLose = "right_up_lose";
            /// <summary>
            /// State0 to State4 give five indexed states, and Progress0 to Progress7 give eight
            /// single-index progress states.
            /// </summary>
            public const string State0 = "state_0";
            public const string State1 = "state_1";
            public const string State2 = "state_2";
            public const string State3 = "state_3";
            public const string State4 = "state_4";
            public const string Progress0 = "progress_0";
            public const string Progress1 = "progress_1";
            public const string Progress2 = "progress_2";
            public const string Progress3 = "progress_3";
            public const string Progress4 = "progress_4";
            public const string Progress5 = "progress_5";
            public const string Progress6 = "progress_6";
            public const string Progress7 = "progress_7";
            /// <summary>
            /// Removing the underscores makes a two-part index look like one number. Progress80 is
            /// "progress_8_0" (index 8, sub-step 0), not a progress value of eighty, and Progress81
            /// is "progress_8_1".
            /// </summary>
            public const string Progress80 = "progress_8_0";
            public const string Progress81 = "progress_8_1";
            /// <summary>
            /// Static0 to Static8 are nine indexed strings distinct from the plain Static
            /// ("static") above. For example, Static0 is "static_0", which does not equal "static".
            /// </summary>
            public const string Static0 = "static_0";
            public const string Static1 = "static_1";
            public const string Static2 = "static_2";
            public const string Static3 = "static_3";
            public const string Static4 = "static_4";
            public const string Static5 = "static_5";
            public const string Static6 = "static_6";
            public const string Static7 = "static_7";
            public const string Static8 = "static_8";
            /// <summary>
            /// Anim0 to Anim9 give ten indexed animation states, separate from the plain Anim
            /// ("anim").
            /// </summary>
            public const string Anim0 = "anim_0";
            public const string Anim1 = "anim_1";
            public const string Anim2 = "anim_2";
            public const string Anim3 = "anim_3";
            public const string Anim4 = "anim_4";
            public const string Anim5 = "anim_5";
            public const string Anim6 = "anim_6";
            public const string Anim7 = "anim_7";
            public const string Anim8 = "anim_8";
            public const string Anim9 = "anim_9";
            /// <summary>
            /// Hide0 and Show0 are indexed forms distinct from the plain Hide and Show.
            /// </summary>
            public const string Hide0 = "hide_0";
            public const string Show0 = "show_0";
            /// <summary>
            /// Off and On form a simple two-value toggle pair.
            /// </summary>
            public const string Off = "off";
            public const string On = "on";
        }
        #endregion

    }
}
