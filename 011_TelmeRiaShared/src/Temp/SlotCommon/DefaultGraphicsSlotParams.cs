/*
 * Default graphics parameters for a slot: a 5-reel, 3-line grid, icon ids 0, 1 and 2 for bonus,
 * scatter and wild, expanding-wild spin behaviors, and the default footer and resource naming. The
 * properties are public and settable. The virtual Create methods read them when called, so values
 * changed after construction reach the line model, the icon enumerator and the reel config.
 * CreateReelConfig works out cell spacing from named holder nodes found in the scene.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.SlotBehavior;
using TelmeRia.Core.Icons;
using TelmeRia.Core.Lines;
using TelmeRia.Shared.Slot.ScatterGame;
using TelmeRia.Slot.Common.LineModel;
using Monosyne.Scene.V3;
using ReelsEngine;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using Monosyne.Models;
using Monosyne;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Shared.Slot;

namespace TelmeRia.Slot.SlotCommon
{
    public class DefaultGraphicsSlotParams : IGraphicsSlotParams
    {
        /// <summary>
        /// Protected so subclasses can replace the provider that CreateLineModel uses; the
        /// constructor sets it last.
        /// </summary>
        protected ILineModelProvider _lineModelProvider;

        public int LineCount { get; set; }

        public int ReelCount { get; set; }

        public List<IconDescr> WildIcons { get; set; }

        public List<IconDescr> LongIcons { get; set; }

        public List<Symbol> SuperSymbols { get; set; }

        public List<IconDescr> BonusIcons { get; set; }

        public List<IconDescr> ScatterIcons { get; set; }

        public ScatterType ScatterType { get; set; }

        public FooterType FooterType { get; set; }

        public IWildEnumerator WildEnumerator { get; set; }

        public bool UseGlobalProviderFactory { get; set; }

        public bool SuppressLinesChangedReDraw { get; set; }

        public bool IsCustomFreeSpinsCounter { get; set; }

        /// <summary>
        /// This is the only setting with an initializer; the rest are set in the constructor or
        /// left at their defaults.
        /// </summary>
        public bool ShowFooterInMiniGame { get; set; } = true;

        public IResourceNameConvention ResourceConvention { get; set; }

        public SlotBehaviorDescriptionProvider BehaviorDescriptionProvider { get; set; }

        public DefaultGraphicsSlotParams()
        {
            LineCount = 3;
            ReelCount = 5;
            FooterType = FooterType.Default;
            WildEnumerator = new BaseWildEnumerator(1);
            BonusIcons = new List<IconDescr> { new IconDescr(0, 1) };
            ScatterIcons = new List<IconDescr> { new IconDescr(1, 1) };
            WildIcons = new List<IconDescr> { new IconDescr(2, 1) };
            LongIcons = new List<IconDescr>();
            SuperSymbols = new List<Symbol>();
            UseGlobalProviderFactory = false;
            // This calls a virtual method from the constructor, so an override runs before the
            // derived class's constructor body and cannot rely on fields that body sets.
            ResourceConvention = CreateResourceConvention();
            BehaviorDescriptionProvider = new SlotBehaviorDescriptionProvider
            {
                RegularSpinBehaviorDescription = SlotBehaviorDescription.RegularSpinExpandingWild,
                FreeSpinBehaviorDescription = SlotBehaviorDescription.FreeSpinExpandingWild,
                ReSpinBehaviorDescription = SlotBehaviorDescription.ReSpinNormalWild,
                AutoSpinBehaviorDescription = SlotBehaviorDescription.AutoSpinExpandingWild,
                ScatterBehaviorDescription = SlotBehaviorDescription.Scatter,
                BonusBehaviorDescription = SlotBehaviorDescription.Bonus
            };
            _lineModelProvider = new DefaultLineModelProvider();
        }

        public virtual ILineModel CreateLineModel(ContainerNode scene, IResourceFactory resourceFactory)
        {
            return _lineModelProvider.Create(scene, resourceFactory, ResourceConvention);
        }

        public virtual IIconEnumerator CreateIconEnumerator()
        {
            return new DefaultIconEnumerator(ReelCount, LineCount);
        }

        public virtual IResourceNameConvention CreateResourceConvention()
        {
            return new DefaultResourceNameConvention();
        }

        public virtual GameOrientation InitialSlotOrientation => GameOrientation.Landscape;

        public virtual IReelsConfig CreateReelConfig(ContainerNode so)
        {
            // The start and end holders are looked up under the icons holder, whose own position
            // becomes the reels' origin.
            AbstractNode abstractNode = so.BfSearch<ContainerNode>(ResourceConvention.IconsHolderName);
            TransformModel transformModel = abstractNode.BfSearch<ContainerNode>(ResourceConvention.SlotStartHolderName).TransformModel;
            TransformModel transformModel2 = abstractNode.BfSearch<ContainerNode>(ResourceConvention.SlotEndHolderName).TransformModel;
            // Spacing is the start-to-end distance divided by the gaps between cells: start (100,
            // 50) and end (900, 450) with 5 reels and 3 lines give (200, 200). ReelCount and
            // LineCount need to be at least 2.
            Vector2D iconOffset = new Vector2D((transformModel2.Position.X - transformModel.Position.X) / (ReelCount - 1), (transformModel2.Position.Y - transformModel.Position.Y) / (LineCount - 1));
            // The size counts a full step per cell, so it is one step larger than the holder
            // distance: 200 × 5 = 1000 against 800.
            float reelsWidth = iconOffset.X * ReelCount;
            float reelsHeight = iconOffset.Y * LineCount;
            return new DefaultReelsConfig(new Vector2D(abstractNode.TransformModel.Position), new Vector2D(reelsWidth, reelsHeight), iconOffset, ReelCount, LineCount);
        }

        /// <summary>
        /// Accepts every response by default; subclasses override it to check the response.
        /// </summary>
        public virtual void ValidateStartGameResponse(StartGameResponse gameResp, IGameConfig gameConfig)
        {
        }
    }
}
