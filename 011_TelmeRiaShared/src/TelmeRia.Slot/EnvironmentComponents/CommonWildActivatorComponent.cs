/*
 * Builds a wild animation activator backed by preloaded wild nodes. For each configured reel it
 * loads _maxWildsPerReel copies of slot/wild.object and places them under the animated icon holder
 * at that reel's horizontal offset. The jagged array is then passed to AdvancedWildActivator.
 * SetWildsOnReels decides the reels and the count, and can be called again before the activator is
 * created to change them. Reels left out of the list keep a null entry in the array.
 */
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Models;
using Monosyne.Scene.V3;
using ReelsEngine;
using Slots.Common;
using Slots.Common.Machines.Resources;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.EnvironmentComponents
{
    public class CommonWildActivatorComponent : SimpleWildActivatorComponent
    {
        protected readonly IEnumerable<IconDescr> _wildIndexes;
        protected int _maxWildsPerReel;
        /// <summary>
        /// In which reels wilds will appear
        /// </summary>
        protected List<int> _wildReels;

        public CommonWildActivatorComponent(int slotColumns, IEnumerable<IconDescr> wildIndexes, IDispatcher dispatcher,int maxWildsPerReel = 2, List<int> wildReelsIndexes = null, IResourceNameConvention resourceNameConvention = null) : base(slotColumns, dispatcher, resourceNameConvention)
        {
            // A null list becomes empty, so the activator never receives null.
            _wildIndexes = wildIndexes ?? new List<IconDescr>();

            SetWildsOnReels(maxWildsPerReel, wildReelsIndexes);
        }

        /// <summary>
        /// Updates wilds configuration that is loaded in the environment component instantiation.
        /// So you can alter it some how for another run of the environment
        /// </summary>
        public void SetWildsOnReels(int maxWildsPerReel, List<int> wildReelsIndexes)
        {
            // Null means every column. For example, with 5 columns this gives [0, 1, 2, 3, 4].
            _wildReels = wildReelsIndexes ?? Enumerable.Range(0, _slotColumns).ToList();
            _maxWildsPerReel = maxWildsPerReel;

        }

        protected override IReelAnimationActivator CreateWildActivator(ContainerNode scene, IResourceFactory resourceFactory, GameEnvironment gameEnvironment)
        {
            ContainerNode[][] wilds = new ContainerNode[_slotColumns][];

            ContainerNode animIconHolder = scene.BfSearch<ContainerNode>(_resourceConvention.AnimIconHolderName);

            // Each reel index must lie in 0.._slotColumns-1, or storing into wilds throws
            // IndexOutOfRangeException after that reel's nodes were already added.
            foreach (var reel in _wildReels)
            {
                List<ContainerNode> reelIcons = new List<ContainerNode>();
                for(int i = 0;i < _maxWildsPerReel; i++)
                {
                    ContainerNode newWild = resourceFactory.Load<ContainerNode>("slot/wild.object");
                    TransformModel transform = newWild.TransformModel;
                    // The offset is the icon node position plus one symbol width per reel. For
                    // example, position (100, 50), width 200 and reel 2 give (500, 50). The next
                    // two lines move that offset into Origin as (-500, -50) and reset Position to
                    // zero.
                    transform.Position = gameEnvironment.IconRenderObject.Node.TransformModel.Position +
                                            new Vector2D(gameEnvironment.ReelConfig.SymbolSize.X * reel, 0);
                    transform.Origin = new Vector2D(-transform.Position.X, -transform.Position.Y);
                    transform.Position = Vector2D.Zero;

                    reelIcons.Add(newWild);
                    animIconHolder.AddChild(newWild);
                }
                wilds[reel] = reelIcons.ToArray();
            }

            // No name convention is passed, so the default null reaches AdvancedWildActivator.
            return CreateWildActivator(gameEnvironment, wilds, animIconHolder);
        }

        /// <summary>
        /// Virtual hook that lets subclasses return a different activator for the same preloaded
        /// nodes.
        /// </summary>
        protected virtual IReelAnimationActivator CreateWildActivator(GameEnvironment gameEnvironment, ContainerNode[][] wilds, ContainerNode animIconHolder, IReelAnimationNameConvention nameConvention = null)
        {
            return new AdvancedWildActivator(wilds, nameConvention, _wildIndexes, gameEnvironment.ReelConfig.SymbolSize, animIconHolder);
        }
    }
}
