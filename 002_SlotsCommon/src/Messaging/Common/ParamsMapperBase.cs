/*
 * Parses the query string of a link into a string dictionary. When that dictionary has at least
 * one entry, it raises DataReceived on the shared RootEventAggregator with it. Subclasses supply
 * Dispose and can call TryRaiseDataReceivedEvent directly with dictionaries they build themselves.
 */
using System;
using System.Linq;
using Monosyne.Ext;
using Core.Http;
using DictionaryStringString =
    System.Collections.Generic.Dictionary<string, string>;
using XLog;

namespace Slots.Common.Common
{
    public abstract class ParamsMapperBase : IDisposable
    {
        protected readonly RootEventAggregator RootEventAggregator;

        private static Logger Log = LogManager.Default.GetLogger("ParamsMapperBase");

        protected ParamsMapperBase(RootEventAggregator rootEventAggregator)
        {
            RootEventAggregator = rootEventAggregator;
        }

        public void HandleLink(string link)
        {
            var queryParams = UriUtil.ParseQueryString(link);
            
            if (queryParams.Keys.Any())
            {
                Log.Info("Handled link - " + link);
            }
            
            TryRaiseDataReceivedEvent(queryParams);
        }

        /// <summary>
        /// Returns false and raises nothing for an empty dictionary, so a caller can tell whether
        /// any data went out.
        /// </summary>
        protected bool TryRaiseDataReceivedEvent(DictionaryStringString dict)
        {
            if (dict.Count > 0)
            {
                RootEventAggregator.DataReceived.Raise(dict);
                return true;
            }

            return false;
        }

        public abstract void Dispose();
    }
}
