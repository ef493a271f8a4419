/*
 * Wraps one album icon node. It listens to the node's child named Button and raises Selected with
 * the icon's Id, and it drives the node's state machine to show idle, unlocked, price-hidden or
 * reward states. Each reward method records RewardType before posting its state. Each comes in a
 * plain form that doesn't wait and an Async form that returns the state machine's task. Page and
 * Id are fixed at construction.
 */
namespace TelmeRia.Slot.Slot.Slot379.Features.Album.Ui
{
    using System;
    using System.Globalization;
    using System.Threading;
    using TelmeRia.Slot.Slot.Slot379.Features.Album.Data;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using Slots.Common.Utils;

    public class Slot379AlbumItemUiControl
    {
        private readonly ControlNode _node;
        public event Action<int> Selected;
        public int Page { get; }
        public int Id { get; }
        public Slot379AlbumRewardType RewardType;

        public Slot379AlbumItemUiControl(ControlNode node, int page, int id)
        {
            _node = node;
            Page = page;
            Id = id;

            // Subscribing in the constructor forwards clicks for the whole life of the control;
            // nothing here removes the handler.
            SubscribeOnClicked();
        }

        private void OnItemClicked()
        {
            Selected?.Invoke(Id);
        }

        private void SubscribeOnClicked()
        {
            // Looks up the child with id Button, which the node must contain.
            _node.FindById<AbstractButtonNode>("Button").Clicked += OnItemClicked;
        }

        public void SetState(string state)
        {
            _node.PostStateMachineEvent(state);
        }

        /// <summary>
        /// Returns the task of the state machine event so callers can wait for the transition;
        /// SetState does not wait.
        /// </summary>
        public System.Threading.Tasks.Task SetStateAsync(string state, CancellationToken token = default)
        {
            return _node.PostStateMachineEventAsync(state, token);
        }

        public void SetValue(double amount)
        {
            // The award is shown in shortened form through ToShortenedStringEx, while SetCost
            // below prints the full number with invariant culture, so no locale separators appear.
            _node.FindById<AbstractTextRendererNode>("value_award_text").TextRenderer.Text = amount.ToShortenedStringEx();
        }

        public void SetCost(double amount)
        {
            _node.FindById<AbstractTextRendererNode>("gems_cost_text").TextRenderer.Text = amount.ToString(CultureInfo.InvariantCulture);
        }

        public void WinCoins(bool animated)
        {
            RewardType = Slot379AlbumRewardType.Coins;
            SetState(animated ? "win_value" : "win_value_static");
        }

        public System.Threading.Tasks.Task WinCoinsAsync(bool animated, CancellationToken token)
        {
            RewardType = Slot379AlbumRewardType.Coins;
            return SetStateAsync(animated ? "win_value" : "win_value_static", token);
        }

        public void WinCoinsMultiplied(bool animated)
        {
            RewardType = Slot379AlbumRewardType.CoinsMultiplied;
            // A non-animated multiplied win posts the same win_value_static state as a plain coin
            // win; only RewardType tells them apart.
            SetState(animated ? "win_value_x2" : "win_value_static");
        }

        public System.Threading.Tasks.Task WinCoinsMultipliedAsync(bool animated, CancellationToken token)
        {
            RewardType = Slot379AlbumRewardType.CoinsMultiplied;
            return SetStateAsync(animated ? "win_value_x2" : "win_value_static", token);
        }

        public void RewardAll(bool animated)
        {
            RewardType = Slot379AlbumRewardType.AwardAll;
            SetState(animated ? "win_all" : "win_all_static");
        }

        public System.Threading.Tasks.Task RewardAllAsync(bool animated, CancellationToken token)
        {
            RewardType = Slot379AlbumRewardType.AwardAll;
            return SetStateAsync(animated ? "win_all" : "win_all_static", token);
        }

        public void PickAgain(bool animated)
        {
            RewardType = Slot379AlbumRewardType.PickAgain;
            SetState(animated ? "win_again" : "win_again_static");
        }

        public System.Threading.Tasks.Task PickAgainAsync(bool animated, CancellationToken token)
        {
            RewardType = Slot379AlbumRewardType.PickAgain;
            return SetStateAsync(animated ? "win_again" : "win_again_static", token);
        }

        /// <summary>
        /// Unlock, Idle and HidePrice change only the visual state and leave RewardType as it was.
        /// </summary>
        public void Unlock()
        {
            SetState("unlock");
        }

        public void Idle()
        {
            SetState("idle");
        }

        public void HidePrice()
        {
            SetState("idle_no_price");
        }

        public System.Threading.Tasks.Task HidePriceAsync(CancellationToken token)
        {
            return SetStateAsync("idle_no_price", token);
        }
    }
}
