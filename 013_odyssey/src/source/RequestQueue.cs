using System;
using Android.Runtime;
using Java.Interop;

using IOException = System.IO.IOException;

namespace Volley {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.android.volley']/class[@name='RequestQueue']"
	[global::Android.Runtime.Register ("com/android/volley/RequestQueue", DoNotGenerateAcw=true)]
	public partial class RequestQueue : global::Java.Lang.Object {
	}
}
