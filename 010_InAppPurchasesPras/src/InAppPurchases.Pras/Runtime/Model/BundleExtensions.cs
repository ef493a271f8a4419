using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Java.Lang;
using Java.Util;
using Object = Java.Lang.Object;

namespace InAppPurchases.Pras.Model
{
    public static class BundleExtensions
    {
        /// <summary>
        /// Attempts to convert the <see cref="global::Pras.BundleKey.Code"/> mapping to a
        /// <see cref="global::Pras.ResponseCode"/> value.
        /// </summary>
        /// <param name="bundle">Response bundle</param>
        /// <returns>The response code enumeration.</returns>
        public static global::Pras.ResponseCode GetResponseCode(this Bundle bundle)
        {
            Object code = bundle.Get(global::Pras.BundleKey.Code);
            if (code == null)
            {
                return 0;
            }
            if (code is Integer || code is Long)
            {
                return (global::Pras.ResponseCode)(int)code;
            }

            throw new RuntimeException("Unexpected type for bundle response code.");
        }

        /// <summary>
        /// Attempts to convert the <see cref="global::Pras.BundleKey.Code"/> mapping to a
        /// <see cref="global::Pras.ResponseCode"/> value.
        /// </summary>
        /// <param name="intent">Intent with response extras</param>
        /// <returns>The response code enumeration.</returns>
        public static global::Pras.ResponseCode GetResponseCode(this Intent intent)
        {
            Object code = intent.Extras.Get(global::Pras.BundleKey.Code);
            if (code == null)
            {
                return 0;
            }
            if (code is Integer || code is Long)
            {
                return (global::Pras.ResponseCode)(int)code;
            }

            throw new RuntimeException("Unexpected type for intent response code.");
        }

        /// <summary>
        /// Returns a <see cref="IList{T}"/> from <see cref="Bundle"/> with values of <see cref="string"/>.
        /// </summary>
        /// <param name="bundle">Bundle.</param>
        /// <param name="key">Key.</param>
        public static IList<string> GetStringList(this Bundle bundle, string key)
        {
            var arrayList = bundle.Get(key).JavaCast<ArrayList>();
            
            string[] list = new string[arrayList.Size()];
            for (
                var i = 0; 
                i < arrayList.Size(); 
                i++
            ) 
            {
                list[i] = (string) arrayList.Get(i);
            }
            return list;
        }
        
        /// <summary>
        /// Returns a debug string for the specified <see cref="Bundle"/>.
        /// </summary>
        /// <param name="bundle">Bundle</param>
        public static string ToDebugString(this Bundle bundle)
        {
            if (bundle == null)
            {
                return "(null)";
            }
            var builder = new System.Text.StringBuilder();
            builder.Append("Bundle[{");
            foreach (string key in bundle.KeySet())
            {
                builder.AppendFormat("{0}={1}, ", key, bundle.Get(key));
            }
            return builder.ToString().TrimEnd(' ', ',') + "}]";
        }
    }
}
