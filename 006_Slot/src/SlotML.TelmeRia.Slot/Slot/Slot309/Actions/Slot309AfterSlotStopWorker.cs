/*
 * Runs after the reels stop. When the progressive step is complete, it marks the footer busy,
 * plays the current win-line action, shows the progressive update and returns the footer to idle.
 * In every case it then plays the default win-line action. Each step is awaited in order with the
 * same token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot309.Progress;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot309;

public class Slot309AfterSlotStopWorker : IWorker
{
	private readonly WinLineActionFactory _actionFactory;

	private readonly IFramePulse _framePulse;

	private readonly Slot309ProgressiveController _progressiveController;

	private readonly Slot309ProgressiveDataProvider _progressiveDataProvider;

	private readonly ISpinStopFooter _footer;

	public Slot309AfterSlotStopWorker(WinLineActionFactory actionFactory, IFramePulse framePulse, Slot309ProgressiveController progressiveController, Slot309ProgressiveDataProvider progressiveDataProvider, ISpinStopFooter footer)
	{
		_actionFactory = actionFactory;
		_framePulse = framePulse;
		_progressiveController = progressiveController;
		_progressiveDataProvider = progressiveDataProvider;
		_footer = footer;
	}

	public async Task DoWorkAsync(CancellationToken token)
	{
		if (_progressiveDataProvider.IsStepCompleted)
		{
			_footer.ToBusySpin();
			await _framePulse.StartActionAsync(_actionFactory.Create(WinLineActionType.Current), token);
			await _progressiveController.ShowUpdateProgressiveStateAsync(token);
			_footer.ToIdleSpin();
		}
		// Runs whether or not the progressive branch ran.
		await _framePulse.StartActionAsync(_actionFactory.Create(), token);
	}
}
