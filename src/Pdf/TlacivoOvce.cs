/*
 * Produces the two A4 PDF forms for one IPKOvca record, chosen by Tlaciva.OvcaPOP or
 * Tlaciva.OvcaOOI, and returns the written file. POP and OOI follow the same sequence: create the
 * file, bind a PdfWriter, attach TlacivoOvcePdfEvents as the page event, open the document, call
 * SetupTlacivo, flush and close. SetupTlacivo reads breed and line data through
 * DatabaseUtils.Instance, inserting the breed row first when it is absent. It then draws a header
 * table and an eight-column table of the records reached through OTCIS and MACIS, and hands the
 * lower block to InnerSetupOOI or InnerSetupPOP. Every table is written onto DirectContent at a
 * fixed y position (720, 603 and 235) rather than added to the page flow.
 */
using System;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DradaLix.db;
using DradaLix.Models;

namespace DradaLix.Pdf
{
    /// <summary>
    /// Every member is static, and the only fields are the two fonts that all calls share. Each
    /// public method writes a complete file by itself, so separate calls do not depend on each
    /// other's order.
    /// </summary>
    public class TlacivoOvce
    {
        /// <summary>
        /// Times Roman with the CP1250 encoding, so Slovak letters such as č, ľ and ô map to
        /// glyphs; the false argument leaves the font unembedded. InnerSetupOOI and InnerSetupPOP
        /// read these static fields, while SetupTlacivo declares locals with the same names and
        /// settings that hide them inside its body.
        /// </summary>
        static Font mainFont = new Font(BaseFont.CreateFont(BaseFont.TIMES_ROMAN, BaseFont.CP1250, false), 12);
        /// <summary>
        /// Reuses mainFont's BaseFont and adds only the bold style, so both fonts keep the same
        /// encoding and the 12-point size.
        /// </summary>
        static Font boldFont = new Font(mainFont.BaseFont, 12, Font.BOLD);

        /// <summary>
        /// Tlaciva Ovca POP
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="ovca"></param>
        /// <returns></returns>
        public static FileInfo POP(string filePath, IPKOvca ovca)
        {
            // Stays null only if an exception leaves the using block early; on a normal run it is
            // replaced by the finished file's FileInfo.
            FileInfo fileInfo = null;

            // The Document is created before the stream because PdfWriter.GetInstance needs both
            // to bind them. The A4 size and the document's margins fix document.Left and
            // document.Right, and every table width below is computed from those two values.
            Document document = new Document(PageSize.A4);
            // FileMode.Create creates a new file or truncates an existing one at filePath, and
            // FileShare.Read lets other readers open it while it is written. The stream is
            // disposed at the end of the block, after document.Close has finished the writer.
            using (FileStream fileStream = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite, FileShare.Read))
            {

                // Binds the writer to the document, so the page events, document.Open and the
                // DirectContent used by SetupTlacivo all write into fileStream. The page event is
                // assigned before document.Open so that it is in place when the first page starts.
                PdfWriter pdfWriter = PdfWriter.GetInstance(document, fileStream);
                // nastavenie eventov pre vytvorenie headeru a footeru
                pdfWriter.PageEvent = new TlacivoOvcePdfEvents(Tlaciva.OvcaPOP, ovca);
                
                // Open document for writing
                document.Open();

                // setup PDF content
                SetupTlacivo(document, pdfWriter, Tlaciva.OvcaPOP, ovca);

                // Force PDF writing in order to close filestream properly (Need to populate bytes in document)
                pdfWriter.Flush();

                // Close document
                document.Close();

                // Built after document.Close, so the returned object refers to the completed file
                // on disk and not to a stream that is still being filled.
                fileInfo = new FileInfo(filePath);
            }
           
            // Callers get a FileInfo for the same path they passed in.
            return fileInfo;
        }

        /// <summary>
        /// Tlaciva Ovca OOI
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="ovca"></param>
        /// <returns></returns>
        public static FileInfo OOI(string filePath, IPKOvca ovca)
        {
            // Same sequence as POP. The only difference is Tlaciva.OvcaOOI, which is passed both
            // to the page events and to SetupTlacivo; SetupTlacivo then picks the six-column
            // header and the InnerSetupOOI lower block.
            FileInfo fileInfo = null;

            Document document = new Document(PageSize.A4);
            using (FileStream fileStream = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite, FileShare.Read))
            {

                // As in POP, the event object gets the form type and the record, so the page
                // events can draw what belongs to this form.
                PdfWriter pdfWriter = PdfWriter.GetInstance(document, fileStream);
                // nastavenie eventov pre vytvorenie headeru a footeru
                pdfWriter.PageEvent = new TlacivoOvcePdfEvents(Tlaciva.OvcaOOI, ovca);
                
                // Open document for writing
                document.Open();

                // setup PDF content
                SetupTlacivo(document, pdfWriter, Tlaciva.OvcaOOI, ovca);

                // Force PDF writing in order to close filestream properly (Need to populate bytes in document)
                pdfWriter.Flush();

                // Close document
                document.Close();

                fileInfo = new FileInfo(filePath);
            }

            return fileInfo;
        }

        /// <summary>
        /// Draws the whole body of either form onto pdfWriter.DirectContent, so it must run after
        /// document.Open. It first fills a header table whose columns depend on typTlaciva and
        /// draws it with its top at y 720. Next comes a fixed eight-column table at y 603 for the
        /// records reached from ovca through OTCIS and MACIS. Last, it calls InnerSetupOOI or
        /// InnerSetupPOP for the block whose top is at y 235. Each table is placed at an absolute
        /// position, so adding rows to one table does not move anything below it; the y values must
        /// be adjusted by hand.
        /// </summary>
        private static void SetupTlacivo(Document document, PdfWriter pdfWriter, Tlaciva typTlaciva, IPKOvca ovca)
        {
            #region Fonty
            // These locals hide the static fonts of the same names for the rest of this method.
            // They are built with identical settings, so cells look the same whichever pair they
            // use.
            Font mainFont = new Font(BaseFont.CreateFont(BaseFont.TIMES_ROMAN, BaseFont.CP1250, false), 12);
            Font boldFont = new Font(mainFont.BaseFont, 12, Font.BOLD);
            #endregion

            // Fetched here but used only by the lower blocks, and those dereference it directly; a
            // null result would fail there, not in this method.
            MenovkaModel ovcaMenovka = ovca.GetMenovka();

            // Nacitanie tabulky
            float[] widths = null;
            // POP gets eight columns with relative widths summing to 523, and OOI gets six summing
            // to 430; OOI has no Katal. column and no Zápis v PK column. widths is set only for
            // these two types, and both public entry points pass one of them.
            if (typTlaciva == Tlaciva.OvcaPOP)
                widths = new float[] { 33f, 67.5f, 67.5f, 135f, 70f, 30f, 60f, 60f };
            else if (typTlaciva == Tlaciva.OvcaOOI)
                widths = new float[] { 67.5f, 67.5f, 135f, 70f, 30f, 60f };

            #region Hlavne samostatne tabelky
            // The column count comes from the array length, so the spans in every row below must
            // add up to 8 for POP or 6 for OOI. The widths are relative and are scaled so that the
            // columns fill TotalWidth exactly.
            PdfPTable table = new PdfPTable(widths);
            // WriteSelectedRows draws at absolute coordinates and needs a fixed width, so
            // TotalWidth is set before any rows are written; it spans the space between the left
            // and right margins.
            table.TotalWidth = document.Right - document.Left;

            // Makes sure a breed row exists locally before it is read, so GetFromAlviriaPlemeno below
            // has something to return for this PLEM.
            if (!DatabaseUtils.Instance.ContainsAlviriaPlemeno(ovca.PLEM))
            {
                DatabaseUtils.Instance.InsertFromAlviriaPlemeno(ovca.PLEM, true);
            }

            // plemeno is dereferenced without a null check when the breed cells are built, so this
            // lookup must find the row that the block above makes sure exists.
            Ovca_Plemeno plemeno = DatabaseUtils.Instance.GetFromAlviriaPlemeno(ovca.PLEM);

            // linGenet is read directly for NAZLIN below, so a line must exist for ovca.CISLIN.
            // Unlike the breed, it is not inserted when it is missing.
            SC_SubLin linGenet = DatabaseUtils.Instance.GetLinia(ovca.CISLIN);

            Phrase phPlemeno = new Phrase("Plemeno: ", mainFont);
            // A pure breed prints only its name. Any mixed share prints the whole breed
            // composition that plemeno's ToString produces.
            phPlemeno.Add(new Chunk(plemeno.PodielKrvi.Is100Percent ? plemeno.SC_Plemena1.NazovPlemena : plemeno.ToString(), boldFont));

            // Built here but added only to the POP data row. Substring(0, 1) keeps the first
            // character of KODPK, so "A12" gives a bold "A"; KODPK must be at least one character
            // long, or Substring throws.
            Phrase phOddiel = new Phrase("Oddiel ", mainFont) { new Chunk(ovca.KODPK.Substring(0, 1), boldFont) };

            // Each of these four label cells spans 4 of 8 columns (POP) or 3 of 6 (OOI), so two of
            // them fill one row. The breed, share, line and genotype cells therefore make up the
            // first two rows of the header.
            table.AddCell(new PdfPCell(phPlemeno)
            {
                Colspan = typTlaciva == Tlaciva.OvcaPOP ? 4 : 3,
                Border = PdfPCell.NO_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT,
                FixedHeight = 23f,
                UseVariableBorders = true
            });

            // The share text comes from PodielKrvi's own ToString and is printed in regular
            // weight, unlike the bold breed name in the cell before.
            table.AddCell(new PdfPCell(new Phrase(string.Format("Genet. podiel: {0}", plemeno.PodielKrvi.ToString()), mainFont))
            {
                Colspan = typTlaciva == Tlaciva.OvcaPOP ? 4 : 3,
                Border = PdfPCell.NO_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT,
                FixedHeight = 23f
            });

            table.AddCell(new PdfPCell(new Phrase("Línia     : ", mainFont) { new Chunk(linGenet.NAZLIN, boldFont) })
            {
                Colspan = typTlaciva == Tlaciva.OvcaPOP ? 4 : 3,
                Border = PdfPCell.NO_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT,
                FixedHeight = 23f
            });

            // Prints the genotype, then the group number in parentheses with a dot. For GENOTYP
            // "G1" and RIZ_SKUP 2 the bold text is "G1 (2.)". string.Format prints a null argument
            // as empty, so a null RIZ_SKUP gives "G1 ()".
            table.AddCell(new PdfPCell(new Phrase("PrP Genotyp: ", mainFont) { new Chunk(string.Format("{0} ({1}.)", ovca.GENOTYP, ovca.RIZ_SKUP), boldFont) })
            {
                Colspan = typTlaciva == Tlaciva.OvcaPOP ? 4 : 3,
                Border = PdfPCell.NO_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT,
                FixedHeight = 23f
            });

            // POP only. This single cell starts the third header row in the first column, so for
            // POP the column headers that follow sit one column further right than for OOI.
            if (typTlaciva == Tlaciva.OvcaPOP)
            {
                table.AddCell(new PdfPCell(new Phrase("Katal. ", mainFont))
                {
                    Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                    HorizontalAlignment = PdfPCell.ALIGN_LEFT,
                    VerticalAlignment = PdfPCell.ALIGN_MIDDLE
                });
            }
            #endregion
            #region Druha tabulka nazov stloscov
            // Spans the two columns that hold LUC and PUC in the data row; the ľavé and pravé
            // cells in the next row sit under it.
            table.AddCell(new PdfPCell(new Phrase("Ušné číslo", mainFont))
            {
                Colspan = 2,
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER,
            });

            table.AddCell(new PdfPCell(new Phrase("Číslo CEHZ", mainFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER,
                VerticalAlignment = PdfPCell.ALIGN_MIDDLE
            });
            table.AddCell(new PdfPCell(new Phrase("Dátum", mainFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER,
                VerticalAlignment = PdfPCell.ALIGN_MIDDLE
            });
            table.AddCell(new PdfPCell(new Phrase("Poč.", mainFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT,
            });

            // This POP-only cell spans two rows and takes the seventh column of both the third and
            // the fourth header row. The fourth row therefore needs only seven new cells to fill
            // its eight columns: číslo, ľavé, pravé, the blank, narodenia, vrhu and paternity.
            if (typTlaciva == Tlaciva.OvcaPOP)
                table.AddCell(new PdfPCell(new Phrase("Zápis v PK", mainFont))
                {
                    Rowspan = 2,
                    Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                    HorizontalAlignment = PdfPCell.ALIGN_LEFT,
                    VerticalAlignment = PdfPCell.ALIGN_MIDDLE
                });

            // The last header cell of the row: column 8 for POP and column 6 for OOI.
            table.AddCell(new PdfPCell(new Phrase("Test", mainFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT,
            });

            if (typTlaciva == Tlaciva.OvcaPOP)
                table.AddCell(new PdfPCell(new Phrase("číslo", mainFont))
                {
                    Border = PdfPCell.RIGHT_BORDER,
                    HorizontalAlignment = PdfPCell.ALIGN_LEFT,
                });

            // For OOI this is the first cell of the fourth row; for POP it follows číslo. ľavé and
            // pravé sit under the spanning cell and above LUC and PUC.
            table.AddCell(new PdfPCell(new Phrase("ľavé", mainFont))
            {
                Border = PdfPCell.NO_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER
            });
            table.AddCell(new PdfPCell(new Phrase("pravé", mainFont))
            {
                Border = PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER
            });

            // This blank cell holds the CEHZ column's place, so narodenia lands under Dátum, vrhu
            // under Poč. and paternity under Test.
            table.AddCell(new PdfPCell(new Phrase(" "))
            {
                Border = PdfPCell.RIGHT_BORDER
            });

            table.AddCell(new PdfPCell(new Phrase("narodenia", mainFont))
            {
                Border = PdfPCell.LEFT_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER,
            });
            table.AddCell(new PdfPCell(new Phrase("vrhu", mainFont))
            {
                Border = PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT,
            });
            // paternity completes the fourth row in the Test column.
            table.AddCell(new PdfPCell(new Phrase("paternity", mainFont))
            {
                Border = PdfPCell.LEFT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });
            #endregion
            #region Tretia dočiatočná položka
            // ovca
            if (typTlaciva == Tlaciva.OvcaPOP)
                table.AddCell(new PdfPCell(new Phrase(ovca.KATCIS.HasValue ? ovca.KATCIS.Value.ToString() : null, mainFont))
                {
                    Border = PdfPCell.RIGHT_BORDER,
                    HorizontalAlignment = PdfPCell.ALIGN_CENTER
                });

            // For OOI the data row starts here. LUC and PUC are the bold values, and together with
            // the CEHZ cell they have a light gray background. UseVariableBorders lets this cell
            // combine a black, 1-point left border with gray top and right borders.
            table.AddCell(new PdfPCell(new Phrase(ovca.LUC, boldFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.LEFT_BORDER | PdfPCell.RIGHT_BORDER,
                BorderColorRight = Color.GRAY,
                BorderColorTop = Color.GRAY,
                BorderColorLeft = Color.BLACK,
                BackgroundColor = Color.LIGHT_GRAY,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER,
                BorderWidthLeft = 1f, UseVariableBorders = true,
            });
            table.AddCell(new PdfPCell(new Phrase(ovca.PUC, boldFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                BorderColorTop = Color.GRAY,
                BackgroundColor = Color.LIGHT_GRAY,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER, UseVariableBorders = true,
            });
            // Joins ZVSTAT and JCCEHZ with a space after every dot in JCCEHZ has been replaced by
            // a zero, so ZVSTAT "AB" with JCCEHZ "12.34" prints "AB 12034". Replace is called on
            // JCCEHZ directly, so JCCEHZ must not be null.
            table.AddCell(new PdfPCell(new Phrase(string.Format("{0} {1}", ovca.ZVSTAT, ovca.JCCEHZ.Replace(".", "0")), mainFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                BorderColorTop = Color.GRAY,
                BackgroundColor = Color.LIGHT_GRAY,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER, UseVariableBorders = true,
            });
            // Formats the date as a two-digit day, a two-digit month and a four-digit year,
            // separated by dots; a missing DATNAR leaves the cell empty.
            table.AddCell(new PdfPCell(new Phrase(ovca.DATNAR.HasValue ? ovca.DATNAR.Value.ToString("dd.MM.yyyy") : null, mainFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                BorderColorTop = Color.GRAY,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER, UseVariableBorders = true,
            });
            // SURV prints as a plain number under Poč. when it is set, and a null leaves the cell
            // empty.
            table.AddCell(new PdfPCell(new Phrase(ovca.SURV.HasValue ? ovca.SURV.Value.ToString() : null, mainFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                BorderColorTop = Color.GRAY,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER, UseVariableBorders = true,
            });
            
            // POP only. The phOddiel phrase built earlier lands under Zápis v PK, so in both forms
            // the row ends with PATERN under Test.
            if (typTlaciva == Tlaciva.OvcaPOP)
                table.AddCell(new PdfPCell(phOddiel)
                {
                    Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                    BorderColorTop = Color.GRAY,
                    HorizontalAlignment = PdfPCell.ALIGN_CENTER, UseVariableBorders = true,
                });

            // PATERN fills the last column of the data row in both forms, which completes the
            // fifth and final header row.
            table.AddCell(new PdfPCell(new Phrase(ovca.PATERN, mainFont))
            {
                Border = PdfPCell.TOP_BORDER,
                BorderColor = Color.GRAY,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER
            });

            // Writes all rows, since 0 to -1 means to the end, with the table's top-left corner at
            // the left margin and 720 points above the bottom of the page. Nothing is added to the
            // document flow, so the next table's y of 603 must leave room for these five rows.
            table.WriteSelectedRows(0, -1, document.LeftMargin, 720, pdfWriter.DirectContent);
            #endregion
            #region TlacivoTriediaRodokmen
            // Eight columns whatever the form type. Cells fill left to right and wrap every eight
            // columns, so each printed row puts a record linked from ovca in the left four columns
            // and the records linked from that one in the right four.
            PdfPTable rodTriedyTable = new PdfPTable(8);
            rodTriedyTable.TotalWidth = document.Right - document.Left;

            // Relative widths summing to 523 and scaled to TotalWidth; the last column is the
            // widest because it holds the oddiel and trieda phrases.
            rodTriedyTable.SetWidths(new float[] { 45f, 67.5f, 67.5f, 63f, 40f, 60f, 60f, 120f });

            // otec is the SM_BARAN found by ovca.OTCIS. Every later read of it goes through ?., so
            // a null result prints empty fields instead of failing.
            SM_BARAN otec = DatabaseUtils.SelectPKOvcaByJedCis<SM_BARAN>(ovca.OTCIS);
            MenovkaModel otecMenovka = otec != null ? otec.GetMenovka() : null;

            // dedOtec and dedMatka are looked up by otec's own OTCIS and MACIS. When otec is null
            // the argument is null as well, and the result is again read only through ?..
            SM_BARAN dedOtec = DatabaseUtils.SelectPKOvcaByJedCis<SM_BARAN>(otec?.OTCIS);

            SM_BAHNICA dedMatka = DatabaseUtils.SelectPKOvcaByJedCis<SM_BAHNICA>(otec?.MACIS);

            // Each oddiel phrase keeps the first character of KODPK, or an empty string when the
            // record is null or its KODPK is null or empty; KODPK "B7" gives a bold "B".
            Phrase phOtecOddiel = new Phrase("oddiel: ", mainFont)
            {
                new Chunk(!string.IsNullOrEmpty(otec?.KODPK) ? otec?.KODPK.Substring(0, 1) : "", boldFont)
            };
            Phrase phDedOtecOddiel = new Phrase("PK: oddiel ", mainFont)
            {
                new Chunk(!string.IsNullOrEmpty(dedOtec?.KODPK) ? dedOtec?.KODPK.Substring(0, 1) : "", boldFont)
            };
            Phrase phDedOtecTrieda = new Phrase("Výsl.trieda: ", mainFont) { new Chunk(dedOtec?.TRIED, boldFont) };
            Phrase phDedMatkaOddiel = new Phrase("PK: oddiel ", mainFont)
            {
                new Chunk(!string.IsNullOrEmpty(dedMatka?.KODPK) ? dedMatka?.KODPK.Substring(0, 1) : "", boldFont)
            };
            Phrase phDedMatkaTrieda = new Phrase("Výsl. trieda: ", mainFont) { new Chunk(dedMatka?.TRIED, boldFont) };
            // Like the other trieda phrases, it shows the label in regular weight and the TRIED
            // value in bold.
            Phrase phOtecTrieda = new Phrase("Výsledná trieda: ", mainFont) { new Chunk(otec?.TRIED, boldFont) };
            #region Ovca
            // Legenda Riadok 1
            rodTriedyTable.AddCell(new PdfPCell()
            {
                Border = PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase("Uš.čís.ľavé", mainFont))
            {
                Border = PdfPCell.NO_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase("Uš.čís.pravé", mainFont))
            {
                Border = PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase("Zápis v PK:", mainFont))
            {
                Border = PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER,
                VerticalAlignment = PdfPCell.ALIGN_MIDDLE
            });

            rodTriedyTable.AddCell(new PdfPCell(new Paragraph("Otec", boldFont))
            {
                Border = PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER,
                VerticalAlignment = PdfPCell.ALIGN_MIDDLE
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase("Uš.č.ľavé", mainFont))
            {
                Border = PdfPCell.NO_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase("Uš.č.pravé", mainFont))
            {
                Border = PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER
            });

            rodTriedyTable.AddCell(new PdfPCell(phDedOtecOddiel)
            {
                Border = PdfPCell.NO_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase("Otec", boldFont))
            {
                Border = PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER
            });

            // Second row, left half: otec's LUC and PUC sit under the labels of the first row.
            // UseVariableBorders lets the PUC cell's right border be black while its top stays
            // gray, which marks the edge before the oddiel cell.
            rodTriedyTable.AddCell(new PdfPCell(new Phrase(otec?.LUC, mainFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                BorderColor = Color.GRAY,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase(otec?.PUC, mainFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                BorderColor = Color.GRAY,
                BorderColorRight = Color.BLACK,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER,
                UseVariableBorders = true
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase(phOtecOddiel))
            {
                Border = PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase("otca", boldFont))
            {
                Border = PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase(dedOtec?.LUC, mainFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                BorderColor = Color.GRAY,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase(dedOtec?.PUC, mainFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                BorderColor = Color.GRAY,
                BorderColorRight = Color.BLACK,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER,
                UseVariableBorders = true
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase(phDedOtecTrieda))
            {
                Border = PdfPCell.NO_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });

            rodTriedyTable.AddCell(new PdfPCell()
            {
                Border = PdfPCell.RIGHT_BORDER
            });

            // String concatenation treats null as empty, so when otec is missing this prints
            // "CEHZ: " followed by one more space; the text is not trimmed.
            rodTriedyTable.AddCell(new PdfPCell(new Phrase("CEHZ: " + otec?.ZVSTAT + " " + otec?.JCCEHZ, mainFont))
            {
                Colspan = 2,
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });

            rodTriedyTable.AddCell(new PdfPCell()
            {
                Border = PdfPCell.RIGHT_BORDER
            });

            rodTriedyTable.AddCell(new PdfPCell()
            {
                Border = PdfPCell.RIGHT_BORDER
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase(dedOtec?.ZVSTAT + " " + dedOtec?.JCCEHZ, mainFont))
            {
                Colspan = 2,
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });

            // This empty cell spans two rows in the last column. It fills column 8 of this row and
            // of the next, so the row with Z chovu and dedOtec's Ch cell needs only seven columns
            // of new cells.
            rodTriedyTable.AddCell(new PdfPCell()
            {
                Rowspan = 2,
                Border = PdfPCell.TOP_BORDER
            });

            // otecMenovka is null whenever otec is, and the concatenation then prints only "Z
            // chovu: ".
            rodTriedyTable.AddCell(new PdfPCell(new Phrase("Z chovu: " + otecMenovka?.Nazov, mainFont))
            {
                Colspan = 4,
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });

            rodTriedyTable.AddCell(new PdfPCell()
            {
                Border = PdfPCell.RIGHT_BORDER
            });

            // string.Format prints null arguments as empty strings, so a missing dedOtec gives
            // "Ch:" followed by three spaces.
            rodTriedyTable.AddCell(new PdfPCell(new Phrase(string.Format("Ch: {0} {1} {2}", dedOtec?.KROKR, dedOtec?.PODNIK, dedOtec?.STADO), mainFont))
            {
                Colspan = 2,
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });

            // Prefers IDChovu from otec's GetMenovka result. When that is null, or otec is
            // missing, KROKR, PODNIK and STADO are joined with no separator, so "12", "345" and
            // "6" give "123456", unlike the spaced Ch: cells. If otec is null the value is empty.
            rodTriedyTable.AddCell(new PdfPCell(new Phrase(string.Format("Číslo chovu: {0}", otecMenovka?.IDChovu ?? string.Concat(otec?.KROKR, otec?.PODNIK, otec?.STADO)), mainFont))
            {
                Colspan = 4,
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });
            #endregion
            #region Matka
            // The left four columns of this row still belong to otec, because Číslo chovu takes
            // only four; these four labels fill columns 5 to 8 of the same row for dedMatka.
            rodTriedyTable.AddCell(new PdfPCell(new Paragraph("Matka", boldFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase("Uš.č.ľavé", mainFont))
            {
                Border = PdfPCell.TOP_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase("Uš.č.pravé", mainFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER
            });

            rodTriedyTable.AddCell(new PdfPCell(phDedMatkaOddiel)
            {
                Border = PdfPCell.TOP_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });

            // An empty four-column span keeps the left half blank in this row, while dedMatka's
            // LUC and PUC fill the right half.
            rodTriedyTable.AddCell(new PdfPCell()
            {
                Colspan = 4,
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase("otca", boldFont))
            {
                Border = PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase(dedMatka?.LUC, mainFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                BorderColor = Color.GRAY,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase(dedMatka?.PUC, mainFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                BorderColor = Color.GRAY,
                BorderColorRight = Color.BLACK,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER,
                UseVariableBorders = true
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase(phDedMatkaTrieda))
            {
                Border = PdfPCell.NO_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase($"Početnosť vrhu: {otec?.SURV}", mainFont))
            {
                Colspan = 4,
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });

            rodTriedyTable.AddCell(new PdfPCell()
            {
                Border = PdfPCell.RIGHT_BORDER
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase(dedMatka?.ZVSTAT + " " + dedMatka?.JCCEHZ, mainFont))
            {
                Colspan = 2,
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase("MÚ:", mainFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });

            rodTriedyTable.AddCell(new PdfPCell(phOtecTrieda)
            {
                Colspan = 4,
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });

            rodTriedyTable.AddCell(new PdfPCell()
            {
                Border = PdfPCell.RIGHT_BORDER
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase(string.Format("Ch: {0} {1} {2}", dedMatka?.KROKR, dedMatka?.PODNIK, dedMatka?.STADO), mainFont))
            {
                Colspan = 2,
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });

            // Builds HVPORML, a space, and then PORLAK followed by ". laktácia" when PORLAK is
            // set. HVPORML "X" with PORLAK 3 gives "X 3. laktácia"; with PORLAK null it gives "X
            // ". This single cell in column 8 closes the otec block.
            rodTriedyTable.AddCell(new PdfPCell(new Phrase(string.Format("{0} {1}{2}", dedMatka?.HVPORML, dedMatka?.PORLAK, dedMatka?.PORLAK != null ? ". laktácia" : null), mainFont))
            {
                Border = PdfPCell.NO_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT,
            });

            // A full-width spacer row, 10 points high with 1.5-point top and bottom borders,
            // separates the otec block from the matka block. It is the ninth row, and after it the
            // same eight-column pattern starts again.
            rodTriedyTable.AddCell(new PdfPCell()
            {
                Colspan = 8,
                Border = PdfPCell.TOP_BORDER | PdfPCell.BOTTOM_BORDER,
                BorderWidth = 1.5f,
                FixedHeight = 10
            });
            #endregion
            #region OVECKYYY
            // matka is the SM_BAHNICA found by ovca.MACIS, and baran and matkinaMatka come from
            // matka's own OTCIS and MACIS. The cells that follow repeat the otec block's order and
            // spans, so both blocks must be edited together to stay aligned.
            SM_BAHNICA matka = DatabaseUtils.SelectPKOvcaByJedCis<SM_BAHNICA>(ovca.MACIS);
            MenovkaModel matkaMenovka = (matka != null ? matka.GetMenovka() : null);

            SM_BARAN baran = DatabaseUtils.SelectPKOvcaByJedCis<SM_BARAN>(matka?.OTCIS);

            SM_BAHNICA matkinaMatka = DatabaseUtils.SelectPKOvcaByJedCis<SM_BAHNICA>(matka?.MACIS);

            Phrase phMatkaOddiel = new Phrase("oddiel ", mainFont)
            {
                new Chunk(!string.IsNullOrEmpty(matka?.KODPK) ? matka?.KODPK.Substring(0, 1) : "", boldFont)
            };
            Phrase phBaranOddiel = new Phrase("PK: oddiel ", mainFont)
            {
                new Chunk(!string.IsNullOrEmpty(baran?.KODPK) ? baran?.KODPK.Substring(0, 1) : "", boldFont)
            };
            Phrase phBaranTrieda = new Phrase("Výsl.trieda: ", mainFont) { new Chunk(baran?.TRIED, boldFont) };
            Phrase phMatkinaMatkaOddiel = new Phrase("PK: oddiel ", mainFont)
            {
                new Chunk(!string.IsNullOrEmpty(matkinaMatka?.KODPK) ? matkinaMatka?.KODPK.Substring(0, 1) : "", boldFont)
            };
            Phrase phMatkinaMatkaTrieda = new Phrase("Výsl. trieda: ", mainFont) { new Chunk(matkinaMatka?.TRIED, boldFont) };
            Phrase phMatkaTrieda = new Phrase("Výsledná trieda: ", mainFont) { new Chunk(matka?.TRIED, boldFont) };

            #region Ovca
            // Legenda
            rodTriedyTable.AddCell(new PdfPCell()
            {
                Border = PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase("Uš.čís.ľavé", mainFont))
            {
                Border = PdfPCell.NO_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase("Uš.čís.pravé", mainFont))
            {
                Border = PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase("Zápis v PK:", mainFont))
            {
                Border = PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER,
                VerticalAlignment = PdfPCell.ALIGN_MIDDLE
            });

            rodTriedyTable.AddCell(new PdfPCell(new Paragraph("Otec", boldFont))
            {
                Border = PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER,
                VerticalAlignment = PdfPCell.ALIGN_MIDDLE
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase("Uš.č.ľavé", mainFont))
            {
                Border = PdfPCell.NO_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase("Uš.č.pravé", mainFont))
            {
                Border = PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER
            });

            rodTriedyTable.AddCell(new PdfPCell(phBaranOddiel)
            {
                Border = PdfPCell.NO_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });

            // Keeps only the last five characters of baran.PUC when it is longer than four, so
            // "1234567" becomes "34567". A PUC of five or fewer characters, or a null baran,
            // passes through unchanged. When baran exists its Length is read directly, so
            // baran.PUC must not be null.
            string barPuc = baran != null && baran.PUC.Length > 4 ? baran.PUC.Substring(baran.PUC.Length - 5) : baran?.PUC;

            rodTriedyTable.AddCell(new PdfPCell(new Phrase("Matka", boldFont))
            {
                Border = PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase(matka?.LUC, mainFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                BorderColor = Color.GRAY,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase(matka?.PUC, mainFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                BorderColor = Color.GRAY,
                BorderColorRight = Color.BLACK,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER,
                UseVariableBorders = true
            });

            rodTriedyTable.AddCell(new PdfPCell(phMatkaOddiel)
            {
                Border = PdfPCell.RIGHT_BORDER
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase("matky", boldFont))
            {
                Border = PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase(baran?.LUC, mainFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                BorderColor = Color.GRAY,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER
            });

            // The right-hand cell here shows the shortened value barPuc; the left-hand cell shows
            // baran.LUC in full.
            rodTriedyTable.AddCell(new PdfPCell(new Phrase(barPuc, mainFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                BorderColor = Color.GRAY,
                BorderColorRight = Color.BLACK,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER,
                UseVariableBorders = true
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase(phBaranTrieda))
            {
                Border = PdfPCell.NO_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });

            rodTriedyTable.AddCell(new PdfPCell()
            {
                Border = PdfPCell.RIGHT_BORDER
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase("CEHZ: " + matka?.ZVSTAT + " " + matka?.JCCEHZ, mainFont))
            {
                Colspan = 2,
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });

            rodTriedyTable.AddCell(new PdfPCell()
            {
                Border = PdfPCell.RIGHT_BORDER
            });

            rodTriedyTable.AddCell(new PdfPCell()
            {
                Border = PdfPCell.RIGHT_BORDER
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase(baran?.ZVSTAT + " " + baran?.JCCEHZ, mainFont))
            {
                Colspan = 2,
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });

            rodTriedyTable.AddCell(new PdfPCell()
            {
                Rowspan = 2,
                Border = PdfPCell.TOP_BORDER
            });

            // Same pattern as the otec block: a null matka gives a null matkaMenovka, and the text
            // is then only "Z chovu: ".
            rodTriedyTable.AddCell(new PdfPCell(new Phrase("Z chovu: " + matkaMenovka?.Nazov, mainFont))
            {
                Colspan = 4,
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });

            rodTriedyTable.AddCell(new PdfPCell()
            {
                Border = PdfPCell.RIGHT_BORDER
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase(string.Format("Ch: {0} {1} {2}", baran?.KROKR, baran?.PODNIK, baran?.STADO), mainFont))
            {
                Colspan = 2,
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });

            // Same fallback as for otec. When IDChovu is missing, matka's KROKR, PODNIK and STADO
            // are joined with no separator.
            rodTriedyTable.AddCell(new PdfPCell(new Phrase(string.Format("Číslo chovu: {0}", matkaMenovka?.IDChovu ?? string.Concat(matka?.KROKR, matka?.PODNIK, matka?.STADO)), mainFont))
            {
                Colspan = 4,
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });
            #endregion
            #region MatkinaMatka
            rodTriedyTable.AddCell(new PdfPCell(new Paragraph("Matka", boldFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase("Uš.č.ľavé", mainFont))
            {
                Border = PdfPCell.TOP_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase("Uš.č.pravé", mainFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER
            });

            rodTriedyTable.AddCell(new PdfPCell(phMatkinaMatkaOddiel)
            {
                Border = PdfPCell.TOP_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });

            // Prints matka's MNL3L and HVPORML after the label, each as an empty string when matka
            // is null, so the cell can read "MÚ:" followed by two spaces.
            rodTriedyTable.AddCell(new PdfPCell(new Phrase(string.Format("MÚ: {0} {1}", matka?.MNL3L, matka?.HVPORML), mainFont))
            {
                Colspan = 4,
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase("matky", boldFont))
            {
                Border = PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase(matkinaMatka?.LUC, mainFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER,
                BorderColor = Color.GRAY
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase(matkinaMatka?.PUC, mainFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER,
                BorderColorTop = Color.GRAY,
                UseVariableBorders = true
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase(phMatkinaMatkaTrieda))
            {
                Border = PdfPCell.NO_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase($"Početnosť vrhu: {matka?.SURV}", mainFont))
            {
                Colspan = 4,
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });

            rodTriedyTable.AddCell(new PdfPCell()
            {
                Border = PdfPCell.RIGHT_BORDER
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase(matkinaMatka?.ZVSTAT + " " + matkinaMatka?.JCCEHZ, mainFont))
            {
                Colspan = 2,
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase("MÚ:", mainFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });

            rodTriedyTable.AddCell(new PdfPCell(phMatkaTrieda)
            {
                Colspan = 4,
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });

            rodTriedyTable.AddCell(new PdfPCell()
            {
                Border = PdfPCell.RIGHT_BORDER
            });

            rodTriedyTable.AddCell(new PdfPCell(new Phrase(string.Format("Ch: {0} {1} {2}", matkinaMatka?.KROKR, matkinaMatka?.PODNIK, matkinaMatka?.STADO), mainFont))
            {
                Colspan = 2,
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });

            // TrimStart removes the leading space the format leaves when HVPORML is null, so a
            // PORLAK of 2 alone prints "2. laktácia"; with both values null the text is empty.
            // This cell ends the table, which is then drawn at the left margin 603 points above
            // the page bottom. SetupTlacivo then hands the lower block to InnerSetupOOI or
            // InnerSetupPOP according to the form type.
            rodTriedyTable.AddCell(new PdfPCell(new Phrase(string.Format("{0} {1}{2}", matkinaMatka?.HVPORML, matkinaMatka?.PORLAK, matkinaMatka?.PORLAK != null ? ". laktácia" : null).TrimStart(), mainFont))
            {
                Border = PdfPCell.NO_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });

            // Tu to aplikujem do konecneho dokumentu
            rodTriedyTable.WriteSelectedRows(0, -1, document.Left, 603, pdfWriter.DirectContent);
            #endregion
            #endregion
            #endregion

            // OvcaOOI specialny tlac
            if (typTlaciva == Tlaciva.OvcaOOI)
                InnerSetupOOI(pdfWriter, ovcaMenovka, document);

            // OvcaPOP specialny tlac
            else if (typTlaciva == Tlaciva.OvcaPOP)
                InnerSetupPOP(pdfWriter, ovca, ovcaMenovka, document);
        }


        #region InnerSetup
        /// <summary>
        /// Draws the OOI lower block as a three-column table written straight onto DirectContent at
        /// the left margin, with its top 235 points above the page bottom. It uses the class's
        /// static fonts and reads only ovcaMenovka, which must not be null. The relative widths
        /// 2:1:2 give two wide outer columns and a narrow middle one; for a TotalWidth of 523 they
        /// are 209.2, 104.6 and 209.2 points.
        /// </summary>
        private static void InnerSetupOOI(PdfWriter pdfWriter, MenovkaModel ovcaMenovka, Document document)
        {
            // Podpisy
            PdfPTable PodpisyTable = new PdfPTable(new float[] { 2f, 1f, 2f });
            PodpisyTable.TotalWidth = document.Right - document.Left;

            #region Chovatel
            // Druha tabulka - RIADOK 1
            PodpisyTable.AddCell(new PdfPCell(new Phrase("Chovateľ:", mainFont))
            {
                VerticalAlignment = Element.ALIGN_MIDDLE,
                HorizontalAlignment = Element.ALIGN_CENTER,
                Border = PdfPCell.RIGHT_BORDER
            });

            // Cells wrap every three columns. The first column stacks Chovateľ:,
            // SkratenyNazovPodniku, Číslo chovu:, the KrajOkres/Podnik/Stado line, Kupujúci:, two
            // blank lines, a second Číslo chovu: and two more blanks. The right two columns hold
            // only ZCHOK:, Podpis: and Pečiatka: near the top.
            PodpisyTable.AddCell(new PdfPCell(new Phrase("ZCHOK:", mainFont))
            {
                Colspan = 2,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                HorizontalAlignment = Element.ALIGN_CENTER,
                Border = PdfPCell.NO_BORDER
            });

            PodpisyTable.AddCell(new PdfPCell(new Phrase(ovcaMenovka.SkratenyNazovPodniku, boldFont))
            {
                VerticalAlignment = Element.ALIGN_MIDDLE,
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = PdfPCell.RIGHT_BORDER,
                PaddingLeft = 10
            });

            // Druha tabulka - RIADOK 2
            PodpisyTable.AddCell(new PdfPCell(new Phrase("Podpis:", mainFont))
            {
                VerticalAlignment = Element.ALIGN_MIDDLE,
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = PdfPCell.NO_BORDER
            });

            PodpisyTable.AddCell(new PdfPCell(new Phrase("Pečiatka:", mainFont))
            {
                VerticalAlignment = Element.ALIGN_MIDDLE,
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = PdfPCell.NO_BORDER
            });

            // Druha tabulka - RIADOK 3
            PodpisyTable.AddCell(new PdfPCell(new Phrase("Číslo chovu:", mainFont))
            {
                VerticalAlignment = Element.ALIGN_MIDDLE,
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = PdfPCell.RIGHT_BORDER
            });

            PodpisyTable.AddCell(new PdfPCell()
            {
                Colspan = 2,
                Border = PdfPCell.NO_BORDER
            });

            // Druha tabulka - RIADOK 4
            PodpisyTable.AddCell(new PdfPCell(new Phrase(string.Format("{0} {1} {2}", ovcaMenovka.KrajOkres, ovcaMenovka.Podnik, ovcaMenovka.Stado), boldFont))
            {
                // KrajOkres, Podnik and Stado are joined with single spaces; null parts print as
                // empty strings and the spaces stay.
                VerticalAlignment = Element.ALIGN_MIDDLE,
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = PdfPCell.RIGHT_BORDER,
                PaddingLeft = 10
            });

            PodpisyTable.AddCell(new PdfPCell()
            {
                Colspan = 2,
                Border = PdfPCell.NO_BORDER
            });
            #endregion

            #region Kupny
            // Druha tabulka - RIADOK 5
            PodpisyTable.AddCell(new PdfPCell(new Phrase("Kupujúci:", mainFont))
            {
                VerticalAlignment = Element.ALIGN_MIDDLE,
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER
            });

            PodpisyTable.AddCell(new PdfPCell()
            {
                Colspan = 2,
                Border = PdfPCell.NO_BORDER
            });

            // A phrase with one space, unlike an empty cell, gives this row the height of one text
            // line.
            PodpisyTable.AddCell(new PdfPCell(new Phrase(" "))
            {
                Border = PdfPCell.RIGHT_BORDER
            });

            // Druha tabulka - RIADOK 6
            PodpisyTable.AddCell(new PdfPCell()
            {
                Colspan = 2,
                Border = PdfPCell.NO_BORDER
            });

            PodpisyTable.AddCell(new PdfPCell(new Phrase(" "))
            {
                Border = PdfPCell.RIGHT_BORDER
            });

            // Druha tabulka - RIADOK 7
            PodpisyTable.AddCell(new PdfPCell()
            {
                Colspan = 2,
                Border = PdfPCell.NO_BORDER
            });

            PodpisyTable.AddCell(new PdfPCell(new Phrase("Číslo chovu:", mainFont))
            {
                VerticalAlignment = Element.ALIGN_MIDDLE,
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER
            });

            // Druha tabulka - RIADOK 8
            PodpisyTable.AddCell(new PdfPCell()
            {
                Colspan = 2,
                Border = PdfPCell.NO_BORDER
            });

            PodpisyTable.AddCell(new PdfPCell(new Phrase(" "))
            {
                Border = PdfPCell.RIGHT_BORDER
            });

            // Druha tabulka - RIADOK 9
            PodpisyTable.AddCell(new PdfPCell()
            {
                Colspan = 2,
                Border = PdfPCell.NO_BORDER
            });

            PodpisyTable.AddCell(new PdfPCell(new Phrase(" "))
            {
                Border = PdfPCell.RIGHT_BORDER
            });

            // Druha tabulka - RIADOK 10
            PodpisyTable.AddCell(new PdfPCell()
            {
                Colspan = 2,
                Border = PdfPCell.NO_BORDER
            });
            #endregion

            // Druha tabulka - RIADOK 11
            PodpisyTable.AddCell(new PdfPCell(new Phrase("Osvedčenie o identite nenahrádza potvrdenie o pôvode.", boldFont))
            {
                Colspan = 3,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = PdfPCell.TOP_BORDER
            });

            // Drawn at the same position as the POP table. Only one of the two lower blocks is
            // drawn for a form, and its rows grow downward from y 235.
            PodpisyTable.WriteSelectedRows(0, -1, document.Left, 235, pdfWriter.DirectContent);
        }

        /// <summary>
        /// Draws the POP lower block. When ovca.POHL is Pohlavie.Baran it first writes three lines
        /// of free text directly onto the content at y 279, 259 and 239, just above the table. It
        /// then builds a five-column table of labels, points and signature fields and writes it at
        /// the left margin with its top at y 235. For other POHL values only the table is drawn.
        /// </summary>
        private static void InnerSetupPOP(PdfWriter pdfWriter, IPKOvca ovca, MenovkaModel ovcaMenovka, Document document)
        {

            var cb = pdfWriter.DirectContent;

            // The ExtendedShowTextAligned calls below take no font argument, so this sets the
            // static mainFont's BaseFont at 12 points for all three text lines.
            cb.SetFontAndSize(mainFont.BaseFont, 12);


            if (ovca.POHL == Pohlavie.Baran)
            {
                // Barany tabulka - RIADOK 1
                cb.ExtendedShowTextAligned(PdfContentByte.ALIGN_LEFT, string.Format("Živá hmotnosť v kg (z prihlášky na NT): {0}", ovca.PZIVHMOTNT), document.Left + 4, 279, 0);
                // Right-aligned text ends 4pt inside the right margin, matching the 4pt inset of
                // the left-aligned text.
                cb.ExtendedShowTextAligned(PdfContentByte.ALIGN_RIGHT, string.Format("Korigovaný priemerný denný prírastok v g: {0} {1}", ovca.KDPRIR, ovca.HVPORPR), document.Right - 4, 279, 0);

                // Barany tabulka - RIADOK 2
                cb.ExtendedShowTextAligned(PdfContentByte.ALIGN_LEFT, "Výška MLLT: ", document.Left + 4, 259, 0);
                // x is half the content width, (Right − Left) / 2, measured from the page's left
                // edge; with Left 36 and Right 559 it is 261.5, and the label is centred on that
                // point.
                cb.ExtendedShowTextAligned(PdfContentByte.ALIGN_CENTER, "Hrúbka podk.tuku: ", (document.Right - document.Left) / 2, 259, 0);
                // Right-aligned 4 points inside the right margin, like the right-hand text of the
                // first line, so both right-hand strings end at the same x.
                cb.ExtendedShowTextAligned(PdfContentByte.ALIGN_RIGHT, string.Format("Index MLLT: {0}", ovca.MLLT_INDEX), document.Right - 4, 259, 0);

                // Barany tabulka - RIADOK 3
                cb.ExtendedShowTextAligned(PdfContentByte.ALIGN_LEFT, string.Format("Plem.hodnoty v čase NT: mlieko: {0} {1}", ovca?.PHMLIEKO, ovca?.HVPORML), document.Left + 4, 239, 0);
                // Left-aligned from the same x that the label in the row above is centred on, so
                // this text starts at that label's midpoint.
                cb.ExtendedShowTextAligned(PdfContentByte.ALIGN_LEFT, string.Format("veľ.vrhu: {0} {1}", ovca?.PHVELVRH, ovca?.HVPORVV), (document.Right - document.Left) / 2, 239, 0);
                cb.ExtendedShowTextAligned(PdfContentByte.ALIGN_RIGHT, string.Format("hmot.odst: {0} {1}", ovca?.PHHMODS, ovca?.HVPORHO), document.Right - 4, 239, 0);


            }

            // Tretia tabulka
            PdfPTable legendaTable = new PdfPTable(5);
            // Cells wrap every five columns. Column 1 stacks Sortiment vlny, Chovateľ:,
            // SkratenyNazovPodniku, Číslo chovu:, the KROKR/PODNIK/STADO line and Kupujúci:.
            // Columns 2 and 3 pair each Ukazovateľ name with its Body value. Columns 4 and 5 hold
            // Výberová komisia, Podpis:, Pečiatka:, ZCHOK and, lower down, the gray Výsledná
            // trieda box.
            legendaTable.TotalWidth = document.Right - document.Left;
            // Relative widths summing to 523; the last two columns split 223 equally.
            legendaTable.SetWidths(new float[] { 180, 80, 40, 111.5f, 111.5f });


            #region Line1
            // Tretia tabulka - RIADOK 1
            legendaTable.AddCell(new PdfPCell(new Phrase("Sortiment vlny: " + ovca.SORTIM, mainFont))
            {
                Border = PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });

            // Heads the points area: each later row puts an indicator name in column 2 and its
            // points in column 3.
            legendaTable.AddCell(new PdfPCell(new Phrase("Ukazovateľ", mainFont))
            {
                Border = PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER
            });

            legendaTable.AddCell(new PdfPCell(new Phrase("Body", mainFont))
            {
                Border = PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER
            });
            #endregion
            #region Line2
            // Tretia tabulka - RIADOK 2
            legendaTable.AddCell(new PdfPCell(new Phrase("Výberová komisia", mainFont))
            {
                Colspan = 2,
                Border = PdfPCell.NO_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });

            legendaTable.AddCell(new PdfPCell(new Phrase("Chovateľ:", mainFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });

            legendaTable.AddCell(new PdfPCell(new Phrase("Plodnosť", mainFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT,
                BorderColorRight = Color.GRAY,
                UseVariableBorders = true
            });

            // A points cell prints the value when the nullable is set and stays empty when it is
            // null; this one is BPOVOD, next to Plodnosť.
            legendaTable.AddCell(new PdfPCell(new Phrase(ovca.BPOVOD.HasValue ? ovca.BPOVOD.Value.ToString() : null, mainFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER
            });
            #endregion

            #region Line3
            // Tretia tabulka - RIADOK 3
            legendaTable.AddCell(new PdfPCell(new Phrase("Podpis: ", mainFont))
            {
                Border = PdfPCell.NO_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });

            legendaTable.AddCell(new PdfPCell(new Phrase("Pečiatka: ", mainFont))
            {
                Border = PdfPCell.NO_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });

            // SkratenyNazovPodniku is read directly from ovcaMenovka, so GetMenovka must have
            // returned a record for POP as well.
            legendaTable.AddCell(new PdfPCell(new Phrase(ovcaMenovka.SkratenyNazovPodniku, boldFont))
            {
                Border = PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });

            legendaTable.AddCell(new PdfPCell(new Phrase("Int. rastu", mainFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT,
                BorderColor = Color.GRAY
            });

            // ovca?.BVU.HasValue == true is false both when BVU is null and when ovca is null, so
            // the cell stays empty in either case.
            legendaTable.AddCell(new PdfPCell(new Phrase(ovca?.BVU.HasValue == true ? ovca.BVU.Value.ToString() : null, mainFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER,
                BorderColorTop = Color.GRAY,
                UseVariableBorders = true
            });
            #endregion

            #region Line4
            // Tretia tabulka - RIADOK 4
            legendaTable.AddCell(new PdfPCell()
            {
                Colspan = 2,
                Border = PdfPCell.NO_BORDER
            });

            // Adds BVLS and BVLCH, plus BVLPP only when IsValaska is true, and counts each missing
            // part as 0. BVLS 3, BVLCH null and BVLPP 2 give 5 when IsValaska is true and 3 when
            // it is false. Every term is a plain int, so the sum always has a value and the cell
            // shows 0 when all parts are missing.
            int? bodyVlna = (ovca.BVLS.GetValueOrDefault(0) + ovca.BVLCH.GetValueOrDefault(0)) + (ovca.IsValaska ? ovca.BVLPP.GetValueOrDefault(0) : 0);

            legendaTable.AddCell(new PdfPCell()
            {
                Border = PdfPCell.RIGHT_BORDER
            });

            legendaTable.AddCell(new PdfPCell(new Phrase("Vlna", mainFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT,
                BorderColor = Color.GRAY
            });

            legendaTable.AddCell(new PdfPCell(new Phrase(bodyVlna.HasValue ? bodyVlna.Value.ToString() : null, mainFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER,
                BorderColorTop = Color.GRAY,
                UseVariableBorders = true

            });
            #endregion

            #region Line5
            // Tretia tabulka - RIADOK 5
            legendaTable.AddCell(new PdfPCell()
            {
                Colspan = 2,
                Border = PdfPCell.NO_BORDER
            });

            legendaTable.AddCell(new PdfPCell(new Phrase("Číslo chovu: ", mainFont))
            {
                Border = PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });

            legendaTable.AddCell(new PdfPCell(new Phrase("MÚ", mainFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT,
                BorderColor = Color.GRAY
            });

            legendaTable.AddCell(new PdfPCell(new Phrase(ovca.BMLUZMA.HasValue ? ovca.BMLUZMA.Value.ToString() : null, mainFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER,
                BorderColorTop = Color.GRAY,
                UseVariableBorders = true
            });
            #endregion

            #region Line6
            // Tretia tabulka - RIADOK 6
            legendaTable.AddCell(new PdfPCell()
            {
                Colspan = 2,
                Border = PdfPCell.NO_BORDER
            });

            // ovca's KROKR, PODNIK and STADO, separated by spaces and in bold, sit directly under
            // Číslo chovu: in column 1.
            legendaTable.AddCell(new PdfPCell(new Phrase(string.Format("{0} {1} {2}", ovca.KROKR, ovca.PODNIK, ovca.STADO), boldFont))
            {
                Border = PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });

            legendaTable.AddCell(new PdfPCell(new Phrase("MLLT", mainFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT,
                BorderColor = Color.GRAY
            });

            legendaTable.AddCell(new PdfPCell(new Phrase(ovca.BOSVAL.HasValue ? ovca.BOSVAL.Value.ToString() : null, mainFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER,
                BorderColorTop = Color.GRAY,
                UseVariableBorders = true
            });
            #endregion

            #region Line7
            // Tretia tabulka - RIADOK 7
            legendaTable.AddCell(new PdfPCell()
            {
                Colspan = 2,
                Border = PdfPCell.NO_BORDER
            });

            legendaTable.AddCell(new PdfPCell(new Phrase("Kupujúci:", mainFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });

            legendaTable.AddCell(new PdfPCell(new Phrase("Exteriér", mainFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT,
                BorderColor = Color.GRAY
            });

            legendaTable.AddCell(new PdfPCell(new Phrase(ovca.BEXTER.HasValue ? ovca.BEXTER.Value.ToString() : null, mainFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER,
                BorderColorTop = Color.GRAY,
                UseVariableBorders = true
            });
            #endregion

            #region Line8
            // Tretia tabulka - RIADOK 8
            legendaTable.AddCell(new PdfPCell(new Phrase("ZCHOK", mainFont))
            {
                Colspan = 2,
                Border = PdfPCell.TOP_BORDER
            });

            legendaTable.AddCell(new PdfPCell()
            {
                Border = PdfPCell.RIGHT_BORDER
            });

            legendaTable.AddCell(new PdfPCell(new Phrase("Spolu", mainFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT,

            });

            // Interpolation turns a null BCELKOM into an empty string; this total is the only bold
            // value in the points column.
            legendaTable.AddCell(new PdfPCell(new Phrase($"{ovca.BCELKOM}", boldFont))
            {
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER,

            });
            #endregion

            #region Line9
            // Tretia tabulka - RIADOK 9
            legendaTable.AddCell(new PdfPCell(new Phrase("Podpis:", mainFont))
            {
                Border = PdfPCell.NO_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });

            legendaTable.AddCell(new PdfPCell(new Phrase("Pečiatka:", mainFont))
            {
                Border = PdfPCell.NO_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });

            legendaTable.AddCell(new PdfPCell(new Phrase("Číslo chovu:", mainFont))
            {
                Border = PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });
            #endregion

            #region Line10
            // Tretia tabulka - RIADOK 10
            legendaTable.AddCell(new PdfPCell(new Phrase("Výsledná trieda:", mainFont))
            {
                Colspan = 2,
                Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER,
                BackgroundColor = Color.LIGHT_GRAY
            });

            legendaTable.AddCell(new PdfPCell()
            {
                Colspan = 2,
                Border = PdfPCell.NO_BORDER
            });

            // Tretia tabulka - RIADOK 11
            legendaTable.AddCell(new PdfPCell()
            {
                Border = PdfPCell.RIGHT_BORDER
            });

            // ovca.TRIED sits in the gray two-column box directly under the Výsledná trieda:
            // label, and the gray cell after the 20-point spacer extends that box by one more row.
            legendaTable.AddCell(new PdfPCell(new Phrase(ovca.TRIED, boldFont))
            {
                Colspan = 2,
                Border = PdfPCell.RIGHT_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER,
                BackgroundColor = Color.LIGHT_GRAY
            });

            legendaTable.AddCell(new PdfPCell()
            {
                Colspan = 2,
                Border = PdfPCell.NO_BORDER
            });

            // Tretia tabulka - RIADOK 12
            legendaTable.AddCell(new PdfPCell()
            {
                Border = PdfPCell.RIGHT_BORDER,
                FixedHeight = 20
            });

            legendaTable.AddCell(new PdfPCell()
            {
                Colspan = 2,
                Border = PdfPCell.RIGHT_BORDER,
                BackgroundColor = Color.LIGHT_GRAY
            });

            legendaTable.AddCell(new PdfPCell()
            {
                Colspan = 2,
                Border = PdfPCell.NO_BORDER
            });
            #endregion

            #region Line11
            // Tretia tabulka - RIADOK 13
            legendaTable.AddCell(new PdfPCell(new Phrase(string.Format("Poznámka: {0}", ovca.Poznamka), mainFont))
            {
                // The note spans all five columns as the table's last row; a null Poznamka leaves
                // only the label.
                Colspan = 5,
                Border = PdfPCell.TOP_BORDER,
                HorizontalAlignment = PdfPCell.ALIGN_LEFT
            });
            #endregion

            // The top edge is at y 235, below the three Baran text lines at 279 to 239. The table
            // grows downward from there and is not moved to make room for anything else.
            legendaTable.WriteSelectedRows(0, -1, document.Left, 235, pdfWriter.DirectContent);
        }
        #endregion
    }
}
