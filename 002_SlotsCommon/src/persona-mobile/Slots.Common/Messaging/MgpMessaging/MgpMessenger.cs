/*
 * Delivers typed messages from a messaging client to async handlers and caches payloads that
 * arrive for message types with no subscriber, so a later subscriber can replay them.
 * SetMessagingClient must be called first: it attaches the caching handler, and Subscribe uses the
 * client. Subscribe replays cached payloads first, then registers a live client subscription and
 * records it per message type so Unsubscribe can cancel it. Handlers always run through a task
 * factory on the scheduler given at construction. One lock guards both the registrations and the
 * cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Messaging;
using Nucleus.Serialization;
using Slots.Common.Utils;
using XLog;

namespace Slots.Common.Messaging.MgpMessaging
{
    public class MgpMessenger : IMgpMessenger
    {
        private static readonly Logger Log = LogManager.Default.GetLogger( "MgpMessenger" );
            
        private readonly IDtoFormatter _dtoFormatter;
        /// <summary>
        /// Runs every handler call, both live and replayed, on the scheduler passed to the
        /// constructor.
        /// </summary>
        private readonly TaskFactory _taskFactory;
        
        /// <summary>
        /// Set once through SetMessagingClient; Subscribe dereferences it, so it must be set before
        /// any subscription.
        /// </summary>
        private MessagingClient _messagingClient;

        /// <summary>
        /// Registrations grouped by message type; Unsubscribe searches these to find and cancel the
        /// client tokens.
        /// </summary>
        private readonly Dictionary<string, HashSet<MgpSubscription>> _subscriptionSets = new Dictionary<string, HashSet<MgpSubscription>>();
        /// <summary>
        /// Per message type, payloads that arrived with no subscriber, in arrival order, waiting
        /// for a replaying subscriber.
        /// </summary>
        private readonly Dictionary<string, Queue<object>> _unhandledMessages = new Dictionary<string, Queue<object>>();
        
        /// <summary>
        /// Guards both dictionaries above; every read and write of them takes this lock.
        /// </summary>
        private readonly object _subscriptionsLock = new object();
        
        public MgpMessenger( IDtoFormatter dtoFormatter, TaskScheduler taskScheduler )
        {
            _dtoFormatter = dtoFormatter;
            _taskFactory = new TaskFactory( taskScheduler );
        }

        /// <summary>
        /// Live payloads are wrapped in a Message with an empty id, and the handler's boolean
        /// result is ignored. The returned token is built from this messenger and the handler.
        /// </summary>
        public async Task<SubscriptionToken<TPayload>> Subscribe<TPayload>( Func<Message<TPayload>, Task<bool>> asyncHandler, string messageType, MessageReplayMode replayMode )
        {
            await ReplayUnhandled( asyncHandler, messageType, replayMode );

            lock ( _subscriptionsLock )
            {
                var subscriptionToken = _messagingClient.Subscribe<TPayload>( messageType, async payload =>
                {
                     await _taskFactory.StartNew( () => asyncHandler( new Message<TPayload>( string.Empty, messageType, payload ) ) );
                } );
                
                // Stores the handler delegate with the client token so Unsubscribe can match by
                // delegate and cancel the client subscription.
                EnsureHasSubscriptionSetForType( messageType ).Add( new MgpSubscription( asyncHandler, typeof( Message<TPayload> ), typeof( TPayload ), subscriptionToken ) );
            }

            return new SubscriptionToken<TPayload>( this, asyncHandler );
        }

        /// <summary>
        /// Drains the type's queue under the lock, then replays outside it so handlers are awaited
        /// without holding the lock; payloads the handler rejects are put back.
        /// </summary>
        private async Task ReplayUnhandled<TPayload>( Func<global::Messaging.Message<TPayload>, Task<bool>> asyncHandler, string messageType, MessageReplayMode replayMode )
        {
            if ( replayMode == MessageReplayMode.NoReplay )
            {
                return;
            }

            var payloads = new List<object>();
            lock ( _subscriptionsLock )
            {
                if ( _unhandledMessages.ContainsKey( messageType ) )
                {
                    while ( _unhandledMessages[ messageType ].Count > 0 )
                    {
                        payloads.Add( _unhandledMessages[ messageType ].Dequeue() );
                    }
                }                
            }            
            
            // Nothing was cached for this type, or the queue was already empty.
            if ( payloads.Count == 0 )
            {
                return;
            }

            switch ( replayMode )
            {
                // Replays each payload in order; a failed one is appended to the queue again,
                // after any payloads cached meanwhile.
                case MessageReplayMode.ReplayAll:
                {
                    foreach ( var payload in payloads )
                    {
                        if ( !await ReplayMessage( asyncHandler, messageType, payload ) )
                        {
                            lock ( _subscriptionsLock )
                            {
                                // The queue exists, because the key was present when payloads were
                                // drained and keys are never removed.
                                _unhandledMessages[ messageType ].Enqueue( payload );
                            }
                        }
                    }

                    break;
                }                
                // Only the newest payload is replayed. For a queue of a, b, c: if c succeeds, a
                // and b go back; if c fails, a, b and c go back.
                case MessageReplayMode.ReplayLast:
                {
                    // if last message fails to handle it will be retained
                   
                    if ( await ReplayMessage( asyncHandler, messageType, payloads.Last() ) )
                    {
                        payloads.RemoveAt( payloads.Count - 1 );
                    }
                    
                    lock ( _subscriptionsLock )
                    {
                        payloads.ForEach( x => _unhandledMessages[ messageType ].Enqueue( x ) );
                    }

                    break;
                }
            }
        }
        
        private async Task<bool> ReplayMessage<TPayload>( Func<global::Messaging.Message<TPayload>, Task<bool>> asyncHandler, string messageType, object payload )
        {
            // ensure type safety
            try
            {
                // Round-trips the stored object through the formatter to convert it to TPayload; a
                // payload that does not fit the type throws here and counts as unhandled.
                var dto = await Task.Run( () => _dtoFormatter.Deserialize<TPayload>( _dtoFormatter.Serialize( payload ) ) ).ConfigureAwait( false );

                // StartNew yields a task of the handler's task, so the first await unwraps it and
                // the second gets the handler's result.
                return await await _taskFactory.StartNew( () => asyncHandler( new Message<TPayload>( string.Empty, messageType, dto ) ) );
            }
            catch ( Exception e )
            {
                // Failures in conversion and in the handler both land here, and the payload is
                // reported as not handled.
                Log.Error( $"Error handling unhandled message {messageType} {payload}", e );
                return false;
            }
        }

        /// <summary>
        /// Returns the set for the key, creating and storing an empty one on first use; callers
        /// hold the lock.
        /// </summary>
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
        /// Matches by delegate equality, cancels the matching client tokens, then removes them. The
        /// search stops at the first message type whose set had a match, so one call removes the
        /// handler from one type only.
        /// </summary>
        public void Unsubscribe<TPayload>( Func<Message<TPayload>, Task<bool>> asyncHandler )
        {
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
        /// Attached to the client's UnsubscribedDtoReceived event; creates the per-key queue on
        /// first use, then appends.
        /// </summary>
        public void MessagingClientOnUnsubscribedDtoReceived( string key, object payload )
        {
            // cache messages so we can deliver them at a later stage
            
            lock ( _subscriptionsLock )
            {
                if ( !_unhandledMessages.ContainsKey( key ) )
                {
                    _unhandledMessages[ key ] = new Queue<object>();
                }

                _unhandledMessages[ key ].Enqueue( payload );
            }
        }


        /// <summary>
        /// Allowed once; a second call throws InvalidOperationException.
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
        /// Detaches the caching handler and does nothing if no client was set; client subscriptions
        /// made through Subscribe are not cancelled here.
        /// </summary>
        public void Dispose()
        {
            if ( _messagingClient == null )
            {
                return;
            }
            
            _messagingClient.UnsubscribedDtoReceived -= MessagingClientOnUnsubscribedDtoReceived;
        }
        
    }
}
