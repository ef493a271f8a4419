/*
 * Animates six copies of icon 2 that fly from the short reels to new landing cells during a
 * shuffle feature. A SelectedFlyingWilds message switches shuffling on and places the copies at
 * rows 0–2 of reels 1 and 3 in an overlay IconsNode, recording where each one sits. While
 * shuffling, each entry into the paramed state collects landing cells from the response's
 * IconsToWild ids and pairs each icon with a free target. It then runs parallel interpolation
 * actions that rewrite the overlay positions. Run sets the drawable index to 2 on the matching
 * force-stopped entities, and an End message clears the overlay and posts "default" to icon 2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot210.Events;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.ECS.Components;
using Monosyne.Entities;
using Index = Monosyne.Entities.Index;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.Components;
using ReelsEngine.ReelsSceneObjects;
using Slots.Common;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot210
{
	internal class Slot210FlyingIconsComponent : ListenerSlotComponent, IListener<Slot210Events.SelectedFlyingWilds>, IListener<End>, IRunnerComponent
	{
		public Slot210FlyingIconsComponent(ISlot210Helper helper, string iconsHolderName)
		{
			_helper = helper;
			_iconsHolderName = iconsHolderName;
		}

		/// <summary>
		/// Must run before either Handle overload, because it creates the overlay they fill. The
		/// overlay goes into the container named in the constructor, with draw order 2.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			_iconsScene = new IconsNode(MachineEnvironment.Game);
			_iconsScene.DrawOrder = 2;
			MachineEnvironment.SlotScene.FindById<ContainerNode>(_iconsHolderName).AddChild(_iconsScene);
			GameStateMachine.MakeRequest.ParamedEntered += OnParamedEntered;
			_actionLauncher = new ActionLauncher(MachineEnvironment.SlotScene.Game.FramePulse);
			_drawableIndex = MachineEnvironment.ReelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
		}

		public void Handle(Slot210Events.SelectedFlyingWilds message)
		{
			// This flag gates both Run and OnParamedEntered. It stays set until an End message
			// arrives.
			_shouldShuffle = (true);
			_iconsScene.DrawableIcons.Clear();
			_iconsScene.DrawableIcons.Add(_helper.GetIconInfo(1, 0, 2));
			_iconsScene.DrawableIcons.Add(_helper.GetIconInfo(1, 1, 2));
			_iconsScene.DrawableIcons.Add(_helper.GetIconInfo(1, 2, 2));
			_iconsScene.DrawableIcons.Add(_helper.GetIconInfo(3, 0, 2));
			_iconsScene.DrawableIcons.Add(_helper.GetIconInfo(3, 1, 2));
			_iconsScene.DrawableIcons.Add(_helper.GetIconInfo(3, 2, 2));
			// Copies the positions in the order the icons were added, so _iconsPositions[i] always
			// describes DrawableIcons[i]. The six icons added above match ShuffleIconsCount.
			for (int i = 0; i < ShuffleIconsCount; i++)
			{
				_iconsPositions[i] = _iconsScene.DrawableIcons[i].Position;
			}
		}

		public void Handle(End message)
		{
			_shouldShuffle = (false);
			_iconsScene.DrawableIcons.Clear();
			_helper.PostIconEvent(2, "default");
		}

		public void Run(Awaiter<bool> awaiter)
		{
			if (_shouldShuffle)
			{
				for (int i = 0; i < CurrentResponse.ViewReels.Count; i++)
				{
					for (int j = 0; j < CurrentResponse.ViewReels[i].Count; j++)
					{
						// Every cell of the response is checked. The null-conditional call skips
						// cells with no force-stopped entity.
						if (Slot210Constants.IconsToWild.Contains(CurrentResponse.ViewReels[i][j]))
						{
							MachineEnvironment.ReelEngine.GetForceStopedEntity(i, j)
								?.Set(_drawableIndex, 2);
						}
					}
				}
			}
		}

		/// <summary>
		/// Walks reels left to right and rows top to bottom, filling the array in that order. Each
		/// row is shifted by _reelIndexOffset, so a match at reel 1, row 2 lands at
		/// PositionOnReel(1, 1).
		/// </summary>
		private Vector2D[] GetNewLandingPositions(SpinResponse current)
		{
			int landingPositionIndex = 0;
			Vector2D[] nextPositions = new Vector2D[ShuffleIconsCount];
			for (int reelIndex = 0; reelIndex < current.ViewReels.Count; reelIndex++)
			{
				for (int lineIndex = 0; lineIndex < current.ViewReels[reelIndex].Count; lineIndex++)
				{
					if (Slot210Constants.IconsToWild.Contains(current.ViewReels[reelIndex][lineIndex]))
					{
						nextPositions[landingPositionIndex] = _helper.PositionOnReel(reelIndex, lineIndex + _reelIndexOffset[reelIndex]);
						landingPositionIndex++;
					}
				}
			}

			return nextPositions;
		}

		/// <summary>
		/// Over ShuffleDuration the start point is interpolated linearly toward the end point. Each
		/// step rebuilds the whole overlay entry, keeping its icon and id and replacing only the
		/// position.
		/// </summary>
		private InterpolateIntervalAction<Vector2D> GetFlyAction(Vector2D start, Vector2D end, int iconIndex)
		{
			return new InterpolateIntervalAction<Vector2D>()
				.WithParameters(ShuffleDuration, start, end, Vector2D.LinearInterpolation, pos =>
				{
					IconsInfo icon = _iconsScene.DrawableIcons[iconIndex];
					_iconsScene.DrawableIcons[iconIndex] = new IconsInfo
					{
						Icon = icon.Icon,
						Id = icon.Id,
						Position = pos
					};
				});
		}

		private void OnParamedEntered(SpinResponse current, SpinResponse previous)
		{
			// Does nothing outside a shuffle, after cancellation, or when there is no response.
			if (!_shouldShuffle || MachineEnvironment.CancellationTokenSource.IsCancellationRequested || current == null)
			{
				return;
			}

			_helper.PlaySound(WildShuffleSound);
			Vector2D[] nextPositions = GetNewLandingPositions(current);
			Vector2D[] shuffledPositions = new Vector2D[ShuffleIconsCount];
			List<AbstractIntervalAction> iconMoves = new List<AbstractIntervalAction>();
			// Assigns targets greedily, one icon at a time in index order. Because each chosen
			// target is pushed to infinity, later icons see it as farthest, and two icons normally
			// cannot pick the same cell.
			for (int i = 0; i < ShuffleIconsCount; i++)
			{
				int positionIndex = GetTargetPositionIndex(_iconsPositions[i], nextPositions);
				shuffledPositions[i] = nextPositions[positionIndex];
				iconMoves.Add(GetFlyAction(_iconsPositions[i], shuffledPositions[i], i));
				// сдвигаем в бесконечность, чтобы позиция не была найдена еще раз
				nextPositions[positionIndex] = Vector2D.Infinity;
			}

			// The landing spots become the starting points for the next shuffle.
			_iconsPositions = shuffledPositions;
			// The moves start without being awaited, and the shuffle animation on icon 2 is posted
			// alongside them.
			_actionLauncher.StartActionAsync(new ParallelInterval(iconMoves));
			_helper.PostIconEvent(2, ShuffleAnimName);
		}

		/// <summary>
		/// Sorts target distances in ascending order, so distances[0] holds the smallest one
		/// despite its variable name. A nearest target above zero is taken. If the nearest is 0,
		/// the icon is already on a target, so it takes the second-nearest target if that one is
		/// finite, and otherwise stays. For example, distances 0, 50 and infinity pick the 50 one,
		/// while 0 followed only by infinities keeps the 0 one. At least two positions are needed.
		/// </summary>
		private int GetTargetPositionIndex(Vector2D currentPosition, Vector2D[] positions)
		{
			List<(int index, float distance)> distances = positions
				.Select((p, i) => (index: i, distance: Vector2D.Distance(currentPosition, p)))
				.OrderBy(x => x.distance)
				.ToList();

			var maxDistance = distances[0];
			var secondDistance = distances[1];
			// Выбираем ближайшее, оно равно 0 если мы не двигались
			if (maxDistance.distance > 0)
			{
				return maxDistance.index;
			}

			if (secondDistance.distance > 0 && secondDistance.distance < Single.PositiveInfinity)
			{
				return secondDistance.index;
			}

			return maxDistance.index;
		}

		public override void Dispose()
		{
			base.Dispose();
			_actionLauncher?.Dispose();
		}

		private readonly ISlot210Helper _helper;
		private readonly string _iconsHolderName;
		/// <summary>
		/// Row shift for each reel, added to the row index before PositionOnReel. Reels 1 and 3
		/// move up one row.
		/// </summary>
		private readonly int[] _reelIndexOffset = { 0, -1, 0, -1, 0 };

		private bool _shouldShuffle;
		private IconsNode _iconsScene;
		private Index _drawableIndex;
		private ActionLauncher _actionLauncher;
		private Vector2D[] _iconsPositions = new Vector2D[ShuffleIconsCount];

		private const int ShuffleIconsCount = 6;
		/// <summary>
		/// Length of each fly interpolation, passed to InterpolateIntervalAction.WithParameters.
		/// </summary>
		private const int ShuffleDuration = 745;
		private const string ShuffleAnimName = "shuffle";
		private const string WildShuffleSound = "wild_shuffle_sound";
	}
}
