/*
 * Writes one PDF file on A4 paper with one page for each element of animals, using iTextSharp.
 * GetPOP chooses between two fixed page layouts by checking whether T is exactly Baran; every
 * other T is laid out as Cap. Each page is built from PdfPTable objects and text lines placed at
 * absolute coordinates on the writer's direct content. Nothing flows or paginates on its own, and
 * a page break is inserted only between animals. A PdfEvents handler, built from trh and a Tlaciva
 * value, is attached before the document opens. On success the written file comes back as a
 * FileInfo; any exception inside the try is logged, shown in a message box, and leaves the result
 * null.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using DradaLix.Animals;
using DradaLix.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using Rectangle = iTextSharp.text.Rectangle;

namespace DradaLix.Pdf
{
    /// <summary>
    /// Static holder for the generator. It keeps no state between calls, so each GetPOP call builds
    /// its own Document, PdfWriter and fonts, and separate calls do not share anything.
    /// </summary>
    public static class POP
    {
        /// <summary>
        /// Three document variants, each carrying a DescriptionAttribute (System.ComponentModel)
        /// with its display label. GetPOP itself takes no TypPOP, so the variant plays no part in
        /// the layout built below.
        /// </summary>
        public enum TypPOP
        {
            [Description("Originál")] Original,
            [Description("Duplikát")] Duplikat,
            [Description("Oprava")] Oprava
        }

        /// <summary>
        /// filePath is created or overwritten. trh is read directly only by the Cap layout
        /// (MiestoTrhu and DatumTrhu); otherwise it is only handed to PdfEvents. animals is walked
        /// by index through Count() and ElementAt, so it must yield the same sequence every time it
        /// is enumerated.
        /// </summary>
        public static FileInfo GetPOP<T>(string filePath, NakupnyTrh trh, IEnumerable<T> animals) where T : ZvieraNakupnehoTrhu
        {
            // Stays null unless the document is closed without an exception; it is the method's
            // only output.
            FileInfo result = null;

            // PageSize.A4 is 595 x 842 points, and this constructor keeps the default 36 pt
            // margins. So document.Left is 36, document.Right is 559, and the usable width is 523
            // pt. Every y value below counts upward from the bottom edge of the page.
            Document document = new Document(PageSize.A4);
            // FileMode.Create creates the file or truncates an existing one, and FileShare.Read
            // lets other readers open it while it is being written. This constructor, GetInstance
            // and the PageEvent assignment all run before the try, so a failure there reaches the
            // caller instead of being logged.
            using (FileStream stream = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite, FileShare.Read))
            {
                // Binds the document to the stream. All later output goes to writer.DirectContent
                // at absolute positions rather than through document.Add.
                PdfWriter writer = PdfWriter.GetInstance(document, stream);
                // The form value given to PdfEvents uses the same exact-type test as the branch
                // below. This keeps the page event handler and the page body on the same layout.
                writer.PageEvent = new PdfEvents(trh, (typeof(T) == typeof(Baran)) ? Tlaciva.OvcaPOP : Tlaciva.CapPOP);
                try
                {
                    // The document must be open before DirectContent is drawn on and before
                    // NewPage is called; opening starts the first page.
                    document.Open();

                    // This is an exact type comparison. A T derived from Baran, like any other T,
                    // goes to the Cap branch and gets Tlaciva.CapPOP above.
                    if (typeof(T) == typeof(Baran))
                    {
                        // Walks animals by index. LINQ's Count() and ElementAt re-enumerate the
                        // sequence unless it is a list or collection. The same Count() drives the
                        // page-break test at the end of the loop body.
                        for (int index = 0; index < animals.Count(); index++)
                        {
                            // Because T is exactly Baran here, every element already is a Baran.
                            // The as cast gives null only for a null element, and the first member
                            // access then throws into the catch block.
                            Baran _BaranAnimal = animals.ElementAt(index) as Baran;

                            // Times-Roman is a standard PDF font, so it is not embedded (the false
                            // argument). Cp1250 selects the Windows Central European code page so
                            // that labels with letters such as č, ľ and ž can be encoded. The font
                            // is rebuilt on every pass of the loop.
                            Font _NormalFont = new Font(BaseFont.CreateFont("Times-Roman", "Cp1250", false), 12f);
                            // Same base font at the same 12 pt, but bold; values drawn with it
                            // stand out from the regular-weight labels.
                            Font _ImportantFont = new Font(_NormalFont.BaseFont, 12f, Font.BOLD);

                            // TotalWidth must be set because the table is written with
                            // WriteSelectedRows rather than added to the document. With the
                            // default margins it is 559 - 36 = 523 pt.
                            PdfPTable _TableAnimalInfo = new PdfPTable(8) { TotalWidth = document.Right - document.Left };
                            // SetWidths takes relative widths. These eight add up to exactly 523,
                            // so each number is also the column width in points; for example, the
                            // fourth column, which holds the CEHZ value, is 135 pt wide.
                            _TableAnimalInfo.SetWidths(new float[] { 33f, 67.5f, 67.5f, 135f, 70f, 30f, 60f, 60f });

                            //Plemeno
                            Phrase _Plemeno = new Phrase("Plemeno: ", _NormalFont);
                            // Shows the first eight characters of PLEM with trailing spaces
                            // trimmed, unless PLEM.Last(2) returns "00"; in that case NAZOVD is
                            // shown instead. Substring(0, 8) throws when PLEM is shorter than
                            // eight characters, and the whole file then ends in the catch block.
                            _Plemeno.Add(new Chunk(_BaranAnimal.PLEM.Last(2) != "00" ? _BaranAnimal.PLEM.Substring(0, 8).TrimEnd() : _BaranAnimal.NAZOVD, _ImportantFont));
                            //Línia
                            Phrase _Linia = new Phrase("Línia     : ", _NormalFont);
                            _Linia.Add(new Chunk(_BaranAnimal.LINIA, _ImportantFont));
                            //PrP
                            Phrase _PrP = new Phrase("PrP Genotyp: ", _NormalFont);
                            // GENOTYP and RIZ_SKUP are joined with a single space into one bold
                            // chunk; a null part contributes nothing to the text.
                            _PrP.Add(new Chunk(_BaranAnimal.GENOTYP + " " + _BaranAnimal.RIZ_SKUP, _ImportantFont));
                            //Oddiel
                            Phrase _Oddiel = new Phrase("Oddiel ", _NormalFont);
                            // Only the first character of KODPK is printed after the label. An
                            // empty or null KODPK throws here, and no file is returned.
                            _Oddiel.Add(new Chunk(_BaranAnimal.KODPK.Substring(0, 1), _ImportantFont));

                            // Four cells of colspan 4 fill two full rows of the eight-column
                            // table: the Plemeno and GENPOD cells form the first row, and Linia
                            // and PrP the second. The fixed 23 pt height gives both rows the same
                            // size.
                            _TableAnimalInfo.AddCell(new PdfPCell(_Plemeno) { Colspan = 4, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT, FixedHeight = 23f, UseVariableBorders = true });
                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase("Genet. podiel: " + _BaranAnimal.GENPOD, _NormalFont)) { Colspan = 4, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT, FixedHeight = 23f });
                            _TableAnimalInfo.AddCell(new PdfPCell(_Linia) { Colspan = 4, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT, FixedHeight = 23f });
                            _TableAnimalInfo.AddCell(new PdfPCell(_PrP) { Colspan = 4, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT, FixedHeight = 23f });

                            // Header row: 1 + 2 + 1 + 1 + 1 + 1 + 1 cells cover the eight columns.
                            // The CEHZ cell (column 4) and the PK cell (column 7) span two rows,
                            // so the next row supplies only six cells.
                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase("Katal. ", _NormalFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT, VerticalAlignment = Element.ALIGN_MIDDLE });
                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase("Ušné číslo", _NormalFont)) { Colspan = 2, Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_CENTER });
                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase("Číslo CEHZ", _NormalFont)) { Rowspan = 2, Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_CENTER, VerticalAlignment = Element.ALIGN_MIDDLE });
                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase("Dátum", _NormalFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_CENTER, VerticalAlignment = Element.ALIGN_MIDDLE });
                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase("Poč.", _NormalFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase("Zápis v PK", _NormalFont)) { Rowspan = 2, Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT, VerticalAlignment = Element.ALIGN_MIDDLE });
                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase("Test", _NormalFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });

                            // The six cells of this second header line land in columns 1, 2, 3, 5,
                            // 6 and 8, skipping the two columns still held by the row-spanning
                            // cells above. Adding or removing a spanning cell changes how many
                            // cells this row needs.
                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase("číslo", _NormalFont)) { Border = Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase("ľavé", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_CENTER });
                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase("pravé", _NormalFont)) { Border = Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_CENTER });
                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase("narodenia", _NormalFont)) { Border = Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_CENTER });
                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase("vrhu", _NormalFont)) { Border = Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase("paternity", _NormalFont)) { Border = Rectangle.LEFT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });

                            // Value row, in the same column order as the headers: KATCIS, LUC,
                            // PUC, CEHZ, DATNAR, SURVRH, the Oddiel phrase and PATERN. That is
                            // eight cells, one per column.
                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase(_BaranAnimal.KATCIS.ToString(), _NormalFont)) { Border = Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_CENTER });
                            // The two ear values and the CEHZ value get a light gray background.
                            // Here BorderColor turns every drawn side gray, while the following
                            // cells set only BorderColorTop together with UseVariableBorders, so
                            // only their top edge is gray.
                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase(_BaranAnimal.LUC, _ImportantFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, BorderColor = Color.GRAY, BackgroundColor = Color.LIGHT_GRAY, HorizontalAlignment = Element.ALIGN_CENTER });
                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase(_BaranAnimal.PUC, _ImportantFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, BorderColorTop = Color.GRAY, BackgroundColor = Color.LIGHT_GRAY, HorizontalAlignment = Element.ALIGN_CENTER, UseVariableBorders = true });
                            // Every '.' in CEHZ is replaced by '0', so "AB.12.3" prints as
                            // "AB01203".
                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase(_BaranAnimal.CEHZ.Replace(".", "0"), _NormalFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, BorderColorTop = Color.GRAY, BackgroundColor = Color.LIGHT_GRAY, HorizontalAlignment = Element.ALIGN_CENTER, UseVariableBorders = true });
                            // The custom format prints a two-digit day, a two-digit month and a
                            // four-digit year. The dots are literal characters, so the output does
                            // not depend on the current culture.
                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase(_BaranAnimal.DATNAR.ToString("dd.MM.yyyy"), _NormalFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, BorderColorTop = Color.GRAY, HorizontalAlignment = Element.ALIGN_CENTER, UseVariableBorders = true });
                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase(_BaranAnimal.SURVRH, _NormalFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, BorderColorTop = Color.GRAY, HorizontalAlignment = Element.ALIGN_CENTER, UseVariableBorders = true });
                            _TableAnimalInfo.AddCell(new PdfPCell(_Oddiel) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, BorderColorTop = Color.GRAY, HorizontalAlignment = Element.ALIGN_CENTER, UseVariableBorders = true });
                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase(_BaranAnimal.PATERN, _NormalFont)) { Border = Rectangle.TOP_BORDER, BorderColor = Color.GRAY, HorizontalAlignment = Element.ALIGN_CENTER });

                            // WriteSelectedRows(0, -1, ...) writes every row with the table's
                            // top-left corner at x = 36 and y = 720. The pedigree table below
                            // starts at 603, so this block has 117 pt of room before the two
                            // overlap.
                            _TableAnimalInfo.WriteSelectedRows(0, -1, document.LeftMargin, 720f, writer.DirectContent);

                            //Rodokmen
                            PdfPTable _TablePedigree = new PdfPTable(8) { TotalWidth = document.Right - document.Left };
                            // The eight columns (again totalling 523) split into a left half,
                            // columns 1 to 4, for one parent, and a right half, columns 5 to 8,
                            // for that parent's own parents. The first rows cover the Otec side
                            // and end with a thick separator row; the rows after it repeat the
                            // same pattern for the Matka side.
                            _TablePedigree.SetWidths(new float[] { 45f, 67.5f, 67.5f, 63f, 40f, 60f, 60f, 120f });

                            Phrase _OddielOT = new Phrase("oddiel: ", _NormalFont);
                            // The IsNullOrEmpty guard prints an empty bold chunk when OTKODPK is
                            // missing instead of calling Substring. The same pattern is used for
                            // OOKODPK and MOKODPK next.
                            _OddielOT.Add(new Chunk(!String.IsNullOrEmpty(_BaranAnimal.OTKODPK) ? _BaranAnimal.OTKODPK.Substring(0, 1) : "", _ImportantFont));
                            Phrase _OddielOO = new Phrase("PK: oddiel ", _NormalFont);
                            _OddielOO.Add(new Chunk(!String.IsNullOrEmpty(_BaranAnimal.OOKODPK) ? _BaranAnimal.OOKODPK.Substring(0, 1) : "", _ImportantFont));
                            Phrase _TriedaOO = new Phrase("Výsl.trieda: ", _NormalFont);
                            _TriedaOO.Add(new Chunk(_BaranAnimal.OOTRIED, _ImportantFont));
                            Phrase _OddielMO = new Phrase("PK: oddiel ", _NormalFont);
                            _OddielMO.Add(new Chunk(!String.IsNullOrEmpty(_BaranAnimal.MOKODPK) ? _BaranAnimal.MOKODPK.Substring(0, 1) : "", _ImportantFont));
                            Phrase _TriedaMO = new Phrase("Výsl. trieda: ", _NormalFont);
                            _TriedaMO.Add(new Chunk(_BaranAnimal.MOTRIED, _ImportantFont));
                            Phrase _TriedaOT = new Phrase("Výsledná trieda: ", _NormalFont);
                            _TriedaOT.Add(new Chunk(_BaranAnimal.OTTRIED, _ImportantFont));

                            //Otec
                            _TablePedigree.AddCell(new PdfPCell() { Border = Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase("Uš.čís.ľavé", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_CENTER });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase("Uš.čís.pravé", _NormalFont)) { Border = Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_CENTER });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase("Zápis v PK:", _NormalFont)) { Border = Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_CENTER, VerticalAlignment = Element.ALIGN_MIDDLE });
                            _TablePedigree.AddCell(new PdfPCell(new Paragraph("Otec", _ImportantFont)) { Border = Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_CENTER, VerticalAlignment = Element.ALIGN_MIDDLE });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase("Uš.č.ľavé", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_CENTER });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase("Uš.č.pravé", _NormalFont)) { Border = Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_CENTER });
                            _TablePedigree.AddCell(new PdfPCell(_OddielOO) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });

                            // This row carries the ear numbers. Columns 2 and 3 hold OTLUC and
                            // OTPUC, column 4 holds the PK phrase, and columns 6 and 7 hold OOLUC
                            // and OOPUC. The ear cells have a gray top edge and a black right
                            // edge, which separates them from the neighbouring columns.
                            _TablePedigree.AddCell(new PdfPCell(new Phrase("Otec", _ImportantFont)) { Border = Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_CENTER });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase(_BaranAnimal.OTLUC, _NormalFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, BorderColor = Color.GRAY, HorizontalAlignment = Element.ALIGN_CENTER });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase(_BaranAnimal.OTPUC, _NormalFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, BorderColor = Color.GRAY, BorderColorRight = Color.BLACK, HorizontalAlignment = Element.ALIGN_CENTER, UseVariableBorders = true });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase(_OddielOT)) { Border = Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase("otca", _ImportantFont)) { Border = Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_CENTER });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase(_BaranAnimal.OOLUC, _NormalFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, BorderColor = Color.GRAY, HorizontalAlignment = Element.ALIGN_CENTER });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase(_BaranAnimal.OOPUC, _NormalFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, BorderColor = Color.GRAY, BorderColorRight = Color.BLACK, HorizontalAlignment = Element.ALIGN_CENTER, UseVariableBorders = true });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase(_TriedaOO)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });

                            _TablePedigree.AddCell(new PdfPCell() { Border = Rectangle.RIGHT_BORDER });
                            // C# string concatenation treats null as empty, so a missing OTZVSTAT
                            // or OTJCCEHZ leaves only "CEHZ: " and the separating space rather
                            // than throwing.
                            _TablePedigree.AddCell(new PdfPCell(new Phrase("CEHZ: " + _BaranAnimal.OTZVSTAT + " " + _BaranAnimal.OTJCCEHZ, _NormalFont)) { Colspan = 2, Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TablePedigree.AddCell(new PdfPCell() { Border = Rectangle.RIGHT_BORDER });
                            _TablePedigree.AddCell(new PdfPCell() { Border = Rectangle.RIGHT_BORDER });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase(_BaranAnimal.OOZVSTAT + " " + _BaranAnimal.OOJCCEHZ, _NormalFont)) { Colspan = 2, Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            // This last cell spans two rows in column 8. The following row
                            // therefore needs only seven columns: a colspan-4 cell, one blank cell
                            // and a colspan-2 cell.
                            _TablePedigree.AddCell(new PdfPCell() { Rowspan = 2, Border = Rectangle.TOP_BORDER });

                            _TablePedigree.AddCell(new PdfPCell(new Phrase("Z chovu: " + _BaranAnimal.OTSTNAZ, _NormalFont)) { Colspan = 4, Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TablePedigree.AddCell(new PdfPCell() { Border = Rectangle.RIGHT_BORDER });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase("Ch: " + _BaranAnimal.OOIDENST, _NormalFont)) { Colspan = 2, Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });

                            _TablePedigree.AddCell(new PdfPCell(new Phrase("Číslo chovu: " + _BaranAnimal.OTIDENST, _NormalFont)) { Colspan = 4, Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            // The right half now moves on to the MO fields under a "Matka" label,
                            // while the left half continues with OT fields: Číslo chovu here, then
                            // Početnosť vrhu and the OTTRIED phrase in the next two rows.
                            _TablePedigree.AddCell(new PdfPCell(new Paragraph("Matka", _ImportantFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_CENTER });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase("Uš.č.ľavé", _NormalFont)) { Border = Rectangle.TOP_BORDER, HorizontalAlignment = Element.ALIGN_CENTER });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase("Uš.č.pravé", _NormalFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_CENTER });
                            _TablePedigree.AddCell(new PdfPCell(_OddielMO) { Border = Rectangle.TOP_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });

                            _TablePedigree.AddCell(new PdfPCell() { Colspan = 4, Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase("otca", _ImportantFont)) { Border = Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_CENTER });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase(_BaranAnimal.MOLUC, _NormalFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, BorderColor = Color.GRAY, HorizontalAlignment = Element.ALIGN_CENTER });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase(_BaranAnimal.MOPUC, _NormalFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, BorderColor = Color.GRAY, BorderColorRight = Color.BLACK, HorizontalAlignment = Element.ALIGN_CENTER, UseVariableBorders = true });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase(_TriedaMO)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });

                            _TablePedigree.AddCell(new PdfPCell(new Phrase("Početnosť vrhu: " + _BaranAnimal.OTSURVRH, _NormalFont)) { Colspan = 4, Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TablePedigree.AddCell(new PdfPCell() { Border = Rectangle.RIGHT_BORDER });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase(_BaranAnimal.MOZVSTAT + " " + _BaranAnimal.MOJCCEHZ, _NormalFont)) { Colspan = 2, Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase("MÚ:", _NormalFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });

                            _TablePedigree.AddCell(new PdfPCell(_TriedaOT) { Colspan = 4, Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TablePedigree.AddCell(new PdfPCell() { Border = Rectangle.RIGHT_BORDER });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase("Ch: " + _BaranAnimal.MOIDENST, _NormalFont)) { Colspan = 2, Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase(_BaranAnimal.MOMAXML, _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });

                            // Full-width spacer row with a fixed height of 10 pt and 1.5 pt
                            // borders at top and bottom. It draws two heavy rules that separate
                            // the Otec part of the pedigree from the Matka part.
                            _TablePedigree.AddCell(new PdfPCell() { Colspan = 8, Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER, BorderWidth = 1.5f, FixedHeight = 10f });

                            //Matka
                            Phrase _OddielMA = new Phrase("oddiel ", _NormalFont);
                            // The Matka part reuses exactly the row and column pattern of the Otec
                            // part, with MA, OM and MM fields. Any layout change above has to be
                            // repeated here to keep both parts aligned.
                            _OddielMA.Add(new Chunk(!String.IsNullOrEmpty(_BaranAnimal.MAKODPK) ? _BaranAnimal.MAKODPK.Substring(0, 1) : "", _ImportantFont));
                            Phrase _OddielOM = new Phrase("PK: oddiel ", _NormalFont);
                            _OddielOM.Add(new Chunk(!String.IsNullOrEmpty(_BaranAnimal.OMKODPK) ? _BaranAnimal.OMKODPK.Substring(0, 1) : "", _ImportantFont));
                            Phrase _TriedaOM = new Phrase("Výsl.trieda: ", _NormalFont);
                            _TriedaOM.Add(new Chunk(_BaranAnimal.OMTRIED, _ImportantFont));
                            Phrase _OddielMM = new Phrase("PK: oddiel ", _NormalFont);
                            _OddielMM.Add(new Chunk(!String.IsNullOrEmpty(_BaranAnimal.MMKODPK) ? _BaranAnimal.MMKODPK.Substring(0, 1) : "", _ImportantFont));
                            Phrase _TriedaMM = new Phrase("Výsl. trieda: ", _NormalFont);
                            _TriedaMM.Add(new Chunk(_BaranAnimal.MMTRIED, _ImportantFont));
                            Phrase _TriedaZviera = new Phrase("Výsledná trieda: ", _NormalFont);
                            _TriedaZviera.Add(new Chunk(_BaranAnimal.TRIED, _ImportantFont));

                            _TablePedigree.AddCell(new PdfPCell() { Border = Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase("Uš.čís.ľavé", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_CENTER });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase("Uš.čís.pravé", _NormalFont)) { Border = Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_CENTER });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase("Zápis v PK:", _NormalFont)) { Border = Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_CENTER, VerticalAlignment = Element.ALIGN_MIDDLE });
                            // The label reads "Otec" again because this right-half block lists OM
                            // fields. The cell sequence is identical to the first header row of
                            // the table.
                            _TablePedigree.AddCell(new PdfPCell(new Paragraph("Otec", _ImportantFont)) { Border = Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_CENTER, VerticalAlignment = Element.ALIGN_MIDDLE });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase("Uš.č.ľavé", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_CENTER });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase("Uš.č.pravé", _NormalFont)) { Border = Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_CENTER });
                            _TablePedigree.AddCell(new PdfPCell(_OddielOM) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });

                            _TablePedigree.AddCell(new PdfPCell(new Phrase("Matka", _ImportantFont)) { Border = Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_CENTER });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase(_BaranAnimal.MALUC, _NormalFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, BorderColor = Color.GRAY, HorizontalAlignment = Element.ALIGN_CENTER });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase(_BaranAnimal.MAPUC, _NormalFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, BorderColor = Color.GRAY, BorderColorRight = Color.BLACK, HorizontalAlignment = Element.ALIGN_CENTER, UseVariableBorders = true });
                            _TablePedigree.AddCell(new PdfPCell(_OddielMA) { Border = Rectangle.RIGHT_BORDER });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase("matky", _ImportantFont)) { Border = Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_CENTER });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase(_BaranAnimal.OMLUC, _NormalFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, BorderColor = Color.GRAY, HorizontalAlignment = Element.ALIGN_CENTER });
                            // Only the last four characters of OMPUC are printed: "1234567"
                            // becomes "4567". A value shorter than four characters gives a
                            // negative start index, and a null value fails on Length; both throw
                            // and send the whole file to the catch block.
                            _TablePedigree.AddCell(new PdfPCell(new Phrase(_BaranAnimal.OMPUC.Substring(_BaranAnimal.OMPUC.Length - 4), _NormalFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, BorderColor = Color.GRAY, BorderColorRight = Color.BLACK, HorizontalAlignment = Element.ALIGN_CENTER, UseVariableBorders = true });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase(_TriedaOM)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });

                            _TablePedigree.AddCell(new PdfPCell() { Border = Rectangle.RIGHT_BORDER });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase("CEHZ: " + _BaranAnimal.MAZVSTAT + " " + _BaranAnimal.MAJCCEHZ, _NormalFont)) { Colspan = 2, Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TablePedigree.AddCell(new PdfPCell() { Border = Rectangle.RIGHT_BORDER });
                            _TablePedigree.AddCell(new PdfPCell() { Border = Rectangle.RIGHT_BORDER });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase(_BaranAnimal.OMZVSTAT + " " + _BaranAnimal.OMJCCEHZ, _NormalFont)) { Colspan = 2, Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TablePedigree.AddCell(new PdfPCell() { Rowspan = 2, Border = Rectangle.TOP_BORDER });

                            _TablePedigree.AddCell(new PdfPCell(new Phrase("Z chovu: " + _BaranAnimal.MASTNAZ, _NormalFont)) { Colspan = 4, Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TablePedigree.AddCell(new PdfPCell() { Border = Rectangle.RIGHT_BORDER });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase("Ch: " + _BaranAnimal.OMIDENST, _NormalFont)) { Colspan = 2, Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });

                            _TablePedigree.AddCell(new PdfPCell(new Phrase("Číslo chovu: " + _BaranAnimal.MAIDENST, _NormalFont)) { Colspan = 4, Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TablePedigree.AddCell(new PdfPCell(new Paragraph("Matka", _ImportantFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_CENTER });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase("Uš.č.ľavé", _NormalFont)) { Border = Rectangle.TOP_BORDER, HorizontalAlignment = Element.ALIGN_CENTER });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase("Uš.č.pravé", _NormalFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_CENTER });
                            _TablePedigree.AddCell(new PdfPCell(_OddielMM) { Border = Rectangle.TOP_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });

                            // HVPORML is appended to MAMAXML after a space. The same HVPORML also
                            // follows PHMLIEKOT in the text lines written further down.
                            _TablePedigree.AddCell(new PdfPCell(new Phrase("MÚ: " + _BaranAnimal.MAMAXML + " " + _BaranAnimal.HVPORML, _NormalFont)) { Colspan = 4, Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase("matky", _ImportantFont)) { Border = Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_CENTER });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase(_BaranAnimal.MMLUC, _NormalFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_CENTER, BorderColor = Color.GRAY });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase(_BaranAnimal.MMPUC, _NormalFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_CENTER, BorderColorTop = Color.GRAY, UseVariableBorders = true });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase(_TriedaMM)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });

                            _TablePedigree.AddCell(new PdfPCell(new Phrase("Početnosť vrhu: " + _BaranAnimal.MASURVRH, _NormalFont)) { Colspan = 4, Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TablePedigree.AddCell(new PdfPCell() { Border = Rectangle.RIGHT_BORDER });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase(_BaranAnimal.MMZVSTAT + " " + _BaranAnimal.MMJCCEHZ, _NormalFont)) { Colspan = 2, Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase("MÚ:", _NormalFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });

                            _TablePedigree.AddCell(new PdfPCell(_TriedaZviera) { Colspan = 4, Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TablePedigree.AddCell(new PdfPCell() { Border = Rectangle.RIGHT_BORDER });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase("Ch: " + _BaranAnimal.MMIDENST, _NormalFont)) { Colspan = 2, Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TablePedigree.AddCell(new PdfPCell(new Phrase(_BaranAnimal.MMMAXML, _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });

                            // The pedigree's top edge is at y = 603, with x = document.Left = 36.
                            // The first free text line sits at 279, so the pedigree has 603 - 279
                            // = 324 pt of room.
                            _TablePedigree.WriteSelectedRows(0, -1, document.Left, 603f, writer.DirectContent);

                            // The direct-content font must be set before the text calls below. It
                            // is the same Cp1250 Times-Roman base font at 12 pt, so accented
                            // letters encode the same way as in the tables.
                            writer.DirectContent.SetFontAndSize(_NormalFont.BaseFont, 12f);
                            // Three text rows sit at y = 279, 259 and 239, 20 pt apart.
                            // Left-aligned text starts at Left + 4 = 40, and right-aligned text
                            // ends at Right - 4 = 555.
                            writer.DirectContent.ExtendedShowTextAligned(PdfContentByte.ALIGN_LEFT, "Živá hmotnosť v kg (z prihlášky na NT): " + _BaranAnimal.PZIVHMOTNT, document.Left + 4f, 279f, 0f);
                            writer.DirectContent.ExtendedShowTextAligned(PdfContentByte.ALIGN_RIGHT, "Korigovaný priemerný denný prírastok v g: " + _BaranAnimal.KDPRIRT + " " + _BaranAnimal.HVPORPR2, document.Right - 4f, 279f, 0f);

                            writer.DirectContent.ExtendedShowTextAligned(PdfContentByte.ALIGN_LEFT, "Výška MLLT: ", document.Left + 4f, 259f, 0f);
                            // The middle anchor is (Right - Left) / 2 = (559 - 36) / 2 = 261.5 pt
                            // from the left edge of the page. The "veľ.vrhu" text two rows down
                            // uses the same x but is left-aligned there instead of centered.
                            writer.DirectContent.ExtendedShowTextAligned(PdfContentByte.ALIGN_CENTER, "Hrúbka podk.tuku: ", (document.Right - document.Left) / 2f, 259f, 0f);
                            writer.DirectContent.ExtendedShowTextAligned(PdfContentByte.ALIGN_RIGHT, "Index MLLT: " + _BaranAnimal.INMLLTT, document.Right - 4f, 259f, 0f);

                            writer.DirectContent.ExtendedShowTextAligned(PdfContentByte.ALIGN_LEFT, "Plem.hodnoty v čase NT: mlieko: " + _BaranAnimal.PHMLIEKOT + " " + _BaranAnimal.HVPORML, document.Left + 4f, 239f, 0f);
                            writer.DirectContent.ExtendedShowTextAligned(PdfContentByte.ALIGN_LEFT, "veľ.vrhu: " + _BaranAnimal.PHVELVRHT + " " + _BaranAnimal.HVPORVV, (document.Right - document.Left) / 2f, 239f, 0f);
                            writer.DirectContent.ExtendedShowTextAligned(PdfContentByte.ALIGN_RIGHT, "hmot.odst: " + _BaranAnimal.PHHMODST + " " + _BaranAnimal.HVPORHO, document.Right - 4f, 239f, 0f);

                            // Five relative widths totalling 523. The first column holds the
                            // Chovateľ and Kupujúci details, the next two hold the Ukazovateľ
                            // labels and Body values, and the last two hold the Podpis and
                            // Pečiatka cells.
                            PdfPTable _Table = new PdfPTable(5) { TotalWidth = document.Right - document.Left };
                            _Table.SetWidths(new float[] { 180f, 80f, 40f, 111.5f, 111.5f });

                            _Table.AddCell(new PdfPCell(new Phrase("Sortiment vlny: " + _BaranAnimal.SORTIM, _NormalFont)) { Border = Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _Table.AddCell(new PdfPCell(new Phrase("Ukazovateľ", _NormalFont)) { Border = Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_CENTER });
                            _Table.AddCell(new PdfPCell(new Phrase("Body", _NormalFont)) { Border = Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_CENTER });
                            // Columns 4 and 5 are merged into one cell here. In later rows they
                            // are either split into Podpis and Pečiatka or left as a blank
                            // colspan-2 cell, so every row still totals five columns.
                            _Table.AddCell(new PdfPCell(new Phrase("Výberová komisia", _NormalFont)) { Colspan = 2, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });

                            _Table.AddCell(new PdfPCell(new Phrase("Chovateľ:", _NormalFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _Table.AddCell(new PdfPCell(new Phrase("Plodnosť", _NormalFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT, BorderColorRight = Color.GRAY, UseVariableBorders = true });
                            _Table.AddCell(new PdfPCell(new Phrase(_BaranAnimal.BPOVOD, _NormalFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_CENTER });
                            _Table.AddCell(new PdfPCell(new Phrase("Podpis: ", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _Table.AddCell(new PdfPCell(new Phrase("Pečiatka: ", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });

                            _Table.AddCell(new PdfPCell(new Phrase(_BaranAnimal.CHOVSTNAZ, _NormalFont)) { Border = Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _Table.AddCell(new PdfPCell(new Phrase("Int. rastu", _NormalFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT, BorderColor = Color.GRAY });
                            _Table.AddCell(new PdfPCell(new Phrase(_BaranAnimal.BVU, _NormalFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_CENTER, BorderColorTop = Color.GRAY, UseVariableBorders = true });
                            _Table.AddCell(new PdfPCell() { Colspan = 2, Border = Rectangle.NO_BORDER });

                            _Table.AddCell(new PdfPCell() { Border = Rectangle.RIGHT_BORDER });
                            _Table.AddCell(new PdfPCell(new Phrase("Vlna", _NormalFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT, BorderColor = Color.GRAY });
                            _Table.AddCell(new PdfPCell(new Phrase(_BaranAnimal.BVLNA, _NormalFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_CENTER, BorderColorTop = Color.GRAY, UseVariableBorders = true });
                            _Table.AddCell(new PdfPCell() { Colspan = 2, Border = Rectangle.NO_BORDER });

                            _Table.AddCell(new PdfPCell(new Phrase("Číslo chovu: ", _NormalFont)) { Border = Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _Table.AddCell(new PdfPCell(new Phrase("MÚ", _NormalFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT, BorderColor = Color.GRAY });
                            _Table.AddCell(new PdfPCell(new Phrase(_BaranAnimal.BMLUZMA, _NormalFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_CENTER, BorderColorTop = Color.GRAY, UseVariableBorders = true });
                            _Table.AddCell(new PdfPCell() { Colspan = 2, Border = Rectangle.NO_BORDER });

                            // KROKR, PODNIK and STADO are joined with single spaces in bold, under
                            // the "Číslo chovu" label two rows earlier. The Cap layout builds the
                            // same string for its own Číslo chovu row.
                            _Table.AddCell(new PdfPCell(new Phrase(_BaranAnimal.KROKR + " " + _BaranAnimal.PODNIK + " " + _BaranAnimal.STADO, _ImportantFont)) { Border = Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _Table.AddCell(new PdfPCell(new Phrase("MLLT", _NormalFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT, BorderColor = Color.GRAY });
                            _Table.AddCell(new PdfPCell(new Phrase(_BaranAnimal.BOSVAL, _NormalFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_CENTER, BorderColorTop = Color.GRAY, UseVariableBorders = true });
                            _Table.AddCell(new PdfPCell() { Colspan = 2, Border = Rectangle.NO_BORDER });

                            _Table.AddCell(new PdfPCell(new Phrase("Kupujúci:", _NormalFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _Table.AddCell(new PdfPCell(new Phrase("Exteriér", _NormalFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT, BorderColor = Color.GRAY });
                            _Table.AddCell(new PdfPCell(new Phrase(_BaranAnimal.BEXTER, _NormalFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_CENTER, BorderColorTop = Color.GRAY, UseVariableBorders = true });
                            _Table.AddCell(new PdfPCell(new Phrase("ZCHOK", _NormalFont)) { Colspan = 2, Border = Rectangle.TOP_BORDER });

                            _Table.AddCell(new PdfPCell() { Border = Rectangle.RIGHT_BORDER });
                            _Table.AddCell(new PdfPCell(new Phrase("Spolu", _NormalFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            // TrimStart('0') removes leading zeros: "085" prints as "85", and an
                            // all-zero value such as "000" prints as an empty cell.
                            _Table.AddCell(new PdfPCell(new Phrase(_BaranAnimal.BCELKOM.TrimStart('0'), _ImportantFont)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_CENTER });
                            _Table.AddCell(new PdfPCell(new Phrase("Podpis:", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _Table.AddCell(new PdfPCell(new Phrase("Pečiatka:", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });

                            _Table.AddCell(new PdfPCell(new Phrase("Číslo chovu:", _NormalFont)) { Border = Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            // A colspan-2 gray block spans the Ukazovateľ and Body columns for
                            // three rows: this label, the bold TRIED value, and then a blank gray
                            // row with a fixed height of 20 pt.
                            _Table.AddCell(new PdfPCell(new Phrase("Výsledná trieda:", _NormalFont)) { Colspan = 2, Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_CENTER, BackgroundColor = Color.LIGHT_GRAY });
                            _Table.AddCell(new PdfPCell() { Colspan = 2, Border = Rectangle.NO_BORDER });

                            _Table.AddCell(new PdfPCell() { Border = Rectangle.RIGHT_BORDER });
                            _Table.AddCell(new PdfPCell(new Phrase(_BaranAnimal.TRIED, _ImportantFont)) { Colspan = 2, Border = Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_CENTER, BackgroundColor = Color.LIGHT_GRAY });
                            _Table.AddCell(new PdfPCell() { Colspan = 2, Border = Rectangle.NO_BORDER });

                            _Table.AddCell(new PdfPCell() { Border = Rectangle.RIGHT_BORDER, FixedHeight = 20f });
                            _Table.AddCell(new PdfPCell() { Colspan = 2, Border = Rectangle.RIGHT_BORDER, BackgroundColor = Color.LIGHT_GRAY });
                            _Table.AddCell(new PdfPCell() { Colspan = 2, Border = Rectangle.NO_BORDER });

                            // The note row spans all five columns. Poznamka is appended after the
                            // label, and a null value leaves only the label.
                            _Table.AddCell(new PdfPCell(new Phrase("Poznámka: " + _BaranAnimal.Poznamka, _NormalFont)) { Colspan = 5, Border = Rectangle.TOP_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });

                            // Written with its top at y = 235, 4 pt below the baseline of the
                            // lowest text row at 239. The text lines must therefore stay at or
                            // above that y.
                            _Table.WriteSelectedRows(0, -1, document.Left, 235f, writer.DirectContent);

                            // A new page starts only between animals, never after the last one, so
                            // n animals give n pages. The page event handler set on the writer is
                            // raised for each of these pages.
                            if (index + 1 != animals.Count())
                                document.NewPage();
                        }
                    }
                    else
                    {
                        // Same per-animal loop and page-break rule as the Baran branch, with a
                        // different fixed layout.
                        for (int index = 0; index < animals.Count(); index++)
                        {
                            // Every T that is not exactly Baran reaches this branch. An element
                            // that is not a Cap becomes null through as, the first member access
                            // throws, and the method ends in the catch block with a null result.
                            Cap _CapAnimal = animals.ElementAt(index) as Cap;

                            Font _NormalFont = new Font(BaseFont.CreateFont("Times-Roman", "Cp1250", false), 12f);
                            // Unlike the Baran layout, the bold font here is 14 pt, two points
                            // larger than the regular 12 pt text.
                            Font _ImportantFont = new Font(_NormalFont.BaseFont, 14f, Font.BOLD);
                            // Equals 523 / 2 + 36 = 297.5, the horizontal center of the A4 page.
                            // The grandparent tables below derive their x positions from it.
                            float _RightColumnX = (document.Right - document.Left) / 2f + 36f;

                            PdfPTable _TableAnimalInfo = new PdfPTable(6) { TotalWidth = document.Right - document.Left };
                            // Six relative widths totalling 522.6, scaled to the 523 pt total.
                            // Each row alternates label and value columns, three pairs per row.
                            _TableAnimalInfo.SetWidths(new float[] { 77.1f, 87.1f, 97.1f, 72.1f, 75f, 114.2f });

                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase("Ľavé ucho: ", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT, FixedHeight = 23f });
                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase(_CapAnimal.LUC, _ImportantFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase("Pravé ucho: ", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase(_CapAnimal.PUC, _ImportantFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase("CEHZ: ", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            // ZVSTAT and JCCEHZ are joined without a separator, unlike the Baran
                            // pedigree, which puts a space between the two parts.
                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase(_CapAnimal.ZVSTAT + _CapAnimal.JCCEHZ, _ImportantFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });

                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase("Línia: ", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT, FixedHeight = 23f });
                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase(_CapAnimal.NAZB, _ImportantFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase("Dátum narodenia: ", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase(_CapAnimal.DATNAR.ToString("dd.MM.yyyy"), _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase("Test paternity: ", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase(_CapAnimal.PATERN, _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });

                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase("Plemeno: ", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT, FixedHeight = 23f });
                            // PLEMENO spans three columns, so this row still totals six together
                            // with the Genet.podiel label and value.
                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase(_CapAnimal.PLEMENO, _ImportantFont)) { Colspan = 3, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase("Genet.podiel: ", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase(_CapAnimal.GENPOD, _ImportantFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });

                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase("PrP Genotyp: ", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT, FixedHeight = 23f });
                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase(_CapAnimal.GENOTYP, _ImportantFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase("Rohatosť: ", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase(_CapAnimal.ROH, _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase("Poč.vrhu: ", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase(_CapAnimal.SURVRH, _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });

                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase("Chovateľ: ", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT, FixedHeight = 23f });
                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase(_CapAnimal.NAZSTCHOV, _NormalFont)) { Colspan = 5, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });

                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase("Číslo chovu: ", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT, FixedHeight = 23f });
                            _TableAnimalInfo.AddCell(new PdfPCell(new Phrase(_CapAnimal.KROKR + " " + _CapAnimal.PODNIK + " " + _CapAnimal.STADO, _NormalFont)) { Colspan = 5, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });

                            // Top-left corner at (40, 762). The market table follows at 605, which
                            // leaves 157 pt for these six rows, each at least 23 pt high (138 pt
                            // in total).
                            _TableAnimalInfo.WriteSelectedRows(0, -1, document.Left + 4f, 762f, writer.DirectContent);

                            //Oddiel
                            Phrase _Oddiel = new Phrase("Zápis v PK: oddiel ", _NormalFont);
                            // Only the first character of KODPK is used. An empty or null KODPK
                            // throws here and ends the file in the catch block.
                            _Oddiel.Add(new Chunk(_CapAnimal.KODPK.Substring(0, 1), _ImportantFont));

                            PdfPTable _TableMarket = new PdfPTable(5) { TotalWidth = document.Right - document.Left };
                            // Five relative widths totalling 520, scaled to the 523 pt table
                            // width.
                            _TableMarket.SetWidths(new float[] { 95f, 161.2f, 87.1f, 36.7f, 140f });
                            // Sets the template cell that CompleteRow uses further down, so any
                            // padding cell it adds draws no border.
                            _TableMarket.DefaultCell.Border = Rectangle.NO_BORDER;

                            _TableMarket.AddCell(new PdfPCell(new Phrase("Nákupný trh v: ", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT, FixedHeight = 20f });
                            // trh supplies the place here and the date in the next row; these are
                            // the only values this method reads from trh directly.
                            _TableMarket.AddCell(new PdfPCell(new Phrase(trh.MiestoTrhu, _NormalFont)) { Border = Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMarket.AddCell(new PdfPCell(new Phrase("Plodnosť: ", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMarket.AddCell(new PdfPCell(new Phrase(_CapAnimal.BPOVOD, _NormalFont)) { Border = Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMarket.AddCell(new PdfPCell(new Phrase("Výsledná trieda: ", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_CENTER });

                            _TableMarket.AddCell(new PdfPCell(new Phrase("Konaný dňa: ", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT, FixedHeight = 20f });
                            _TableMarket.AddCell(new PdfPCell(new Phrase(trh.DatumTrhu.ToString("dd.MM.yyyy"), _NormalFont)) { Border = Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMarket.AddCell(new PdfPCell(new Phrase("Mliek.úž.matky: ", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMarket.AddCell(new PdfPCell(new Phrase(_CapAnimal.BMLUZMA, _NormalFont)) { Border = Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            // TRIED spans rows 2 and 3 of column 5 and is centered vertically in
                            // the 14 pt bold font, under the "Výsledná trieda" label in the row
                            // above.
                            _TableMarket.AddCell(new PdfPCell(new Phrase(_CapAnimal.TRIED, _ImportantFont)) { Rowspan = 2, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_CENTER, VerticalAlignment = Element.ALIGN_MIDDLE });

                            _TableMarket.AddCell(new PdfPCell() { Colspan = 2, Border = Rectangle.RIGHT_BORDER, FixedHeight = 20f });
                            _TableMarket.AddCell(new PdfPCell(new Phrase("Exteriér: ", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMarket.AddCell(new PdfPCell(new Phrase(_CapAnimal.BEXTER, _NormalFont)) { Border = Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            // Row 3 holds 2 + 1 + 1 columns plus the column still occupied by
                            // TRIED. CompleteRow closes the row, padding it with the borderless
                            // DefaultCell if any column is left open.
                            _TableMarket.CompleteRow();

                            _TableMarket.AddCell(new PdfPCell(new Phrase("Živá hmot. na NT: ", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT, FixedHeight = 20f });
                            // PZIVHMOTNT is converted with ToString and given a " kg" suffix; how
                            // it is formatted depends on its type and on the current culture.
                            _TableMarket.AddCell(new PdfPCell(new Phrase(_CapAnimal.PZIVHMOTNT.ToString() + " kg", _NormalFont)) { Border = Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMarket.AddCell(new PdfPCell(new Phrase("Body celkom: ", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMarket.AddCell(new PdfPCell(new Phrase(_CapAnimal.BCELKOM, _ImportantFont)) { Border = Rectangle.RIGHT_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMarket.AddCell(new PdfPCell(_Oddiel) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_CENTER });

                            // Written at (40, 605). The parent tables start at 505, so this block
                            // has 100 pt, which is enough for its four rows of at least 20 pt each
                            // (80 pt).
                            _TableMarket.WriteSelectedRows(0, -1, document.Left + 4f, 605f, writer.DirectContent);

                            //Matka
                            PdfPTable _TableMatka = new PdfPTable(4) { TotalWidth = (document.Right - document.Left) / 2f };
                            // Each parent table takes half the usable width, 523 / 2 = 261.5 pt.
                            // Its four relative widths (246.2 in total) are scaled to that.
                            _TableMatka.SetWidths(new float[] { 50.3f, 65.3f, 50.3f, 80.3f });

                            _TableMatka.AddCell(new PdfPCell(new Phrase("LUČ:", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMatka.AddCell(new PdfPCell(new Phrase(_CapAnimal.MALUC, _ImportantFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMatka.AddCell(new PdfPCell(new Phrase("PUČ:", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMatka.AddCell(new PdfPCell(new Phrase(_CapAnimal.MAPUC, _ImportantFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMatka.AddCell(new PdfPCell(new Phrase("CEHZ: ", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMatka.AddCell(new PdfPCell(new Phrase(_CapAnimal.MAZVSTAT + _CapAnimal.MAJCCEHZ, _ImportantFont)) { Colspan = 3, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMatka.AddCell(new PdfPCell(new Phrase("Línia: ", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMatka.AddCell(new PdfPCell(new Phrase(_CapAnimal.MANAZLIN, _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMatka.AddCell(new PdfPCell(new Phrase("Rohatosť: ", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMatka.AddCell(new PdfPCell(new Phrase(_CapAnimal.MAROH, _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMatka.AddCell(new PdfPCell(new Phrase("Dát. nar.:", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMatka.AddCell(new PdfPCell(new Phrase(_CapAnimal.MADATNAR.ToString("dd.MM.yyyy"), _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMatka.AddCell(new PdfPCell(new Phrase("Poč.vrhu: ", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMatka.AddCell(new PdfPCell(new Phrase(_CapAnimal.MASURV, _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMatka.AddCell(new PdfPCell(new Phrase("Max.mliek.úžit. v roku: ", _NormalFont)) { Colspan = 2, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMatka.AddCell(new PdfPCell(new Phrase(_CapAnimal.MAMUROK, _NormalFont)) { Colspan = 2, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMatka.AddCell(new PdfPCell(new Phrase("Laktácia.: ", _NormalFont)) { Colspan = 2, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMatka.AddCell(new PdfPCell(new Phrase(_CapAnimal.MAMAXUL, _NormalFont)) { Colspan = 2, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMatka.AddCell(new PdfPCell(new Phrase("Mlieko: ", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMatka.AddCell(new PdfPCell(new Phrase(_CapAnimal.MAMLIE + " lit.", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            // F2 prints each value with exactly two decimals, using the current
                            // culture's decimal separator; for example, 3.5 becomes "3.50", or
                            // "3,50" under a culture that uses a comma.
                            _TableMatka.AddCell(new PdfPCell(new Phrase($"Tuk.:   {_CapAnimal.MATUK:F2} kg,   {_CapAnimal.MATPER:F2} %", _NormalFont)) { Colspan = 2, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMatka.AddCell(new PdfPCell() { Colspan = 2, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMatka.AddCell(new PdfPCell(new Phrase($"Bielk.: {_CapAnimal.MABIEL:F2} kg,   {_CapAnimal.MABPER:F2} %", _NormalFont)) { Colspan = 2, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMatka.AddCell(new PdfPCell() { Colspan = 2, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMatka.AddCell(new PdfPCell(new Phrase($"Lakt.:  {_CapAnimal.MALAK:F2} kg,   {_CapAnimal.MALPER:F2} %", _NormalFont)) { Colspan = 2, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMatka.AddCell(new PdfPCell() { Colspan = 4, Border = Rectangle.NO_BORDER });
                            _TableMatka.AddCell(new PdfPCell(new Phrase("Výsledná trieda: " + _CapAnimal.MATRIED, _NormalFont)) { Colspan = 2, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            // When MAPK is null or empty, the conditional yields null, and
                            // concatenation treats null as empty. The cell then shows only the
                            // label ending in "oddiel "; otherwise only the first character of
                            // MAPK is appended.
                            _TableMatka.AddCell(new PdfPCell(new Phrase("Zápis v PK: oddiel " + (!String.IsNullOrEmpty(_CapAnimal.MAPK) ? _CapAnimal.MAPK.Substring(0, 1) : null), _NormalFont)) { Colspan = 2, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });

                            // Matka goes in the left half at (40, 505) and Otec in the right half
                            // at the same y. The grandparent row starts 199 pt lower, at 306.
                            _TableMatka.WriteSelectedRows(0, -1, document.Left + 4f, 505f, writer.DirectContent);

                            //Otec
                            PdfPTable _TableOtec = new PdfPTable(4) { TotalWidth = (document.Right - document.Left) / 2f };
                            // Same half width as the Matka table, but the relative widths 60.3,
                            // 65.3, 50.3 and 70.3 (also 246.2 in total) give a wider first column.
                            _TableOtec.SetWidths(new float[] { 60.3f, 65.3f, 50.3f, 70.3f });

                            _TableOtec.AddCell(new PdfPCell(new Phrase("LUČ:", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableOtec.AddCell(new PdfPCell(new Phrase(_CapAnimal.OTLUC, _ImportantFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableOtec.AddCell(new PdfPCell(new Phrase("PUČ:", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableOtec.AddCell(new PdfPCell(new Phrase(_CapAnimal.OTPUC, _ImportantFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableOtec.AddCell(new PdfPCell(new Phrase("CEHZ: ", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableOtec.AddCell(new PdfPCell(new Phrase(_CapAnimal.OTZVSTAT + _CapAnimal.OTJCCEHZ, _ImportantFont)) { Colspan = 3, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableOtec.AddCell(new PdfPCell(new Phrase("Línia: ", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableOtec.AddCell(new PdfPCell(new Phrase(_CapAnimal.OTNAZLIN, _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableOtec.AddCell(new PdfPCell(new Phrase("Rohatosť: ", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableOtec.AddCell(new PdfPCell(new Phrase(_CapAnimal.OTROH, _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableOtec.AddCell(new PdfPCell(new Phrase("Dát. nar.:", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableOtec.AddCell(new PdfPCell(new Phrase(_CapAnimal.OTDATNAR.ToString("dd.MM.yyyy"), _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableOtec.AddCell(new PdfPCell(new Phrase("Poč.vrhu: ", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableOtec.AddCell(new PdfPCell(new Phrase(_CapAnimal.OTSURV, _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            // A 16 pt blank row separates the identification rows from the
                            // "Pochádza z chovu" block, which holds OTKROKR, OTPODNIK with
                            // OTNAZPODNA, and OTSTADO with OTNAZSTNAR.
                            _TableOtec.AddCell(new PdfPCell() { Colspan = 4, Border = Rectangle.NO_BORDER, FixedHeight = 16f });
                            _TableOtec.AddCell(new PdfPCell(new Phrase("Pochádza z chovu: ", _NormalFont)) { Colspan = 4, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableOtec.AddCell(new PdfPCell(new Phrase("Kraj+okres:", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableOtec.AddCell(new PdfPCell(new Phrase(_CapAnimal.OTKROKR, _NormalFont)) { Colspan = 3, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableOtec.AddCell(new PdfPCell(new Phrase("Podnik:", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableOtec.AddCell(new PdfPCell(new Phrase(_CapAnimal.OTPODNIK + " " + _CapAnimal.OTNAZPODNA, _NormalFont)) { Colspan = 3, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableOtec.AddCell(new PdfPCell(new Phrase("Stádo:", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableOtec.AddCell(new PdfPCell(new Phrase(_CapAnimal.OTSTADO + " " + _CapAnimal.OTNAZSTNAR, _NormalFont)) { Colspan = 3, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableOtec.AddCell(new PdfPCell() { Colspan = 4, Border = Rectangle.NO_BORDER });
                            _TableOtec.AddCell(new PdfPCell(new Phrase("Výsledná trieda: " + _CapAnimal.OTTRIED, _NormalFont)) { Colspan = 2, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableOtec.AddCell(new PdfPCell(new Phrase("Zápis v PK: oddiel " + (!String.IsNullOrEmpty(_CapAnimal.OTPK) ? _CapAnimal.OTPK.Substring(0, 1) : null), _NormalFont)) { Colspan = 2, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });

                            // x = (559 - 36) / 2 + 40 = 301.5, which is the left table's start
                            // (40) plus its 261.5 pt width. The MO table below uses the same x.
                            _TableOtec.WriteSelectedRows(0, -1, (document.Right - 36f) / 2f + 40f, 505f, writer.DirectContent);

                            //Matka matky
                            PdfPTable _TableMM = new PdfPTable(4) { TotalWidth = (document.Right - document.Left) / 4f };
                            // Each grandparent table is a quarter of the usable width, 523 / 4 =
                            // 130.75 pt, with four equal columns. Rows pair cells as 2 + 2, 1 + 3
                            // or 3 + 1, or use a single colspan-4 cell.
                            _TableMM.SetWidths(new float[] { 30.7f, 30.7f, 30.7f, 30.7f });

                            _TableMM.AddCell(new PdfPCell(new Phrase("LUČ: " + _CapAnimal.MMLUC, _NormalFont)) { Colspan = 2, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMM.AddCell(new PdfPCell(new Phrase("PUČ: " + _CapAnimal.MMPUC, _NormalFont)) { Colspan = 2, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMM.AddCell(new PdfPCell(new Phrase("CEHZ: " + _CapAnimal.MMZVSTAT + _CapAnimal.MMJCCEHZ, _NormalFont)) { Colspan = 4, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMM.AddCell(new PdfPCell(new Phrase("Rohatosť:", _NormalFont)) { Colspan = 2, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMM.AddCell(new PdfPCell(new Phrase(_CapAnimal.MMROH, _NormalFont)) { Colspan = 2, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMM.AddCell(new PdfPCell(new Phrase("Línia:", _NormalFont)) { Colspan = 1, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMM.AddCell(new PdfPCell(new Phrase(_CapAnimal.MMNAZLIN, _NormalFont)) { Colspan = 3, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_RIGHT });
                            _TableMM.AddCell(new PdfPCell(new Phrase("Max.ml.už. v r.:", _NormalFont)) { Colspan = 3, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMM.AddCell(new PdfPCell(new Phrase(_CapAnimal.MMMUR, _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMM.AddCell(new PdfPCell(new Phrase("Laktácia:", _NormalFont)) { Colspan = 2, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMM.AddCell(new PdfPCell(new Phrase(_CapAnimal.MMMUL, _NormalFont)) { Colspan = 2, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMM.AddCell(new PdfPCell(new Phrase("Mlieko:", _NormalFont)) { Colspan = 2, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMM.AddCell(new PdfPCell(new Phrase(_CapAnimal.MMMLIE.ToString(), _NormalFont)) { Colspan = 2, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMM.AddCell(new PdfPCell(new Phrase("Tuk:", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMM.AddCell(new PdfPCell(new Phrase($"{_CapAnimal.MMTUK:F1} kg   {_CapAnimal.MMTPER:F1} %", _NormalFont)) { Colspan = 3, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMM.AddCell(new PdfPCell(new Phrase("Biel.:", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMM.AddCell(new PdfPCell(new Phrase($"{_CapAnimal.MMBIEL:F1} kg   {_CapAnimal.MMBPER:F1} %", _NormalFont)) { Colspan = 3, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMM.AddCell(new PdfPCell(new Phrase("Lakt.:", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMM.AddCell(new PdfPCell(new Phrase($"{_CapAnimal.MMLAK:F1} kg   {_CapAnimal.MMLPER:F1} %", _NormalFont)) { Colspan = 3, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMM.AddCell(new PdfPCell(new Phrase("Výsledná trieda:", _NormalFont)) { Colspan = 3, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMM.AddCell(new PdfPCell(new Phrase(_CapAnimal.MMTRIED, _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            // Grandparent tables print the whole KODPK value after the label,
                            // whereas the parent tables print only the first character of MAPK or
                            // OTPK.
                            _TableMM.AddCell(new PdfPCell(new Phrase("Zápis v PK: oddiel " + _CapAnimal.MMKODPK, _NormalFont)) { Colspan = 4, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });

                            // MM sits at x = 40, the first of four quarter-width columns at 40,
                            // 170.75, 301.5 and 432.25, each 130.75 pt apart. All four tables have
                            // their tops at y = 306.
                            _TableMM.WriteSelectedRows(0, -1, document.Left + 4f, 306f, writer.DirectContent);

                            //Otec matky
                            PdfPTable _TableOM = new PdfPTable(4) { TotalWidth = (document.Right - document.Left) / 4f };
                            _TableOM.SetWidths(new float[] { 30.7f, 30.7f, 30.7f, 30.7f });

                            _TableOM.AddCell(new PdfPCell(new Phrase("LUČ: " + _CapAnimal.OMLUC, _NormalFont)) { Colspan = 2, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableOM.AddCell(new PdfPCell(new Phrase("PUČ: " + _CapAnimal.OMPUC, _NormalFont)) { Colspan = 2, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableOM.AddCell(new PdfPCell(new Phrase("CEHZ: " + _CapAnimal.OMZVSTAT + _CapAnimal.OMJCCEHZ, _NormalFont)) { Colspan = 4, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableOM.AddCell(new PdfPCell(new Phrase("Rohatosť:", _NormalFont)) { Colspan = 2, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableOM.AddCell(new PdfPCell(new Phrase(_CapAnimal.OMROH, _NormalFont)) { Colspan = 2, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableOM.AddCell(new PdfPCell(new Phrase("Línia:", _NormalFont)) { Colspan = 1, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableOM.AddCell(new PdfPCell(new Phrase(_CapAnimal.OMNAZLIN, _NormalFont)) { Colspan = 3, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_RIGHT });
                            _TableOM.AddCell(new PdfPCell() { Colspan = 4, Border = Rectangle.NO_BORDER, FixedHeight = 16f });
                            _TableOM.AddCell(new PdfPCell(new Phrase("Pochádza z chovu:", _NormalFont)) { Colspan = 4, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableOM.AddCell(new PdfPCell(new Phrase(_CapAnimal.OMIDENST, _NormalFont)) { Colspan = 4, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT, FixedHeight = 16f });
                            // A fixed 48 pt height, three times the 16 pt OMIDENST row above,
                            // leaves room for OMNAZSTNAR to wrap onto several lines.
                            _TableOM.AddCell(new PdfPCell(new Phrase(_CapAnimal.OMNAZSTNAR, _NormalFont)) { Colspan = 4, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT, FixedHeight = 48f });
                            _TableOM.AddCell(new PdfPCell(new Phrase("Výsledná trieda:", _NormalFont)) { Colspan = 3, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableOM.AddCell(new PdfPCell(new Phrase(_CapAnimal.OMTRIED, _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableOM.AddCell(new PdfPCell(new Phrase("Zápis v PK: oddiel " + _CapAnimal.OMKODPK, _NormalFont)) { Colspan = 4, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });

                            // x = (297.5 + 36) / 2 + 4 = 170.75, which is 40 + 130.75, directly to
                            // the right of the MM table.
                            _TableOM.WriteSelectedRows(0, -1, (_RightColumnX + 36f) / 2f + 4f, 306f, writer.DirectContent);

                            //Matka otca
                            PdfPTable _TableMO = new PdfPTable(4) { TotalWidth = (document.Right - document.Left) / 4f };
                            _TableMO.SetWidths(new float[] { 30.7f, 30.7f, 30.7f, 30.7f });

                            _TableMO.AddCell(new PdfPCell(new Phrase("LUČ: " + _CapAnimal.MOLUC, _NormalFont)) { Colspan = 2, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMO.AddCell(new PdfPCell(new Phrase("PUČ: " + _CapAnimal.MOPUC, _NormalFont)) { Colspan = 2, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMO.AddCell(new PdfPCell(new Phrase("CEHZ: " + _CapAnimal.MOZVSTAT + _CapAnimal.MOJCCEHZ, _NormalFont)) { Colspan = 4, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMO.AddCell(new PdfPCell(new Phrase("Rohatosť:", _NormalFont)) { Colspan = 2, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMO.AddCell(new PdfPCell(new Phrase(_CapAnimal.MOROH, _NormalFont)) { Colspan = 2, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMO.AddCell(new PdfPCell(new Phrase("Línia:", _NormalFont)) { Colspan = 1, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMO.AddCell(new PdfPCell(new Phrase(_CapAnimal.MONAZLIN, _NormalFont)) { Colspan = 3, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_RIGHT });
                            _TableMO.AddCell(new PdfPCell(new Phrase("Max.ml.už. v r.:", _NormalFont)) { Colspan = 3, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMO.AddCell(new PdfPCell(new Phrase(_CapAnimal.MOMUR, _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMO.AddCell(new PdfPCell(new Phrase("Laktácia:", _NormalFont)) { Colspan = 2, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMO.AddCell(new PdfPCell(new Phrase(_CapAnimal.MOMUL, _NormalFont)) { Colspan = 2, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMO.AddCell(new PdfPCell(new Phrase("Mlieko:", _NormalFont)) { Colspan = 2, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMO.AddCell(new PdfPCell(new Phrase(_CapAnimal.MOMLIE.ToString(), _NormalFont)) { Colspan = 2, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMO.AddCell(new PdfPCell(new Phrase("Tuk:", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMO.AddCell(new PdfPCell(new Phrase($"{_CapAnimal.MOTUK:F1} kg   {_CapAnimal.MOTPER:F1} %", _NormalFont)) { Colspan = 3, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMO.AddCell(new PdfPCell(new Phrase("Biel.:", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMO.AddCell(new PdfPCell(new Phrase($"{_CapAnimal.MOBIEL:F1} kg   {_CapAnimal.MOBPER:F1} %", _NormalFont)) { Colspan = 3, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMO.AddCell(new PdfPCell(new Phrase("Lakt.:", _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMO.AddCell(new PdfPCell(new Phrase($"{_CapAnimal.MOLAK:F1} kg   {_CapAnimal.MOLPER:F1} %", _NormalFont)) { Colspan = 3, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMO.AddCell(new PdfPCell(new Phrase("Výsledná trieda:", _NormalFont)) { Colspan = 3, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMO.AddCell(new PdfPCell(new Phrase(_CapAnimal.MOTRIED, _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableMO.AddCell(new PdfPCell(new Phrase("Zápis v PK: oddiel " + _CapAnimal.MOKODPK, _NormalFont)) { Colspan = 4, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });

                            // x = 297.5 + 4 = 301.5, directly under the left edge of the Otec
                            // table.
                            _TableMO.WriteSelectedRows(0, -1, _RightColumnX + 4f, 306f, writer.DirectContent);

                            //Otec otca
                            PdfPTable _TableOO = new PdfPTable(4) { TotalWidth = (document.Right - document.Left) / 4f };
                            _TableOO.SetWidths(new float[] { 30.7f, 30.7f, 30.7f, 30.7f });

                            _TableOO.AddCell(new PdfPCell(new Phrase("LUČ: " + _CapAnimal.OOLUC, _NormalFont)) { Colspan = 2, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableOO.AddCell(new PdfPCell(new Phrase("PUČ: " + _CapAnimal.OOPUC, _NormalFont)) { Colspan = 2, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableOO.AddCell(new PdfPCell(new Phrase("CEHZ: " + _CapAnimal.OOZVSTAT + _CapAnimal.OOJCCEHZ, _NormalFont)) { Colspan = 4, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableOO.AddCell(new PdfPCell(new Phrase("Rohatosť:", _NormalFont)) { Colspan = 2, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableOO.AddCell(new PdfPCell(new Phrase(_CapAnimal.OOROH, _NormalFont)) { Colspan = 2, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableOO.AddCell(new PdfPCell(new Phrase("Línia:", _NormalFont)) { Colspan = 1, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableOO.AddCell(new PdfPCell(new Phrase(_CapAnimal.OONAZLIN, _NormalFont)) { Colspan = 3, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_RIGHT });
                            _TableOO.AddCell(new PdfPCell() { Colspan = 4, Border = Rectangle.NO_BORDER, FixedHeight = 16f });
                            _TableOO.AddCell(new PdfPCell(new Phrase("Pochádza z chovu:", _NormalFont)) { Colspan = 4, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableOO.AddCell(new PdfPCell(new Phrase(_CapAnimal.OOIDENST, _NormalFont)) { Colspan = 4, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT, FixedHeight = 16f });
                            _TableOO.AddCell(new PdfPCell(new Phrase(_CapAnimal.OONAZSTNAR, _NormalFont)) { Colspan = 4, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT, FixedHeight = 48f });
                            _TableOO.AddCell(new PdfPCell(new Phrase("Výsledná trieda:", _NormalFont)) { Colspan = 3, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableOO.AddCell(new PdfPCell(new Phrase(_CapAnimal.OOTRIED, _NormalFont)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });
                            _TableOO.AddCell(new PdfPCell(new Phrase("Zápis v PK: oddiel " + _CapAnimal.OOKODPK, _NormalFont)) { Colspan = 4, Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_LEFT });

                            // x = 297.5 + (297.5 - 36) / 2 + 4 = 297.5 + 130.75 + 4 = 432.25, the
                            // fourth quarter column.
                            _TableOO.WriteSelectedRows(0, -1, _RightColumnX + (_RightColumnX - 36f) / 2f + 4f, 306f, writer.DirectContent);

                            //Komisia
                            PdfPTable _TableAssessmentCommission = new PdfPTable(4) { TotalWidth = document.Right - document.Left };
                            // Four equal columns of 130.75 pt. The left pair holds the Výberová
                            // komisia block and the right pair the ZCHOK block, each with Podpis
                            // and Pečiatka labels and a 24 pt blank row for signing.
                            _TableAssessmentCommission.SetWidths(new float[] { 130.75f, 130.75f, 130.75f, 130.75f });

                            // BorderWidthTop = 2 makes the top rule heavier than the default line,
                            // and UseVariableBorders makes that per-side width take effect.
                            _TableAssessmentCommission.AddCell(new PdfPCell(new Phrase("Výberová komisia: ", _NormalFont)) { Colspan = 2, Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, BorderWidthTop = 2f, UseVariableBorders = true });
                            _TableAssessmentCommission.AddCell(new PdfPCell(new Phrase("ZCHOK: ", _NormalFont)) { Colspan = 2, Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, BorderWidthTop = 2f, UseVariableBorders = true });
                            _TableAssessmentCommission.AddCell(new PdfPCell(new Phrase("Podpis:", _NormalFont)) { Border = Rectangle.NO_BORDER });
                            _TableAssessmentCommission.AddCell(new PdfPCell(new Phrase("Pečiatka:", _NormalFont)) { Border = Rectangle.RIGHT_BORDER });
                            _TableAssessmentCommission.AddCell(new PdfPCell(new Phrase("Podpis:", _NormalFont)) { Border = Rectangle.NO_BORDER });
                            _TableAssessmentCommission.AddCell(new PdfPCell(new Phrase("Pečiatka:", _NormalFont)) { Border = Rectangle.NO_BORDER });
                            _TableAssessmentCommission.AddCell(new PdfPCell() { Colspan = 2, Border = Rectangle.RIGHT_BORDER, FixedHeight = 24f });
                            _TableAssessmentCommission.AddCell(new PdfPCell() { Colspan = 2, Border = Rectangle.NO_BORDER, FixedHeight = 24f });
                            _TableAssessmentCommission.AddCell(new PdfPCell(new Phrase("Poznámka: " + _CapAnimal.Poznamka, _NormalFont)) { Colspan = 4, Border = Rectangle.TOP_BORDER });

                            // Written at (36, 110), near the bottom of the page. It sits 196 pt
                            // under the top of the grandparent tables at 306, so those tables must
                            // fit within that space.
                            _TableAssessmentCommission.WriteSelectedRows(0, -1, document.Left, 110f, writer.DirectContent);

                            // Same rule as the Baran branch: a page break only between animals,
                            // none after the last one.
                            if (index + 1 != animals.Count())
                                document.NewPage();
                        }
                    }

                    // Flush pushes the writer's buffered output before Close completes the PDF.
                    // The FileInfo is created only after that, so a returned file has been fully
                    // written.
                    writer.Flush();
                    document.Close();
                    result = new FileInfo(filePath);
                }
                catch (Exception e)
                {
                    // Any exception raised while building pages, including the Substring and cast
                    // cases above, is logged and reported in a message box that names the file
                    // without its extension; result stays null.
                    Log.Exception(e);
                    MessageBox.Show($"Pri vytváraní súboru {Path.GetFileNameWithoutExtension(filePath)} nastala chyba.", "Potvrdenie o pôvode", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            // Returns null when the catch block ran, so callers must check before opening the
            // file. The using block disposes the FileStream on both paths. Because of
            // FileMode.Create, a failed run can still leave an empty or partial file at filePath.
            return result;
        }
    }
}
