namespace emailBird
{
    using System.Collections.Specialized;

    // the keys and values of a settings file's appSettings
    internal sealed class ConfigCollection : NameValueCollection
    {
    }
}
