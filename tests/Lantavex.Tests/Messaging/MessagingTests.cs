/*
 * Tests that a message published by a local StandInServer reaches a handler subscribed on
 * MgpMessenger, and that a client stopped right after starting stays disconnected. Each test
 * starts the server on a free loopback port. It then builds a MessagingClient for that server's
 * "messaging/match" endpoint, signed in as user 42. In the delivery test, the client is handed to
 * the messenger and the subscription is made before the client starts.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Messaging;
using Playtika.Serialization.NewtonsoftJson;
using Servers;
using Slots.Common.Messaging;
using Slots.Common.Messaging.MgpMessaging;
using Xunit;

namespace Lantavex.Tests.Messaging
{
    // A message of the messaging node reaches the game's messenger (MgpMessenger) through its messaging client
    // (MessagingClientFactory, MessagingClient, the matching API) and the Nucleus client, over the stand-in node.
    public class MessagingTests
    {
        /// <summary>
        /// The field names match the published payload's property names, giftId and coins.
        /// </summary>
        public class GiftDto
        {
            public string giftId;
            public long coins;
        }

        [Fact]
        public async Task MessageOfTheNodeReachesTheSubscribedHandler()
        {
            using var server = StartServer();
            var formatter = new JsonDtoFormatter();
            var client = CreateClient(server, formatter);
            var messenger = new MgpMessenger(formatter, TaskScheduler.Default);
            messenger.SetMessagingClient(client);

            // The handler hands the message to the awaiting test through this source; TrySetResult
            // keeps a second delivery from throwing.
            var received = new TaskCompletionSource<Message<GiftDto>>();
            await messenger.Subscribe<GiftDto>(message =>
            {
                received.TrySetResult(message);
                return Task.FromResult(true);
            }, "gift", MessageReplayMode.NoReplay);
            // The client starts only after Subscribe, so the handler is in place before the
            // connection can deliver anything.
            client.Start();

            var deadline = DateTime.UtcNow.AddSeconds(20);
            // The client connects asynchronously, so the loop publishes again every 100 ms for as
            // long as PublishAsync returns 0, for up to 20 s.
            while (await server.PublishAsync("/user/42", "gift", new { giftId = "g1", coins = 500 }) == 0 && DateTime.UtcNow < deadline)
            {
                await Task.Delay(100);
            }

            // WaitAsync bounds the wait, so a lost message fails with a TimeoutException instead
            // of hanging the run.
            var gift = await received.Task.WaitAsync(TimeSpan.FromSeconds(20));
            Assert.Equal("gift", gift.Type);
            Assert.Equal("g1", gift.Payload.giftId);
            Assert.Equal(500, gift.Payload.coins);
            await client.Stop();
        }

        [Fact]
        public async Task StopWhileConnectingLeavesTheClientDisconnected()
        {
            using var server = StartServer();
            var client = CreateClient(server, new JsonDtoFormatter());

            client.Start();
            await client.Stop();
            // The 3 s pause gives any connection attempt already under way time to finish, so a
            // connection that survives Stop shows up in the assert.
            await Task.Delay(TimeSpan.FromSeconds(3));

            Assert.False(client.IsConnected);
        }

        private static StandInServer StartServer()
        {
            // Port 0 lets the system pick a free port, and the probe is stopped to release it
            // before StandInServer binds it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return new StandInServer(port).Start();
        }

        /// <summary>
        /// The header provider builds a new dictionary on each call, and its userId 42 matches the
        /// "/user/42" channel published to.
        /// </summary>
        private static MessagingClient CreateClient(StandInServer server, JsonDtoFormatter formatter) =>
            new MessagingClientFactory(formatter).Create(
                server.BaseUrl + "messaging/match",
                () => Task.FromResult(new Dictionary<string, string> { ["userId"] = "42" }));
    }
}
