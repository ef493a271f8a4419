/*
 * Animates kite icons on the visible reels and then removes the animations. ShowBlinkKitesAsync
 * reads each kite id from the config and scans the current spin response's view reels for cells
 * that hold that id. It creates a temporary IconsNode overlay for every match, places the overlay
 * under the scene's icon holder and collects one animation-plus-sound action per overlay. All
 * these actions run in parallel, then a fixed wait runs, then UnStickIcons hides, detaches and
 * disposes the overlays. The overlay list and the cached holder are shared between the building
 * step and the cleanup step.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot322.Config;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine.ReelsSceneObjects;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot322.Controllers
{
	public class Slot322KitesController
	{
		private const string HolderCst = "anim_icons_holder";
		private const int WaitDurationAfterAnimation = 1200;

		private readonly IFramePulse _framePulse;
		private readonly IResponseProvider<SpinResponse> _response;
		private readonly ISlotSceneProvider _slotSceneProvider;
		private readonly IReelEngine _reelEngine;
		private readonly Slot322Config _config;
		/// <summary>
		/// Looked up by id on the first overlay built, then reused for later overlays and for
		/// removal in UnStickIcons.
		/// </summary>
		private ContainerNode _iconHolders;

		/// <summary>
		/// Every overlay created by GetIconAnimation, kept so that UnStickIcons can dispose them
		/// all later.
		/// </summary>
		private List<Core.ReelsSceneObjects.IconsNode> _stickyIconsScenes = new List<Core.ReelsSceneObjects.IconsNode>();

		public Slot322KitesController(IFramePulse framePulse, Slot322Config config, IResponseProvider<SpinResponse> response, ISlotSceneProvider slotSceneProvider, IReelEngine reelEngine)
		{
			_framePulse = framePulse;
			_config = config;
			_response = response;
			_slotSceneProvider = slotSceneProvider;
			_reelEngine = reelEngine;
		}

		/// <summary>
		/// Runs the parallel kite animations, then the WaitDurationAfterAnimation pause, then
		/// UnStickIcons as the last step, so the overlays stay on screen only until the series
		/// ends.
		/// </summary>
		public Task ShowBlinkKitesAsync(CancellationToken cancellationToken)
		{
			var animations = new List<AbstractIntervalAction>();
			foreach (var kiteId in _config.KiteIds)
			{
				animations.AddRange(GetIconAnimation(kiteId));
			}

			var action = new SeriesAction(
				new ParallelInterval(animations), 
				new EmptyIntervalAction(WaitDurationAfterAnimation),
				new FuncIntervalAction(UnStickIcons, true));

			return _framePulse.StartActionAsync(action, cancellationToken);
		}

		/// <summary>
		/// Walks the list from the end because each node is removed while the loop runs, so the
		/// lower indices are not shifted. Each node is hidden, deactivated, emptied, detached and
		/// disposed before it leaves the list.
		/// </summary>
		public void UnStickIcons()
		{
			if (_stickyIconsScenes == null)
			{
				return;
			}
			
			for (int i = _stickyIconsScenes.Count - 1; i >= 0; i--)
			{
				var iconsNode = _stickyIconsScenes[i];
				iconsNode.Visible = false;
				iconsNode.Active = false;
				iconsNode.DrawableIcons.Clear();
				_iconHolders?.RemoveChild(iconsNode);
				_stickyIconsScenes.Remove(iconsNode);
				iconsNode.Dispose();
			}
			
			_stickyIconsScenes.Clear();
		}
		
		/// <summary>
		/// Builds one overlay per matching cell for the given kite id. Each overlay shows the
		/// engine's icon model for that id at its reel position, and each overlay's action plays
		/// the first child's "anim" animation together with the sound node "icon_{kiteId}_sound".
		/// Calling this method adds the overlays to the scene right away, before any animation
		/// runs.
		/// </summary>
		private List<AbstractIntervalAction> GetIconAnimation(int kiteId)
		{
			var reelsIconToAnnimationPositions = GetIconIndexForActualKite(kiteId);
			var animations = new List<AbstractIntervalAction>();
		
			foreach (var linePosition in reelsIconToAnnimationPositions)
			{
				if (linePosition == null)
				{
					animations.Add(new EmptyIntervalAction(0f));
				}

				var node = new Core.ReelsSceneObjects.IconsNode(_slotSceneProvider.SlotScene.Game);
				_stickyIconsScenes.Add(node);
						
				if (_iconHolders == null)
				{
					_iconHolders = _slotSceneProvider.SlotScene.FindById<ContainerNode>(HolderCst);
				}
						
				_iconHolders.AddChild(node);
				node.Active = true;
				node.Visible = true;
				var icon = _reelEngine.IconModel.Icon(kiteId, true, 0);
				var sound = _slotSceneProvider.SoundScene.FindById<ControlNode>($"icon_{kiteId}_sound").ExtractSound();
				
				node.DrawableIcons.Add(new IconsInfo
				{
					Icon = icon,
					Id = kiteId,
					Position = PositionInReels(linePosition.Reel, linePosition.Line, _reelEngine),
				});

				animations.Add(new ParallelInterval(icon.Children.First().GetAnimation("anim"), new PlaySoundAction(sound)));
			}

			return animations;
		}

		/// <summary>
		/// Scans the current response's view reels, outer index i and inner index j, and records an
		/// IconIndex for each cell equal to kiteId. The inner bound is the length of the first
		/// column.
		/// </summary>
		private List<IconIndex> GetIconIndexForActualKite(int kiteId)
		{
			var iconPositions = new List<IconIndex>();

			for (var i = 0; i < _response.Current.ViewReels.Count; i++)
			{
				for (var j = 0; j < _response.Current.ViewReels.First().Count; j++)
				{
					if (_response.Current.ViewReels[i][j] == kiteId)
					{
						iconPositions.Add(new IconIndex(i, j, kiteId, true));
					}
				}
			}

			return iconPositions;
		}

		private Vector2D PositionInReels(int reelIndex, int lineIndex, IReelEngine reelEngine) => new Vector2D(reelEngine.ReelConfig.SymbolSize.X * reelIndex, reelEngine.ReelConfig.SymbolSize.Y * lineIndex);
	}
}
