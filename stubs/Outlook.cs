// Stand-in for the Outlook object model (Microsoft.Office.Interop.Outlook): only the members dk.i
// calls. There is no Outlook on these machines, so ApplicationClass is a plain in-memory mail store:
// GetNamespace accepts only "MAPI" (the one namespace type Outlook has); Logon opens a session for the
// profile named; GetDefaultFolder needs that session and gives the session's own folder of the kind
// asked for, created empty on first use and the same object afterwards. Nothing is read from or sent
// to any mail server.
namespace Microsoft.Office.Interop.Outlook
{
    using System;
    using System.Collections.Generic;

    public enum OlDefaultFolders
    {
        olFolderOutbox
    }

    public interface Application
    {
        _NameSpace GetNamespace(string type);
    }

    public interface _NameSpace
    {
        void Logon(string profile, string password, bool showDialog, bool newSession);

        MAPIFolder GetDefaultFolder(OlDefaultFolders folderType);
    }

    public class MAPIFolder
    {
        internal MAPIFolder(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public class NameSpace : _NameSpace
    {
        private readonly Dictionary<OlDefaultFolders, MAPIFolder> folders = new Dictionary<OlDefaultFolders, MAPIFolder>();
        private string profile;

        internal NameSpace()
        {
        }

        public void Logon(string profile, string password, bool showDialog, bool newSession)
        {
            if (string.IsNullOrEmpty(profile))
            {
                throw new ArgumentException("No profile was named to log on with.", "profile");
            }
            this.profile = profile;
        }

        public MAPIFolder GetDefaultFolder(OlDefaultFolders folderType)
        {
            if (profile == null)
            {
                throw new InvalidOperationException("Not logged on: call Logon first.");
            }
            MAPIFolder folder;
            if (!folders.TryGetValue(folderType, out folder))
            {
                folder = new MAPIFolder(folderType.ToString().Substring("olFolder".Length));
                folders.Add(folderType, folder);
            }
            return folder;
        }
    }

    public class ApplicationClass : Application
    {
        private readonly NameSpace mapi = new NameSpace();

        public _NameSpace GetNamespace(string type)
        {
            if (!"MAPI".Equals(type, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Unknown namespace type \"" + type + "\"; only \"MAPI\" exists.", "type");
            }
            return mapi;
        }
    }
}
