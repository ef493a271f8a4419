/*
 * Scene-backed layout for the jackpot win popup, loaded from the scene resource named in the
 * attribute. InitializeComponents finds the "page" control and its "totalWin_text" node before
 * base initialization, and the setters depend on both. The win amount is written as
 * comma-separated text. The page state machine is driven by event names that match the States
 * constants.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using TelmeRia.Shared;
using TelmeRia.Shared.Popups;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Tools;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot322.Jackpots
{
    [SceneResource("game322/slot/popups/jackpot/scene.object")]
    public class Slot322JackpotPopupUiControl : PopupV3Layout<Unit>
    {
        AbstractState _state; 
        
        /// <summary>
        /// Set in InitializeComponents and null before it.
        /// </summary>
        protected ControlNode _page = null;
        protected BitmapTextNode _totalWin_text = null;


        public Slot322JackpotPopupUiControl(Monosyne.Scene.V3.ContainerNode node) : base(node)
        {
        }

        public void SetWinAmount(double dtoWinAmount)
        {
            // Every value, zero included, goes through the same formatting.
            _totalWin_text.TextRenderer.Text = dtoWinAmount.ToCommaSeparatedString();
        }

        public void Page_Default() { _page.StateMachine.SendEvent(States.Default); }
        public void Page_Jackpot0() { _page.StateMachine.SendEvent(States.Jackpot0); }
        public void Page_Jackpot1() { _page.StateMachine.SendEvent(States.Jackpot1); }
        public void Page_Jackpot2() { _page.StateMachine.SendEvent(States.Jackpot2); }
        public void Page_Jackpot3() { _page.StateMachine.SendEvent(States.Jackpot3); }

        // the page of the jackpot won (jackpot_0 .. jackpot_3)
        public void ShowAnim(int jackpotIndex) { _page.StateMachine.SendEvent("jackpot_" + jackpotIndex); }


        //Класс состояний. Состояния, в которые можно переключить автомат.
        public static class States
        {
            /// <summary>
            /// These strings are sent as events to the page state machine, so they must match the
            /// event names that machine responds to.
            /// </summary>
            public const string Default = "default";
            public const string Jackpot0 = "jackpot_0";
            public const string Jackpot1 = "jackpot_1";
            public const string Jackpot2 = "jackpot_2";
            public const string Jackpot3 = "jackpot_3";
        } 
        protected override void InitializeComponents()
        {
            // "page" is searched for in the whole scene, while "totalWin_text" is searched for
            // only under the page.
            _page = _sceneObject.FindById<ControlNode>("page");
            _totalWin_text = _page.FindById<BitmapTextNode>("totalWin_text");
            // Base initialization runs after both fields are set.
            base.InitializeComponents();
        }
        
    }
}
