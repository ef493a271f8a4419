/*
 * Extends the shared XP bar contract with a levels-left setter, a TimeSpan display, a fail tooltip
 * and holders for extra nodes. It is IDisposable, so whoever owns an instance must dispose it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.TopPanel.XpBar;
using Monosyne;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.LevelRush.LevelRushXpBar
{
	public interface ILevelRushXpBarUiControl : IXpBar, IDisposable
	{
		ContainerNode TotalProgressIndicatorHolder { get; }
		void SetLevelLeft(int levelLeft);

		IFramePulse FramePulse { get; }
		void UpdateTime(TimeSpan timeSpan);

		Task ShowFailChallengeTooltipAsync(CancellationToken token);

		ControlNode CommunicationsTooltipHolder { get; }
	}
}
