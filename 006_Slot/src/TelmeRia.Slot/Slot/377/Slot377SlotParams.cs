/*
 * Describes the reel layout and icon roles for a multi-engine slot whose reel and line counts come
 * from Slot377MainConfig. The constructor copies those counts and registers one scatter and one
 * wild icon. DefineSlotParams adds a single graphics parameter set, and DefineMapReels adds a
 * single mapping that spans the whole view with an always-active detector. The icon enumerator
 * created for an engine receives CorrectFunction, which yields the mystery cash icon while the
 * "IsFreeSpinMode" condition holds and a random regular icon otherwise.
 */
using Autofac;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.Slot.Slot377.Configs;
using TelmeRia.Slot.Slot.Slot377.Icons;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Ext.Utils;
using ReelsEngine;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot377
{
    internal class Slot377SlotParams : MultiEngineSlotParams
    {
        private readonly Slot377MainConfig _config;
        private readonly IConditionProvider _conditionProvider;
        private readonly ICondition _isFreeSpinsInprogress;

        protected override Size ViewReelsSize
        {
            // Width is the reel count and height the line count, so a config of 5 reels and 3
            // lines gives Size(5, 3).
            get { return new Size(_config.ParamsConfig.ReelCount, _config.ParamsConfig.LineCount); }
        }

        public Slot377SlotParams(Slot377MainConfig config, ISlotStateProvider slotStateProvider, IConditionProvider conditionProvider)
            : base(-1, -1)
        {
            _config = config;
            _conditionProvider = conditionProvider;
            UseGlobalProviderFactory = true;
            FooterType = SlotCommon.FooterType.Slot377;
            
            ReelCount = _config.ParamsConfig.ReelCount;
            LineCount = _config.ParamsConfig.LineCount;
            ScatterIcons = new List<IconDescr> { new IconDescr((int)Slot377IconType.Scatter, 1) };
            WildIcons = new List<IconDescr> { new IconDescr((int)Slot377IconType.Wild, 1) };
            
            // The condition object is resolved once here, but CorrectFunction queries it on every
            // call, so the free-spin state is read when an icon is requested, not at construction.
            _isFreeSpinsInprogress = conditionProvider.GetCondition<ICondition>("IsFreeSpinMode");
        }

        protected override void DefineSlotParams()
        {
            // The 5 by 3 size is written here directly and is not read from the config, unlike
            // ReelCount and LineCount set in the constructor.
            Params.Add(GetSymbolGraphicsSlotParams(5, 3));
        }

        protected override void DefineMapReels()
        {
            // The rectangle is built from the full view size, so this one mapping covers every
            // reel and line of the view.
            ReelMappings.Add(
                new MultiEngineReelMapping(
                    new Rectangle(ViewReelsSize), 
                    ViewReelsSize,
                    WinLinesMapping.Wrong,
                    new AlwaysActiveEngineDetector()));
        }

        /// <summary>
        /// engineIndex picks the Params entry that supplies the super symbols; DefineSlotParams
        /// adds a single entry, so index 0 is the only one present.
        /// </summary>
        protected override IIconEnumerator CreateIconEnumerator(int engineIndex, int slotColumns, int slotRows)
        {
            return new Slot377SymbolEnumerator(
                slotColumns,
                slotRows,
                Params[engineIndex].SuperSymbols,
                CorrectFunction,
                _config,
                _conditionProvider);
        }

        /// <summary>
        /// The index argument is ignored, so the result depends only on the condition at call time;
        /// outside free spins each call draws again from RegularIcons and can return a different
        /// icon.
        /// </summary>
        private int CorrectFunction(int index)
        {
            // During free spins use specific mystery cash icon, otherwise use regular icons
            return _isFreeSpinsInprogress.IsSatisfied()
                ? _config.Icons.MysteryCashIconId
                : _config.Icons.RegularIcons.RandomElement();
        }

        /// <summary>
        /// Builds the graphics parameters for an engine: no bonus icons, the same scatter and wild
        /// descriptors the constructor sets, and the multi-engine resource naming convention.
        /// </summary>
        private IGraphicsSlotParams GetSymbolGraphicsSlotParams(int reelCount, int lineCount)
        {
            return new DefaultGraphicsSlotParams
            {
                ReelCount = reelCount,
                LineCount = lineCount,
                BonusIcons = new List<IconDescr>(),
                ScatterIcons = new List<IconDescr> { new IconDescr((int)Slot377IconType.Scatter, 1) },
                WildIcons = new List<IconDescr> { new IconDescr((int)Slot377IconType.Wild, 1) },
                ResourceConvention = new MultiEngineResourceNameConvention()
            };
        }
    }
}
