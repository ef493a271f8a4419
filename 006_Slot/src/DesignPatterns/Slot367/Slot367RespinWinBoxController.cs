/*
 * Tracks running left and right respin win totals and shows them as text in two win boxes.
 * ShowWinBoxAsync plays the intro on one or both boxes, depending on the respin mode.
 * AddAmountsAsync adds to the totals, redraws both texts, plays a sound and then waits briefly.
 * GetTotalWin returns the sum of the two totals. Hide hides both boxes and resets the totals and
 * texts, so totals keep growing across calls until Hide is called.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared;
using TelmeRia.Shared.UI;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot367.Features.Enums;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot367.Features.Respins.Winbox
{
    public class Slot367RespinWinBoxController
    {
    	private const string LeftWinBoxId = @"winbox_left";
        private const string TxtLeftId = @"txt_winbox_left";
        private const string TxtRightId = @"txt_winbox_right";
        private const string RightWinBoxId = @"winbox_right";
        private const string ShowId = @"intro";
        private const string AddAmountSoundId = @"winbox";
        
        /// <summary>
        /// Scene nodes are looked up on first use, the sound from the sound scene and the rest from
        /// the slot scene. The mode table is built here, before any call to ShowWinBoxAsync.
        /// </summary>
        public Slot367RespinWinBoxController(ISlotSceneProvider slotScene, IFramePulse framePulse)
        {
            _slotScene = slotScene;
            _framePulse = framePulse;
            _leftWinBox = new Lazy<ControlNode>(() => slotScene.SlotScene.FindById<ControlNode>(LeftWinBoxId));
            _txtWinboxLeft = new Lazy<TextRendererNode>(() => slotScene.SlotScene.FindById<TextRendererNode>(TxtLeftId));
            _rightWinBox = new  Lazy<ControlNode>(() => slotScene.SlotScene.FindById<ControlNode>(RightWinBoxId));
            _txtWinboxRight = new  Lazy<TextRendererNode>(() => slotScene.SlotScene.FindById<TextRendererNode>(TxtRightId));
            _addAmountSound = new Lazy<SoundPlayerNode>(() => ((ControlNode)slotScene.SoundScene.FindById<ControlNode>(AddAmountSoundId)).ExtractSound());
            InitializeTasks();
        }

        private long _totalLeftValue = 0;
        private long _totalRightValue = 0;
		/// <summary>
		/// Set by InitializeTasks in the constructor, which is why ShowWinBoxAsync can dereference
		/// it with the ! operator.
		/// </summary>
		private Dictionary<Slot367RespinMode, Func<CancellationToken, Task>>? _tasksByRespinMode;
		private readonly Lazy<SoundPlayerNode> _addAmountSound;

		/// <summary>
		/// Modes with no entry in the table return an already completed task and show nothing.
		/// </summary>
		public Task ShowWinBoxAsync(Slot367RespinMode respinMode, CancellationToken token)
        {
	        if (_tasksByRespinMode!.ContainsKey(respinMode))
	        {
		        return _tasksByRespinMode[respinMode](token);
	        }

	        return Task.CompletedTask;
        }

        public void Hide()
        {
            _leftWinBox.Value.PostStateMachineEvent("hide");
            _rightWinBox.Value.PostStateMachineEvent("hide");
            _totalLeftValue = 0;
            _totalRightValue = 0;
            _txtWinboxLeft.Value.TextRenderer.Text = string.Empty;
            _txtWinboxRight.Value.TextRenderer.Text = string.Empty;
        }

        public long GetTotalWin()
        {
            return _totalLeftValue + _totalRightValue;
        }

        /// <summary>
        /// Both amounts default to zero, and both texts are redrawn on every call. For example, a
        /// left total of 1000 followed by leftAmount 500 shows the shortened form of 1500 on the
        /// left. The sound plays even when both amounts are zero.
        /// </summary>
        public Task AddAmountsAsync(CancellationToken token, long leftAmount = 0, long rightAmount = 0)
        {
            AddLeftAmount(leftAmount);
            AddRightAmount(rightAmount);
            _addAmountSound.Value.PlaySound();
            return GameTimer.Wait(100, _framePulse, token);
        }

        private void InitializeTasks()
        {
            _tasksByRespinMode = new Dictionary<Slot367RespinMode, Func<CancellationToken, Task>>
            {
                {Slot367RespinMode.BothLions, ShowBoth},
                {Slot367RespinMode.RightLion, ShowRightAsync},
                {Slot367RespinMode.LeftLion, ShowLeftAsync},
            };
        }
        
        
        private readonly Lazy<ControlNode> _leftWinBox;
        private readonly Lazy<TextRendererNode> _txtWinboxLeft;
        private readonly Lazy<TextRendererNode> _txtWinboxRight;
        private readonly Lazy<ControlNode> _rightWinBox;
        private readonly ISlotSceneProvider _slotScene;
        private readonly IFramePulse _framePulse;
        
        private void AddLeftAmount(long value)
        {
	        _totalLeftValue += value;
	        _txtWinboxLeft.Value.TextRenderer.Text = FormatPrize(_totalLeftValue);
        }

        private void AddRightAmount(long value)
        {
	        _totalRightValue += value;
	        _txtWinboxRight.Value.TextRenderer.Text = FormatPrize(_totalRightValue);
        }

        /// <summary>
        /// Shortens the number and rounds it down, so the text never shows more than the actual
        /// total.
        /// </summary>
        private string FormatPrize(long value)
        {
            return value.ToShortenedString(roundingMode: TypeExtensions.RoundingMode.Down);
        }

        /// <summary>
        /// Plays both intros at the same time and completes when the slower of the two finishes.
        /// </summary>
        private Task ShowBoth(CancellationToken token)
        {
	        return Task.WhenAll(ShowRightAsync(token), ShowLeftAsync(token));
        }
        
        private Task ShowRightAsync(CancellationToken token)
        {            
	        return _rightWinBox.Value.PostStateMachineEventAsync(ShowId, token).WithCancellation(token);
        }
        
        private Task ShowLeftAsync(CancellationToken token)
        {
	        return _leftWinBox.Value.PostStateMachineEventAsync(ShowId, token).WithCancellation(token);	                        
        }
    }
}
