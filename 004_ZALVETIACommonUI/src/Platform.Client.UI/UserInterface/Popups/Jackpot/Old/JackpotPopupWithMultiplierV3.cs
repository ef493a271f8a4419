/*
 * Abstract jackpot popup that shows an already multiplied win and closes itself when its show
 * state finishes. SetData stores the product together with the raw id and multiplier. Show asks
 * the subclass for a state id, subscribes Close to that state's enter action, and then posts the
 * event.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.Popups.Jackpot.Old
{
    public abstract class JackpotPopupWithMultiplierV3 : PopupV3Layout<Unit>
    {
        public long WinAmount { get; protected set; }
        public int JackpotId { get; protected set; }
        public int JackpotMultiplier { get; protected set; }

        protected ControlNode _sceneNode;
        protected AbstractTextRendererNode _winText;

        public JackpotPopupWithMultiplierV3(ContainerNode node) : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _sceneNode = (ControlNode)_sceneObject;
            _winText = _sceneNode.FindById<AbstractTextRendererNode>("totalwin");
        }

        protected virtual void SetWinAmountText(long winAmount)
        {
            _winText.TextRenderer.Text = winAmount.ToCommaSeparatedString();
        }

        public void SetData(long winAmount, int jackpotId, int multiplier)
        {
            // The stored amount is the product; for example, 5000 with a multiplier of 3 gives
            // 15000, and that is the value shown.
            WinAmount = winAmount * multiplier;
            SetWinAmountText(WinAmount);
            JackpotId = jackpotId;
            JackpotMultiplier = multiplier;
        }
        public virtual void Show()
        {
            var jackpotState = GetShowState();
            // Close is subscribed before the event is posted, so the popup closes when the enter
            // action of the chosen state completes.
            _sceneNode.StateMachine.FindStateById(jackpotState).EnterAction.Done += () => Close();
            _sceneNode.PostStateMachineEvent(jackpotState);
        }

        /// <summary>
        /// Subclasses return the state id, which is used both to find the state and as the event
        /// name.
        /// </summary>
        protected abstract string GetShowState();
    }
}
