/*
 * Base for a scatter pick game. A derived game builds its scene in CreateAsync and Start, and
 * reports the player's pick through RaiseScatterSelected. ShowResults hands the server's answer to
 * the executor queue as a message named "Result". When the executor reports that this message has
 * ended, ScatterGameEnded fires; the end of any other message is ignored.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MinigameEngine.Core.Messaging;
using MinigameEngine.Infrastructure.Messaging;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using TelmeRia.Core.ReelNetAPI.Model;

namespace TelmeRia.Shared.Slot.ScatterGame
{
    /// <summary>A pick game shown on a scatter stop: the player's pick is raised (OnSelectionScatter), the server's
    /// answer is played as a result message through the scene's executor queue, whose end ends the game.</summary>
    public abstract class AbstractScatterGame : IDisposable
    {
        /// <summary>
        /// This class never assigns the field; a derived game sets it, and Dispose detaches
        /// OnOnMessageEnded from it.
        /// </summary>
        protected QueueExecuterMessager _queueExecuterMessager;

        public AbstractNode Scene { get; protected set; }

        public event Action<int> OnSelectionScatter;

        public event Action ScatterGameEnded;

        public abstract Task CreateAsync(IReadOnlyList<List<int>> viewReels, int scatterId, IResourceFactory resourceFactory, string nameScene, CancellationToken token);

        public abstract void Start();

        protected abstract RoundMessage CreateMessageResult(ScatterResponse scatterResponse, int selection);

        public void ShowResults(ScatterResponse scatterResponse, int selection)
        {
            RoundMessage message = CreateMessageResult(scatterResponse, selection);
            // The name is overwritten here, whatever CreateMessageResult set, because
            // OnOnMessageEnded recognizes the end of the game only by this name.
            message.Name = ResultMessageName;
            _queueExecuterMessager.Proceed(message);
        }

        protected const string ResultMessageName = "Result";

        protected void RaiseScatterSelected(int selection)
        {
            OnSelectionScatter?.Invoke(selection);
        }

        protected void OnOnMessageEnded(IMessageCore message)
        {
            if (message.Name == ResultMessageName)
            {
                ScatterGameEnded?.Invoke();
            }
        }

        public virtual void Dispose()
        {
            // The null check makes any second call to Dispose do nothing.
            if (_queueExecuterMessager != null)
            {
                _queueExecuterMessager.OnMessageEnded -= OnOnMessageEnded;
                _queueExecuterMessager = null;
            }
        }
    }
}
