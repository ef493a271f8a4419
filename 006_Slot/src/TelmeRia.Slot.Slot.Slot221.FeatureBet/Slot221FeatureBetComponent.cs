/*
 * Runs the feature-bet UI for this slot. It builds an indicator from scene nodes and opens a
 * bet-selection popup when the indicator is pressed, after a start-slot popup finishes, or when a
 * bonus is canceled while the start condition does not hold. After a selection it replaces the
 * reel-frame view under the animation icons holder so that it matches the current feature bet id.
 * Cancellation links the current stage's token with a source owned by this component, and
 * Initialize must run before the popup path so the linked token exists. Declining the popup
 * cancels the owned source, and Dispose cancels and disposes both sources.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using Monosyne.Scene.V3;
using Slots.Common.BlockingAction;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Components.FeatureBet;
using TelmeRia.Slot.Components.PopupsComponents;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.Scene;
using Slots.Common;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene;
using Slots.Common.StagesBase;
using BetEvents = TelmeRia.Slot.Events.BetEvents;

namespace TelmeRia.Slot.Slot.Slot221.FeatureBet
{
  internal class Slot221FeatureBetComponent :
    FeatureBetComponent<Slot221FeatureBetIndicator>,
    IListener<Slot221Events.BonusCanceled>,
    IListener<SlotEvents.BonusFinished>,
    IListener<BetEvents.BetChanged>,
    IListener<SlotEvents.StartSlotPopup>
  {
    private bool IsReelFrameInitialized => _reelFrame != null;

    /// <summary>
    /// Virtual so a derived component can attach the reel frame to a different container.
    /// </summary>
    protected virtual string AnimIconsHolderName => "anim_icons_holder";

    private readonly SlotPopupController _slotPopupController;
    private readonly ISlotUiControlFactory _uiControlFactory;
    private readonly ISlotSceneProvider _sceneProvider;
    private readonly IStageHolder _stageHolder;
    private readonly IMachineOpenPopupManager _openPopupManager;
    private Monosyne.Scene.V3.AbstractNode _reelFrame;
    private readonly CancellationTokenSource _cancellationTokenSource;
    /// <summary>
    /// Feature bet id plus one of the frame now shown; it starts at 0, which forces the first
    /// build.
    /// </summary>
    private int _reelId;
    private CancellationToken _linkedToken;
    private CancellationTokenSource _linkedTokenSource;

    public Slot221FeatureBetComponent(IConditionProvider conditionProvider, SlotPopupController popupController,
      ISlotUiControlFactory uiControlFactory, ISlotSceneProvider sceneProvider, IStageHolder stageHolder, IMachineOpenPopupManager openPopupManager)
      : base(conditionProvider)
    {
      _slotPopupController = popupController;
      _uiControlFactory = uiControlFactory;
      _sceneProvider = sceneProvider;
      _stageHolder = stageHolder;
      _openPopupManager = openPopupManager;
      _cancellationTokenSource = new CancellationTokenSource();
    }

    public override void Initialize()
    {
      base.Initialize();
      // The linked token is canceled when either the stage ends or this component cancels its own
      // source.
      _linkedTokenSource = CancellationTokenSource.CreateLinkedTokenSource(_stageHolder.CurrentStage.StageCancellationToken, _cancellationTokenSource.Token);
      _linkedToken = _linkedTokenSource.Token;

      // When the start condition already holds, the frame is built at once without a popup; the
      // call is not awaited, so Initialize returns before the frame is attached.
      if (OnStartCondition.IsSatisfied())
      {
        CreateAndInitializeReelFrame(_linkedToken);
      }
    }

    protected override Slot221FeatureBetIndicator CreateFeatureBetIndicator()
    {
      // The scene must contain nodes with the ids feature_bet_indicator, fb_btn and bet_txt.
      Monosyne.Scene.V3.AbstractNode indicatorNode = ((Monosyne.Scene.V3.AbstractNode)_sceneProvider.SlotScene).FindById<Monosyne.Scene.V3.AbstractNode>("feature_bet_indicator");
      Monosyne.Scene.V3.Widgets.AbstractButtonNode buttonNode = indicatorNode.FindById<Monosyne.Scene.V3.Widgets.AbstractButtonNode>("fb_btn");
      Monosyne.Scene.V3.AbstractTextRendererNode indicatorText = indicatorNode.FindById<Monosyne.Scene.V3.AbstractTextRendererNode>("bet_txt");
      return new Slot221FeatureBetIndicator(indicatorNode, buttonNode, indicatorText);
    }

    protected override void OnIndicatorPressed()
    {
      ShowBetSelectionPopup();
    }

    /// <summary>
    /// Reopens the selection only when the start condition is not satisfied.
    /// </summary>
    public void Handle(Slot221Events.BonusCanceled e)
    {
      if (!OnStartCondition.IsSatisfied())
      {
        ShowBetSelectionPopup();
      }
    }

    /// <summary>
    /// Waits for the message's awaiter before showing the popup, so the selection appears after the
    /// start popup completes.
    /// </summary>
    public async void Handle(SlotEvents.StartSlotPopup message)
    {
      await message.Awaiter.Task;
      ShowBetSelectionPopup();
    }

    /// <summary>
    /// Uses the stage token directly rather than the linked one, so a frame can still be built here
    /// after the owned source was canceled.
    /// </summary>
    public void Handle(SlotEvents.BonusFinished message)
    {
      if (!IsReelFrameInitialized)
      {
        CreateAndInitializeReelFrame(_stageHolder.CurrentStage.StageCancellationToken);
      }

      if (RegularSpinCondition.IsSatisfied())
      {
        EnableIndicator();
      }
    }

    protected async Task ShowBetSelectionPopup()
    {
      try
      {
        // Once the owned source is canceled, by a declined popup or by Dispose, this method
        // returns before opening anything.
        if (_cancellationTokenSource.IsCancellationRequested)
          return;

        // A false result from the popup cancels the owned source and, through the linked token,
        // the steps below.
        if (!await _openPopupManager.OpenPopupAsync<Slot221FeatureBetPopupController<Slot221FeatureBetPopup>, MachineEnvironment, bool>(MachineEnvironment, _linkedToken))
        {
          if (_cancellationTokenSource.Token.CanBeCanceled)
          {
            _cancellationTokenSource.Cancel();
          }
        }

        // After a declined popup or a stage end this throws, so BetFeatureSelected is not sent and
        // the catch reports SlotCanceled instead.
        _linkedToken.ThrowIfCancellationRequested();
        MachineEnvironment.EventAggregator.SendMessageAsync<Slot221Events.BetFeatureSelected>();
        await CreateAndInitializeReelFrame(_linkedToken);
      }
      catch (OperationCanceledException)
      {
        MachineEnvironment.EventAggregator.SendMessageAsync<SlotEvents.SlotCanceled>();
      }
      catch (Exception ex)
      {
        // Other exceptions are only logged and do not propagate.
        Log.Error($"{ex.Message}");
      }
    }

    private async Task CreateAndInitializeReelFrame(CancellationToken token)
    {
      try
      {
        // Cancellation anywhere in this method is caught and ignored below.
        token.ThrowIfCancellationRequested();

        // Rebuilds only when the shown frame does not match the current id. Example: FeatureBetId
        // 2 with _reelId 3 skips, and switching to id 0 gives 1, which differs from 3, so the
        // frame is rebuilt.
        if (_reelId != BetManager.FeatureBetId + 1 || _reelId == 0)
        {
          Monosyne.Scene.V3.ContainerNode animHolder = ((Monosyne.Scene.V3.AbstractNode)MachineEnvironment.SlotScene).FindById<Monosyne.Scene.V3.ContainerNode>(AnimIconsHolderName);
          if (IsReelFrameInitialized)
          {
            // The old frame is removed and disposed before the new one is created.
            animHolder.RemoveChild(_reelFrame, Monosyne.Components.ComponentRemoveMode.Dispose);
          }

          _reelId = BetManager.FeatureBetId + 1;
          // The factory receives the id as text, so feature bet id 2 requests "3".
          _reelFrame = await _uiControlFactory.CreateAndInitializeAsync<Slot221FeatureBetReelView>(token, _reelId.ToString());
          animHolder.AddChild(_reelFrame);
        }
      }
      catch (OperationCanceledException)
      {
      }
    }

    public void Handle(BetEvents.BetChanged message)
    {
      // Refreshes the indicator on every bet change with the current id and total feature value.
      FeatureBetIndicator.UpdateView(BetManager.FeatureBetId, BetManager.TotalFeatureValue);
    }

    public override void Dispose()
    {
      if (IsReelFrameInitialized)
      {
        ((Monosyne.Scene.V3.AbstractNode)MachineEnvironment.SlotScene).FindById<Monosyne.Scene.V3.ContainerNode>(AnimIconsHolderName).RemoveChild(_reelFrame, Monosyne.Components.ComponentRemoveMode.Dispose);
        _reelFrame.Dispose();
      }
      // Canceling first stops pending popup and frame work before the sources are disposed.
      if (_cancellationTokenSource.Token.CanBeCanceled)
        _cancellationTokenSource.Cancel();
      // The linked source is null if Initialize never ran.
      _linkedTokenSource?.Dispose();
      _cancellationTokenSource.Dispose();
      base.Dispose();
    }

    private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("Slot221FeatureBetComponent");
  }
}
