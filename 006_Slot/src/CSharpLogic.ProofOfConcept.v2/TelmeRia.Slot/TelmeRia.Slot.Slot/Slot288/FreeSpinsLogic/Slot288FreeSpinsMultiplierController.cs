/*
 * Drives the free spins multiplier display. One path counts up per scatter with highlight
 * animations, and the other restores the shown value after recovery. Scatter positions come from
 * the response's scatter win lines and are mapped to reel cells through the current view reels.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using JetBrains.Annotations;

namespace TelmeRia.Slot.Slot.Slot288.FreeSpinsLogic;

[UsedImplicitly]
public class Slot288FreeSpinsMultiplierController
{
	private readonly Slot288ScatterPositionProvider _scatterPositionProvider;
	private readonly Slot288IconAnimationController _iconAnimationController;
	private readonly Slot288FreeSpinsMultiplierUiController _multiplierUiController;
	private readonly IResponseProvider<SpinResponse> _responseProvider;

	public Slot288FreeSpinsMultiplierController(
		Slot288ScatterPositionProvider scatterPositionProvider,
		Slot288IconAnimationController iconAnimationController,
		Slot288FreeSpinsMultiplierUiController multiplierUiController,
		IResponseProvider<SpinResponse> responseProvider)
	{
		_scatterPositionProvider = scatterPositionProvider;
		_iconAnimationController = iconAnimationController;
		_multiplierUiController = multiplierUiController;
		_responseProvider = responseProvider;
	}

	public async Task SetMultiplierAsync(CancellationToken token)
	{
		// Positions are sorted ascending, so the highlights run in index order.
		var iconPositions = _scatterPositionProvider.GetScatterPositions().OrderBy(b => b).ToList();
		// Each step waits for both its highlight and its text animation before the next one
		// starts. Positions [7, 2, 12] are shown as 2, 7, 12, with the texts "1", "2" and "3". The
		// number shown is the step count, not a value read from the response.
		for (var i = 0; i < iconPositions.Count; i++)
		{
			var playAnim = _iconAnimationController.PlayAsync(_responseProvider.Current.ViewReels.GetIndex(iconPositions[i]), "highlight", token);
			var textChanged = _multiplierUiController.SetTextAsync((i + 1).ToString(), token);
			await Task.WhenAll(playAnim, textChanged);
		}
	}

	public void Recover()
	{
		// Recovery shows the response's IncreasingFreeSpinMultiplier directly and switches the
		// display on with no animation.
		_multiplierUiController.SetText(_responseProvider.Current.IncreasingFreeSpinMultiplier.ToString());
		_multiplierUiController.On();
	}
}
