/*
 * Builds a URL by appending name=value query arguments to a base URI. It adds "?" before the first
 * argument and "&" before each later one, and Build and ToString return the text so far.
 */
using System;
using System.Text;

namespace Slots.Common.Helpers
{
    public class UriQueryBuilder
    {
        private readonly StringBuilder _stringBuilder = new StringBuilder();
        private bool _hasArguments;

        public UriQueryBuilder(string baseUri)
        {
            _stringBuilder.Append(baseUri);
        }

        public UriQueryBuilder AppendArgument(string name, string value)
        {
            if (!_hasArguments)
            {
                // The first argument always gets "?", so baseUri is expected to carry no query of
                // its own.
                _stringBuilder.Append("?");
                _hasArguments = true;
            }
            else
            {
                _stringBuilder.Append("&");
            }

            // Only the value is escaped, not the name. A null or blank value becomes empty, so
            // ("q", " ") appends "q=".
            _stringBuilder.AppendFormat("{0}={1}", name, Escape(value));
            
            return this;
        }
        
        public UriQueryBuilder AppendArgument(string name, object value)
        {
            return AppendArgument(name, value.ToString());
        }

        /// <summary>
        /// value.ToString() runs only when condition is true, so a null value is tolerated when the
        /// argument is skipped.
        /// </summary>
        public UriQueryBuilder AppendArgumentIf(bool condition, string name, object value)
        {
            if (condition)
            {
                return AppendArgument(name, value.ToString());
            }

            return this;
        }

        public string Build()
        {
            return _stringBuilder.ToString();
        }

        public override string ToString()
        {
            return Build();
        }

        private string Escape(string fragment)
        {
            if (string.IsNullOrWhiteSpace(fragment))
            {
                return string.Empty;
            }
            
            return Uri.EscapeDataString(fragment);
        }
    }
}
