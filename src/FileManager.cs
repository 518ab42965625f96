/*
 * Defines two fixed sets of values used by the file dialogs. FileFormat pairs a dialog filter
 * string with the extension appended to file names, and FileType names a subfolder of the user's
 * Documents folder. Both have private constructors, so their static readonly fields are the only
 * instances that exist.
 */
using System;

namespace DradaLix
{
    public class FileFormat
    {
        public static readonly FileFormat PDF = new FileFormat("pdf files | *.pdf", ".pdf");
        public static readonly FileFormat JSON = new FileFormat("json files | *.json", ".json");
        public static readonly FileFormat EXCEL = new FileFormat("excel files | *.xlsx", ".xlsx");
        public static readonly FileFormat WORD = new FileFormat("word files | *.docx", ".docx");

        public string Filter { get; private set; }
        public string Extension { get; private set; }

        private FileFormat(string filter, string extension)
        {
            Filter = filter;
            Extension = extension;
        }
    }
}

namespace DradaLix
{
    public class FileType
    {
        /// <summary>
        /// Holds a relative path that starts and ends with a backslash, so it can be appended
        /// directly to the Documents path and then followed by a file name.
        /// </summary>
        public string type;

        private FileType(string type)
        {
            this.type = type;
        }

        /// <summary>
        /// Recomputed on each read; this property does not create the folder.
        /// </summary>
        public string DirectoryPath => $"{Environment.GetFolderPath(Environment.SpecialFolder.Personal)}{type}";

        /// <summary>
        /// Returns only the relative part, so FileIOManager prepends the Documents path itself when
        /// it sets InitialDirectory.
        /// </summary>
        public override string ToString()
        {
            return type;
        }

        public static readonly FileType INPUT = new FileType(@"\DradaLix dokumenty\Vstup\");
        public static readonly FileType OUTPUT = new FileType(@"\DradaLix dokumenty\Vystup\");
        public static readonly FileType POP = new FileType(@"\DradaLix dokumenty\POP\");
        public static readonly FileType VYHODNOTENIE_KATALOG_NT = new FileType(@"\DradaLix dokumenty\Katalogy a Vyhodnotenia NT\");
        public static readonly FileType CEHZ = new FileType(@"\DradaLix dokumenty\Vybery pre CEHZ\");
        public static readonly FileType PK = new FileType(@"\DradaLix dokumenty\Plemenne Knihy\");
        public static readonly FileType BONITACIE = new FileType(@"\DradaLix dokumenty\Bonitacie\");
    }
}
