/*
 * Progress is set either asynchronously from start to stop out of a total, with a token, or at
 * once as current and target points.
 */
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.QuestCenter
{
    public interface IDynamicBingePageUiControl
    {
        Task SetProgressAsync(int start, int stop, int total, CancellationToken token);
        void SetProgressPoints(int current, int target);
    }
}
