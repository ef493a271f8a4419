/*
 * Puts a jackpot winner's name on a tooltip item and plays its "show_winners" state once per new
 * winner. InitWinnerData sets the name and marks the item ready. ShowWinnerAsync clears the mark
 * before awaiting the state, so another call without new data does nothing.
 */
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UserInterface.Jackpot
{
    public class JackpotWinnerItem : IJackpotWinnerItem
    {
        private bool _isNewWinner;
        private readonly JackpotToolTipItem _poolObj;
        public bool ReadyToShow => _isNewWinner;
        public int Duration { get; }

        public JackpotWinnerItem(JackpotToolTipItem poolObj)
        {
            _poolObj = poolObj;
            // The "show_winners" entry duration, cut to whole milliseconds.
            Duration = (int)_poolObj.Button.StateMachine.FindStateById("show_winners").EnterAction.DurationInMilliseconds;
        }

        public void InitWinnerData(string firstName, string lastName, string winnerId)
        {
            _isNewWinner = true;
            // First name plus the last name's initial: "A" and "Bc" give "A B."; a blank last name
            // gives "A".
            _poolObj.UserName.TextRenderer.Text = firstName + (!string.IsNullOrWhiteSpace(lastName) ? $" {lastName[0]}." : string.Empty);
        }

        public async Task ShowWinnerAsync()
        {
            if (!_isNewWinner)
                return;

            _isNewWinner = false;
            await _poolObj.Button.PostStateMachineEventAsync("show_winners");
        }
    }
}
