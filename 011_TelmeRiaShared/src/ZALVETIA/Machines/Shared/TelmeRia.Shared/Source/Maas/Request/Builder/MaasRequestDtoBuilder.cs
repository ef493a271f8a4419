/*
 * Builds a request DTO by recording actions and replaying them in order on a new instance each
 * time Build is called. The guid and timestamp helpers are deferred actions too. They throw
 * InvalidOperationException during Build, not when added, if the DTO type lacks the matching
 * interface.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Common;
using Slots.Common.Config;

namespace TelmeRia.Shared.Maas.Request.Builder
{
    public class MaasRequestDtoBuilder<T> where T : class, new()
    {
        private readonly IRequestGuidManager _requestGuidManager;
        
        private readonly List<Action<T>> _processors = new List<Action<T>>();
        
        public string RequestRoute { get; }

        public MaasRequestDtoBuilder(IRequestGuidManager requestGuidManager, string requestRoute)
        {
            _requestGuidManager = requestGuidManager;
            RequestRoute = requestRoute;
        }
        
        public MaasRequestDtoBuilder<T> Set(Action<T> setAction)
        {
            _processors.Add(setAction);
            return this;
        }

        public MaasRequestDtoBuilder<T> SetAutoGuid()
        {
            _processors.Add(dto =>
            {
                if (dto is IGuidRequestDto guidRequestDto)
                {
                    // Each time Build replays this action, the route's stored entry is cleared
                    // before GetOrCreate is called. The resulting value is written to the DTO as a
                    // string.
                    _requestGuidManager.Clear(RequestRoute);
                    guidRequestDto.RequestGuid = _requestGuidManager.GetOrCreate(RequestRoute).ToString();
                }
                else
                {
                    throw new InvalidOperationException("request dto type is not support automatic guid set");
                }
            });
            return this;
        }
        
        public MaasRequestDtoBuilder<T> SetCurrentTimestamp()
        {
            _processors.Add(dto =>
            {
                if (dto is ITrackableRequestDto trackableRequestDto)
                {
                    // Counts milliseconds since ConstantsAndOverrides.UnixTime, with the fraction
                    // dropped by the ulong cast. The field then holds the invariant-culture UTC
                    // date, " - " and that number. UtcNow is read twice, so the two parts can
                    // differ slightly.
                    ulong timestamp = (ulong)(DateTime.UtcNow - ConstantsAndOverrides.UnixTime).TotalMilliseconds;
                    trackableRequestDto.RequestTime = DateTime.UtcNow.ToString(CultureInfo.InvariantCulture) +" - "+   timestamp.ToString();
                }
                else
                {
                    throw new InvalidOperationException("type doesnt inherit ITrackableRequestDto");
                }
            });
            return this;
        }

        public T Build()
        {
            T request = new T();

            // Actions run in the order they were added, so a later Set can overwrite an earlier
            // value. Any throwing action aborts the Build.
            foreach (var processor in _processors) processor(request);
            
            return request;
        }
    }
}
