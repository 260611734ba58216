using System.Collections;
using System.Configuration.Install;
using norneRix;
using Xunit;

public class CustomSetupTests
{
    private static void Install(params string[] parameters)
    {
        CustomSetup setup = new CustomSetup();
        setup.Context = new InstallContext();
        foreach (string parameter in parameters)
        {
            string[] pair = parameter.Split('=');
            setup.Context.Parameters[pair[0]] = pair[1];
        }
        setup.Install(new Hashtable());
    }

    [Fact]
    public void FreeEditionInstalls()
    {
        Install("edition=1");
    }

    [Fact]
    public void OtherOrMissingEditionFails()
    {
        Assert.Equal("FREE EDITION was not selected/installed", Assert.Throws<InstallException>(() => Install("edition=2")).Message);
        Assert.Equal("EDITION not selected", Assert.Throws<InstallException>(() => Install()).Message);
    }
}
