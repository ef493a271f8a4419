using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Slot.ScatterGameSelector.Popup;
using TelmeRia.Slot.ScatterGameSelector;
using Monosyne.Scene.V3;
using ScatterGameRequestAsync = TelmeRia.Slot.SlotCommon.LoadContext.ScatterGameRequestAsync;

namespace TelmeRia.Shared.Slot.ScatterGameSelector
{
    /// <summary>
    /// A scatter popup that asks the server itself: the button the player chose goes out through the machine's
    /// scatter request, the answer becomes <see cref="GameSelected"/>; the popup raises <see cref="Finished"/> when it is done.
    /// </summary>
    public abstract class AbstractScatterPopup : ScatterGameSelectorPopup
    {
        private ScatterGameRequestAsync _scatterGameRequest;

        /// <summary>The choice is played out: what it won.</summary>
        public Action<GameSelected> Finished;

        protected GameSelected GameSelected { get; set; } = new EmptyGameSelected();

        protected long TotalBet { get; private set; }

        public AbstractNode Scene => this;

        protected AbstractScatterPopup(ContainerNode node) : base(node)
        {
        }

        public virtual void PostInitialize(ScatterGameRequestAsync scatterGameRequest, ScatterPopupConfigurationDto dto)
        {
            _scatterGameRequest = scatterGameRequest;
#pragma warning disable CS0618 // the popup shows its wins against the bet it is given
            TotalBet = dto.TotalBet;
#pragma warning restore CS0618
            Configure(dto);
            ButtonSelected += async index =>
            {
                try
                {
                    await OnButtonSelected(index);
                }
                catch (OperationCanceledException)
                {
                }
            };
        }

        /// <summary>The server is asked for the chosen button; its answer is parsed.</summary>
        protected virtual async Task OnButtonSelected(int index)
        {
            GameSelected = new GameSelected(new List<ScatterInfo>(), index);
            ParseResponse(await _scatterGameRequest(index));
        }

        protected abstract void ParseResponse(ScatterResponse response);
    }
}
