using System.Drawing;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
internal class AppIcons
{

    private static global::System.Resources.ResourceManager resourceMan;

    private static global::System.Globalization.CultureInfo resourceCulture;

    internal AppIcons()
    {
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Resources.ResourceManager Resources
    {
        get
        {
            if ((object.ReferenceEquals(resourceMan, null)))
            {
                global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("AppIcons", typeof(AppIcons).Assembly);
                resourceMan = temp;
            }
            return resourceMan;
        }
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Globalization.CultureInfo Culture
    {
        set
        {
            resourceCulture = value;
        }
    }

    internal static global::System.Drawing.Icon GetIcon128()
    {
        object obj = Resources.GetObject("_128", resourceCulture);
        return ((global::System.Drawing.Icon)(obj));
    }

    internal static global::System.Drawing.Icon GetIcon256()
    {
        object obj = Resources.GetObject("_256", resourceCulture);
        return ((global::System.Drawing.Icon)(obj));
    }

    internal static global::System.Drawing.Icon GetIcon32()
    {
        object obj = Resources.GetObject("_32", resourceCulture);
        return ((global::System.Drawing.Icon)(obj));
    }

    internal static global::System.Drawing.Icon GetIcon64()
    {
        object obj = Resources.GetObject("_64", resourceCulture);
        return ((global::System.Drawing.Icon)(obj));
    }
}
