/*
 * Content placed in a year group, initialized with the control that handles reward navigation and
 * loading.
 */
using System;
using ZALVETIA.Common.UI.UserInterface.UserCenter.ChallengeShowroom;

namespace ZALVETIA.Common.UserInterface.UserCenter.ChallengeShowroom.GroupByYear
{
    public interface IGroupContent : IContainerRoot, IDisposable
    {
        void InitializeData(INavigationAndLoadingControl rewardNavigationExecutor);
    }
}
