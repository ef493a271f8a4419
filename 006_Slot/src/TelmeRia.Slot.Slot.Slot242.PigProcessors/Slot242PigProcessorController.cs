/*
 * Groups the four pig processors and the configured pig icon ranges. The constructor builds one
 * processor per pig type with the config and aggregator, then collects five (range, name) tuples
 * from the respin config. The membership checks test those ranges, and GetPigName returns the name
 * of the first tuple that contains the icon. The four animation methods pass straight through to
 * the matching processor, with the already-stuck list by ref.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot242.Sticky;
using TelmeRia.Slot.SlotCommon.Slot242;
using Monosyne.Actions.Interval;
using Slots.Common;
using Range = TelmeRia.Range;

namespace TelmeRia.Slot.Slot.Slot242.PigProcessors
{
    internal class Slot242PigProcessorController
    {
        private readonly Slot242Config _slotConfig;
        private readonly IEventAggregator _eventAggregator;

        private readonly ISlot242PigProcessor _bankPigProcessor;
        private readonly ISlot242PigProcessor _plusSpinPigProcessor;
        private readonly ISlot242PigProcessor _copperPigProcessor;
        private readonly ISlot242PigProcessor _redPigProcessor;

        /// <summary>
        /// Order matters to GetPigName, since the first matching range wins: bank, copper
        /// plus-spin, copper, red plus-spin, red.
        /// </summary>
        private readonly List<Tuple<Range, string>> _allPigs = new List<Tuple<Range, string>>();
        /// <summary>
        /// Flattens every range on each call and returns a new list. If ranges overlap, an id
        /// appears more than once.
        /// </summary>
        public IList<int> AllPigs => _allPigs.SelectMany(x => x.Item1.ToList()).ToList();


        public Slot242PigProcessorController(Slot242Config config, IEventAggregator eventAggregator)
        {
            _slotConfig = config;
            _eventAggregator = eventAggregator;
            _bankPigProcessor = CreateProcessor<Slot242BankPigProcessor>();
            _plusSpinPigProcessor = CreateProcessor<Slot242PlusSpinPigProcessor>();
            _copperPigProcessor = CreateProcessor<Slot242CopperPigProcessor>();
            _redPigProcessor = CreateProcessor<Slot242RedPigProcessor>();

            _allPigs.Add(config.Respins.BankPigIcons);
            _allPigs.Add(config.Respins.CopperPlusSpinPigIcons);
            _allPigs.Add(config.Respins.CopperPigIcons);
            _allPigs.Add(config.Respins.RedPigPlusSpinIcons);
            _allPigs.Add(config.Respins.RedPigIcons);
        }

        /// <summary>
        /// Activator needs a public constructor taking (Slot242Config, IEventAggregator), or it
        /// throws MissingMethodException at runtime.
        /// </summary>
        private ISlot242PigProcessor CreateProcessor<T>() where T : ISlot242PigProcessor =>
            Activator.CreateInstance(typeof(T), _slotConfig, _eventAggregator) as ISlot242PigProcessor;

        public bool IsPigIcon(int iconId)
        {
            return _allPigs.Any(x => x.Item1.Contains(iconId));
        }

        public bool IsBankPigIcon(int iconId)
        {
            return _slotConfig.Respins.BankPigIcons.Item1.Contains(iconId);
        }

        public bool IsPlusSpinIcon(int iconId)
        {
            // This checks the separate PlusSpinIconId setting, not the pig ranges in _allPigs.
            return _slotConfig.Respins.PlusSpinIconId.Contains(iconId);
        }

        public string GetPigName(Slot242StickedIcon icon)
        {
            // First throws InvalidOperationException when no range contains the drawable index, so
            // call this only for icons where IsPigIcon is true.
            return _allPigs.First(x => x.Item1.Contains(icon.Icon.DrawableIndex)).Item2;
        }

        /// <summary>
        /// The list is passed by ref so the processor can replace the caller's list of already
        /// stuck icons.
        /// </summary>
        public AbstractIntervalAction GetBankPigAnimation(ref List<Slot242StickedIcon> alreadyStickedIcons, List<Slot242StickedIcon> icons)
        {
            return _bankPigProcessor.GetPigAnimation(ref alreadyStickedIcons, icons);
        }

        public AbstractIntervalAction GetPlusSpinPigAnimation(ref List<Slot242StickedIcon> alreadyStickedIcons, List<Slot242StickedIcon> icons)
        {
            return _plusSpinPigProcessor.GetPigAnimation(ref alreadyStickedIcons, icons);
        }

        public AbstractIntervalAction GetCopperPigAnimation(ref List<Slot242StickedIcon> alreadyStickedIcons, List<Slot242StickedIcon> icons)
        {
            return _copperPigProcessor.GetPigAnimation(ref alreadyStickedIcons, icons);
        }

        public AbstractIntervalAction GetRedPigAnimation(ref List<Slot242StickedIcon> alreadyStickedIcons, List<Slot242StickedIcon> icons)
        {
            return _redPigProcessor.GetPigAnimation(ref alreadyStickedIcons, icons);
        }
    }
}
