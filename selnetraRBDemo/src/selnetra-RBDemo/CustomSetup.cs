namespace norneRix
{
    using System;
    using System.ComponentModel;

    using System.Configuration.Install;

    /// <summary>
    /// Class to check if the FREE edition was selected. 
    /// If another edition has been selected,
    /// the install fails and is rolled back.
    /// </summary>
    [RunInstaller(true)]
    public class CustomSetup : Installer
    {
        /// <summary>
        /// When overridden in a derived class, performs the installation.
        /// </summary>
        /// <param name="stateSaver">An <see cref="T:System.Collections.IDictionary"></see> used to save information needed to perform a commit, rollback, or uninstall operation.</param>
        /// <exception cref="T:System.ArgumentException">The context parameters for the <see cref="P:System.Configuration.Install.Installer.Context"></see> of the <see cref="T:System.Configuration.Install.Installer"></see> have not been set. </exception>
        /// <exception cref="T:System.Configuration.Install.InstallException">The custom installer returned false, indicating it did not succeed. If a rollback operation fails, the saved state information will not be automatically removed. </exception>
        public override void Install(System.Collections.IDictionary stateSaver)
        {
            base.Install(stateSaver);

            string customActionData = this.Context.Parameters["edition"];
            if (string.IsNullOrEmpty(customActionData))
            {
                throw new InstallException("EDITION not selected");
            }

            if (!customActionData.Equals("1"))
            {
                throw new InstallException("FREE EDITION was not selected/installed");
            }
        }
    }
}
