/*
 * Describes a five-engine reel layout and builds the reel config for each engine. DefineSlotParams
 * and DefineMapReels fill Params and ReelMappings in the same index order. Engines 0 and 4 are
 * three-row grids with super symbols that cover the full 5x3 view, and engines 1 to 3 are one-row
 * strips. CreateIconEnumerator uses that index to choose the enumerator. CreateReelConfig uses it
 * to format scene holder names and to read each engine's spacing from the scene. CreateReelConfig
 * hands back its results through MultiReelConfigs, not through its return value.
 */
using System.Collections.Generic;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Scene.V3;
using ReelsEngine;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot155
{
    /// <summary>
    /// Параметры слота.
    /// </summary>
    class Slot155SlotParams : MultiEngineWithAnimEngineSlotParams
    {
        /// <summary>
        /// Размеры отображаемой зоны барабанов (в клетках).
        /// </summary>
        protected override Size ViewReelsSize
        {
            get
            {
                // Every reel mapping in DefineMapReels gets this 5x3 size as its view size, the
                // one-row strips included.
                return new Size(5, 3);
            }
        }
        /// <summary>
        /// CorrectionFunc uses this shared generator, so every symbol enumerator made by this
        /// instance draws from one sequence.
        /// </summary>
        readonly System.Random _random = new System.Random();
        public Slot155SlotParams() : base(4, 5, 3)
        {
            FooterType = FooterType.ClassicScatter;
            BonusIcons = new List<IconDescr>();

        }
        /// <summary>
        /// Конфигуратор для сепарированных ключей
        /// </summary>
        /// <returns></returns>
        public override IResourceNameConvention CreateResourceConvention() {
            return new SeparatedResourceNameConvention();
        }
        /// <summary>
        /// The order of Params is the engine index used everywhere else. Entries 0 and 4 are
        /// three-row symbol engines and entries 1 to 3 are one-row default engines, each with five
        /// reels, matching the rectangles added in DefineMapReels.
        /// </summary>
        protected override void DefineSlotParams()
        {
            Params.Add(GetSymbolGraphicsSlotParam(3));
            Params.Add(GetDefaultGraphicsSlotParam(1));
            Params.Add(GetDefaultGraphicsSlotParam(1));
            Params.Add(GetDefaultGraphicsSlotParam(1));
            Params.Add(GetSymbolGraphicsSlotParam(3));
        }
        /// <summary>
        /// Builds the parameters for a symbol engine: the same scatter and wild descriptors as the
        /// default engines, plus one super symbol whose height GetMaxSymbolHeight later reads to
        /// offset the reel config.
        /// </summary>
        DefaultGraphicsSlotParams GetSymbolGraphicsSlotParam(int rowsCount)
        {
            return new SymbolIconsSlotParams()
            {
                ReelCount = 5,
                LineCount = rowsCount,
                BonusIcons = new List<IconDescr>(),
                ScatterIcons = new List<IconDescr>()
                {
                    new IconDescr(1, 1)
                },
                WildIcons = new List<IconDescr>()
                {
                    new IconDescr(2, 1)
                },
                ResourceConvention = new MultiEngineResourceNameConvention(),
                SuperSymbols = new List<Symbol>()
                {
                    new Symbol(2,3,1)
                }
            };
        }
        /// <summary>
        /// Same icon setup as GetSymbolGraphicsSlotParam, but as plain DefaultGraphicsSlotParams
        /// with no SuperSymbols assigned, so CreateIconEnumerator falls back to the base enumerator
        /// for these engines.
        /// </summary>
        DefaultGraphicsSlotParams GetDefaultGraphicsSlotParam(int rowsCount)
        {
            return new DefaultGraphicsSlotParams()
            {
                ReelCount = 5,
                LineCount = rowsCount,
                ScatterIcons = new List<IconDescr>()
                {
                    new IconDescr(1, 1)
                },
                WildIcons = new List<IconDescr>()
                {
                    new IconDescr(2, 1)
                },
                BonusIcons = new List<IconDescr>(),
                ResourceConvention = new MultiEngineResourceNameConvention()
            };
        }
        /// <summary>
        /// Mappings are added in Params order. The first and last cover the whole 5x3 area with
        /// AlwaysActiveEngineDetector, the same two indices that
        /// Slot155SlotSwitcher.EnableRespinEngine never toggles. The three in between each cover
        /// one five-cell row and use ReSpinsActivityEngineDetector.
        /// </summary>
        protected override void DefineMapReels()
        {
            //Default
            ReelMappings.Add(new MultiEngineReelMapping(
                new Rectangle(0, 0, 5, 3),
                ViewReelsSize,
                WinLinesMapping.Wrong,
                new AlwaysActiveEngineDetector()));

            //1 сверху
            ReelMappings.Add(new MultiEngineReelMapping(
               new Rectangle(0, 0, 5, 1),
               ViewReelsSize,
               WinLinesMapping.Wrong,
               new ReSpinsActivityEngineDetector()));

            ReelMappings.Add(new MultiEngineReelMapping(
               new Rectangle(0, 1, 5, 1),
               ViewReelsSize,
               WinLinesMapping.Wrong,
               new ReSpinsActivityEngineDetector()));

            ReelMappings.Add(new MultiEngineReelMapping(
               new Rectangle(0, 2, 5, 1),
               ViewReelsSize,
               WinLinesMapping.Wrong,
               new ReSpinsActivityEngineDetector()));

            // Only this last full-grid mapping gets a WinLinesMapping built from 0 and 50 instead
            // of WinLinesMapping.Wrong.
            ReelMappings.Add(new MultiEngineReelMapping(
                new Rectangle(0, 0, 5, 3),
                ViewReelsSize,
                new WinLinesMapping(0, 50),
                new AlwaysActiveEngineDetector()));

        }
        /// <summary>
        /// Создает иконочный энумератор для указанного движка.
        /// </summary>
        /// <param name="engineIndex">Индекс движка.</param>
        /// <param name="slotColumns">Количество колонок.</param>
        /// <param name="slotRows">Количество строк.</param>
        /// <returns></returns>
        protected override IIconEnumerator CreateIconEnumerator(
            int engineIndex,
            int slotColumns,
            int slotRows)
        {
            // With the Params built in DefineSlotParams, this branch is taken for engines 0 and 4.
            if (Params[engineIndex] is SymbolIconsSlotParams)
            {
                var currentParams = (SymbolIconsSlotParams)Params[engineIndex];

                // CorrectionFunc is handed to the enumerator as a delegate, together with that
                // engine's reel count, row count and super symbols.
                return new Slot155SymbolEnumerator(
                    currentParams.ReelCount,
                    currentParams.LineCount,
                    currentParams.SuperSymbols,
                    CorrectionFunc);
            }

            return  base.CreateIconEnumerator(engineIndex, slotColumns, slotRows);
        }
        /// <summary>
        /// Ignores index and returns a uniformly random entry of Slot155Helper.LowIcons.
        /// Random.Next excludes its upper bound, so the drawn position always falls inside the
        /// array.
        /// </summary>
        protected int CorrectionFunc(int index)
        {
            int randomIndex = _random.Next(0, Slot155Helper.LowIcons.Length);
            return Slot155Helper.LowIcons[randomIndex];
        }
        public override IReelsConfig CreateReelConfig(ContainerNode so)
        {
            var reelConfigs = new List<IReelsConfig>(Params.Count);

            for (int i = 0; i < Params.Count; i++)
            {
                var currentParams = Params[i];
                // Holder names are format strings filled with the engine index, so each engine
                // finds its own scene nodes. The search starts from so, then narrows to that
                // engine's holder for the start and end markers.
                var engineHolder = so.BfSearch<ContainerNode>(string.Format(currentParams.ResourceConvention.IconsHolderName, i));
                var slotStartHolder = engineHolder.BfSearch(string.Format(currentParams.ResourceConvention.SlotStartHolderName, i));
                var slotEndHolder = engineHolder.BfSearch(string.Format(currentParams.ResourceConvention.SlotEndHolderName, i));
                var symbolBounds = slotEndHolder.BoundingRect;
                // Spacing is the distance between the first and last slot markers divided by the
                // number of gaps between them. For example, five reels with markers at X 100 and
                // 500 give 400 / 4 = 100. With a single reel or row there is no gap to divide by,
                // so the end marker's bounding size is used instead, as for the row count of
                // engines 1 to 3.
                var distanceX = currentParams.ReelCount == 1 ? symbolBounds.Width : (slotEndHolder.TransformModel.Position.X - slotStartHolder.TransformModel.Position.X) / (currentParams.ReelCount - 1);
                var distanceY = currentParams.LineCount == 1 ? symbolBounds.Height : (slotEndHolder.TransformModel.Position.Y - slotStartHolder.TransformModel.Position.Y) / (currentParams.LineCount - 1);

                var symbolSize = new Vector2D(distanceX, distanceY);

                var multiEngineReelConfig = CreateReelsConfig(i, engineHolder, symbolSize, currentParams);
                reelConfigs.Add(multiEngineReelConfig);
            }

            // The per-engine configs are exposed only through MultiReelConfigs; this method itself
            // returns null.
            MultiReelConfigs = reelConfigs.AsReadOnly();

            return null;
        }

        /// <summary>
        /// Создает конфигурацию для указанного движка.
        /// </summary>
        /// <param name="engineIndex">Индекс указанного движка</param>
        /// <param name="iconHolder">Холдер с отображаемыми объектами.</param>
        /// <param name="symbolSize">Размеры иконки.</param>
        /// <param name="currentParams">Параметры слота.</param>
        /// <returns>Созданная конфигурация.</returns>
        protected override DefaultReelsConfig CreateReelsConfig(int engineIndex, ContainerNode iconHolder, Vector2D symbolSize, IGraphicsSlotParams currentParams)
        {
            // The config starts at the holder's position, and its area is the symbol size times
            // the reel and row counts. For example, 5 x 3 symbols of 100 x 80 give 500 x 240.
            var reelsConfig = new DefaultReelsConfig(
                new Vector2D(iconHolder.TransformModel.Position),
                new Vector2D(symbolSize.X * currentParams.ReelCount, symbolSize.Y * currentParams.LineCount),
                symbolSize,
                currentParams.ReelCount,
                currentParams.LineCount);

            // The extra rows the tallest super symbol needs beyond one cell. A maximum height of 3
            // with a symbol height of 80 gives an offset of (0, -160); height 1 gives no offset.
            int diffHeight = GetMaxSymbolHeight(Params[engineIndex].SuperSymbols) - 1;

            reelsConfig.Offset = new Vector2D(0, -reelsConfig.SymbolSize.Y * diffHeight);

            return reelsConfig;
        }
        /// <summary>
        /// Starts from 1, so an empty list, or one holding only single-cell symbols, yields 1.
        /// </summary>
        int GetMaxSymbolHeight(List<Symbol> symbols)
        {
            int height = 1;

            foreach (var symbol in symbols)
            {
                if(symbol.Height > height)
                {
                    height = symbol.Height;
                }
            }

            return height;
        }
    }
}
