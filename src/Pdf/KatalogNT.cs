/*
 * Builds two PDF files from one NakupnyTrhWrapper: a landscape catalogue of rams grouped into herd
 * blocks, and a portrait two-column list of the animals whose HasGenotyp is false. Both methods
 * open a FileStream on the given path, attach a PdfWriter with a PdfEvents page handler, add
 * content, then flush and close the Document before returning a FileInfo for the written file. The
 * catalogue reads a MenovkaModel per herd and a breed record per animal through
 * DatabaseUtils.Instance, and uses them to pick which fields appear in the variable cells of each
 * animal table. Any exception thrown inside the try blocks is logged and shown in a MessageBox,
 * and the method then returns null.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using DradaLix.Animals;
using DradaLix.db;
using DradaLix.Models;
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.IO;

namespace DradaLix.Pdf
{
    public static class KatalogNT
    {
        /// <summary>
        /// Metoda, ktorá vráti katalog NT vo formáte pdf.
        /// Údaje o NT sa získavajú z objektu ZvieraNakupnehoTrhu.
        /// Veľkosť stránky je A4 horizontálne.
        /// </summary>
        public static FileInfo GetKatalogBaranov(string filePath, NakupnyTrhWrapper zvierata)
        {
            // Stays null unless the whole document is written and closed, so callers get null on
            // any failure caught below.
            FileInfo result = null;
            // Rotate swaps A4's sides, giving a landscape page that is 842 points wide and 595
            // points high.
            var doc = new Document(PageSize.A4.Rotate());

            // FileMode.Create overwrites an existing file at filePath, and FileShare.Read lets
            // other readers open it while it is being written.
            using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite, FileShare.Read))
            {
                // GetInstance and Open run outside the try below, so an exception from them
                // reaches the caller instead of the log and message box.
                PdfWriter writer = PdfWriter.GetInstance(doc, fs);
                writer.PageEvent = new PdfEvents(zvierata.Trh, Tlaciva.KatalogBaranov);
                doc.Open();

                try
                {
                    // CP1250 is the Central European code page, which holds the accented letters
                    // used in the labels, such as č and ú, that the built-in Times font needs in
                    // order to print.
                    var bf = BaseFont.CreateFont(BaseFont.TIMES_ROMAN, BaseFont.CP1250, false);

                    Font f = new Font(bf, 10);
                    // Both derived fonts reuse the same BaseFont, so every text in the catalogue
                    // shares the one CP1250 encoding.
                    Font headerFont = new Font(f.BaseFont, 14, Font.BOLD);
                    Font liniaFont = new Font(f.BaseFont, 10, Font.BOLD);

                    // Declared outside the loops so that each animal reassigns them. menovka in
                    // particular carries over from one herd block to the next.
                    Ovca_Plemeno plemenoNakup = null;
                    int uzitkoveZameranieNaNakupe;

                    MenovkaModel menovka = null;

                    //Bloky
                    foreach (var stado in (from x in zvierata.ZoznamZvierat orderby x.KATCIS select x).GroupBy(x => new { x.KROKR, x.PODNIK, x.STADO, (x as Baran).NAZOVD, (x as Baran).NAZOV, x.CISFARMY }))
                    {
                        // A single-column outer table per block: the herd header and a spacer come
                        // first, then one nested table per animal.
                        PdfPTable tabulkaNT = new PdfPTable(1);
                        tabulkaNT.WidthPercentage = 100;
                        // The first two rows, the header block and the spacer, repeat at the top
                        // of each page when a block spans several pages.
                        tabulkaNT.HeaderRows = 2;

                        // Three relative widths 1 : 0.5 : 0.5, so the first column takes half the
                        // width and the other two a quarter each.
                        var blokTabulka = new PdfPTable(new float[] { 1f, .5f, .5f });
                        blokTabulka.WidthPercentage = 100;

                        Phrase miestoNT = new Phrase("Miesto konania NT: ", f);
                        miestoNT.Add(new Chunk(zvierata.Trh.MiestoTrhu, headerFont));
                        blokTabulka.AddCell(new PdfPCell(miestoNT) { Border = Rectangle.TOP_BORDER | Rectangle.LEFT_BORDER, HorizontalAlignment = PdfPCell.ALIGN_LEFT });
                        blokTabulka.AddCell(new PdfPCell(new Phrase($"Dátum NT: {zvierata.Trh.DatumTrhu.ToString("dd.MM.yyyy")}", f)) { Border = Rectangle.TOP_BORDER, HorizontalAlignment = PdfPCell.ALIGN_CENTER });
                        // The page number is read once, when this cell is built, so it shows the
                        // page on which the block begins.
                        blokTabulka.AddCell(new PdfPCell(new Phrase($"Strana: {writer.CurrentPageNumber}", f)) { Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER, HorizontalAlignment = PdfPCell.ALIGN_RIGHT });

                        Phrase plemeno = new Phrase("Plemeno stáda: ", f);
                        plemeno.Add(new Chunk(stado.Key.NAZOVD, headerFont));
                        blokTabulka.AddCell(new PdfPCell(plemeno) { Colspan = 3, Border = Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER });

                        blokTabulka.AddCell(new PdfPCell(new Phrase($"Identifikácia stáda: {stado.Key.KROKR} {stado.Key.PODNIK} {stado.Key.STADO} {stado.Key.NAZOV}", f)) { Colspan = 2, Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER });
                        blokTabulka.AddCell(new PdfPCell(new Phrase($"Číslo farmy: {stado.Key.CISFARMY}", f)) { HorizontalAlignment = PdfPCell.ALIGN_RIGHT, Border = Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER });
                        // The borders on the inner cells draw one frame around the whole
                        // three-column header.
                        tabulkaNT.AddCell(new PdfPCell(blokTabulka) { Border = PdfPCell.NO_BORDER });

                        // An empty cell with a fixed height of 30 points, used as vertical space
                        // under the header.
                        tabulkaNT.AddCell(new PdfPCell() { Border = PdfPCell.NO_BORDER, FixedHeight = 30 });

                        // The herd record is fetched again only when the herd key changes. For the
                        // first block menovka is null, so each ?. side is null and a non-null key
                        // counts as different.
                        if (stado.Key.KROKR != menovka?.KrajOkres || stado.Key.PODNIK != menovka?.Podnik || stado.Key.STADO != menovka?.Stado)
                        {
                            // Everything below reads menovka's members with no null check, so this
                            // lookup has to return a record for every herd in the data.
                            menovka = DatabaseUtils.Instance.GetMenovka(x => x.KrOkr == stado.Key.KROKR && x.PODNIK == stado.Key.PODNIK && x.CHOV == stado.Key.STADO);
                        }

                        //Tabulka
                        foreach (Baran baran in from x in stado select x)
                        {
                            // There are sixteen relative column widths, and cells fill them left
                            // to right. The two sides of every IsValaska or typPrace branch must
                            // therefore span the same number of columns, otherwise every later
                            // cell shifts.
                            PdfPTable animalTable = new PdfPTable(new float[] { 0.4f, 1f, 1.4f, 1.5f, 1f, 2f, 1f, 0.8f, 0.8f, 0.8f, 1.2f, 0.4f, 1f, 0.4f, 1.5f, 0.4f })
                            {
                                // Fixes the nested table to the page width between the margins.
                                // With iTextSharp's default 36-point margins that is 842 − 72 =
                                // 770 points.
                                TotalWidth = doc.Right - doc.Left
                            };

                            // The breed record is looked up by the animal's PLEM value. If it is
                            // missing, InsertFromAlviriaPlemeno creates one, so plemenoNakup is
                            // expected to be non-null below.
                            plemenoNakup = DatabaseUtils.Instance.GetFromAlviriaPlemeno(baran.PLEM);
                            if (plemenoNakup == null)
                            {
                                plemenoNakup = DatabaseUtils.Instance.InsertFromAlviriaPlemeno(baran.PLEM, true);
                            }

                            // Uses the herd's value when it matches the breed's Item1 or when the
                            // breed's Item2 is below 87.5, and Item1 otherwise. For example, herd
                            // 2 with breed (1, 90) gives 1, but breed (1, 50) gives 2.
                            uzitkoveZameranieNaNakupe = (menovka.UzitkoveZameranieStada == plemenoNakup.Uzitkovezameranie.Item1 || plemenoNakup.Uzitkovezameranie.Item2 < 87.5) ? menovka.UzitkoveZameranieStada : plemenoNakup.Uzitkovezameranie.Item1;

                            int typPrace;
                            // The herd's first breed code, with trailing spaces trimmed, is
                            // checked before the other rules, so any of these five codes gives 3
                            // whatever the computed value is.
                            if (new string[] { "BG", "RM", "NC", "T", "V" }.Contains(menovka.Plem1.TrimEnd()))
                            {
                                typPrace = 3;
                            }
                            else if (uzitkoveZameranieNaNakupe == 1 && (menovka.UzitkoveZameranieStada == 4 || uzitkoveZameranieNaNakupe == 4))
                            {
                                // This branch is reached only when the computed value is 1, so it
                                // is taken only when the herd's own value is 4.
                                typPrace = 1;
                            }
                            else if (uzitkoveZameranieNaNakupe == 2 || uzitkoveZameranieNaNakupe == 3 || (uzitkoveZameranieNaNakupe == 1 && menovka.UzitkoveZameranieStada == 2))
                            {
                                // For example, a computed value of 1 with herd value 2 lands here,
                                // while 1 with herd value 3 falls through to 0.
                                typPrace = 2;
                            }
                            else
                            {
                                // Value 0 matches none of the typPrace tests below, so those cells
                                // take the fallback branches.
                                typPrace = 0;
                            }

                            //1. riadok
                            animalTable.AddCell(new PdfPCell() { Border = Rectangle.RIGHT_BORDER });
                            // Per row: 1 empty cell, 2 for this line, then 1, 2, 2 and 2 more,
                            // which puts 10 of the 16 columns in use before the branch below.
                            animalTable.AddCell(new PdfPCell(new Phrase(baran.LINIA, liniaFont)) { Border = PdfPCell.NO_BORDER, Colspan = 2 });
                            animalTable.AddCell(new PdfPCell(new Phrase(baran.GENOTYP, f)) { HorizontalAlignment = PdfPCell.ALIGN_RIGHT, Border = Rectangle.RIGHT_BORDER });
                            animalTable.AddCell(new PdfPCell(new Phrase($"{baran.OTLUC} - {baran.OTPUC}", f)) { Colspan = 2, Border = Rectangle.RIGHT_BORDER });
                            animalTable.AddCell(new PdfPCell(new Phrase($"{baran.MALUC} - {baran.MAPUC}", f)) { Colspan = 2, Border = Rectangle.RIGHT_BORDER });
                            animalTable.AddCell(new PdfPCell(new Phrase($"Patern.: {baran.PATERN}", f)) { Colspan = 2, Border = Rectangle.RIGHT_BORDER });

                            // Both branches add four single-column cells here, bringing the row to
                            // 14 columns. The two Exter cells that follow complete it at 16.
                            if (baran.IsValaska)
                            {
                                animalTable.AddCell(new PdfPCell(new Phrase("Podsada: ", f)));
                                animalTable.AddCell(new PdfPCell(new Phrase(baran.DLVLPO.ToString(), f)) { HorizontalAlignment = PdfPCell.ALIGN_RIGHT });
                                animalTable.AddCell(new PdfPCell(new Phrase("Pesík:", f)));
                                animalTable.AddCell(new PdfPCell(new Phrase(baran.DLVLPE.ToString(), f)) { HorizontalAlignment = PdfPCell.ALIGN_RIGHT, Border = Rectangle.RIGHT_BORDER });
                            }
                            else
                            {
                                animalTable.AddCell(new PdfPCell(new Phrase("Defekt: ", f)) { Border = PdfPCell.NO_BORDER });
                                animalTable.AddCell(new PdfPCell(new Phrase(baran.BDEFEKT.ToString(), f)) { HorizontalAlignment = PdfPCell.ALIGN_RIGHT, Border = PdfPCell.NO_BORDER });
                                animalTable.AddCell(new PdfPCell(new Phrase("Vlna: ", f)) { Border = PdfPCell.NO_BORDER });
                                animalTable.AddCell(new PdfPCell(new Phrase(baran.BVLNA.ToString(), f)) { HorizontalAlignment = PdfPCell.ALIGN_RIGHT, Border = Rectangle.RIGHT_BORDER });
                            }

                            animalTable.AddCell(new PdfPCell(new Phrase("Exter: ", f)) { Border = PdfPCell.NO_BORDER });
                            animalTable.AddCell(new PdfPCell(new Phrase(baran.BEXTER.ToString(), f)) { HorizontalAlignment = PdfPCell.ALIGN_RIGHT, Border = PdfPCell.NO_BORDER });

                            //2. riadok
                            animalTable.AddCell(new PdfPCell() { Border = Rectangle.RIGHT_BORDER });
                            // From here the row uses 1, 2, 1 and 2 columns, then the branch adds 2
                            // and the next empty cell 2 more, for 10 in total.
                            animalTable.AddCell(new PdfPCell(new Phrase($"{baran.LUC} - {baran.PUC}", liniaFont)) { Border = PdfPCell.NO_BORDER, Colspan = 2 });
                            animalTable.AddCell(new PdfPCell(new Phrase(baran.DATNAR.ToString("dd.MM.yyyy"), f)) { HorizontalAlignment = PdfPCell.ALIGN_RIGHT, Border = Rectangle.RIGHT_BORDER });
                            animalTable.AddCell(new PdfPCell(new Phrase($"{baran.OTKROKR} {baran.OTPODNIK} {baran.OTSTADO}", f)) { Colspan = 2, Border = Rectangle.RIGHT_BORDER });

                            if (baran.IsValaska)
                            {
                                if (menovka.UzitkoveZameranieStada != 2)
                                {
                                    // The null-conditional Replace removes every hyphen before the
                                    // value is trimmed. If MAMAXML is null, the label is printed
                                    // with nothing after it.
                                    animalTable.AddCell(new PdfPCell(new Phrase($"max. MÚ: {baran.MAMAXML?.Replace("-", string.Empty).Trim()}", f)) { Colspan = 2, Border = Rectangle.RIGHT_BORDER });
                                }
                                else
                                {
                                    animalTable.AddCell(new PdfPCell() { Colspan = 2, Border = Rectangle.RIGHT_BORDER });
                                }
                            }
                            else
                            {
                                if ((typPrace == 1 || typPrace == 3) && menovka.UzitkoveZameranieStada != 2)
                                {
                                    animalTable.AddCell(new PdfPCell(new Phrase($"max. MÚ: {baran.MAMAXML}", f)) { Colspan = 2, Border = Rectangle.RIGHT_BORDER });
                                }
                                else
                                {
                                    // Whatever the branch, the cell spans two columns, so the
                                    // column count stays at 8 before the next empty cell.
                                    animalTable.AddCell(new PdfPCell() { Colspan = 2, Border = PdfPCell.RIGHT_BORDER });
                                }
                            }

                            animalTable.AddCell(new PdfPCell() { Colspan = 2, Border = PdfPCell.RIGHT_BORDER });

                            if (baran.IsValaska)
                            {
                                // A DLVLPE of zero is replaced by 1 in the divisor, so the
                                // division never uses zero. The result is multiplied by 100 and
                                // printed with one decimal place.
                                animalTable.AddCell(new PdfPCell(new Phrase($"Pods./Pes.: {((baran.DLVLPO / (baran.DLVLPE == 0 ? 1 : baran.DLVLPE)) * 100):F1} %", f)) { Colspan = 3, Border = PdfPCell.NO_BORDER });
                                animalTable.AddCell(new PdfPCell(new Phrase(baran.BVLPP, f)) { HorizontalAlignment = PdfPCell.ALIGN_RIGHT, Border = Rectangle.RIGHT_BORDER });
                            }
                            else
                            {
                                animalTable.AddCell(new PdfPCell(new Phrase("Plod.", f)) { Border = PdfPCell.NO_BORDER });
                                // In HVPORVV every hyphen becomes the letter N, and a null HVPORVV
                                // prints nothing.
                                animalTable.AddCell(new PdfPCell(new Phrase($"{baran.PHVELVRHT} {baran.KODPLOD} {baran.HVPORVV?.Replace('-', 'N')}", f)) { Colspan = 2, Border = PdfPCell.NO_BORDER });
                                animalTable.AddCell(new PdfPCell(new Phrase(baran.BPOVOD.ToString(), f)) { HorizontalAlignment = PdfPCell.ALIGN_RIGHT, Border = Rectangle.RIGHT_BORDER });
                            }

                            // These two cells take the row from 14 to 16 columns, finishing the
                            // second full row.
                            animalTable.AddCell(new PdfPCell(new Phrase("Body celkom: ", f)) { Border = PdfPCell.NO_BORDER });
                            animalTable.AddCell(new PdfPCell(new Phrase(baran.BCELKOM, f)) { HorizontalAlignment = PdfPCell.ALIGN_RIGHT, Border = PdfPCell.NO_BORDER });

                            // The cells above have already filled all sixteen columns, so these
                            // four open the next table row.
                            animalTable.AddCell(new PdfPCell(new Phrase(baran.KATCIS.ToString(), liniaFont)) { HorizontalAlignment = PdfPCell.ALIGN_CENTER, Border = Rectangle.RIGHT_BORDER });
                            animalTable.AddCell(new PdfPCell(new Phrase("CEHZ:", f)) { Colspan = 2, HorizontalAlignment = PdfPCell.ALIGN_LEFT, Border = PdfPCell.NO_BORDER });
                            animalTable.AddCell(new PdfPCell(new Phrase(baran.CEHZ, liniaFont)) { HorizontalAlignment = PdfPCell.ALIGN_RIGHT, Border = Rectangle.RIGHT_BORDER });

                            //3. riadok
                            animalTable.AddCell(new PdfPCell(new Phrase(baran.OTSTNAZ, f)) { Colspan = 2, HorizontalAlignment = PdfPCell.ALIGN_LEFT, Border = PdfPCell.RIGHT_BORDER });
                            animalTable.AddCell(new PdfPCell(new Phrase(baran.MANAZLIN, f)) { Colspan = 2, HorizontalAlignment = PdfPCell.ALIGN_LEFT, Border = PdfPCell.RIGHT_BORDER });
                            animalTable.AddCell(new PdfPCell(new Phrase($"Sortiment: {baran.SORTIM}", f)) { Colspan = 2, Border = Rectangle.RIGHT_BORDER });

                            if (baran.IsValaska)
                            {
                                animalTable.AddCell(new PdfPCell(new Phrase("Defekt: ", f)) { Border = PdfPCell.NO_BORDER });
                                animalTable.AddCell(new PdfPCell(new Phrase(baran.BDEFEKT, f)) { Border = PdfPCell.NO_BORDER });
                                animalTable.AddCell(new PdfPCell(new Phrase("Vlna: ", f)) { Border = PdfPCell.NO_BORDER });
                                animalTable.AddCell(new PdfPCell(new Phrase(baran.BVLNA, f)) { HorizontalAlignment = PdfPCell.ALIGN_RIGHT, Border = Rectangle.RIGHT_BORDER });
                            }
                            else
                            {
                                animalTable.AddCell(new PdfPCell(new Phrase("Int. r.: ", f)) { Border = PdfPCell.NO_BORDER });
                                // PHHMODST is printed with four decimal places, and every hyphen
                                // in HVPORHO becomes N.
                                animalTable.AddCell(new PdfPCell(new Phrase($"{baran.PHHMODST:F4} {baran.HVPORHO?.Replace('-', 'N')}", f)) { Colspan = 2, Border = PdfPCell.NO_BORDER });
                                animalTable.AddCell(new PdfPCell(new Phrase(baran.BVU, f)) { HorizontalAlignment = PdfPCell.ALIGN_RIGHT, Border = Rectangle.RIGHT_BORDER });
                            }

                            animalTable.AddCell(new PdfPCell(new Phrase("Trieda:", f)) { Border = PdfPCell.NO_BORDER });
                            animalTable.AddCell(new PdfPCell(new Phrase(baran.TRIED, f)) { HorizontalAlignment = PdfPCell.ALIGN_RIGHT, Border = Rectangle.RIGHT_BORDER });

                            //4. riadok
                            StringBuilder plemenoSortiment = new StringBuilder(baran.PLEM.Substring(0, 8));
                            if (plemenoNakup.IsSlovenskaDojna)
                            {
                                // For breeds flagged IsSlovenskaDojna, PLEMR is appended in
                                // parentheses after the eight characters.
                                plemenoSortiment.AppendFormat(" ({0})", baran.PLEMR);
                            }

                            animalTable.AddCell(new PdfPCell() { Border = Rectangle.RIGHT_BORDER });
                            animalTable.AddCell(new PdfPCell(new Phrase(plemenoSortiment.ToString(), f)) { Colspan = 3, Border = Rectangle.RIGHT_BORDER });
                            animalTable.AddCell(new PdfPCell(new Phrase($"{baran.OTKODPK} {baran.OTKPLOD}", f)) { Colspan = 2, Border = Rectangle.RIGHT_BORDER });
                            // Shortens OMPUC only when it is longer than five characters, keeping
                            // its last four. For example, "123456" becomes "3456", while a
                            // five-character value is printed in full.
                            animalTable.AddCell(new PdfPCell(new Phrase($"{baran.OMLUC} - {(baran.OMPUC.Length > 5 ? baran.OMPUC.Substring(baran.OMPUC.Length - 4) : baran.OMPUC)}", f)) { Colspan = 2, Border = Rectangle.RIGHT_BORDER });
                            // This row uses 1 + 3 + 2 + 2 + 2 = 10 columns here. Each branch below
                            // adds 4, bringing it to 14.
                            animalTable.AddCell(new PdfPCell() { Colspan = 2, Border = Rectangle.RIGHT_BORDER });

                            if (baran.IsValaska)
                            {
                                animalTable.AddCell(new PdfPCell(new Phrase("Plod.:", f)) { Border = PdfPCell.NO_BORDER });
                                animalTable.AddCell(new PdfPCell(new Phrase($"{baran.PHVELVRHT} {baran.KODPLOD} {baran.HVPORVV?.Replace('-', 'N')}", f)) { Border = PdfPCell.NO_BORDER, Colspan = 2 });
                                animalTable.AddCell(new PdfPCell(new Phrase(baran.BPOVOD.ToString(), f)) { HorizontalAlignment = PdfPCell.ALIGN_RIGHT, Border = Rectangle.RIGHT_BORDER });
                            }
                            else if ((typPrace == 2 || typPrace == 3) && menovka.UzitkoveZameranieStada == 2)
                            {
                                // This branch adds two two-column cells, which matches the four
                                // columns used by the other branches.
                                animalTable.AddCell(new PdfPCell(new Phrase($"MLLT: {baran.MLD:F2} cm", f)) { Colspan = 2, Border = PdfPCell.NO_BORDER });
                                animalTable.AddCell(new PdfPCell(new Phrase($"PT: {baran.TUK:F2} cm", f)) { Colspan = 2, Border = Rectangle.RIGHT_BORDER });
                            }
                            else if (typPrace != 2 && menovka.UzitkoveZameranieStada != 2)
                            {
                                animalTable.AddCell(new PdfPCell(new Phrase("Ml. úž.: ", f)) { Border = PdfPCell.NO_BORDER });
                                animalTable.AddCell(new PdfPCell(new Phrase($"{baran.PHMLIEKOT} {baran.HVPORML?.Replace('-', 'N')}", f)) { Colspan = 2, Border = PdfPCell.NO_BORDER });
                                animalTable.AddCell(new PdfPCell(new Phrase(baran.BMLUZMA, f)) { HorizontalAlignment = PdfPCell.ALIGN_RIGHT, Border = Rectangle.RIGHT_BORDER });
                            }
                            else
                            {
                                // The fallback adds one empty four-column cell, which also keeps
                                // the row at 14 columns.
                                animalTable.AddCell(new PdfPCell() { Colspan = 4, Border = Rectangle.RIGHT_BORDER });
                            }

                            //5. riadok
                            animalTable.AddCell(new PdfPCell() { Colspan = 2, Border = Rectangle.NO_BORDER });
                            animalTable.AddCell(new PdfPCell() { Border = Rectangle.RIGHT_BORDER });

                            // Row: 1 + 2 + 1 + 2 + 2 + 1 + 1 = 10 columns, then the branch below
                            // adds 4.
                            animalTable.AddCell(new PdfPCell(new Phrase(baran.GENPOD.TrimStart(), f)) { Colspan = 2, Border = PdfPCell.NO_BORDER });
                            animalTable.AddCell(new PdfPCell(new Phrase($"V.v.: {baran.SURVRH}", f)) { HorizontalAlignment = PdfPCell.ALIGN_RIGHT, Border = Rectangle.RIGHT_BORDER });
                            animalTable.AddCell(new PdfPCell(new Phrase(baran.OTTRIED, f)) { Colspan = 2, Border = PdfPCell.RIGHT_BORDER });
                            animalTable.AddCell(new PdfPCell(new Phrase($"{baran.MAKODPK} {baran.MAKPLOD} {baran.MATRIED}", f)) { Colspan = 2, Border = PdfPCell.RIGHT_BORDER });
                            animalTable.AddCell(new PdfPCell(new Phrase($"S: {baran.BVLS}", f)) { Border = PdfPCell.NO_BORDER });
                            animalTable.AddCell(new PdfPCell(new Phrase($"CH: {baran.BVLCH}", f)) { Border = Rectangle.RIGHT_BORDER });

                            // Castrates and the branch for herds with value other than 2 both
                            // leave the four columns empty. Only herds with value 2 and typPrace 2
                            // or 3 print the index.
                            if (baran.IsValaska)
                            {
                                animalTable.AddCell(new PdfPCell() { Colspan = 4, Border = Rectangle.RIGHT_BORDER });
                            }
                            else if ((typPrace == 1 || typPrace == 3) && menovka.UzitkoveZameranieStada != 2)
                            {
                                animalTable.AddCell(new PdfPCell() { Colspan = 4, Border = Rectangle.RIGHT_BORDER });
                            }
                            else if ((typPrace == 2 || typPrace == 3) && menovka.UzitkoveZameranieStada == 2)
                            {
                                animalTable.AddCell(new PdfPCell(new Phrase($"Index:", f)) { Border = PdfPCell.NO_BORDER });
                                animalTable.AddCell(new PdfPCell(new Phrase($"{baran.INMLLTT} {baran.HVMLLT}", f)) { Colspan = 2, Border = PdfPCell.NO_BORDER });
                                animalTable.AddCell(new PdfPCell(new Phrase($"{baran.BOSVAL}", f)) { HorizontalAlignment = PdfPCell.ALIGN_RIGHT, Border = PdfPCell.RIGHT_BORDER });
                            }
                            else
                            {
                                animalTable.AddCell(new PdfPCell() { Colspan = 4, Border = Rectangle.RIGHT_BORDER });
                            }

                            //6. riadok
                            animalTable.AddCell(new PdfPCell(new Phrase($"Hm.1 rok: {baran.HM1ROK:F2} kg ", f)) { Colspan = 2, Border = Rectangle.NO_BORDER });

                            //pridanie zvieraca do tabulky
                            tabulkaNT.AddCell(new PdfPCell(animalTable) { Border = Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER });
                        }

                        //pridanie bloku s tabulkou do dokumentu
                        doc.Add(tabulkaNT);

                        // Each herd block starts on its own page.
                        doc.NewPage();
                    }

                    writer.Flush();
                    // Close writes the rest of the PDF. The FileInfo is created only after this,
                    // so it describes the finished file.
                    doc.Close();
                    result = new FileInfo(filePath);
                }
                catch (Exception ex)
                {
                    Log.Exception(ex);
                    // Shows the message, source and stack trace joined with no separators between
                    // them.
                    MessageBox.Show($"{ex.Message}{ex.Source}{ex.StackTrace}");
                }
            }

            return result;
        }

        /// <summary>
        /// Metoda, ktorá vráti genotypizáciu vo formáte pdf.
        /// Údaje o NT sa získavajú z objektu ZvieraNakupnehoTrhu.
        /// Veľkosť stránky je A4 vertikálne.
        /// </summary>
        public static FileInfo GetGenotypizaciaBaranov(string filePath, NakupnyTrhWrapper zvierata)
        {
            // Same rule as the catalogue: null unless the document is completed.
            FileInfo result = null;

            Document doc = new Document(PageSize.A4);

            // The CP1250 font is used only for the heading. The table cells below get Phrases
            // without a font, so they use iTextSharp's default font.
            var bf = BaseFont.CreateFont(BaseFont.TIMES_ROMAN, BaseFont.CP1250, false);
            Font headerFont = new Font(bf, 16, Font.BOLD);

            using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite, FileShare.Read))
            {
                try
                {
                    // Unlike the catalogue, GetInstance and Open sit inside the try, so errors
                    // from them are also logged and shown.
                    PdfWriter writer = PdfWriter.GetInstance(doc, fs);
                    // Registers the same page handler and the same Tlaciva value as the catalogue.
                    writer.PageEvent = new PdfEvents(zvierata.Trh, Tlaciva.KatalogBaranov);
                    doc.Open();

                    // SpacingAfter leaves 50 points between the heading and the columns.
                    var header = new Paragraph("Barany bez genotypizácie", headerFont) { Alignment = Element.ALIGN_CENTER, SpacingAfter = 50 };
                    doc.Add(header);

                    var columnText = new MultiColumnText();
                    // Two equal columns between the page margins with a 45-point gap, so the rows
                    // flow down the left column and then the right.
                    columnText.AddRegularColumns(doc.Left, doc.Right, 45, 2);

                    // Only animals whose HasGenotyp is false are listed, in the string order of
                    // JCCEHZ.
                    foreach (var baran in zvierata.ZoznamZvierat.Where(x => !x.HasGenotyp).OrderBy(x => x.JCCEHZ))
                    {
                        var genotData = new PdfPTable(new float[] { 1.1f, 4, 2, 2 })
                        {
                            WidthPercentage = 100
                        };

                        genotData.AddCell(new PdfPCell(new Phrase(baran.ZVSTAT)) { HorizontalAlignment = PdfPCell.ALIGN_LEFT, Border = PdfPCell.NO_BORDER });
                        // Leading zeros are removed and dots pad the value on the left to 12
                        // characters. For example, "000012345" becomes ".......12345".
                        genotData.AddCell(new PdfPCell(new Phrase(baran.JCCEHZ.TrimStart('0').PadLeft(12, '.'))) { HorizontalAlignment = PdfPCell.ALIGN_RIGHT, Border = PdfPCell.NO_BORDER });
                        // Dots pad LUC on the left to five characters, so "12" becomes "...12".
                        // Longer values are left unchanged.
                        genotData.AddCell(new PdfPCell(new Phrase(baran.LUC.PadLeft(5, '.'))) { HorizontalAlignment = PdfPCell.ALIGN_RIGHT, Border = PdfPCell.NO_BORDER });
                        genotData.AddCell(new PdfPCell(new Phrase(baran.PUC.Last(4))) { HorizontalAlignment = PdfPCell.ALIGN_RIGHT, Border = PdfPCell.NO_BORDER });

                        columnText.AddElement(genotData);
                    }

                    // The column text is added once, after all the rows are collected, and it then
                    // flows across pages as needed.
                    doc.Add(columnText);

                    writer.Flush();
                    doc.Close();
                    result = new FileInfo(filePath);
                }
                catch (Exception ex)
                {
                    Log.Exception(ex);
                    // Shows a fixed error message. Details go only to Log.Exception.
                    MessageBox.Show("Pri vytváraní súboru nastala chyba.", "Genotypizácia baranov", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }

            return result;
        }
    }
}
