/*
 * Builds a scatters model from the spin response's scatter DTO. Each replacement is sorted into
 * the before-stop or the after-stop dictionary according to the icon it turns into.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot383.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot383.Model;

namespace TelmeRia.Slot.Slot.Slot383.Services;

public class Slot383ScatterConvertor : IProvider<Slot383ScatterDto, Slot383ScattersModel>
{
    private const int ScatterBeforeSpinStops = 15;
    private const int ScatterAfterSpinStops = 16;
    public Slot383ScattersModel ConvertObject(Slot383ScatterDto obj)
    {
        var model = new Slot383ScattersModel();
        Map(obj, model);
        return model;
    }

    public void Map(Slot383ScatterDto source, Slot383ScattersModel target)
    {
        // Both dictionaries are created before the null check, so a null source yields two empty
        // dictionaries instead of null ones.
        target.ScattersBeforeStop = new Dictionary<IconIndex, Slot383ReplacementModel>();
        target.ScattersAfterStop = new Dictionary<IconIndex, Slot383ReplacementModel>();
        if(source == null)
            return;
        
        foreach (var replacement in source.Replacements)
        {
            // The second and third underscore-separated parts are parsed as integers into
            // IconIndex, so a key "x_3_1" gives IconIndex(3, 1). A key with fewer parts or
            // non-numeric parts throws.
            var split = replacement.Key.Split('_');
            var iconIndex = new IconIndex(int.Parse(split[1]), int.Parse(split[2]));
            var coinReplacementModel = new Slot383ReplacementModel
            {
                FromIcon = replacement.Value.FromIcon,
                ToIcon = replacement.Value.ToIcon
            };
            // Replacements whose ToIcon matches neither constant are dropped. Add throws if two
            // replacements in the same group share an index.
            switch (replacement.Value.ToIcon)
            {
                case ScatterBeforeSpinStops:
                    target.ScattersBeforeStop.Add(iconIndex, coinReplacementModel);
                    break;
                case ScatterAfterSpinStops:
                    target.ScattersAfterStop.Add(iconIndex, coinReplacementModel);
                    break;
            }
        }
    }
}
