/*
 * Xmas challenges map popup contract with a Monosyne.Unit result, back-navigation and orientation
 * support. It exposes a close area button, map initialisation and CloseMap.
 */
using System.Collections.Generic;

using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

using Slots.Common.API.Model.Challenges;
using Slots.Common.Navigation;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UserInterface.Challenges
{
    /// <summary>
    /// Screen (popup), which shows map with challenges.
    /// </summary>
    public interface IXmasChallengesMapPopup : IPopupV3<Monosyne.Unit>, INavigationBackSupport, IChangeOrientationSupport
    {
        ButtonNode CloseArea { get; }

        /// <summary>
        /// Takes an int per ChallengeType along with a flag for doubled rewards.
        /// </summary>
        void InitMapObjects(IReadOnlyDictionary<ChallengeType, int> challengesCompletions, bool isDoubledReward);

        void CloseMap();
    }
}
