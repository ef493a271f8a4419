/*
 * Provides one synchronous method per state machine event for the side bar panel's nodes: dim,
 * side bar, curtain and its control, fake button, close arrow and build-all button. Each method
 * sends the named event and returns at once. The main part uses PostStateMachineEventAsync instead
 * where a caller must wait.
 */
using Monosyne.Ext;
using Monosyne.Fsm;

namespace ZALVETIA.Common.UI.UserInterface.Palace.UpgradeItemsPanel
{
    public partial class PalaceRegularItemsPanelUiControl
    {
        public void Dim_Active()
        {
            _dim.StateMachine.SendEvent(States.Active);
        }
        public void Dim_On()
        {
            _dim.StateMachine.SendEvent(States.On);
        }
        public void Dim_Off()
        {
            _dim.StateMachine.SendEvent(States.Off);
        }
        public void Dim_Dimmed()
        {
            _dim.StateMachine.SendEvent(States.Dimmed);
        }
        public void SideBar_Empty()
        {
            _sideBar.StateMachine.SendEvent(States.Empty);
        }
        public void SideBar_Appear()
        {
            _sideBar.StateMachine.SendEvent(States.Appear);
        }
        public void SideBar_Static()
        {
            _sideBar.StateMachine.SendEvent(States.Static);
        }
        /// <summary>
        /// HidePanelAsync relies on this send and returns a completed task without waiting for the
        /// hide to finish.
        /// </summary>
        public void SideBar_Hide()
        {
            _sideBar.StateMachine.SendEvent(States.Hide);
        }
        public void CurtainControl_Nothing()
        {
            _curtainControl.StateMachine.SendEvent(States.Nothing);
        }
        public void CurtainControl_Anim()
        {
            _curtainControl.StateMachine.SendEvent(States.Anim);
        }
        public void Curtain_Default()
        {
            _curtain.StateMachine.SendEvent(States.Default);
        }
        public void Curtain_Out()
        {
            _curtain.StateMachine.SendEvent(States.Out);
        }
        public void Curtain_In()
        {
            _curtain.StateMachine.SendEvent(States.In);
        }
        /// <summary>
        /// The repeat event strings use capitals and an underscore, such as In_repeat, unlike most
        /// other event names here.
        /// </summary>
        public void Curtain_InRepeat()
        {
            _curtain.StateMachine.SendEvent(States.InRepeat);
        }
        public void Curtain_OutRepeat()
        {
            _curtain.StateMachine.SendEvent(States.OutRepeat);
        }
        /// <summary>
        /// BlockPanel and UnblockPanel send Off and Default to the fake button.
        /// </summary>
        public void FakeButton_Default()
        {
            _fakeButton.StateMachine.SendEvent(States.Default);
        }
        public void FakeButton_Off()
        {
            _fakeButton.StateMachine.SendEvent(States.Off);
        }
        /// <summary>
        /// Up is the only event helper defined for the close arrow.
        /// </summary>
        public void CloseArrow_Up()
        {
            _closeArrow.StateMachine.SendEvent(States.Up);
        }
        public void BuildAllBtn_Empty()
        {
            _buildAllBtn.StateMachine.SendEvent(States.Empty);
        }
        public void BuildAllBtn_Up()
        {
            _buildAllBtn.StateMachine.SendEvent(States.Up);
        }
        public void BuildAllBtn_Show()
        {
            _buildAllBtn.StateMachine.SendEvent(States.Show);
        }
        public void BuildAllBtn_Hide()
        {
            _buildAllBtn.StateMachine.SendEvent(States.Hide);
        }
    }
}
