/*
 * Wraps another messenger: each subscribe and unsubscribe is forwarded to it and also mirrored as
 * a live subscription on this object's own messaging client. Replay, caching of payloads with no
 * subscriber, and the returned token all come from the wrapped messenger. SetMessagingClient must
 * be called before Subscribe, and Dispose detaches the forwarding handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Messaging;
using Slots.Common.Utils;

namespace Slots.Common.Messaging.MgpMessaging
{
    public class MgpMessengerDecorator : IMgpMessenger
    {
        private readonly IMgpMessenger _messenger;
        
        private MessagingClient _messagingClient;
        private readonly TaskFactory _taskFactory;

        private readonly Dictionary<string, HashSet<MgpSubscription>> _subscriptionSets = new Dictionary<string, HashSet<MgpSubscription>>();
        private readonly object _subscriptionsLock = new object();
        
        public MgpMessengerDecorator( IMgpMessenger messenger, TaskScheduler taskScheduler )
        {
            _messenger = messenger;
            _taskFactory = new TaskFactory( taskScheduler );
        }
        
        public Task<SubscriptionToken<TPayload>> Subscribe<TPayload>( Func<Message<TPayload>, Task<bool>> asyncHandler, string messageType, MessageReplayMode replayMode )
        {
            // The wrapped messenger's task is returned without being awaited, so its replay may
            // still be running when this returns, while the registration below happens at once.
            var token = ( ( IMessenger ) _messenger ).Subscribe( asyncHandler, messageType, replayMode );

            lock ( _subscriptionsLock )
            {
                // Runs the handler on this object's scheduler with an empty message id; its result
                // is ignored.
                var subscriptionToken = _messagingClient.Subscribe<TPayload>( messageType, async payload =>
                {
                     await _taskFactory.StartNew( () => asyncHandler( new Message<TPayload>( string.Empty, messageType, payload ) ) );
                } );
                
                
                EnsureHasSubscriptionSetForType( messageType ).Add( new MgpSubscription( asyncHandler, typeof( Message<TPayload> ), typeof( TPayload ), subscriptionToken ) );
            }
            
            return token;
        }
        
        private HashSet<MgpSubscription> EnsureHasSubscriptionSetForType( string subscriptionKey )
        {
            HashSet<MgpSubscription> set;
            if ( !_subscriptionSets.TryGetValue( subscriptionKey, out set ) )
            {
                set = new HashSet<MgpSubscription>();
                _subscriptionSets[ subscriptionKey ] = set;
            }

            return set;
        }

        /// <summary>
        /// Removes the handler from the wrapped messenger first, then cancels and removes this
        /// object's own registrations, stopping at the first message type with a match.
        /// </summary>
        public void Unsubscribe<TPayload>( Func<Message<TPayload>, Task<bool>> asyncHandler )
        {
            ((IMessenger)_messenger).Unsubscribe( asyncHandler );
            
            var removeWhat = ( Delegate ) asyncHandler;
            
            lock ( _subscriptionsLock )
            {
                foreach ( var kvp in _subscriptionSets )
                {
                    kvp.Value.Where( subscription => subscription.Delegate == removeWhat ).ForEach( x => x.SubscriptionToken.Unsubscribe() );
                    if ( kvp.Value.RemoveWhere( subscription => subscription.Delegate == removeWhat ) > 0 )
                    {
                        break;
                    }
                }                
            }
        }
        
        /// <summary>
        /// Allowed once; a second call throws. Payloads this client has no subscriber for are
        /// passed on to the wrapped messenger.
        /// </summary>
        public void SetMessagingClient( MessagingClient client )
        {
            if ( _messagingClient != null )
            {
                throw new InvalidOperationException();
            }

            _messagingClient = client;
            _messagingClient.UnsubscribedDtoReceived += MessagingClientOnUnsubscribedDtoReceived;
        }
        
        /// <summary>
        /// This object keeps no cache; the wrapped messenger stores the payload for later replay.
        /// </summary>
        public void MessagingClientOnUnsubscribedDtoReceived( string key, object payload )
        {
            _messenger.MessagingClientOnUnsubscribedDtoReceived( key, payload );
        }


        /// <summary>
        /// Detaches the forwarding handler if a client was set; the wrapped messenger is not
        /// disposed here.
        /// </summary>
        public void Dispose()
        {
            if ( _messagingClient != null )
            {
                _messagingClient.UnsubscribedDtoReceived -= MessagingClientOnUnsubscribedDtoReceived;
            }
        }
    }
}
