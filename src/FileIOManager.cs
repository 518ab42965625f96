/*
 * Opens Windows file dialogs that start in subfolders of the user's Documents (Personal) folder
 * and returns the chosen path through out or ref parameters. GetFullName builds a path in the same
 * folder layout without asking the user.
 */
using Microsoft.Win32;
using System;

namespace DradaLix
{
    public class FileIOManager
    {
        public static bool? ShowInputDialog(string windowTitle, out string fileName)
        {
            var ofd = new OpenFileDialog
            {
                Filter = FileFormat.JSON.Filter,
                Title = windowTitle,
                InitialDirectory = $"{Environment.GetFolderPath(Environment.SpecialFolder.Personal)}{FileType.INPUT.ToString()}"
            };
            // ShowDialog returns true only when the user confirms. fileName is assigned in every
            // case, so callers must check the result before using it.
            var result = ofd.ShowDialog();
            fileName = ofd.FileName;
            return result;
        }

        /// <summary>
        /// fileName goes in as the suggested name and comes back as the path the dialog holds after
        /// it closes.
        /// </summary>
        public static bool? ShowOutputDialog(string windowTitle, FileFormat fileFilter, FileType fileType, ref string fileName)
        {
            var sfd = new SaveFileDialog
            {
                Filter = fileFilter.Filter,
                Title = windowTitle,
                InitialDirectory = $"{Environment.GetFolderPath(Environment.SpecialFolder.Personal)}{fileType.ToString()}",
                FileName = fileName,
                AddExtension = true
            };
            var result = sfd.ShowDialog();
            fileName = sfd.FileName;
            return result;
        }

        /// <summary>
        /// Example: GetFullName(FileFormat.PDF, FileType.OUTPUT, "x") gives the Documents path
        /// followed by \DradaLix dokumenty\Vystup\x.pdf. The extension is appended even if fileName
        /// already ends with one.
        /// </summary>
        public static string GetFullName(FileFormat extension, FileType fileType, string fileName)
        {
            fileName += extension.Extension;
            return $"{fileType.DirectoryPath}{fileName}";
        }
    }
}
