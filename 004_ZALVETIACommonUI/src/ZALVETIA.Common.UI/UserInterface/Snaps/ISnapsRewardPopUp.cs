/*
 * Reward popup contract: a collect-click event, a holder node for a coins animation, and an outro
 * that can be awaited and takes a cancellation token.
 */
using System;
using Monosyne.Scene.V3;
using ZALVETIA.Common.Model;
using Monosyne.Scene.V3.Layout;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.Snaps
{
    public interface ISnapsRewardPopUp
    {
        event Action CollectButtonClicked;
        ContainerNode CoinsAnimationHolder { get; }
        Task PopUpOutroAsync(CancellationToken token);
    }
}
