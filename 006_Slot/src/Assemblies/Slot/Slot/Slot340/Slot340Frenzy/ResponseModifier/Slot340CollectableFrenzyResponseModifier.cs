/*
 * While any frenzy mode is active, rewrites the current spin response so that every cash icon and
 * jackpot cash icon on its view reels becomes the collect icon from the frenzy collect config;
 * outside frenzy mode the response is left untouched.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReponseModifiers;
using TelmeRia.Slot.Slot.Slot340.Configs;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Config;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot340.Slot340Frenzy.ResponseModifier
{
    public class Slot340CollectableFrenzyResponseModifier : IResponseModifier<SpinResponse>
    {
        private readonly IFrenzyCollectConfig _collectConfig;
        private readonly IList<int> _iconIds;
        private readonly ICondition _inFrenzyMode;

        public Slot340CollectableFrenzyResponseModifier(IConditionProvider conditionProvider,
            IFrenzyCollectConfig collectConfig, Slot340CashIconsConfig cashIconsConfig,
            Slot340JackpotsConfig jackpotsConfig)
        {
            _collectConfig = collectConfig;
            // Union drops ids that appear in both configs, so each icon id is matched once.
            _iconIds = cashIconsConfig.CashIconIds.Union(jackpotsConfig.JackpotCashIconIds).ToList();
            _inFrenzyMode = conditionProvider.GetCondition<ICondition>("IsAnyFrenzyMode");
        }

        public void Modify(SpinResponse current, SpinResponse previous)
        {
            if (!_inFrenzyMode.IsSatisfied())
                return;
            
            // The reel and line of each found icon address the cell that is overwritten in place.
            current.ViewReels.Find(_iconIds)
                .ForEach(icon => current.ViewReels[icon.Reel][icon.Line] = _collectConfig.CollectIconId);
        }
    }
}
