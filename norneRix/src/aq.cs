using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.CodeDom.Compiler;

[DebuggerNonUserCode]
[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
internal sealed class aq
{
    private static ResourceManager tu;
    private static CultureInfo tv;

    internal static ResourceManager tw()
    {
        if (object.ReferenceEquals(aq.tu, null))
        {
            ResourceManager resourceManager = new ResourceManager(o.dx(-155789012), typeof(aq).Assembly);
            aq.tu = resourceManager;
        }
        return aq.tu;
    }
    internal static CultureInfo zr()
    {
        return aq.tv;
    }
    internal static void tw(CultureInfo culture)
    {
        aq.tv = culture;
    }
}
