/*
 * Central hub of named app-lifecycle event sources, with plain EventSource fields for pause,
 * resume and closing and HistoricalEventSource fields for launch, deeplink, received data and
 * crash reporting. Callers subscribe to the public readonly fields directly. Dispose tears every
 * source down, while the DEV_BUILD-only members clear some histories and attach no-op
 * subscriptions. Those subscriptions are tied to one shared cancellation token.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Core.Events;
using XLog;
using Slots.Common.Utils;

namespace Slots.Common
{
	public class RootEventAggregator : EventAggregatorBase
	{
		public RootEventAggregator()
		{
			// One token source backs every SetupLogging subscription, so a single Cancel detaches
			// them all.
			this._logToken = new CancellationTokenSource();
		}

		public override void Dispose()
		{
			// Cancel must come before disposing the source at the end, because Cancel on a
			// disposed CancellationTokenSource throws ObjectDisposedException.
			this._logToken.Cancel();
			this.Launched.Dispose();
			this.Paused.Dispose();
			this.Resumed.Dispose();
			this.AppPaused.Dispose();
			this.AppResumed.Dispose();
			this.AppClosing.Dispose();
			this.LaunchedFromDeeplink.Dispose();
			this.DataReceived.Dispose();
			this.CrashSent.Dispose();
			this.CrashSendingFailed.Dispose();
			this._logToken.Dispose();
		}

		/// <summary>
		/// With DEV_BUILD undefined, the compiler drops every call to this method, so release
		/// builds keep their histories.
		/// </summary>
		[Conditional("DEV_BUILD")]
		public void Clear()
		{
			this.Launched.Clear();
			this.AppResumed.Clear();
			this.LaunchedFromDeeplink.Clear();
			this.DataReceived.Clear();
		}

		[Conditional("DEV_BUILD")]
		private void SetupLogging()
		{
			this.Launched.SubscribeWithCancellation(delegate
			{
			}, this._logToken.Token);
			this.Paused.SubscribeWithCancellation(delegate
			{
			}, this._logToken.Token);
			this.Resumed.SubscribeWithCancellation(delegate
			{
			}, this._logToken.Token);
			this.AppPaused.SubscribeWithCancellation(delegate
			{
			}, this._logToken.Token);
			this.AppResumed.SubscribeWithCancellation(delegate
			{
			}, this._logToken.Token);
			this.AppClosing.SubscribeWithCancellation(delegate
			{
			}, this._logToken.Token);
			this.LaunchedFromDeeplink.SubscribeWithCancellation(delegate(string _)
			{
			}, this._logToken.Token);
			this.DataReceived.SubscribeWithCancellation(delegate(Dictionary<string, string> _)
			{
			}, this._logToken.Token);
		}

		private readonly CancellationTokenSource _logToken;

		public readonly EventSource Paused = new EventSource();

		public readonly EventSource Resumed = new EventSource();

		public readonly EventSource AppPaused = new EventSource();

		public readonly EventSource AppClosing = new EventSource();

		public readonly HistoricalEventSource Launched = new HistoricalEventSource();

		public readonly HistoricalEventSource AppResumed = new HistoricalEventSource();

		public readonly HistoricalEventSource<string> LaunchedFromDeeplink = new HistoricalEventSource<string>();

		public readonly HistoricalEventSource<string> CrashSent = new HistoricalEventSource<string>();

		public readonly HistoricalEventSource<Exception> CrashSendingFailed = new HistoricalEventSource<Exception>();

		public readonly HistoricalEventSource<Dictionary<string, string>> DataReceived = new HistoricalEventSource<Dictionary<string, string>>();
	}
}
