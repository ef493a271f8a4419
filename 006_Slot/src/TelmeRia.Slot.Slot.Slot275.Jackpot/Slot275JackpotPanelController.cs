/*
 * Keeps the jackpot amount texts in the slot scene in step with the jackpot data provider. The
 * text nodes are collected once, on first use, from nodes matching jackpot_{0} and their jp_txt
 * children. The list index serves as the jackpot id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Slot.Slot275.Config;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot275.Jackpot
{
    public class Slot275JackpotPanelController : ISlot275JackpotPanelController
    {
        private readonly ISlotSceneProvider _scene;
        private readonly ISlot275JackpotDataProvider _dataProvider;
        private readonly Lazy<List<AbstractTextRendererNode>> _jackpotTexts;

        public Slot275JackpotPanelController(ISlot275JackpotDataProvider dataProvider, ISlotSceneProvider scene)
        {
            _scene = scene;
            _dataProvider = dataProvider;
            _jackpotTexts = new Lazy<List<AbstractTextRendererNode>>(GetTextObjects);
        }

        List<AbstractTextRendererNode> GetTextObjects()
        {
            // The list order follows FindAllByPattern, and index i is treated as jackpot i.
            return _scene.SlotScene.FindAllByPattern("jackpot_{0}").Select(x => x.FindById<AbstractTextRendererNode>("jp_txt")).ToList();
        }

        /// <summary>
        /// jackpotId must index a found node. Only this call passes true to the provider; Update
        /// uses the default.
        /// </summary>
        public void Reset(int jackpotId)
        {
            _jackpotTexts.Value[jackpotId].TextRenderer.Text = _dataProvider.GetJackpotAmountById(jackpotId, true).ToCommaSeparatedString();
        }

        public void Update()
        {
            // Refreshes every found text; for example, three nodes give ids 0, 1 and 2.
            for (var i = 0; i < _jackpotTexts.Value.Count; i++)
            {
                _jackpotTexts.Value[i].TextRenderer.Text = _dataProvider.GetJackpotAmountById(i).ToCommaSeparatedString();
            }
        }
    }
}
