/*
 * Starts a tutorial asynchronously and yields TResult; startPageIndex defaults to 0 when omitted.
 */
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.UserInterface.Popups
{
    public interface ITutorialPopup<TResult>
    {
        Task<TResult> StartAsync(IViewContext viewContext, CancellationToken token, int startPageIndex = 0);
    }
}
