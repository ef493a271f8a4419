/*
 * Plays the ray trail from a respin cell toward one or both win boxes. The constructor creates one
 * entry per cell and side for every respin reel cell in the config, each holding a node that is
 * looked up in the scene on first use. PlayTrailAsync picks the left ray, the right ray or both
 * from the respin mode. For each ray it posts "play" and then waits Delay through GameTimer.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot367.Configs;
using TelmeRia.Slot.Slot.Slot367.Features.Enums;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using System.Threading;

namespace TelmeRia.Slot.Slot.Slot367.Features.Respins.Winbox
{
    public class Slot367TrailsWinBoxController
    {
    	/// <summary>
    	/// The placeholders are filled with the reel number and then the row.
    	/// </summary>
    	private const string RightRay = @"right_winbox_ray_{0}_{1}";
        private const string LeftRay = @"left_winbox_ray_{0}_{1}";
        private const int Delay = 450;
        
        public Slot367TrailsWinBoxController(ISlotSceneProvider slotScene, Slot367MainConfig mainConfig, IFramePulse framePulse)
        {
            _slotScene = slotScene;
            _mainConfig = mainConfig;
            _framePulse = framePulse;
            InitializeTrails();
            InitializeTasks();
        }
		
		private readonly ISlotSceneProvider _slotScene;
		private readonly Slot367MainConfig _mainConfig;
		private Dictionary<string, Lazy<ControlNode>> _trails = null!;
		private Dictionary<Slot367RespinMode, Func<CancellationToken, IconIndex, Task>> _tasksByRespinMode = null!;
		private readonly IFramePulse _framePulse;

		/// <summary>
		/// The lookup puts iconIndex.Reel into the id unchanged, while the stored ids use reelIndex
		/// + 1, so a match needs Reel to be 1-based. Modes with no entry in the table return a
		/// completed task.
		/// </summary>
		public Task PlayTrailAsync(IconIndex iconIndex,  Slot367RespinMode respinMode, CancellationToken token)
        {
	        if (_tasksByRespinMode.ContainsKey(respinMode))
	        {
		        return _tasksByRespinMode[respinMode](token, iconIndex);
	        }

	        return Task.CompletedTask;
        }

        private void InitializeTasks()
        {
	        _tasksByRespinMode = new Dictionary<Slot367RespinMode, Func<CancellationToken, IconIndex, Task>>
	        {
		        {Slot367RespinMode.BothLions, ShowBothAsync},
		        {Slot367RespinMode.RightLion, ShowRightAsync},
		        {Slot367RespinMode.LeftLion, ShowLeftAsync},
	        };
        }
        
        private Task ShowLeftAsync(CancellationToken token, IconIndex iconIndex)
        {
	        return GetTrailActionAsync(string.Format(LeftRay, iconIndex.Reel, iconIndex.Line), token);
        }

        private Task ShowRightAsync(CancellationToken token, IconIndex iconIndex)
        {
	        return GetTrailActionAsync(string.Format(RightRay, iconIndex.Reel, iconIndex.Line), token);
        }

        private Task ShowBothAsync(CancellationToken token, IconIndex iconIndex)
        {
	        return Task.WhenAll(ShowLeftAsync(token, iconIndex), ShowRightAsync(token, iconIndex));
        }

        /// <summary>
        /// An id that is not in the table, or a node the scene does not contain, completes at once
        /// without the wait.
        /// </summary>
        private Task GetTrailActionAsync(string id, CancellationToken token)
        {
	        if (_trails.TryGetValue(id, out var node) && node.Value != null)
	        {
		        node.Value.PostStateMachineEvent("play");
		        return GameTimer.Wait(Delay, _framePulse, token);
	        }
	        return Task.CompletedTask;
        }
        
        private void InitializeTrails()
        {
	        _trails = new Dictionary<string, Lazy<ControlNode>>();
	        // For example, RespinReelsHeight [3, 4] adds left and right ids from 1_0 to 1_2 and
	        // from 2_0 to 2_3, which is 14 entries in all.
	        for (int reelIndex = 0; reelIndex < _mainConfig.RespinReelsHeight.Count; reelIndex++)
	        {
		        for (int iconIndex = 0; iconIndex < _mainConfig.RespinReelsHeight[reelIndex]; iconIndex++)
		        {
			        var leftRayId = string.Format(LeftRay, reelIndex + 1, iconIndex);
					// The id is a local inside the loop, so each lambda captures its own value and
					// not the final one.
					_trails.Add(leftRayId, new Lazy<ControlNode>(() => _slotScene.SlotScene.FindById<ControlNode>(leftRayId)));
			        var rightRayId = string.Format(RightRay, reelIndex + 1 , iconIndex);
					_trails.Add(rightRayId, new Lazy<ControlNode>(() => _slotScene.SlotScene.FindById<ControlNode>(rightRayId)));
		        }
	        }
        }
    }

}
