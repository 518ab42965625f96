using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace DradaLix
{
    /// <summary>
    /// Opens Windows Explorer on the folder holding the given files or folders, with them selected.
    /// </summary>
    public static class ShowSelectedInExplorer
    {
        /// <summary>
        /// Selects the item for renaming (OFASI_EDIT).
        /// </summary>
        private const uint OFASI_EDIT = 0x0001;

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        private static extern int SHParseDisplayName(string pszName, IntPtr pbc, out IntPtr ppidl, uint sfgaoIn, out uint psfgaoOut);

        [DllImport("shell32.dll")]
        private static extern int SHOpenFolderAndSelectItems(IntPtr pidlFolder, uint cidl, IntPtr[] apidl, uint dwFlags);

        [DllImport("shell32.dll")]
        private static extern void ILFree(IntPtr pidl);

        /// <summary>
        /// Opens the parent folder of path and selects the file or folder; with edit its name is
        /// opened for renaming.
        /// </summary>
        public static void FileOrFolder(string path, bool edit = false)
        {
            IntPtr pidl = GetPidl(path);
            try
            {
                // With no items given, the PIDL names the one item to select in its parent.
                Marshal.ThrowExceptionForHR(SHOpenFolderAndSelectItems(pidl, 0, null, edit ? OFASI_EDIT : 0));
            }
            finally
            {
                ILFree(pidl);
            }
        }

        /// <summary>
        /// Opens one Explorer window per parent folder, with that folder's files or folders selected.
        /// </summary>
        public static void FilesOrFolders(IEnumerable<FileSystemInfo> files)
        {
            foreach (var folder in files.GroupBy(x => Path.GetDirectoryName(x.FullName)))
            {
                IntPtr folderPidl = GetPidl(folder.Key);
                IntPtr[] itemPidls = folder.Select(x => GetPidl(x.FullName)).ToArray();
                try
                {
                    Marshal.ThrowExceptionForHR(SHOpenFolderAndSelectItems(folderPidl, (uint)itemPidls.Length, itemPidls, 0));
                }
                finally
                {
                    ILFree(folderPidl);
                    foreach (var pidl in itemPidls)
                    {
                        ILFree(pidl);
                    }
                }
            }
        }

        private static IntPtr GetPidl(string path)
        {
            IntPtr pidl;
            uint attributes;
            Marshal.ThrowExceptionForHR(SHParseDisplayName(Path.GetFullPath(path), IntPtr.Zero, out pidl, 0, out attributes));
            return pidl;
        }
    }
}
