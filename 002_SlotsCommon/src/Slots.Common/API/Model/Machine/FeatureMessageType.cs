namespace Slots.Common.API.Model.Machine
{
    /// <summary>The trigger types of the spin's feature messages (FeatureMessage.triggerType), by their names.</summary>
    public enum FeatureMessageType
    {
        COMMUNAL_JACKPOT_FEATURE,
        DYNAMIC_MAX_BETS,
        JACKPOTS
    }
}
