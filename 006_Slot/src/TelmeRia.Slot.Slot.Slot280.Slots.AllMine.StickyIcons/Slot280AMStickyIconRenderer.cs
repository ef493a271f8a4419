/*
 * Keeps configured sticky icons drawn in place on one reel engine, chosen by the DTO's engine
 * index. At construction it adds an extra icons node under that engine's reel holder container and
 * subscribes to the engine's reel-stop event. Icons become sticky in bulk through PreStickIcons
 * from a given view, or one reel at a time as each reel stops, using that reel's ids from the
 * multi-engine response holder. Each sticky icon is added as a drawable at its reel position once,
 * until UnStickIcons clears both the record and the drawables. Dispose removes the event
 * subscription.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot280.ReSpins.StickyIcons.Sticky;
using TelmeRia.Slot.Scene;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.ReelsSceneObjects;




namespace TelmeRia.Slot.Slot.Slot280.Slots.AllMine.StickyIcons
{
	class Slot280AMStickyIconRenderer : ISlot280StickyIconRenderer
	{
		private readonly IMultiEngineResponseHolder _responseHolder;
		private readonly Slot280AMStickyIconRendererDto _stickyDto;

		private readonly IIconModel _iconModel;
		private readonly IReelEngine _reelEngine;
		private readonly IReelsIconsObject _stickyIconNode;

		/// <summary>
		/// Fixed at 0 for every instance, whatever the engine index.
		/// </summary>
		public int Id => 0;

		public bool IsActive { get; set; }

		public bool HasStickedIcons => _stickedIcons.Count > 0;

		/// <summary>
		/// Cells already stuck; StickIcon checks this list with IconIndex equality before drawing.
		/// </summary>
		private readonly List<IconIndex> _stickedIcons = new List<IconIndex>();



		public Slot280AMStickyIconRenderer(IMultiReelEngine multiReelEngine, IMultiIconModel multiIconModel, ISlotSceneProvider sceneProvider, IMultiEngineSlotParams slotParams, IMultiEngineResponseHolder responseHolder, Slot280AMStickyIconRendererDto stickyDto)
		{
			_responseHolder = responseHolder;
			_stickyDto = stickyDto;
			_reelEngine = multiReelEngine.ReelEngines[_stickyDto.EngineIndex];
			_iconModel = multiIconModel.IconModels[_stickyDto.EngineIndex];

			var pattern = slotParams.Params[_stickyDto.EngineIndex].ResourceConvention.IconsHolderName;
			// The holder id is the engine's resource pattern formatted with the engine index; for
			// example, a pattern of "Reels{0}" with index 2 gives "Reels2".
			var reelsHolderNode = sceneProvider.SlotScene.FindById<ContainerNode>(string.Format(pattern, _stickyDto.EngineIndex));
			var node = new IconsNode(sceneProvider.SlotScene.Game);
			node.Initialize();
			reelsHolderNode.AddChild(node);
			_stickyIconNode = node;

			// The subscription lasts until Dispose, and until then the engine's event keeps a
			// reference to this renderer.
			_reelEngine.ReelStoped += OnReelStopped;
		}

		/// <summary>
		/// viewReels is indexed reel first and then line, the argument order StickIcon takes.
		/// </summary>
		public void PreStickIcons(List<List<int>> viewReels)
		{
			for (var reelIndex = 0; reelIndex < viewReels.Count; reelIndex++)
			{
				for (int lineIndex = 0; lineIndex < viewReels[reelIndex].Count; lineIndex++)
				{
					var iconId = viewReels[reelIndex][lineIndex];
					StickIcon(reelIndex, lineIndex, iconId);
				}
			}
		}

		private void OnReelStopped(int reelIndex)
		{
			// Ids come from the response holder's sub-view for this engine, indexed by the reel
			// that just stopped.
			var reelIconsIds = _responseHolder.SubViewReels[_stickyDto.EngineIndex][reelIndex];
			for (var lineIndex = 0; lineIndex < reelIconsIds.Count; lineIndex++)
			{
				var iconId = reelIconsIds[lineIndex];
				StickIcon(reelIndex, lineIndex, iconId);
			}
		}

		private void StickIcon(int reelIndex, int lineIndex, int iconId)
		{
			// Ids outside the sticky list are ignored, so callers can pass whole reels.
			if (!_stickyDto.StickyIconsIds.Contains(iconId))
				return;

			var iconIndex = new IconIndex(reelIndex, lineIndex, iconId, true);

			if (_stickedIcons.Contains(iconIndex))
				return;

			var iconNode = _iconModel.Icon(iconId);
			// The draw position comes from the reel engine when the icon is stuck and is not
			// updated afterward.
			var position = _reelEngine.GetIconPositionOnReels(reelIndex, lineIndex);
			_stickyIconNode.DrawableIcons.Add(new IconsInfo
			{
				Icon = iconNode,
				Id = iconId,
				Position = position,
			});
			_stickedIcons.Add(iconIndex);
		}

		public void UnStickIcons()
		{
			_stickedIcons.Clear();
			_stickyIconNode.DrawableIcons.Clear();
		}

		/// <summary>
		/// No win animation; the task completes at once.
		/// </summary>
		public Task PlayWinAnimationAsync(CancellationToken token)
		{
			return Task.CompletedTask;
		}

		public void Dispose()
		{
			_reelEngine.ReelStoped -= OnReelStopped;
		}
	}
}
