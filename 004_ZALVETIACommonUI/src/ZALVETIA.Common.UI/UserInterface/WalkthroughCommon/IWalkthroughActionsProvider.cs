/*
 * Exposes walkthrough steps as an ordered list of asynchronous actions, each taking a
 * CancellationToken.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.WalkthroughCommon
{
    public interface IWalkthroughActionsProvider
    {
        List<Func<CancellationToken,Task>> WalkthroughActions { get; }
    }
}
