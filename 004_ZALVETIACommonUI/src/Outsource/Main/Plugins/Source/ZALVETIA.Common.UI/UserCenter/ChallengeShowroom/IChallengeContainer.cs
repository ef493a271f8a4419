/*
 * Disposable showroom challenge container with a root node and show and hide calls.
 */
using System;

namespace ZALVETIA.Common.UserInterface.UserCenter.ChallengeShowroom
{
    public interface IChallengeContainer : IContainerRoot, IDisposable
    {
        void ChallengeContainer_Show();
        void ChallengeContainer_Hide();
    }
}
