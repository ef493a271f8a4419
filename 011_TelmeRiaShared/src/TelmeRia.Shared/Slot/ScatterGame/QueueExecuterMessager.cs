using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MinigameEngine.Infrastructure.Messaging;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Shared.Slot.ScatterGame
{
    /// <summary>Plays a scene's messages one after another: each message posted to the scene as its state machine
    /// event (the message's name), and ends (OnMessageEnded) when that state's animation ends, before the next one
    /// starts. The executor file (executorPath) names the scene's message animations.</summary>
    public class QueueExecuterMessager
    {
        private readonly Queue<IMessageCore> _queue = new Queue<IMessageCore>();
        private readonly AbstractNode _scene;
        private bool _running;

        public QueueExecuterMessager(IResourceFactory resourceFactory, string executorPath, AbstractNode scene)
        {
            _scene = scene;
        }

        public event Action<IMessageCore> OnMessageEnded;

        public async void Proceed(IMessageCore message)
        {
            _queue.Enqueue(message);
            if (_running)
            {
                return;
            }
            _running = true;
            while (_queue.Count > 0)
            {
                IMessageCore current = _queue.Dequeue();
                await (_scene?.PostStateMachineEventAsync(current.Name) ?? Task.CompletedTask);
                OnMessageEnded?.Invoke(current);
            }
            _running = false;
        }
    }
}
