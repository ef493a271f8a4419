/*
 * Plays jackpot win animations in response to messages from the event aggregator. A social jackpot
 * win plays the social item's win animation, using the current stage's cancellation token. A
 * regular jackpot win has its numeric id mapped to a named jackpot and then to an integration id,
 * which animates the matching panel item. Handlers receive messages only between Subscribe and
 * Unsubscribe.
 */
using System.Linq;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Animation;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.JackpotId;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller;
using TelmeRia.Shared.Slot.Events.BonusEvents;
using TelmeRia.Slot.Components;
using Slots.Common;
using Slots.Common.StagesBase;
namespace TelmeRia.Slot.Slot.Slot343.Jackpot;

public class Slot343JackpotWinAnimationComponent : SlotComponent, IListener<SocialJackpotWin>, IListener<JackpotWin>
{
    private readonly IStageHolder _stageHolder;
    private readonly ISocialJackpotItemController _socialJackpotItemController;
    private readonly IJackpotTypeToIdMappingConfig _jackpotDataIdMappingConfig;
    private readonly IJackpotTypeToIntegrationMappingConfig  _jackpotIntegrationIdMappingConfig;
    private readonly JackpotPanelItemAnimationController _panelItemAnimationController;
    private readonly IEventAggregator _eventAggregator;

    public Slot343JackpotWinAnimationComponent(
        IStageHolder stageHolder,
        ISocialJackpotItemController socialJackpotItemController,
        IJackpotTypeToIdMappingConfig jackpotDataIdMappingConfig,
        IJackpotTypeToIntegrationMappingConfig jackpotIntegrationIdMappingConfig,
        JackpotPanelItemAnimationController panelItemAnimationController,
        IEventAggregator eventAggregator
    )
    {
        _stageHolder = stageHolder;
        _socialJackpotItemController = socialJackpotItemController;
        _jackpotDataIdMappingConfig = jackpotDataIdMappingConfig;
        _jackpotIntegrationIdMappingConfig = jackpotIntegrationIdMappingConfig;
        _panelItemAnimationController = panelItemAnimationController;
        _eventAggregator = eventAggregator;
    }

    public override void Subscribe()
    {
        base.Subscribe();

        // The component registers itself after base subscription, and in Unsubscribe removes
        // itself before the base does, mirroring that order.
        _eventAggregator.AddListener(this);
    }

    public override void Unsubscribe()
    {
        _eventAggregator.RemoveListener(this);

        base.Unsubscribe();
    }

    public void Handle(SocialJackpotWin message)
    {
        var token = _stageHolder.CurrentStage.StageCancellationToken;
        // The task is not awaited. Ending the stage cancels the animation through the token.
        _socialJackpotItemController.PlayCurrentWinAsync(message.WinAmount, token);
    }

    public void Handle(JackpotWin message)
    {
        // The message id is offset by one. For example, JackpotId 0 looks for value 1, which is
        // Minor, and the integration map turns Minor into 1, so Anim(1) runs. If no entry matches,
        // First throws InvalidOperationException.
        var namedJackpot = _jackpotDataIdMappingConfig.TypeToIdMapping
            .First(j => j.Value == message.JackpotId + 1).Key;
        // The indexer throws KeyNotFoundException if the named jackpot has no integration id.
        var jacpotId = _jackpotIntegrationIdMappingConfig.TypeToIdMapping[namedJackpot];
        _panelItemAnimationController.Anim(jacpotId);
    }
}
