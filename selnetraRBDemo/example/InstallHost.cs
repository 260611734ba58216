// Example host for the installer class: does what an installer host does and no more.
// Usage: mono InstallHost.exe /edition=1
using System;
using System.Collections;
using System.Configuration.Install;

internal static class InstallHost
{
    private static int Main(string[] args)
    {
        norneRix.CustomSetup setup = new norneRix.CustomSetup();
        // Mono's InstallContext(null, args) reads "/edition=1" as edition=true, so the host parses /key=value itself.
        setup.Context = new InstallContext();
        foreach (string arg in args)
        {
            string[] pair = arg.TrimStart('/', '-').Split(new[] { '=' }, 2);
            setup.Context.Parameters[pair[0]] = pair.Length > 1 ? pair[1] : "true";
        }
        try
        {
            setup.Install(new Hashtable());
            Console.WriteLine("installed");
            return 0;
        }
        catch (InstallException exception)
        {
            Console.WriteLine(exception.Message);
            return 1;
        }
    }
}
