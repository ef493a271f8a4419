/*
 * Describes the content of a Legions widget as container slots that callers fill with logo and
 * icon nodes. It also has named state setters and score display calls. Scores pass as long, and
 * both score-showing calls return tasks that take a cancellation token, so a caller can await them
 * or abandon them.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.Legions.Interfaces
{
	public interface ILegionsWidgetContentUiControl
	{
		ContainerNode LogoHolder { get; }
		ContainerNode LogoFMHolder { get; }
		ContainerNode IconProgressHolder { get; }
		ContainerNode IconStaticHolder { get; }
		ContainerNode Icon1Holder { get; }
		ContainerNode Icon2Holder { get; }
		ContainerNode Icon3Holder { get; }
		ContainerNode Icon4Holder { get; }
		ContainerNode Icon5Holder { get; }
		ContainerNode Icon6Holder { get; }

		#region State Setters

		void LogoStates_Intro();
		void BottomStates_Intro();
		void PanelStates_ScorePointsStatic();
		#endregion

		Task ShowScoreupdateAnimationAsync(long winAmount, CancellationToken cancellationToken);        
		Task ShowUserScoreAsync(long score, CancellationToken cancellationToken);

		void UpdateProgressBar(long totalScore, long targetScore);
		void ShowPreviousScore(long previousScore);
	}
}
