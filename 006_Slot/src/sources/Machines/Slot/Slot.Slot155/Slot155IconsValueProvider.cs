/*
 * Holds for each icon id a pay-table multiplier and the text nodes that show its coin value, and
 * writes those texts. RegisterIcon and RegisterTextIcon fill the table once per id. UpdateTexts
 * writes multiplier times bet, then fills each icon's step texts with the next id's value. The
 * other methods copy a value already on screen between icons, so the displayed text, not the
 * multiplier, is the source of every copy.
 */
using System.Collections.Generic;
using Monosyne.Scene.V3;
using ReelsEngine;
using Slots.Common.API.Model.Machine;
using Slots.Common.Utils;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot155 {
    internal class Slot155IconsValueProvider {
        private const string ConinsText = "coin_txt";

        private readonly Dictionary<int, IconElement> _icons = new Dictionary<int, IconElement>();
        private readonly List<PaytableItem> _payTable;

        public Slot155IconsValueProvider(List<PaytableItem> payTable) {
            _payTable = payTable;
        }

        /// <summary>
        /// The first registration of an id wins. The multiplier is the first prize of the matching
        /// pay-table item, or 0 if no item matches.
        /// </summary>
        public void RegisterIcon(IIconModel iconModel, int iconId) {
            if (_icons.ContainsKey(iconId)) {
                return;
            }

            var multi = 0;
            if (_payTable.Exists(x=>x.id == iconId)) {
                multi = _payTable.Find(x => x.id == iconId).prizes.First();
            }

            _icons[iconId] = new IconElement();
            _icons[iconId].Price = multi;

            _icons[iconId].Texts.AddRange(CollectTexts(iconModel.Icon(iconId, false), ConinsText));
        }

        public void RegisterTextIcon(IIconModel iconModel, int iconId) {
            if (_icons.ContainsKey(iconId)) {
                return;
            }

            var multi = 0;
            // The multiplier comes from the pay-table item whose id is 37 below this icon id.
            if (_payTable.Exists(x => x.id == iconId-37)) {
                multi = _payTable.Find(x => x.id == iconId-37).prizes.First();
            }

            _icons[iconId] = new IconElement();
            _icons[iconId].Price = multi;

            // Texts come from both variants of the icon (second argument false and true); step
            // texts come only from the true variant, under the coin_txt_update id.
            _icons[iconId].Texts.AddRange(CollectTexts(iconModel.Icon(iconId, false), ConinsText));
            _icons[iconId].Texts.AddRange(CollectTexts(iconModel.Icon(iconId, true), ConinsText));

            _icons[iconId].StepTexts.AddRange(CollectTexts(iconModel.Icon(iconId, true), "coin_txt_update"));
        }

        private IReadOnlyList<AbstractTextRendererNode> CollectTexts(AbstractNode scene, string textId) {
            // A missing scene yields an empty list rather than failing.
            if (scene == null) {
                return new List<AbstractTextRendererNode>();
            }

            return scene.FindAllById<AbstractTextRendererNode>(textId);
        }

        public void UpdateTexts(long bet) {
            foreach (var icon in _icons) {
                var price = icon.Value.Price * bet;

                icon.Value.Texts.ForEach(x => x.TextRenderer.Text = price.ToShortenedStringEx());
            }

            // Runs after the first loop, so GetIconPrice reads the value just written. Icon k's
            // step texts show the price of icon k+1 when k+1 is registered.
            foreach (var iconElement in _icons) {
                if (_icons.ContainsKey(iconElement.Key + 1)) {
                    var prize = GetIconPrice(iconElement.Key + 1);

                    iconElement.Value.StepTexts.ForEach(x => x.TextRenderer.Text = prize);
                }
            }
        }

        /// <summary>
        /// Both ids must be registered and iconIdFrom must have at least one text, or the lookups
        /// throw.
        /// </summary>
        public void UpdateIconTexts(int iconIdToSet, int iconIdFrom) {
            var prize = GetIconPrice(iconIdFrom);

            _icons[iconIdToSet].Texts.ForEach(x => x.TextRenderer.Text = prize);

            if (_icons.ContainsKey(iconIdFrom + 1) && _icons[iconIdToSet].StepTexts.Any()) {
                var nextPrize = GetIconPrice(iconIdFrom + 1);

                _icons[iconIdToSet].StepTexts.ForEach(x => x.TextRenderer.Text = nextPrize);
            }
        }

        /// <summary>
        /// Does nothing for an unregistered iconIdFrom, and step texts are left unchanged.
        /// </summary>
        public void SetIconNextStepDefaultText(int iconId, int iconIdFrom) {
            if (_icons.ContainsKey(iconIdFrom)) {
                var prize = GetIconPrice(iconIdFrom);

                _icons[iconId].Texts.ForEach(x => x.TextRenderer.Text = prize);
            }
        }

        /// <summary>
        /// Returns the text of the first text node, so it reflects the last write rather than
        /// Price; it throws for an unknown id or for an icon with no texts.
        /// </summary>
        public string GetIconPrice(int iconId) {
            return _icons[iconId].Texts[0].TextRenderer.Text;
        }

        private class IconElement {
            public double Price;
            public readonly List<AbstractTextRendererNode> Texts = new List<AbstractTextRendererNode>();
            public readonly List<AbstractTextRendererNode> StepTexts = new List<AbstractTextRendererNode>();
        }
    }
}
