/*
 * Builds the jackpot panel for the slot machine. Initialize creates one panel item per jackpot and
 * finds each jackpot's scene node by a formatted name. It then attaches the node's text renderer,
 * any win animation nodes it finds and a counting line made of bitmap text cells cloned from a
 * sample glyph. An action activator driven by the game's frame pulse is paused and resumed through
 * the scene's ActiveChanged event, and is stopped in Deinitialize. Subclasses can change the
 * jackpot count, name pattern, cell layout and counting line construction.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using TelmeRia.Core;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.PopupsComponents;
using TelmeRia.Slot.SlotCommon.Slot125.Config;
using Slots.Common;
using Monosyne.Entities;
using Slots.Common.Utils;
using Slots.Common.ShiftedCounter;

namespace TelmeRia.Slot.Slot.Slot137.Jackpot
{
    internal abstract class Slot137BaseJackpotComponent : ListenerSlotComponent
    {
        /// <summary>
        /// Initialize looks up one scene node per index from 0 to JackpotsCount - 1 and uses it
        /// with no null check, so each index needs a matching node.
        /// </summary>
        protected virtual int JackpotsCount => 4;

        /// <summary>
        /// Filled with the jackpot index: with the default, index 2 gives "any_jackpot_2", and its
        /// win nodes are "any_jackpot_2_win" and "any_jackpot_2_win_darkness".
        /// </summary>
        protected virtual string JackpotNamePattern => "any_jackpot_{0}";

        /// <summary>
        /// Number of bitmap text cells cloned from the sample into each jackpot's holder.
        /// </summary>
        private const int JackpotDigitsBufferSize = 50;
        protected readonly IJackpotConfig JackpotConfig;
        protected IList<Slot137JackpotPanelItem> JackpotItems;
        protected ActionActivator ActionActivator;
        protected SlotPopupController PopupController;

        protected ContainerNode JackpotHolder;
        protected long LastTotalBet;

        public Slot137BaseJackpotComponent(IJackpotConfig jackpotConfig)
        {
            JackpotConfig = jackpotConfig;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            MachineEnvironment.GameScene.ActiveChanged += OnActiveChanged;
        }

        public override void Unsubscribe()
        {
            MachineEnvironment.GameScene.ActiveChanged -= OnActiveChanged;
            base.Unsubscribe();
        }

        public override void Initialize()
        {
            base.Initialize();
            // Each call builds a new list of items, replacing any earlier ones.
            JackpotItems = Enumerable.Range(0, JackpotsCount).Select(x => new Slot137JackpotPanelItem()).ToList();

            ActionActivator = new ActionActivator(MachineEnvironment.Game.FramePulse, null);
            // Starts the activator with a zero-length empty action, so it has an action before any
            // real one is assigned.
            ActionActivator.Action = new EmptyIntervalAction(0f);

            JackpotHolder = MachineEnvironment.SlotScene.FindById<ContainerNode>("jackpot");

            // These lists must exist before the loop, because AddWinAnimation appends to them.
            JackpotItems.ForEach(x => x.WinAnimations = new List<AbstractNode>());
            CellPropsProvider cellPropsProvider = GetCellPropsProvider();

            for (int i = 0; i < JackpotItems.Count; i++)
            {
                string name = string.Format(JackpotNamePattern, i);
                AbstractNode jackpotHolderItem = JackpotHolder.FindById<AbstractNode>(name);
                JackpotItems[i].TextComponent = jackpotHolderItem.FindById<AbstractTextRendererNode>("digital_txt");

                // Win nodes are searched in the whole jackpot holder, not inside the item, and
                // AddWinAnimation skips any that are missing.
                AddWinAnimation(JackpotHolder, JackpotItems[i].WinAnimations, name + "_win");
                AddWinAnimation(JackpotHolder, JackpotItems[i].WinAnimations, name + "_win_darkness");

                BitmapTextNode counterSample = jackpotHolderItem.FindById<BitmapTextNode>("symbol_txt");
                ContainerNode counterHolder = jackpotHolderItem.FindById<ContainerNode>("symbol_holder");

                JackpotItems[i].CountingLine = GetCountingLine(cellPropsProvider, counterSample, counterHolder);

                // The sample is only a template for the cloned cells, so it is hidden once the
                // counting line is built.
                counterSample.Visible = false;
                // Only the text component is null-checked; the item, sample and holder nodes are
                // used unchecked.
                if (JackpotItems[i].TextComponent != null) 
                    JackpotItems[i].TextComponent.Visible = false;
            }

            PopupController = new SlotPopupController(MachineEnvironment.EventAggregator);
        }

        /// <summary>
        /// By default every cell gets a kerning of 0.7, and the glyph '1' gets an extra shift of
        /// 0.2.
        /// </summary>
        protected virtual CellPropsProvider GetCellPropsProvider()
        {
            return new CellPropsProvider()
                .WithDefaultKerning(0.7f)
                .WithCellShift('1', 0.2f);
        }

        protected virtual LineCells GetCountingLine(CellPropsProvider cellPropsProvider, BitmapTextNode sample, ContainerNode holder)
        {
            List<BitmapTextNode> countingLineTfs = GetCountingLineTextFields(sample, holder);
            // The line size comes from the holder's bounds, the cell size from the sample's
            // bounds, and the shift timing from the config.
            return new LineCells(holder.BoundingRect.Size(), sample.BoundingRect.Size(), JackpotConfig.JackpotShiftDuration, countingLineTfs.ToList(), cellPropsProvider);
        }

        protected List<BitmapTextNode> GetCountingLineTextFields(BitmapTextNode sample, ContainerNode holder)
        {
            var textFields = new List<BitmapTextNode>();
            // Each clone copies the sample's font and bounds and is added under the holder, so
            // every call adds 50 children.
            for (int i = 0; i < JackpotDigitsBufferSize; i++)
            {
                var symbolTextNode = new BitmapTextNode(sample.Game, sample.ContentManager) { FontName = sample.FontName };
                symbolTextNode.BoundingRect = sample.BoundingRect;
                holder.AddChild(symbolTextNode);
                textFields.Add(symbolTextNode);
            }

            return textFields;
        }

        protected virtual void AddWinAnimation(AbstractNode holder, List<AbstractNode> animations, string name)
        {
            var anim = holder.FindById<ControlNode>(name);
            if (anim != null)
                animations.Add(anim);
        }

        protected virtual void OnActiveChanged(global::Monosyne.Components.GameComponent pulser)
        {
            // Inactive pauses the activator and active resumes it; the null check covers events
            // that arrive before Initialize.
            if (ActionActivator != null)
                ActionActivator.Pause = !pulser.Active;
        }

        public override void Deinitialize()
        {
            // Null-conditional, so Deinitialize does not fail when Initialize never created the
            // activator.
            ActionActivator?.Stop();
            base.Deinitialize();
        }
    }
}
