/*
 * Milestone bar with a checkpoint layout. Progress is set as a float either at once or through an
 * animation that can be awaited and cancelled.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3.Layout;

namespace ZALVETIA.Common.UI.UserInterface.MilestoneProgressBar
{
	public interface IMilestoneBarUi
	{
		LinearLayoutGroupNode CheckPointHolder { get; }

		void SetProgressWithoutAnimation(float value);

		Task SetProgressAnimated(float value, CancellationToken token);
	}
}
