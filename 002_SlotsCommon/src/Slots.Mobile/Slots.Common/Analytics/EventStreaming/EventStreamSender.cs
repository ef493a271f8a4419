/*
 * Batches event records and posts them as JSON. Records collect in a list that is flushed when it
 * holds BufferSize entries, or when a repeating GameTimer started on the first Send fires every
 * FlushInterval. Each flush sends one form field, "records", containing the JSON array, and then
 * clears the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Monosyne;
using Newtonsoft.Json;
using Core.Http;

namespace Slots.Common.Analytics.EventStreaming
{
	public class EventStreamSender
	{
		public const int BufferSize = 10;
        public static readonly float FlushInterval = 10000;
        private readonly string _endpoint;
		private GameTimer _timer;
	    protected static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(typeof(EventStreamSender).Name);

		private readonly List<Dictionary<string, string>> _eventDtoList = new List<Dictionary<string, string>>(BufferSize);

		public EventStreamSender(string endpoint)
		{
			_endpoint = endpoint;
		}

        public void Send(Dictionary<string, string> eventDto)
		{
			RunTimerIfNotStarted();
			lock (_eventDtoList)
			{
				_eventDtoList.Add(eventDto);
				// Flush runs while this lock is held and takes the same lock again, which Monitor
				// allows because it is reentrant.
				if (_eventDtoList.Count >= BufferSize)
					Flush();
			}
		}

		private void RunTimerIfNotStarted()
		{
			if (_timer == null)
			{
				_timer = new GameTimer(FlushInterval, FlushInterval);
				_timer.Elapsed += OnTimerTick;
			}
		}

		private void OnTimerTick()
		{
			Flush();
		}

		private void Flush()
		{
			// The check outside the lock avoids locking on empty timer ticks, and the check inside
			// repeats it under the lock.
			if (_eventDtoList.Count < 1)
				return;

			lock (_eventDtoList)
			{
				if (_eventDtoList.Count < 1)
					return;
				// Post serializes the list synchronously before its first await, so clearing the
				// list on the next line does not change the payload.
				Post(_eventDtoList, _endpoint);
				_eventDtoList.Clear();
			}
		}

		private async void Post(List<Dictionary<string, string>> eventDtoList, string url)
		{
			string json = JsonConvert.SerializeObject(eventDtoList);
			var values = new[]
			{
				new KeyValuePair<string, string>("records", json)
			};

			using (HttpClient client = new HttpClientFactory().Create())
			using (FormUrlEncodedContent content = new FormUrlEncodedContent(values))
			{
				try
				{
					// The response status is not checked. Only exceptions are logged, and they are
					// caught inside this async void method so they never reach the caller.
					await client.PostAsync(url, content).ConfigureAwait(false);
				}
				catch (Exception e)
				{
					Log.Error("Event Stream Post Exception", e);
				}
			}
		}
	}
}
