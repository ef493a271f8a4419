/*
 * Flies a jackpot-progression icon from its reel cell to its letter slot and pays the jackpot once
 * all of its icons are collected. A holder and an icon copy come from the icon factory and are
 * placed over the reel cell in the base container. A timed sequence switches the copy to its
 * jackpot look, flies and shrinks it onto the letter, and then removes it. Next the progression
 * controller animates the letter and records the icon. If that completes the jackpot's icon set,
 * the popup is shown and the jackpot panel amount goes to the footer total-win calculator.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot286.Footer;
using TelmeRia.Slot.Slot.Slot286.Jackpot;
using TelmeRia.Slot.Slot.Slot286.Popups.Jackpot;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data.Panel;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.MultiEngine;
using Monosyne.Scene.V3;
using ReelsEngine.Components;
using Monosyne.Entities;
using Index = Monosyne.Entities.Index;
using Monosyne.Actions.Interval;
using Monosyne.Actions;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using Monosyne.Ext.Actions.Scale;
using Slots.Common.Utils.AnimatePropertyActions;
using Slots.Common.Helpers;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot286.JackpotProgression
{
	internal class Slot286FlyJackpotController
	{
		/// <summary>
		/// The index is resolved on first use from the reel engine of the mode current at that
		/// moment. It is then cached, so later mode switches do not change it.
		/// </summary>
		private readonly Lazy<Index> _drawableIndex;
		private readonly Slot286FooterTotalWinCalculator _footerTotalWinCalculator;
		private readonly IFramePulse _framePulse;
		private readonly Slot286JackpotConfig _jackpotConfig;
		private readonly Slot286JackpotHoldersProvider _jackpotHoldersProvider;
		private readonly Slot286JackpotIconFactory _jackpotIconFactory;
		private readonly Slot286JackpotPopupManager _jackpotPopupManager;
		private readonly IJackpotTypeToIdMappingConfig _typeIdMappingConfig;
		private readonly IJackpotPanelDataProvider _panelDataProvider;
		private readonly Slot286JackpotProgressionConfig _jackpotProgressionConfig;
		private readonly Slot286JackpotProgressionController _jackpotProgressionController;
		private readonly IMultiReelEngine _multiReelEngine;
		private readonly ISlotSwitcher _slotSwitcher;

		/// <summary>
		/// The current slot mode is used directly as the key into the engine collection.
		/// </summary>
		private ReelEngine CurrentReelEngine => _multiReelEngine.ReelEngines[_slotSwitcher.CurrentMode];

		public Slot286FlyJackpotController(
			Slot286FooterTotalWinCalculator footerTotalWinCalculator,
			Slot286JackpotConfig jackpotConfig,
			Slot286JackpotProgressionController jackpotProgressionController,
			Slot286JackpotIconFactory jackpotIconFactory,
			Slot286JackpotHoldersProvider jackpotHoldersProvider,
			Slot286JackpotProgressionConfig jackpotProgressionConfig,
			Slot286JackpotPopupManager jackpotPopupManager,
			IJackpotTypeToIdMappingConfig typeIdMappingConfig,
			IJackpotPanelDataProvider panelDataProvider,
			IMultiReelEngine multiReelEngine,
			ISlotSwitcher slotSwitcher,
			IFramePulse framePulse)
		{
			_footerTotalWinCalculator = footerTotalWinCalculator;
			_jackpotConfig = jackpotConfig;
			_jackpotProgressionController = jackpotProgressionController;
			_jackpotIconFactory = jackpotIconFactory;
			_jackpotHoldersProvider = jackpotHoldersProvider;
			_jackpotProgressionConfig = jackpotProgressionConfig;
			_jackpotPopupManager = jackpotPopupManager;
			_typeIdMappingConfig = typeIdMappingConfig;
			_panelDataProvider = panelDataProvider;
			_multiReelEngine = multiReelEngine;
			_slotSwitcher = slotSwitcher;
			_framePulse = framePulse;
			_drawableIndex = new Lazy<Index>(() => CurrentReelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex));
		}

		public async Task MoveProgressToAsync(IconIndex icon, CancellationToken token)
		{
			// Modes not listed in EnginesMapping end the call with TaskCanceledException, so
			// callers see a cancellation rather than a fault.
			if (_jackpotProgressionConfig.EnginesMapping.IndexOf(_slotSwitcher.CurrentMode) < 0) throw new TaskCanceledException();

			var holder = await _jackpotIconFactory.CreateHolderAsync(token);
			var stickyIcon = await _jackpotIconFactory.CreateIconAsync(icon.DrawableIndex, token);
			token.ThrowIfCancellationRequested();
			// Picks the jackpot whose icon list contains this drawable index. With the default
			// config, icon 29 selects key 1.
			var jp = _jackpotProgressionConfig.FreeSpinsJackpots.FirstOrDefault(i => i.Value.Any(j => j == icon.DrawableIndex));
			var scaleFactor = _jackpotHoldersProvider.GetScaleFactor();
			var container = _jackpotHoldersProvider.GetBaseHolder();
			var entity = CurrentReelEngine.GetForceStopedEntity(icon.Reel, icon.Line);
			entity?.Set(_drawableIndex.Value, 0);
			// The reel position is multiplied by the same factor as the holder's scale, so the
			// copy sits over the cell inside the scaled base container.
			holder.SetPosition(CurrentReelEngine.GetIconPositionOnReels(icon.Reel, icon.Line) * scaleFactor);
			holder.Node.TransformModel.Scale = scaleFactor;
			container.AddChild(holder.Node);
			holder.Add(stickyIcon.Node);
			// The first phase runs the jackpot-id switch after JackpotSetJackpotDelay in parallel
			// with the holder animation, which is padded by JackpotTransformationDelay. The second
			// phase hides the holder and flies the icon, and the last phase cleans up.
			await _framePulse.StartActionAsync(new SequenceInterval
			(
				new ParallelInterval
				(
					new SequenceInterval
					(
						new EmptyIntervalAction(_jackpotProgressionConfig.JackpotSetJackpotDelay),
						new FuncIntervalAction(() => stickyIcon.SetJackpotId(jp.Key))
					),
					new ParallelInterval
					(
						new EmptyIntervalAction(_jackpotProgressionConfig.JackpotTransformationDelay),
						new FuncIntervalAction(() => holder.AnimAsync(token))
					)
				),
				new ParallelInterval
				(
					new FuncIntervalAction(() =>
					{
						holder.HideAsync(token);
						// The reel entity gets its own icon back at the moment the copy starts to
						// fly away.
						entity?.Set(_drawableIndex.Value, icon.DrawableIndex);
					}),
					GetScaleAction(stickyIcon),
					GetMoveAction(stickyIcon, _jackpotHoldersProvider.GetDestinationHolder(icon.DrawableIndex))
				),
				new FuncIntervalAction(() =>
				{
					// The icon is detached from the holder first, then the holder is removed
					// recursively from the base container.
					holder.Remove(stickyIcon.Node);
					container.RemoveChild(holder.Node, ComponentRemoveMode.Recursive);
				})
			), token).WithCancellation(token);
			// This call also adds the icon to the controller's win list, which IsJackpotWin checks
			// on the next line.
			await _jackpotProgressionController.AnimAsync(icon.DrawableIndex, token).WithCancellation(token);
			// The method returns here unless every icon id listed for this jackpot has been
			// recorded as won.
			if (!_jackpotProgressionController.IsJackpotWin(jp.Key)) return;
			await _jackpotPopupManager.ShowPopupAsync(jp.Key, token).WithCancellation(token);
			var jackpotId = _jackpotConfig.JackpotProgressiveIds[jp.Key];
			// The jackpot key maps to a progressive id, and the type is found by reverse lookup.
			// First throws if no type maps to that id.
			var jackpotType = _typeIdMappingConfig.TypeToIdMapping.First(p => p.Value == jackpotId).Key;
			var data = _panelDataProvider.GetDataForType(jackpotType);
			_footerTotalWinCalculator.UpdateTotalWin(data.Amount);
		}

		private AbstractIntervalAction GetScaleAction(AbstractNode icon)
		{
			// Shrinks the icon from scale 1 to JackpotProgressionScale (0.4 by default) over
			// JackpotProgressionFlyDelay.
			return new ScaleAction(icon, _jackpotProgressionConfig.JackpotProgressionFlyDelay,
				Vector2D.One, new Vector2D(_jackpotProgressionConfig.JackpotProgressionScale, _jackpotProgressionConfig.JackpotProgressionScale));
		}

		private AbstractIntervalAction GetMoveAction(AbstractNode source, AbstractNode dest)
		{
			// The move uses the same duration as the scale action, so the icon reaches the letter
			// at its final size.
			return new MoveToObject(source, dest)
					.WithInterpolateFunction(Vector2D.LinearInterpolationDelegate)
					.WithDuration(_jackpotProgressionConfig.JackpotProgressionFlyDelay);
		}
	}
}
