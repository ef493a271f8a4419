/*
 * Drives a jackpot panel whose values come from progressive states. On game init and on each
 * request it parses the states and refreshes the panel texts. Run picks jackpot prizes from
 * detected random features and awards them one after another: each item is highlighted, the screen
 * is darkened, a popup is shown after a delay, and then the panel is restored. The reel-icon hooks
 * of the base are overridden to do nothing, so no icon on the reels counts as a jackpot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot;
using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot.Helper;
using Monosyne;
using Slots.Common;
using Monosyne.Ext;
using Slots.Common.API.Model.Machine;
using TelmeRia.Slot.Components.RandomFeature;
using TelmeRia.Slot.Slot.Slot205.Bugs;
using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot.Panel.Item;

namespace TelmeRia.Slot.Slot.Slot205.Jackpot;

internal class Slot205JackpotComponent : BaseJackpotComponent
{
    private readonly Slot205Config _slotConfig;
    private readonly IRandomFeatureDetector<IMultiWheelFeatureItem> _detector;
    
    public Slot205JackpotComponent(IBaseJackpotHelper helper, IRandomFeatureDetector<IMultiWheelFeatureItem> detector, Slot205Config slotConfig) : base(helper)
    {
        _detector = detector;
        _slotConfig = slotConfig;
    }

    public override void Subscribe()
    {
        base.Subscribe();

        GameStateMachine.InitGame.ParamedEntered += InitGameOnParamedEntered;
        GameStateMachine.MakeRequest.ParamedEntered += MakeRequestOnParamedEntered;
    }

    public override void Unsubscribe()
    {
        if (GameStateMachine != null)
        {
            GameStateMachine.MakeRequest.ParamedEntered -= MakeRequestOnParamedEntered;
            GameStateMachine.InitGame.ParamedEntered -= InitGameOnParamedEntered;
        }

        base.Unsubscribe();
    }

    private void InitGameOnParamedEntered(SpinResponse current, SpinResponse previous)
    {
        // This delay is the wait before each jackpot popup in InstantJackpotWinAsync.
        JackpotIconsWinAnimationTime = _slotConfig.DelayBeforeShowPopup;
        
        ParseProgressiveStates(current, true);
        UpdateJackpots(false);
        
        // A game restored with pending free spins or respins enters free-spins mode straight away.
        if (current.FreeSpins.Count > 0 || current.ReSpinCount > 0)
            OnFreeSpinsStart();

        StartJackpotPanelAnimations(false);
    }

    private void MakeRequestOnParamedEntered(SpinResponse current, SpinResponse previous)
    {
        ParseProgressiveStates(current, false);
        UpdateJackpots(true);
        StartJackpotPanelAnimations(false);
    }
    
    /// <summary>
    /// Jackpots stay active in every free-spins mode.
    /// </summary>
    protected override bool IsJackpotActive(int freeSpinModeId) => true;

    /// <summary>
    /// Returns without touching the awaiter when there is no prize. Otherwise AddRef comes before
    /// the loop and Release after it, so the caller waits for every popup in turn. Feature values
    /// index Slot205Constants.JackpotIds to get the panel state id.
    /// </summary>
    public override async void Run(Awaiter<bool> awaiter)
    {
        var jackpots = GetJackpotPrizes();

        if (jackpots.IsNullOrEmpty())
            return;
        
        awaiter.AddRef();

        foreach (var jackpotId in jackpots)
            await InstantJackpotWinAsync(Slot205Constants.JackpotIds[jackpotId]);

        awaiter.Release();
    }
    
    private async Task InstantJackpotWinAsync(int jackpotId)
    {
        StartJackpotPanelAnimations(true);

        // Single throws unless exactly one item has this state id.
        var winItem = JackpotItems.Single(x => x.StateId == jackpotId);
        // The award is the item's current value, truncated to long.
        winItem.WinAmount = (long)winItem.CurValue;
        winItem.IsWin = true;
        
        MachineEnvironment.EventAggregator.SendMessage<PopupIsOpened>();

        StopHighlightItems();
        HighlightItem(winItem);
        ShowDarkness(true);

        // Cancellation during the wait or the popup is swallowed, so the cleanup below always runs
        // and PopupIsClosed still follows PopupIsOpened.
        try
        {
            await GameTimer.Wait(JackpotIconsWinAnimationTime, token: MachineEnvironment.CancellationTokenSource.Token);
            await ShowPopupAsync(winItem);
        }
        catch (OperationCanceledException)
        {
        }

        StopHighlightItems();
        ShowDarkness(false);
        UpdateJackpots(false);
        StartJackpotPanelAnimations();
        
        MachineEnvironment.EventAggregator.SendMessage<PopupIsClosed>();
    }

    /// <summary>
    /// Only writes each item's current value as comma-separated text; the doNotCount flag does not
    /// change what is written.
    /// </summary>
    protected override void StartJackpotPanelAnimations(bool doNotCount = false)
    {
        foreach (var item in JackpotItems)
            item.TextComponent.TextRenderer.Text = item.CurValue.ToCommaSeparatedString();

    }

    /// <summary>
    /// Returns an empty list for every reel and jackpot id, so the base animations receive no
    /// entities.
    /// </summary>
    protected override IList<JackpotEntity> GetJackpotEntities(List<List<int>> viewReels, int jackpotId) => new List<JackpotEntity>();

    protected override void StartAnimation(IList<JackpotEntity> entities, string animation)
    {
    }

    protected override void StopAnimation(IList<JackpotEntity> entities, string animation)
    {
    }

    protected override void SwitchPanelVisibility(int freeSpinsModeId)
    {
    }
    
    /// <summary>
    /// If cancellation was already requested, no popup is created.
    /// </summary>
    protected override async Task ShowPopupAsync(JackpotPanelItem item)
    {
        if (MachineEnvironment.CancellationTokenSource.IsCancellationRequested)
            return;

        var popup = await MachineEnvironment.SlotUiControlFactory.CreateAndInitializeAsync<Slot205JackpotPopup>(MachineEnvironment.CancellationTokenSource.Token);
        popup.SetCoinsAmount((long)item.CurValue);
        popup.SetJackpotState(item.StateId);
        
        await PopupController.ShowAsyncV3(popup);
    }

    private IList<int> GetJackpotPrizes()
    {
        var nudgeReels = SpinResponseFeatureExtenstions.GetReelAnticipationFeature(CurrentResponse)
            .Where(x => x.Type == AnticipationMode.CustomRandom)
            .Select(x => x.ReelId)
            .ToList();
        
        var jackpotFeatures = _detector.DetectFeatures(CurrentResponse);
        return jackpotFeatures
            .Where(x => x.Feature.FeatureType == RandomFeatureType.Super && (x.Line == 3 || nudgeReels.Contains(x.Reel)))
            .Select(x => x.Feature.FeatureValue)
            .ToList();
    }

    /// <summary>
    /// During free spins with a positive average bet, the total bet is the average times the line
    /// count: 5 × 20 lines gives 100. Otherwise the bet manager's TotalFeatureValue is used.
    /// </summary>
    protected override double GetTotalBetValue()
    {
        if (CurrentResponse != null && CurrentResponse.GetAverageBet() > 0 && IsFreeSpins)
            return CurrentResponse.GetAverageBet() * CurrentResponse.LinesCount;
        
        return MachineEnvironment.BetManager.TotalFeatureValue;
    }
}
