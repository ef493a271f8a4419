/*
 * Plays the repeated-prize sequence during free spins. For each position from the data provider it
 * flies a particle to the cell, sticks a coin icon there and writes the repeated prize on it. It
 * then plays the icon's win animation and raises the footer win. Positions are handled one after
 * another, each awaited in full. The running win starts from the previous free-spins amount. After
 * the loop, the footer is set to the current response's free-spins amount. Clear removes the stuck
 * icons. The StickyHolder node is looked up on first use, so the scene must be loaded by then.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.Footer.FastStop;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot383.FreeSpins.Sticky
{
	public class Slot383RepeatedPrizeFlowProcessor
	{
		private readonly ISlotStopPressedProvider _stopPressedProvider;
		private readonly IEventAggregator _eventAggregator;
		private readonly ISlotUiControlFactory _uiControlFactory;
		private readonly IStickyIconController _stickyIconController;
		private readonly Slot383RepeatedPrizeFlowDataProvider _prizeFlowDataProvider;
		private readonly ICondition _isFs;
		private readonly IResponseProvider<SpinResponse> _spinProvider;
		private readonly IStartGameResponseProvider _startGameResponseProvider;
		private readonly Lazy<ControlNode> _holder;

		public Slot383RepeatedPrizeFlowProcessor(ISlotStopPressedProvider stopPressedProvider,
			IEventAggregator eventAggregator,
			IConditionProvider conditionProvider,
			ISlotUiControlFactory uiControlFactory,
			IStickyIconController stickyIconController,
			Slot383RepeatedPrizeFlowDataProvider prizeFlowDataProvider,
			ISlotSceneProvider sceneProvider,
			IResponseProvider<SpinResponse> spinProvider,
			IStartGameResponseProvider startGameResponseProvider)
		{
			_stopPressedProvider = stopPressedProvider;
			_eventAggregator = eventAggregator;
			_uiControlFactory = uiControlFactory;
			_stickyIconController = stickyIconController;
			_prizeFlowDataProvider = prizeFlowDataProvider;
			_spinProvider = spinProvider;
			_startGameResponseProvider = startGameResponseProvider;
			_isFs = conditionProvider.GetCondition<ICondition>("IsFreeSpins");
			_holder = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("StickyHolder"));
		}

		public async Task ProcessAsync(CancellationToken token)
		{
			// Outside free spins nothing is shown and no response data is read.
			if (!_isFs.IsSatisfied())
			{
				return;
			}

			var prizeModels = _prizeFlowDataProvider.GetRepeatedPrizeModels();

			if (prizeModels.IsNullOrEmpty())
			{
				return;
			}

			// Example: with a previous amount of 500, three positions and a repeated prize of 20,
			// the footer shows 520, 540 and 560. It then shows the current response's
			// FreeSpinsAmount.
			long accumulatedWin = GetPreviousWin();

			foreach (var model in prizeModels)
			{
				var flyingParticleNode =
					await _uiControlFactory.CreateAndInitializeAsync<Slot383FlyingParticleUiControl>(token)
						.WithCancellation(token);
				// The particle is added before the try block. The finally block removes it even
				// when the token cancels the flight, the stick or the win animation.
				_holder.Value.AddChild(flyingParticleNode);
				try
				{
				await flyingParticleNode.FlyAsync(model.PositionTag, token);

				var icon = await _stickyIconController.StickAsync<Slot383StickyIcon>(model.PositionTag, model.Position, token);
				// This is read again for each icon from whichever spin response is current at that
				// moment.
				var amount = _prizeFlowDataProvider.GetRepeatedPrize();
				// The shortened display text rounds down.
				icon.SetValue(amount.ToShortenedString(roundingMode: TypeExtensions.RoundingMode.Floor));
				await icon.WinAsync(token);
				accumulatedWin += amount;
				_eventAggregator.SendMessage(new DefaultUpdateWinEvent(accumulatedWin));
				}
				finally
				{
					_holder.Value.RemoveChild(flyingParticleNode);
				}
			}

			// The final value is the server total, not the running sum, so the footer ends on the
			// response's amount even if the two differ.
			_eventAggregator.SendMessage(new DefaultUpdateWinEvent(_spinProvider.Current.FreeSpinsAmount));
		}

		public void Clear()
		{
			// Only the stuck icons are removed here, because each particle is already removed
			// inside its own iteration.
			_stickyIconController.RemoveIcons();
		}

		private long GetPreviousWin() =>
			(long)(_spinProvider?.Previous?.FreeSpinsAmount ?? _startGameResponseProvider.Current.FreeSpinsAmount);
	}
}
