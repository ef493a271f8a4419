/*
 * Reports whether any collected icon feature is a jackpot wheel trigger for which the current spin
 * response has no jackpot message.
 */
using System.Linq;
using TelmeRia.Slot.Slot.Slot290.Config.ReSpinFeature;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.Anticipation;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.JackpotStickyIcons;

public class Slot290JackpotGameFieldFeatureComparer
{
    private readonly Slot290ReSpinFeatureConfig _reSpinFeatureConfig;
    private readonly Slot290JackpotOnGameFieldProvider _jackpotOnGameFieldProvider;
    private readonly ISlot290IconFeatureCollector _featureCollector;

    public Slot290JackpotGameFieldFeatureComparer(Slot290ReSpinFeatureConfig reSpinFeatureConfig,
        Slot290JackpotOnGameFieldProvider jackpotOnGameFieldProvider, ISlot290IconFeatureCollector featureCollector)
    {
        _reSpinFeatureConfig = reSpinFeatureConfig;
        _jackpotOnGameFieldProvider = jackpotOnGameFieldProvider;
        _featureCollector = featureCollector;
    }
    public bool HasUnhandledJackpotIcons()
    {
        // A feature counts only if both conditions hold: the provider finds no message at its
        // position, and the config maps its trigger icon id to "JackpotWheelBonus". A message with
        // position -1 matches every cell, so its presence makes this return false.
        return  _featureCollector.GetFeaturesData().Any(
            i => _jackpotOnGameFieldProvider.GetJackpotMessageByPosition(i.IconPosition) == null &&
                _reSpinFeatureConfig.FeatureIconMapping[i.TriggerIconId] == "JackpotWheelBonus");
    }
}
