using System;
/// Must be applied to any static callback to be invoked from native code
public sealed class MonoPInvokeCallbackAttribute : System.Attribute {
	/// <summary>
	/// The type argument is discarded. Only the attribute's presence on a callback matters.
	/// </summary>
	public MonoPInvokeCallbackAttribute(Type type) {}
}
