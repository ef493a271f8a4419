/*
 * Drives the shared free-spins end popup scene named in the resource attribute. When components
 * initialize, it finds a state holder and two counters by id. Later calls change them through
 * state-machine events and by setting counter text.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.MultipleStates.End;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot277.FreeSpins.Popups
{
    [SlotResource("slot/popups/common_freespins/scene.object")]
    public class Slot277EndFreeSpinsPopup : EndFreeSpinsPopup
    {
        #region Fields

        /// <summary>
        /// All three fields are null until InitializeComponents runs, so the update methods must
        /// not be called before it.
        /// </summary>
        protected AbstractNode PopupStateHolder;
        protected AbstractNode FreeSpinsWinCounter;
        protected AbstractNode FreeSpinsLoseCounter;

        #endregion

        #region Constructor

        public Slot277EndFreeSpinsPopup(ContainerNode node) : base(node)
        {
        }

        #endregion

        #region Public Methods

        public void UpdateFreeSpinModeState(string state)
        {
            // Posts the given string unchanged as an event to the fs_states node.
            PopupStateHolder.PostStateMachineEvent(state);
        }

        public void UpdateWinFreeSpinCounter(int freeSpinsCount)
        {
            UpdateFreeSpinCounter(FreeSpinsWinCounter, freeSpinsCount);
        }

        public void UpdateLoseFreeSpinCounter(int freeSpinsCount)
        {
            UpdateFreeSpinCounter(FreeSpinsLoseCounter, freeSpinsCount);
        }

        #endregion

        #region Private Methods

        private void UpdateFreeSpinCounter(AbstractNode freeSpinsCounter, int freeSpinsCount)
        {
            // A count of 0 posts show_next; any other value, including a negative one, posts
            // show_more. For a count of 5, the counter gets show_more and its multiplier text
            // reads 5.
            if (freeSpinsCount == 0)
            {
                freeSpinsCounter.PostStateMachineEvent("show_next");
            } else
            {
                freeSpinsCounter.PostStateMachineEvent("show_more");
            }

            // The text is set after the state event, on the child named multiplier of whichever
            // counter was passed in.
            freeSpinsCounter.FindById<BitmapTextNode>("multiplier").TextRenderer.Text = freeSpinsCount.ToString();
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            PopupStateHolder = FindById<AbstractNode>("fs_states");
            FreeSpinsWinCounter = FindById<AbstractNode>("win_counter");
            FreeSpinsLoseCounter = FindById<AbstractNode>("lose_counter");
        }

        #endregion
    }
}
