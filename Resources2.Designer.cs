/// <summary>
///   A strongly-typed resource class, for looking up localized strings, etc.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
sealed class Resources2
{
    private static global::System.Resources.ResourceManager resourceMan;
    private static global::System.Globalization.CultureInfo resourceCulture;

    internal Resources2()
    {
    }

    /// <summary>
    ///   Returns the cached ResourceManager instance used by this class.
    /// </summary>
    internal static global::System.Resources.ResourceManager GetResourceManager()
    {
        if (object.ReferenceEquals(resourceMan, null)) {
            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(ResourceStrings.GetString(236756151), typeof(Resources2).Assembly);
            resourceMan = temp;
        }
        return resourceMan;
    }

    /// <summary>
    ///   Overrides the current thread's CurrentUICulture property for all
    ///   resource lookups using this strongly typed resource class.
    /// </summary>
    internal static global::System.Globalization.CultureInfo GetResourceCulture()
    {
        return resourceCulture;
    }

    internal static void SetResourceCulture(global::System.Globalization.CultureInfo value)
    {
        resourceCulture = value;
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap GetVolumeImage()
    {
        object obj = GetResourceManager().GetObject(ResourceStrings.GetString(236756051), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap GetVolumeMutedImage()
    {
        object obj = GetResourceManager().GetObject(ResourceStrings.GetString(236756038), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap GetVolumeDisabledImage()
    {
        object obj = GetResourceManager().GetObject(ResourceStrings.GetString(236756085), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap GetMicImage()
    {
        object obj = GetResourceManager().GetObject(ResourceStrings.GetString(236756094), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Icon similar to (Icon).
    /// </summary>
    internal static global::System.Drawing.Icon GetIcon()
    {
        object obj = GetResourceManager().GetObject(ResourceStrings.GetString(236756074), resourceCulture);
        return ((global::System.Drawing.Icon)(obj));
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap GetMicMutedImage()
    {
        object obj = GetResourceManager().GetObject(ResourceStrings.GetString(236755999), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap GetMicDisabledImage()
    {
        object obj = GetResourceManager().GetObject(ResourceStrings.GetString(236755974), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
}
