/*
 * Response whose payload may arrive in either result or data; ParsedResult picks one.
 */
using System;
using System.Collections.Generic;

namespace Slots.Common.API.Model
{
    public class SlotsServerResponseDto<T> : ServerResponseBase 
    {
        public T result;
        public T data;

        /// <summary>
        /// Falls back to data whenever result equals default(T), which is null for reference types
        /// but also 0 or false for value types, so a real result of 0 yields data instead.
        /// </summary>
        public T ParsedResult => EqualityComparer<T>.Default.Equals(result, default) ? data : result;
    }
}
