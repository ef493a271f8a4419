/*
 * Indexes social jackpot win controllers and anticipation controllers by their NamedJackpot Type,
 * so each jackpot maps to exactly one of each. Both dictionaries are built once, in the
 * constructor.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller;

namespace TelmeRia.Slot.Slot.Slot379.Features.SocialJackpot
{
    public class Slot379SocialJackpotItemWinAggregator
    {
        private readonly IDictionary<NamedJackpot, ISocialJackpotItemController> _socialJackpotItemControllers;
        private readonly IDictionary<NamedJackpot, ISocialJackpotItemAnticipationController> _socialJackpotItemAnticipationControllers;

        public Slot379SocialJackpotItemWinAggregator(IList<ISocialJackpotItemController> socialJackpotItemControllers,
                                                     IList<ISocialJackpotItemAnticipationController> socialJackpotItemAnticipationControllers)
        {
            // ToDictionary throws on a repeated Type, so each jackpot may appear at most once in
            // each list.
            _socialJackpotItemAnticipationControllers = socialJackpotItemAnticipationControllers.ToDictionary(x => x.Type);
            _socialJackpotItemControllers = socialJackpotItemControllers.ToDictionary(x => x.Type);
        }

        public ISocialJackpotItemController GetWinController(NamedJackpot jackpot)
        {
            // The dictionary indexer throws KeyNotFoundException for a jackpot with no registered
            // controller; the lookup below behaves the same way.
            return _socialJackpotItemControllers[jackpot];
        }

        public ISocialJackpotItemAnticipationController GetAnticipationController(NamedJackpot jackpot)
        {
            return _socialJackpotItemAnticipationControllers[jackpot];
        }
    }
}
