/*
 * Builds the slot parameters for four reel engines over one 5x3 view. Engine 0 covers the whole
 * grid with 50 win lines and is active when the feature detector is not. Engines 1 to 3 each cover
 * one row, with no win lines, and are active when the detector is. The Params list index must
 * match the engine index. Entry 0 is a SymbolIconsSlotParams, and its low icons feed the
 * correction function passed to engine 0's Slot124 symbol enumerator.
 */
using Monosyne.Scene.V3;
using System;
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.Slot.Slot141.Engine;
using TelmeRia.Slot.Slot.Slot190.StateMachine;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using ReelsEngine;
using System.Linq;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot124;
using TelmeRia.Slot.Slot.Slot190.RespinCounter;
using TelmeRia.Slot.Slot.Slot190.SlotSwitch;

namespace TelmeRia.Slot.Slot.Slot190
{
    internal class Slot190SlotParams : MultiEngineWithAnimEngineSlotParams
    {
        private const int BaseColumns = 5;
        private const int BaseRows = 3;

        /// <summary>
        /// Random source used only by CorrectionFunc.
        /// </summary>
        private readonly Random _random;
        
        /// <summary>
        /// Filled in DefineSlotParams from Params[0]; CorrectionFunc reads it, so that method must
        /// have run before engine 0's enumerator is used.
        /// </summary>
        private List<int> _lowIcons;

        private readonly IActivityEngineDetector _featureDetector;

        protected override float DistanceBetweenIcons => 0;


        public Slot190SlotParams(IActivityEngineDetector featureDetector) : base(-1, -1, -1)
        {
            _random = new Random();
            _featureDetector = featureDetector;
            // Same two super symbols, ids 14 and 15, as those set in GetSymbolGraphicsSlotParam.
            SuperSymbols = new List<Symbol>()
            {
                new Symbol(14, 3, 1),
                new Symbol(15, 3, 1),
            };
        }

        public override IResourceNameConvention CreateResourceConvention()
        {
            return new SeparatedResourceNameConvention();
        }

        protected override void DefineSlotParams()
        {
            Params.Add(GetSymbolGraphicsSlotParam());
            Params.Add(GetDefaultGraphicsSlotParam());
            Params.Add(GetDefaultGraphicsSlotParam());
            Params.Add(GetDefaultGraphicsSlotParam());


            var reelSlotParam = (SymbolIconsSlotParams) Params[0];
            _lowIcons = reelSlotParam.LowIcons;
        }

        

        protected override void DefineMapReels()
        {
            // Each row engine shows 5 reels of one line.
            var sizeOnlyReels = new Monosyne.Size(BaseColumns, 1);
            

            ReelMappings.Add(new MultiEngineReelMapping(
                new Monosyne.Rectangle(0, 0, BaseColumns, BaseRows), 
                ViewReelsSize, 
                new WinLinesMapping(1,50),
                new InActivityEngineDetector(_featureDetector)
            ));

            // Rows 0, 1 and 2 each map to their own engine, active when _featureDetector is
            // active.
            ReelMappings.Add(new MultiEngineReelMapping(
                new Monosyne.Rectangle(0, 0, BaseColumns, 1), 
                sizeOnlyReels,
                WinLinesMapping.Wrong,
                _featureDetector));
            ReelMappings.Add(new MultiEngineReelMapping(
                new Monosyne.Rectangle(0, 1, BaseColumns, 1),
                sizeOnlyReels,
                WinLinesMapping.Wrong,
                _featureDetector));
            ReelMappings.Add(new MultiEngineReelMapping(
                new Monosyne.Rectangle(0, 2, BaseColumns, 1),
                sizeOnlyReels,
                WinLinesMapping.Wrong,
                _featureDetector));
        }

        protected override Monosyne.Size ViewReelsSize => new Monosyne.Size(BaseColumns, BaseRows);

        /// <summary>
        /// Parameters for a one-line row engine with no bonus icons.
        /// </summary>
        protected DefaultGraphicsSlotParams GetDefaultGraphicsSlotParam()
        {
            return new DefaultGraphicsSlotParams
            {
                ReelCount = BaseColumns,
                LineCount = 1,
                BonusIcons = new List<IconDescr>(),
                ResourceConvention = new MultiEngineResourceNameConvention()
            };
        }
        
        private DefaultGraphicsSlotParams GetSymbolGraphicsSlotParam()
        {
            return new SymbolIconsSlotParams
            {
                ReelCount = BaseColumns,
                LineCount = BaseRows,
                BonusIcons = new List<IconDescr>(),
                LowIcons = Slot190Constants.RegularIconIds.OrderByDescending(i => i).Take(4).ToList(),
                ResourceConvention = new MultiEngineResourceNameConvention(),
                ScatterIcons = Slot190Constants.ScatterIcons.Select(i => new IconDescr(i, 1)).ToList(),
                SuperSymbols = new List<Symbol>
                {
                    new Symbol(14, 3, 1),
                    new Symbol(15, 3, 1),
                }
            };
        }

        protected override IIconEnumerator CreateIconEnumerator(int engineIndex, int slotColumns, int slotRows)
        {
            // Only engine 0 gets the super-symbol enumerator; row engines use the base one.
            if (engineIndex != 0)
            {
                return base.CreateIconEnumerator(engineIndex, slotColumns, slotRows);
            }
            
            var param = (SymbolIconsSlotParams)Params[engineIndex];
            return new Slot124.Slot124SymbolEnumerator(param.ReelCount, param.LineCount, param.SuperSymbols,
                CorrectionFunc);
        }

        /// <summary>
        /// Returns a low icon chosen uniformly. Random.Next(0, 4) yields 0 to 3, so with four low
        /// icons each is equally likely.
        /// </summary>
        private int CorrectionFunc(int index)
        {
            var random = _random.Next(0, _lowIcons.Count);
            return _lowIcons[random];
        }
    }
}
