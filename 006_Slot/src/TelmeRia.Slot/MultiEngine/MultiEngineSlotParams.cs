using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TelmeRia.Core.Lines;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Common.LineModel;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Scene.V3;
using ReelsEngine;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.MultiEngine
{
    /// <summary>
    /// The parameters of a slot of several reel engines: each engine's own parameters (Params, defined by
    /// DefineSlotParams) and the part of the view reels each engine shows (ReelMappings, defined by DefineMapReels),
    /// both defined once the slot's constructor has run (PostConstruction). The reels config, icon enumerator and line
    /// model are made for every engine (MultiReelConfigs, MultiIconEnumerators, MultiLineModels); the single ones that
    /// IGraphicsSlotParams gives are the first engine's.
    /// </summary>
    public abstract class MultiEngineSlotParams : DefaultGraphicsSlotParams, IMultiEngineSlotParams, IPostConstruction
    {
        private readonly int _slotColumns;
        private readonly int _slotRows;

        /// <param name="slotColumns">The reels of each engine's icon enumerator; -1: the engine's own ReelCount.</param>
        /// <param name="slotRows">The lines of each engine's icon enumerator; -1: the engine's own LineCount.</param>
        protected MultiEngineSlotParams(int slotColumns = -1, int slotRows = -1)
        {
            _slotColumns = slotColumns;
            _slotRows = slotRows;
        }

        public List<IGraphicsSlotParams> Params { get; } = new List<IGraphicsSlotParams>();

        public List<MultiEngineReelMapping> ReelMappings { get; } = new List<MultiEngineReelMapping>();

        public ReadOnlyCollection<ILineModel> MultiLineModels { get; protected set; }

        public ReadOnlyCollection<IReelsConfig> MultiReelConfigs { get; protected set; }

        public ReadOnlyCollection<IIconEnumerator> MultiIconEnumerators { get; protected set; }

        IReadOnlyList<IGraphicsSlotParams> IMultiEngineSlotParams.Params => Params;

        IReadOnlyList<ILineModel> IMultiEngineSlotParams.MultiLineModels => MultiLineModels;

        /// <summary>The size (reels, lines) of the view reels of the whole slot.</summary>
        protected virtual Size ViewReelsSize => new Size(ReelCount, LineCount);

        public virtual void PostConstruction()
        {
            DefineSlotParams();
            DefineMapReels();
        }

        protected abstract void DefineSlotParams();

        protected abstract void DefineMapReels();

        public override ILineModel CreateLineModel(ContainerNode scene, IResourceFactory resourceFactory)
        {
            var provider = CreateMultiLineProvider();
            _lineModelProvider = provider;
            MultiLineModels = provider.CreateMultiline(scene, resourceFactory, ResourceConvention);
            return MultiLineModels[0];
        }

        protected virtual MultiLineProvider CreateMultiLineProvider()
        {
            return new MultiLineProvider(Params.Count);
        }

        public override IIconEnumerator CreateIconEnumerator()
        {
            var enumerators = Params
                .Select((engineParams, engineIndex) => CreateIconEnumerator(engineIndex,
                    _slotColumns > 0 ? _slotColumns : engineParams.ReelCount,
                    _slotRows > 0 ? _slotRows : engineParams.LineCount))
                .ToList();
            MultiIconEnumerators = new ReadOnlyCollection<IIconEnumerator>(enumerators);
            return MultiIconEnumerators[0];
        }

        protected virtual IIconEnumerator CreateIconEnumerator(int engineIndex, int slotColumns, int slotRows)
        {
            return new DefaultIconEnumerator(slotColumns, slotRows);
        }

        /// <summary>
        /// Each engine's reels config: its icons holder (named by its resource convention with the engine's index),
        /// the symbol size measured between the holder's slot start and slot end nodes.
        /// </summary>
        public override IReelsConfig CreateReelConfig(ContainerNode so)
        {
            var configs = new List<IReelsConfig>(Params.Count);
            for (var engineIndex = 0; engineIndex < Params.Count; engineIndex++)
            {
                var engineParams = Params[engineIndex];
                var convention = engineParams.ResourceConvention ?? ResourceConvention;
                var iconHolder = so.BfSearch<ContainerNode>(string.Format(convention.IconsHolderName, engineIndex));
                var start = iconHolder.BfSearch<ContainerNode>(convention.SlotStartHolderName).TransformModel.Position;
                var end = iconHolder.BfSearch<ContainerNode>(convention.SlotEndHolderName).TransformModel.Position;
                var symbolSize = new Vector2D(
                    (end.X - start.X) / Math.Max(engineParams.ReelCount - 1, 1),
                    (end.Y - start.Y) / Math.Max(engineParams.LineCount - 1, 1));

                configs.Add(CreateReelsConfig(engineIndex, iconHolder, symbolSize, engineParams));
            }

            MultiReelConfigs = new ReadOnlyCollection<IReelsConfig>(configs);
            return MultiReelConfigs[0];
        }

        protected virtual DefaultReelsConfig CreateReelsConfig(int engineIndex, ContainerNode iconHolder, Vector2D symbolSize,
            IGraphicsSlotParams currentParams)
        {
            return new DefaultReelsConfig(new Vector2D(iconHolder.TransformModel.Position),
                new Vector2D(symbolSize.X * currentParams.ReelCount, symbolSize.Y * currentParams.LineCount),
                symbolSize, currentParams.ReelCount, currentParams.LineCount);
        }
    }
}
