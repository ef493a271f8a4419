/*
 * Adds a jackpot payout step to the base jackpot component. When the reels stop, Run reads the
 * jackpot checkpoint from the current response and turns it into a coin amount as total bet times
 * the checkpoint coefficient. A nonzero amount holds the awaiter and sends a Win event covering
 * the jackpot plus the spin's own win. It then plays a win animation on every visible icon with id
 * 13, 14 or 15, shows the jackpot popup, refreshes the jackpot displays and releases the awaiter.
 * Initialize must run before Run, because the reel engine, action launcher and popup controller
 * are only created there.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.Jackpot.Old;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.PopupsComponents;
using TelmeRia.Slot.SlotCommon.Slot125.Config;
using TelmeRia.Slot.Slot.Slot125.Jackpot;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext.Managers;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.ShiftedCounter;
using Slots.Common.Utils;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot147.Jackpot;

internal class Slot147JackpotComponent : Slot125JackpotComponent
{
    /// <summary>
    /// Scene loaded by ShowPopup for the jackpot win popup.
    /// </summary>
    private const string WinPopupPath = "slot/popups/doubloon_jackpot/scene.object";

    /// <summary>
    /// Only the first reel engine is used, and it is the source of both icon animation durations
    /// and stopped entities.
    /// </summary>
    private ReelEngine _reelEngine;
    /// <summary>
    /// Drives the jackpot icon animation from the game frame pulse; OnActiveChanged pauses it and
    /// Dispose releases it.
    /// </summary>
    private ActionLauncher _actionLauncher;

    private SlotPopupController _slotPopupController;

    public Slot147JackpotComponent(IList<int> jackpotProgressiveIds, IJackpotConfig slotConfig, IGameStateMachine<SpinResponse> stateMachine)
        : base(jackpotProgressiveIds, slotConfig, stateMachine)
    {
    }

    public override void Initialize()
    {
        base.Initialize();

        var machineEnv = (MultiEngineMachineEnvironment)MachineEnvironment;
        _reelEngine = machineEnv.MultiReelEngines.ReelEngines[0];
        _actionLauncher = new ActionLauncher(MachineEnvironment.Game.FramePulse);

        _slotPopupController = new SlotPopupController(MachineEnvironment.EventAggregator);
    }

    /// <summary>
    /// Empty on purpose, so the base free spins button setup does not run for this slot.
    /// </summary>
    protected override void InitializeFreeSpinsButtons()
    {
    }

    protected override CellPropsProvider GetCellPropsProvider()
    {
        // Adds a cell shift for '1' on top of the base provider's settings.
        return base.GetCellPropsProvider().WithCellShift('1', 0.15f);
    }

    /// <summary>
    /// Returns 0 when the response has no jackpot checkpoint, which Run treats as no jackpot.
    /// Otherwise the result is total bet times the coefficient, rounded with Math.Round's default
    /// to-even midpoint rule, for example bet 40 × 12.5 = 500, and 3 × 0.5 = 1.5 rounds to 2.
    /// </summary>
    private long GetJackpotWinAmount(SpinResponse spinResponse)
    {
        var progressiveCheckpoint = Slot147Helper.GetJackpotCheckpoint(spinResponse);
        if (progressiveCheckpoint == null)
        {
            return 0;
        }

        var progressiveCoeffitient = progressiveCheckpoint.ValueAsDouble();

        return (long) Math.Round(spinResponse.GetTotalBet() * progressiveCoeffitient);
    }

    private async Task ShowPopup(long winAmount)
    {
        // The popup is created and initialized asynchronously, and the win must be set on it
        // before it is shown.
        var popup = await MachineEnvironment.SlotUiControlFactory.CreateAndInitializeAsync<InnerJackpotPopupWithSkipV3>(WinPopupPath);
        popup.SetWin(winAmount);
        
        await _slotPopupController.ShowAsyncV3(popup);
    }

    protected override bool IsNeedToStopCounters(SpinResponse current)
    {
        // Counters also stop on any spin where the helper reports a jackpot, in addition to the
        // base conditions.
        return base.IsNeedToStopCounters(current) || Slot147Helper.IsJackpotReceived(current);
    }

    #region Animations

    protected override void OnActiveChanged(GameComponent pulser)
    {
        base.OnActiveChanged(pulser);
        // Keeps the jackpot animation frozen while the component is inactive, so it resumes where
        // it left off.
        _actionLauncher.Pause = !pulser.Active;
    }

    public override void Dispose()
    {
        // Null-conditional because the launcher only exists after Initialize.
        _actionLauncher?.Dispose();
        base.Dispose();
    }

    #region Slot Stop Animations

    private bool IsJackpotIcon(int id)
    {
        return id is 13 or 14 or 15;
    }

    /// <summary>
    /// The outer index is the reel and the inner index is the line, so matches are returned reel by
    /// reel, top to bottom within each reel.
    /// </summary>
    private List<IconIndex> GetJackpotIcons(List<List<int>> viewReels)
    {
        var list = new List<IconIndex>();
        for (var i = 0; i < viewReels.Count; i++)
        {
            for (var k = 0; k < viewReels[i].Count; k++)
            {
                var item = viewReels[i][k];
                if (IsJackpotIcon(item))
                {
                    list.Add(new IconIndex(i, k, item, true));
                }
            }
        }

        return list;
    }

    private AbstractIntervalAction CreateAnimationActions(List<IconIndex> icons)
    {
        const string animationName = "anim_jackpot_win";
        var listStop = new List<AbstractIntervalAction>();
        var listRelease = new List<AbstractIntervalAction>();
        // One duration, taken from icon 13's animation, is used to time all jackpot icons,
        // including 14 and 15.
        var timeout = _reelEngine.IconModel.Icon(13).GetAnimation(animationName).DurationInMilliseconds;

        for (var i = 0; i < icons.Count; i++)
        {
            var icon = icons[i];
            // Cells without a stopped entity are skipped, so fewer animations than matched icons
            // can run.
            var entity = _reelEngine.GetStopedEntity(icon.Reel, icon.Line);
            if (entity == null)
            {
                continue;
            }

            listStop.Add(new FuncIntervalAction(() => _reelEngine.StartAnimation(entity, animationName)));
            listRelease.Add(new FuncIntervalAction(() => _reelEngine.StopAnimation(entity, animationName)));
        }

        // Starts every icon together, waits the animation length plus 300 ms (for example 1200 ms
        // becomes 1500 ms), then stops them all together.
        return new SequenceInterval(new ParallelInterval(listStop), new DelayAction(timeout + 300), new ParallelInterval(listRelease));
    }

    /// <summary>
    /// The base run happens first in every case; the awaiter is only held when there is a jackpot
    /// to pay. The Win event carries the jackpot plus the spin's regular win, for example 500 + 40
    /// = 540.
    /// </summary>
    public override async void Run(Awaiter<bool> awaiter)
    {
        base.Run(awaiter);

        var spinResponse = GameStateMachine.Stop.CurrentResponse;
        
        var win = GetJackpotWinAmount(spinResponse);
        if (win == 0)
        {
            return;
        }

        awaiter.AddRef();

        MachineEnvironment.EventAggregator.SendMessage(new SlotEvents.Win(win + spinResponse.WinAmount, 0));

        // Cancellation of the animation or popup is swallowed, so the jackpot refresh and
        // awaiter.Release below still run.
        try
        {
            var icons = GetJackpotIcons(spinResponse.ViewReels);
            await _actionLauncher.StartActionAsync(CreateAnimationActions(icons));

            await ShowPopup(win);
        }
        catch (OperationCanceledException)
        {
        }

        // The jackpot displays are refreshed and restarted only after the popup has finished.
        UpdateJackpots(false);
        StartJackpotsAnimations(false);

        awaiter.Release();
    }

    #endregion

    #endregion
}
