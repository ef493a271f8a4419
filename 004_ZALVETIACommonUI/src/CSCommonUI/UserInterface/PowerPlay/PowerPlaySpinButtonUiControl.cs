/*
 * Drives the power spin button's progress bar and percent label. Percent values are divided by 100
 * before they reach the bar's numeric value, while the label shows the raw number. Initialize sets
 * both at once, and SetProgressAnimatedAsync moves only the bar, from its current value to the
 * target over a fixed half second.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.PowerPlay
{
	[SceneResource ("PowerPlay/SpinButton/spinButton.object")]
	public class PowerPlaySpinButtonUiControl : UiControl
			{
				protected BoundsLayoutElementNode _powerSpinButton;
				/// <summary>
				/// Sets the length of every animated progress change and is passed to the bar
				/// action as 500 whole milliseconds.
				/// </summary>
				readonly TimeSpan _animationDuration = TimeSpan.FromMilliseconds(500);
				protected ProgressBarNode _progressBar ;
				protected ControlNode _spinProgress ;
				protected BitmapTextNode _spinProgressTxt ;
				public PowerPlaySpinButtonUiControl (AbstractNode rootNode) : base (rootNode) {}
				public void Initialize(double percent)
				{
					SetProgress(percent);
					SetPercentText(percent);
				}
				private void SetProgress(double percent)
				{
					// The value is cast to float before the division, so an input of 75 stores
					// 0.75.
					_progressBar.Numeric.Value = (float)percent/100;
				}
				/// <summary>
				/// Formats with the current culture and adds no percent sign, so 42.5 can show as
				/// 42.5. The animated path never calls this, so callers must update the text
				/// themselves.
				/// </summary>
				public void SetPercentText(double percent) {
					_spinProgressTxt.TextRenderer.Text = $"{percent}";
				}
				
				/// <summary>
				/// The animation starts from the bar's current value, so a call made during another
				/// animation begins wherever the bar is at that moment. The token is handed to
				/// StartActionAsync.
				/// </summary>
				public Task SetProgressAnimatedAsync(double percent, CancellationToken token) {
					var value = (float) percent / 100;
					var action = _progressBar.GetAnimateProgressBarValueAction(_progressBar.Numeric.Value, value,
					                                                           (int) _animationDuration.TotalMilliseconds);

					return _progressBar.StartActionAsync(action, token);
				}
				protected override void InitializeComponents ()
				{
					_powerSpinButton = _sceneObject.FindById<BoundsLayoutElementNode> ("powerSpinButton");
					_progressBar = (_powerSpinButton as AbstractNode).FindById<ProgressBarNode> ("progressBar");
					_spinProgress = (_powerSpinButton as AbstractNode).FindById<ControlNode> ("spinProgress");
					_spinProgressTxt = (_spinProgress as AbstractNode).FindById<BitmapTextNode> ("spinProgressTxt");
					base.InitializeComponents ();
				}
	}
}
