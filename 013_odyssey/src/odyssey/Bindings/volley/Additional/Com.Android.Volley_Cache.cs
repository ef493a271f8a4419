/*
 * Declares the managed face of a Java cache keyed by strings: clear, get, initialize, invalidate
 * with a flag, put and remove. Each member is tied by Register to its Java name, its JNI signature
 * and a connector in ICacheInvoker. That connector supplies the native callback when a managed
 * class implements the interface.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Volley
{
	[Register ("com/android/volley/Cache", "", "Volley.ICacheInvoker")]
	public interface ICache : IJavaObject, IDisposable, IJavaPeerable
	{
		[Register ("clear", "()V", "GetClearHandler:Volley.ICacheInvoker, Android.Volley.Bindings")]
		void Clear ();

		[Register ("get", "(Ljava/lang/String;)Lcom/android/volley/Cache$Entry;", "GetGet_Ljava_lang_String_Handler:Volley.ICacheInvoker, Android.Volley.Bindings")]
		CacheEntry Get (string p0);

		[Register ("initialize", "()V", "GetInitializeHandler:Volley.ICacheInvoker, Android.Volley.Bindings")]
		void Initialize ();

		[Register ("invalidate", "(Ljava/lang/String;Z)V", "GetInvalidate_Ljava_lang_String_ZHandler:Volley.ICacheInvoker, Android.Volley.Bindings")]
		void Invalidate (string p0, bool p1);

		[Register ("put", "(Ljava/lang/String;Lcom/android/volley/Cache$Entry;)V", "GetPut_Ljava_lang_String_Lcom_android_volley_Cache_Entry_Handler:Volley.ICacheInvoker, Android.Volley.Bindings")]
		void Put (string p0, CacheEntry p1);

		[Register ("remove", "(Ljava/lang/String;)V", "GetRemove_Ljava_lang_String_Handler:Volley.ICacheInvoker, Android.Volley.Bindings")]
		void Remove (string p0);
	}
}
