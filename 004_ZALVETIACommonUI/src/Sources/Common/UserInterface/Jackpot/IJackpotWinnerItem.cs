/*
 * Holds a jackpot winner's name and id, a ready flag and a duration, and shows the winner
 * asynchronously.
 */
using System.Threading.Tasks;

namespace ZALVETIA.Common.UserInterface.Jackpot
{
    public interface IJackpotWinnerItem
    {
        int Duration { get; }
        
        bool ReadyToShow { get; }

        Task ShowWinnerAsync();

        void InitWinnerData(string firstName, string lastName, string winnerId);
    }
}
