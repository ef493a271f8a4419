/*
 * Draws and tracks sticky icons for the respin feature. During regular spins, each stop of a
 * regular reel overlays a frame on every trigger icon in that column. During respins, positions
 * from the response's sticky indexes are drawn on a per-engine `IconsNode` layer and registered as
 * sticky entities on the matching engine. `_stickedIcons` records positions already handled, so
 * the state machine events and reel stops that all call `StickIcons` only add new ones. Other
 * state machine events clear frames, or clear every sticky icon and frame, when respins begin, end
 * or run out.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot137.Respins;
using ReelsEngine.ReelsSceneObjects;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Utils;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Slot.Slot137
{
	internal class Slot137StickyIconComponent : MultiEngineStickyIconComponent
	{
		private readonly IReadOnlyList<int> _triggerIconIds;
		private readonly int _regularEngineIndex;
		private readonly int _stickyFrameIconId;
		private readonly int _stickyIconId;
		/// <summary>
		/// One layer per non-static engine, in engine order. `StickIcons` indexes this list by the
		/// sticky icon's line, matching the `RotationReelEngines` index.
		/// </summary>
		private readonly List<IconsNode> _stickyIconsScenes = new List<IconsNode>();
		private readonly List<ContainerNode> _iconHolders = new List<ContainerNode>();
		/// <summary>
		/// Positions stuck during the current respin round; cleared only by `UnStickIcons`.
		/// </summary>
		private readonly List<IconIndex> _stickedIcons = new List<IconIndex>();
		
		private ReelEngine _regularReelEngine;
		private ReelEngine _respinReelEngine;
		private SoundPlayerNode _moonLandingSound;
		/// <summary>
		/// By default the frame layer draws one step below the regular engine's icon holder.
		/// </summary>
		protected virtual int StickyIconFrameDrawOrderOffset => -1;
		private IconsNode _regularStickyIconsScenes;
		private IRespinsStateMachine<SpinResponse> _stateMachine;

		public Slot137StickyIconComponent(IEnumerable<int> triggerIconIds, int stickyFrameIconId, int stickyIconId, int regularEngineIndex, params int[] staticEngineIndexes) 
			: base(staticEngineIndexes)
		{
			_triggerIconIds = new List<int>(triggerIconIds);
			_regularEngineIndex = regularEngineIndex;
			_stickyFrameIconId = stickyFrameIconId;
			_stickyIconId = stickyIconId;
		}
		
		protected override IGameStateMachine<SpinResponse> GetStateMachineInternal()
		{
			// Assigning the field here gives `Subscribe` and `Unsubscribe` access to the
			// respin-specific states.
			return _stateMachine = MachineEnvironment.GetGameStateMachine<IRespinsStateMachine<SpinResponse>>();
		}

		public override void Initialize()
		{
			base.Initialize();
			ContainerNode containerNode = MachineEnvironment.SlotScene;
			IReadOnlyList<ReelEngine> reelEngines = MultiEnviroment.MultiReelEngines.ReelEngines;
			for (int i = 0; i < reelEngines.Count; i++)
			{
				if (!_staticEngineIndexes.Contains(i))
				{
					// The first non-static engine becomes `_respinReelEngine`, and only its reel
					// stops trigger per-reel sticking. For example, with static engines 0 and 4,
					// engines 1 to 3 get layers and engine 1 drives the reel-stop callback.
					if (!(_respinReelEngine is object))
						_respinReelEngine = reelEngines[i];
					string iconHolderName = MultiEnviroment.MultiSlotParams.Params[i].ResourceConvention.IconsHolderName;
					_stickyIconsScenes.Add(new IconsNode(containerNode.Game));
					// `IconsHolderName` is a format string that is filled with the engine index to
					// find that engine's holder node.
					_iconHolders.Add(containerNode.BfSearch<ContainerNode>(string.Format(iconHolderName, i)));
					_iconHolders.Last().AddChild(_stickyIconsScenes.Last());
				}
			}

			_regularReelEngine = reelEngines[_regularEngineIndex];
			_regularReelEngine.ReelStoped += OnRegularReelStopped;
			_respinReelEngine.ReelStoped += OnRespinReelStopped;

			// The frame layer is added as a sibling of the regular engine's icon holder. It takes
			// the holder's position and a draw order offset from it.
			string iconHolderName1 = MultiEnviroment.MultiSlotParams.Params[_regularEngineIndex].ResourceConvention.IconsHolderName;
			AbstractNode stickyFolder = containerNode.BfSearch<AbstractNode>(string.Format(iconHolderName1, _regularEngineIndex));
			_regularStickyIconsScenes = new IconsNode(containerNode.Game);
			((ContainerNode)stickyFolder.Parent).AddChild(_regularStickyIconsScenes);
			_regularStickyIconsScenes.DrawOrder = stickyFolder.DrawOrder + StickyIconFrameDrawOrderOffset;
			_regularStickyIconsScenes.TransformModel.Position = stickyFolder.TransformModel.Position;


			_moonLandingSound = UtilsV3.GetSound(MachineEnvironment.SoundsScene.FindById<AbstractNode>("icon_special_moon"));
		}

		public override void Subscribe()
		{
			base.Subscribe();
			_stateMachine.InitGame.Exited += InitGameOnExited;
			_stateMachine.MakeRequest.Entering += OnMakeRequest;
			_stateMachine.MakeRequestToStopRespins.Finished += OnMakeRequestToStopRespinsFinished;
			_stateMachine.StopToEndRespins.Finished += OnStopToEndRespinsFinished;
			_stateMachine.ImmediatelyStopToStop.Triggered += OnImmediatelyStopToStopTriggered;
			_stateMachine.MakeRequestToStopBeginRespins.Finished += OnMakeRequestToStopBeginRespinsFinished;
		}

		public override void Unsubscribe()
		{
			// These null checks let `Unsubscribe` run even if `Subscribe` or `Initialize` never
			// completed.
			if (_stateMachine is object)
			{
				_stateMachine.InitGame.Exited -= InitGameOnExited;
				_stateMachine.MakeRequest.Entering -= OnMakeRequest;
				_stateMachine.MakeRequestToStopRespins.Finished -= OnMakeRequestToStopRespinsFinished;
				_stateMachine.StopToEndRespins.Finished -= OnStopToEndRespinsFinished;
				_stateMachine.ImmediatelyStopToStop.Triggered -= OnImmediatelyStopToStopTriggered;
				_stateMachine.MakeRequestToStopBeginRespins.Finished -= OnMakeRequestToStopBeginRespinsFinished;
			}

			if (_regularReelEngine is object)
				_regularReelEngine.ReelStoped -= OnRegularReelStopped;
			if (_respinReelEngine is object)
				_respinReelEngine.ReelStoped -= OnRespinReelStopped;
			base.Unsubscribe();
		}

		private void OnRegularReelStopped(int reelIndex)
		{
			bool needPlaySound = false;
			// The reel index selects a column of the current Stop response's view reels, and `i`
			// walks its rows.
			List<int> reelLines = GameStateMachine.Stop.CurrentResponse.ViewReels[reelIndex];
			for (int i = 0; i < reelLines.Count; i++)
			{
				int iconIndex = reelLines[i];
				if (_triggerIconIds.Contains(iconIndex))
				{
					// The same frame node is added once per trigger cell, each at that cell's
					// position.
					var stickyFrame = _regularReelEngine.IconModel.Icon(_stickyFrameIconId);
					_regularStickyIconsScenes.DrawableIcons.Add(new IconsInfo 
					{ 
						Icon = stickyFrame, 
						Id = _stickyFrameIconId, 
						Position = PositionInReels(reelIndex, i) 
					});
					
	                // The frame's first child must be a `ControlNode`. The explicit cast throws
	                // otherwise, and the null check covers only a null child.
	                ControlNode animator = (ControlNode)stickyFrame.Children[0];
					animator?.PostStateMachineEvent(@"anim");
					needPlaySound = true;
				}
			}

			// The landing sound plays at most once per stopped reel, however many triggers it
			// holds.
			if (needPlaySound) 
				PlayMoonLandingSound();
		}

		private void PlayMoonLandingSound()
		{
			Utils.PlaySound(_moonLandingSound);
		}

		private void OnRespinReelStopped(int reelIndex)
		{
			StickIcons(reelIndex);
		}

		private void OnMakeRequest()
		{
			// A new request with no respins left clears only the frames; stuck icons stay until
			// respins end.
			if (CurrentResponse.ReSpinCount == 0) 
				UnStickIconsFrames();
		}

		private void OnStopToEndRespinsFinished()
		{
			UnStickIcons();
		}

		private void OnMakeRequestToStopBeginRespinsFinished()
		{
			// When respins begin, the current sticky positions are drawn and the regular-spin
			// frames are removed.
			StickIcons();
			UnStickIconsFrames();
		}

		private void OnMakeRequestToStopRespinsFinished()
		{
			StickIcons();
		}

		private void OnImmediatelyStopToStopTriggered(Event obj)
		{
			// An immediate stop during respins still sticks the icons from the current response.
			if (CurrentResponse.ReSpinCount > 0) 
				StickIcons();
		}

		private void InitGameOnExited()
		{
			// Restores sticky icons after initialization only when the game resumes with respins
			// left.
			if (_stateMachine.InitGame.CurrentResponse.ReSpinCount == 0)
				return;
			StickIcons();
		}

		public void StickIcons(int reel = -1)
		{
			// Nothing is drawn once the multi-engine cancellation has been requested.
			if (MultiEnviroment.CancellationTokenSource.IsCancellationRequested) 
				return;

			// A null or empty sticky list leaves the current state untouched.
			var addingIcons = CurrentResponse.FromStickyIndexes();
			if (addingIcons == null || !addingIcons.Any())
				return;
			
			// Drops positions already stuck and, when a reel is given, those on other reels. For
			// example, with reel 2, sticky positions (1,0), (2,0) and (2,1), and (2,0) already
			// stuck, only (2,1) remains.
			var unstickedIcons = addingIcons.Except(_stickedIcons)
				.Where(x => reel < 0 || x.Reel == reel)
				.ToArray();
	        
			if (!unstickedIcons.Any())
				return;

			// Each line maps to its own respin engine and layer, so icons are processed one line
			// at a time.
			var stickyIconsGroupedByLine = unstickedIcons.GroupBy(x => x.Line);
			foreach (var iconGroup in stickyIconsGroupedByLine)
			{
				var rotationWildEngine = RotationReelEngines.ElementAt(iconGroup.Key);
				
				_stickyIconsScenes[iconGroup.Key].Active = true;
				_stickyIconsScenes[iconGroup.Key].Visible = true;

				var baseIcon = rotationWildEngine.IconModel.Icon(_stickyIconId);
				foreach (var iconIndex in iconGroup)
				{
					// Two sticky entities are created per cell, the sticky icon and the response's
					// drawable icon. Both go in row 0, because each respin engine has a single
					// row.
					rotationWildEngine.CreateStickyWildIconEntity(iconIndex.Reel, 0, _stickyIconId);
					rotationWildEngine.CreateStickyWildIconEntity(iconIndex.Reel, 0, iconIndex.DrawableIndex);

					AbstractNode targetIcon = rotationWildEngine.IconModel.Icon(iconIndex.DrawableIndex, true);
					// The drawable icon is raised above the sticky base icon so that it shows on
					// top.
					targetIcon.DrawOrder = baseIcon.DrawOrder + 1;
					
					_stickyIconsScenes[iconGroup.Key].DrawableIcons.Add(new IconsInfo { Icon = baseIcon, Id = _stickyIconId, Position = PositionInReels(iconIndex.Reel, 0) });
					_stickyIconsScenes[iconGroup.Key].DrawableIcons.Add(new IconsInfo { Icon = targetIcon, Id = iconIndex.DrawableIndex, Position = PositionInReels(iconIndex.Reel, 0) });
				}

				// The base icon's animation restarts once per line group, reset to "default" and
				// then set to "anim".
				ControlNode animator = (ControlNode)baseIcon.Children[0];
				animator?.PostStateMachineEvent("default");
				animator?.PostStateMachineEvent("anim");
			}
			
			// The sound plays once per call that sticks anything.
			PlayMoonLandingSound();
			
			// Positions are recorded only after drawing, so an early return leaves them eligible
			// for a later call.
			_stickedIcons.AddRange(unstickedIcons);
		}
		
		protected Monosyne.Vector2D PositionInReels(int reelIndex, int lineIndex)
		{
			return new Monosyne.Vector2D(MachineEnvironment.ReelConfig.SymbolSize.X * reelIndex,
				MachineEnvironment.ReelConfig.SymbolSize.Y * lineIndex);
		}
		
		public void UnStickIcons()
		{
			//we can stop all animations and clear sticky entities only if we stick it, else we can interrupt any animation at any moment
			if (!_stickedIcons.Any())
				return;
			
			// Assumes the layer count equals the number of `RotationReelEngines`, since both are
			// indexed by `i`.
			for (int i = 0; i < RotationReelEngines.Count; i++)
			{
				RotationReelEngines[i].StopAllAnimations();
				RotationReelEngines[i].EntitiesEngine.RemoveAllStickyIconEntities();
				_stickyIconsScenes[i].DrawableIcons.Clear();
				_stickyIconsScenes[i].Visible = false;
				_stickyIconsScenes[i].Active = false;
			}

			_stickedIcons.Clear();
            // Unsticking icons also clears any remaining frames.
            UnStickIconsFrames();
		}

		public void UnStickIconsFrames() => _regularStickyIconsScenes.DrawableIcons.Clear();

		public override void Unload(LoadContext context)
		{
			// Sticky entities and layers are cleared before the base component unloads.
			UnStickIcons();
			base.Unload(context);
		}
	}
}
