/*
 * The jackpot eligibility popup returns a double and supports back navigation and orientation
 * changes. It is filled with eligible bets, jackpot pools, a machine subtype and the bet without
 * jackpot. Pool data can also be refreshed on its own.
 */
using System.Collections.Generic;
using ZALVETIA.Common.UI.Model.Jackpot;
using Facebook.Common;
using Slots.Common.Navigation;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.UserInterface.Jackpot
{
    public interface IEligibilityScreen
        : IPopupV3<double>
            , INavigationBackSupport, IChangeOrientationSupport
    {
        void UpdateEligibilityData(List<EligibleBet> bets, List<JackpotPoolInfo> jpPools, int machineSubTypeId, double betWithoutJackpot);
        void UpdatePoolsData(List<JackpotPoolInfo> jpPools);
    }
}
