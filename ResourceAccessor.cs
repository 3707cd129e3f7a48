/// <summary>
/// Static fields hold one shared ResourceManager and an optional culture, both null until assigned.
/// The empty internal constructor allows instances only from inside this assembly.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
internal sealed class ResourceAccessor {
    private static global::System.Resources.ResourceManager resourceMan;
    private static global::System.Globalization.CultureInfo resourceCulture;
	
	internal ResourceAccessor() { 
	} 
} 
