/*
 * Maps Java class names in the Volley packages to managed types, so the runtime can find which
 * managed class wraps a given Java object. RegisterPackages gives TypeManager two package
 * prefixes, each paired with a lookup function. When a class in one of those packages is looked
 * up, that function builds its mapping table on the first call and then passes it to Lookup.
 * Lookup asks TypeManager.LookupTypeMapping for the managed type name and resolves it with
 * Type.GetType. The two static arrays are the only shared state, and each stays null until its
 * package is first looked up.
 */
using System;
using System.Runtime.CompilerServices;

using Android.Runtime;

namespace Java.Interop {

	internal class __TypeRegistrations {

		/// <summary>
		/// Null until the first lookup in its package; afterwards it holds "javaName:managedName"
		/// strings and is reused by every later lookup.
		/// </summary>
		static string[] package_com_android_volley_mappings;
		static string[] package_com_android_volley_toolbox_mappings;
			
		public static void RegisterPackages ()
		{
			// The two arrays are paired by position, so the converter at index i serves the
			// package at index i; adding a package means adding to both in the same slot.
			TypeManager.RegisterPackages (
					new string[]{"com/android/volley", "com/android/volley/toolbox"},
					new Converter<string, Type>[]{lookup_com_android_volley_package, lookup_com_android_volley_toolbox_package});
		}

		/// <summary>
		/// Returns null when the table has no entry for javaType; otherwise Type.GetType resolves
		/// the mapped name, which also gives null if no loaded type has that name.
		/// </summary>
		static Type Lookup (string[] mappings, string javaType)
		{
			var managedType = TypeManager.LookupTypeMapping (mappings, javaType);
			if (managedType == null)
				return null;
			return Type.GetType (managedType);
		}

		
		static Type lookup_com_android_volley_package (string klass)
		{
			// The table is built on the first call only; later calls reuse the same array.
			if (package_com_android_volley_mappings == null) {
				// Entries are listed in ascending order of Java name, and a nested Java class uses
				// '$' on the left of the colon. For example, "com/android/volley/Request$Priority"
				// pairs with "Volley.Request/Priority".
				package_com_android_volley_mappings = new string[] {
				"com/android/volley/AuthFailureError:Volley.AuthFailureError",
				"com/android/volley/BuildConfig:Volley.BuildConfig",
				"com/android/volley/Cache$Entry:Volley.CacheEntry",
				"com/android/volley/CacheDispatcher:Volley.CacheDispatcher",
				"com/android/volley/ClientError:Volley.ClientError",
				"com/android/volley/DefaultRetryPolicy:Volley.DefaultRetryPolicy",
				"com/android/volley/ExecutorDelivery:Volley.ExecutorDelivery",
				"com/android/volley/Header:Volley.Header",
				"com/android/volley/NetworkDispatcher:Volley.NetworkDispatcher",
				"com/android/volley/NetworkError:Volley.NetworkError",
				"com/android/volley/NetworkResponse:Volley.NetworkResponse",
				"com/android/volley/NoConnectionError:Volley.NoConnectionError",
				"com/android/volley/ParseError:Volley.ParseError",
				"com/android/volley/Request:Volley.Request",
				"com/android/volley/Request$Priority:Volley.Request/Priority",
				"com/android/volley/RequestQueue:Volley.RequestQueue",
				"com/android/volley/Response:Volley.Response",
				"com/android/volley/ServerError:Volley.ServerError",
				"com/android/volley/TimeoutError:Volley.TimeoutError",
				"com/android/volley/VolleyError:Volley.VolleyError",
				"com/android/volley/VolleyLog:Volley.VolleyLog",
			};
			}
			return Lookup (package_com_android_volley_mappings, klass);
		}

		/// <summary>
		/// Works like the Volley package lookup, but for classes under the toolbox prefix, with its
		/// own lazily built table.
		/// </summary>
		static Type lookup_com_android_volley_toolbox_package (string klass)
		{
			if (package_com_android_volley_toolbox_mappings == null) {
				package_com_android_volley_toolbox_mappings = new string[] {
				"com/android/volley/toolbox/AndroidAuthenticator:Volley.Toolbox.AndroidAuthenticator",
				"com/android/volley/toolbox/BaseHttpStack:Volley.Toolbox.BaseHttpStack",
				"com/android/volley/toolbox/BasicNetwork:Volley.Toolbox.BasicNetwork",
				"com/android/volley/toolbox/ByteArrayPool:Volley.Toolbox.ByteArrayPool",
				"com/android/volley/toolbox/ClearCacheRequest:Volley.Toolbox.ClearCacheRequest",
				"com/android/volley/toolbox/DiskBasedCache:Volley.Toolbox.DiskBasedCache",
				"com/android/volley/toolbox/HttpClientStack:Volley.Toolbox.HttpClientStack",
				"com/android/volley/toolbox/HttpClientStack$HttpPatch:Volley.Toolbox.HttpClientStack/HttpPatch",
				"com/android/volley/toolbox/HttpHeaderParser:Volley.Toolbox.HttpHeaderParser",
				"com/android/volley/toolbox/HttpResponse:Volley.Toolbox.HttpResponse",
				"com/android/volley/toolbox/HurlStack:Volley.Toolbox.HurlStack",
				"com/android/volley/toolbox/ImageLoader:Volley.Toolbox.ImageLoader",
				"com/android/volley/toolbox/ImageLoader$ImageContainer:Volley.Toolbox.ImageLoader/ImageContainer",
				"com/android/volley/toolbox/ImageRequest:Volley.Toolbox.ImageRequest",
				"com/android/volley/toolbox/JsonArrayRequest:Volley.Toolbox.JsonArrayRequest",
				"com/android/volley/toolbox/JsonObjectRequest:Volley.Toolbox.JsonObjectRequest",
				"com/android/volley/toolbox/JsonRequest:Volley.Toolbox.JsonRequest",
				"com/android/volley/toolbox/NetworkImageView:Volley.Toolbox.NetworkImageView",
				"com/android/volley/toolbox/NoCache:Volley.Toolbox.NoCache",
				"com/android/volley/toolbox/PoolingByteArrayOutputStream:Volley.Toolbox.PoolingByteArrayOutputStream",
				"com/android/volley/toolbox/RequestFuture:Volley.Toolbox.RequestFuture",
				"com/android/volley/toolbox/StringRequest:Volley.Toolbox.StringRequest",
				"com/android/volley/toolbox/Volley:Volley.Toolbox.Volley",
			};
			}
			return Lookup (package_com_android_volley_toolbox_mappings, klass);
		}
	}
}
