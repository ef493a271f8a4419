using Android.Runtime;
using Java.Interop;

namespace Volley {

	public abstract partial class Request {

		// Binding of the Java interface com.android.volley.Request.Method (its constants are Request.Method).
		[Register ("com/android/volley/Request$Method", "", "Volley.Request/IMethodInvoker")]
		public interface IMethod : IJavaObject, IJavaPeerable {
		}
	}
}
