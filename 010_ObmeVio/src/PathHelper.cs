/*
 * Grants the current Windows user read-and-execute rights on the subfolders of a given directory,
 * and silently ignores any failure.
 */
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace ObmeVio
{
    public class PathHelper
    {
        public static void SetAccess(string DirectoryName)
        {
            try
            {
                WindowsIdentity identity0 = WindowsIdentity.GetCurrent();
                DirectorySecurity aclDirectory = new DirectorySecurity();
                // InheritOnly with ContainerInherit puts the rule on child directories only, not
                // on the directory itself or its files.
                aclDirectory.AddAccessRule(new FileSystemAccessRule(identity0.Name, FileSystemRights.ReadAndExecute, InheritanceFlags.ContainerInherit, PropagationFlags.InheritOnly, AccessControlType.Allow));
                // Leaves the directory open to rules inherited from its parent.
                aclDirectory.SetAccessRuleProtection(false, true);
                Directory.SetAccessControl(DirectoryName, aclDirectory);
            }
            catch
            { }
        }
    }
}
