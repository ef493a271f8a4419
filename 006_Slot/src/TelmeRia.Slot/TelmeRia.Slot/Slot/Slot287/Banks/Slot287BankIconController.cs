/*
 * Answers which respins icon ids stick and under which name, and builds the sticking animation for
 * each kind. Bank icons are animated here, while plus spin, green and black icons go to one of
 * three processors built in the constructor from the same config and event aggregator. Every
 * lookup walks the four respins config lists in a fixed order, so an id listed twice takes the
 * name of the first list that holds it.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Slot.Slot242.Sticky;
using TelmeRia.Slot.Slot.Slot287.Banks.Processors;
using TelmeRia.Slot.Slot.Slot287.Config;
using Monosyne.Actions.Interval;
using Slots.Common.Utils;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot287.Banks
{
    /// <summary>
    /// The icons that stick in slot 287's respins (bank icons, plus spin icons, green and black emeralds, as the
    /// respins config lists them, each with the name of its sticky object) and their animations as they stick: the
    /// bank icons show, the others play their processor's animation.
    /// </summary>
    internal class Slot287BankIconController
    {
        private readonly Slot287RespinsConfig _respinsConfig;
        private readonly ISlot287BankProcessor _plusSpinProcessor;
        private readonly ISlot287BankProcessor _greenIconProcessor;
        private readonly ISlot287BankProcessor _blackIconProcessor;

        /// <summary>
        /// Built anew on each read, in the order bank, plus spin, green emerald, black emerald;
        /// Item1 holds the icon ids.
        /// </summary>
        private IEnumerable<System.Tuple<IList<int>, string>> AllIcons => new[]
        {
            _respinsConfig.BankIcons, _respinsConfig.PlusSpinIcons,
            _respinsConfig.GreenEmeraldIcons, _respinsConfig.BlackEmeraldIcons
        };

        public Slot287BankIconController(Slot287Config config, IEventAggregator eventAggregator)
        {
            _respinsConfig = config.Respins;
            _plusSpinProcessor = new Slot287PlusSpinProcessor(config, eventAggregator);
            _greenIconProcessor = new Slot287GreenIconProcessor(config, eventAggregator);
            _blackIconProcessor = new Slot287BlackIconProcessor(config, eventAggregator);
        }

        /// <summary>
        /// True when the id is in any of the four lists, not only the bank list.
        /// </summary>
        public bool IsPigIcon(int iconId) => AllIcons.Any(x => x.Item1.Contains(iconId));

        public bool IsBankPigIcon(int iconId) => _respinsConfig.BankIcons.Item1.Contains(iconId);

        /// <summary>
        /// First throws InvalidOperationException when the icon's DrawableIndex is in none of the
        /// lists, so check with IsPigIcon beforehand.
        /// </summary>
        public string GetPigName(Slot242StickedIcon icon) => AllIcons.First(x => x.Item1.Contains(icon.Icon.DrawableIndex)).Item2;

        public AbstractIntervalAction GetBankPigAnimation(ref List<Slot242StickedIcon> alreadyStickedIcons, List<Slot242StickedIcon> icons)
        {
            // The icons join the stuck list before their animations are built. A scene without a
            // "show" animation gets a zero-length empty action, so the parallel interval keeps one
            // entry per icon.
            alreadyStickedIcons.AddRange(icons);
            return new ParallelInterval(icons
                .Select(x => x.IconScene.GetAnimation("show") ?? new EmptyIntervalAction(0))
                .ToList());
        }

        public AbstractIntervalAction GetPlusSpinPigAnimation(ref List<Slot242StickedIcon> alreadyStickedIcons, List<Slot242StickedIcon> icons)
        {
            return _plusSpinProcessor.GetBankIconAnimation(ref alreadyStickedIcons, icons);
        }

        /// <summary>
        /// Copper icons go to the green processor, and red icons (below) go to the black processor.
        /// </summary>
        public AbstractIntervalAction GetCopperPigAnimation(ref List<Slot242StickedIcon> alreadyStickedIcons, List<Slot242StickedIcon> icons)
        {
            return _greenIconProcessor.GetBankIconAnimation(ref alreadyStickedIcons, icons);
        }

        public AbstractIntervalAction GetRedPigAnimation(ref List<Slot242StickedIcon> alreadyStickedIcons, List<Slot242StickedIcon> icons)
        {
            return _blackIconProcessor.GetBankIconAnimation(ref alreadyStickedIcons, icons);
        }
    }
}
