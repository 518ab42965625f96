/*
 * Writes a herd book to a PDF, Excel or Word file. GetFile first builds four heading lines and one
 * 13-value string row per animal, then hands both to exactly one writer, chosen by format. All
 * three writers take the same inputs. The first heading line becomes the large title and the rest
 * are plain lines, followed by a table whose head row is Hlavicka. Each writer creates its own
 * file at fullName and finishes it before returning.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using DocumentFormat.OpenXml.Packaging;
using DradaLix.db;
using DradaLix.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using S = DocumentFormat.OpenXml.Spreadsheet;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace DradaLix.Pdf
{
    /// <summary>
    /// Writes the herd book of one herd as a PDF, Excel or Word file. Errors are not caught here;
    /// the caller's task ends faulted and no file is offered.
    /// </summary>
    public static class PlemennaKniha
    {
        /// <summary>
        /// Column heads shared by all three formats. GetRiadok fills its values in this same order,
        /// and the PDF width array has one entry per head, so a column added here must be added in
        /// both places.
        /// </summary>
        private static readonly string[] Hlavicka = { "CEHZ", "LUČ", "PUČ", "Pohlavie", "Dátum nar.", "Plemeno", "Oddiel PK", "Línia", "Otec", "Matka", "Trieda", "Genotyp", "Vyradenie" };

        /// <summary>
        /// The rows are built once, before the format is checked. Any value other than EXCEL or
        /// WORD falls through to PDF.
        /// </summary>
        public static FileInfo GetFile(FileFormat format, string fullName, MenovkaModel menovka, List<IPKOvca> animals)
        {
            var nadpis = new[]
            {
                "Plemenná kniha",
                $"Stádo: {menovka.KrajOkres} {menovka.Podnik} {menovka.Stado} {menovka.Nazov}",
                $"Plemeno: {menovka.Plemeno}",
                $"Dátum tlače: {DateTime.Now:dd.MM.yyyy}"
            };
            // Each animal becomes one row via GetRiadok, and the animal order is kept as given.
            var riadky = animals.Select(GetRiadok).ToList();

            if (format == FileFormat.EXCEL)
            {
                GetExcel(fullName, nadpis, riadky);
            }
            else if (format == FileFormat.WORD)
            {
                GetWord(fullName, nadpis, riadky);
            }
            else
            {
                GetPdf(fullName, nadpis, riadky);
            }

            // Reached only when the writer returned without throwing. The FileInfo is created from
            // the path and is not checked further.
            return new FileInfo(fullName);
        }

        /// <summary>
        /// One row per animal, in the order of Hlavicka. Only parents carry a culling date and
        /// reason.
        /// </summary>
        private static string[] GetRiadok(IPKOvca x)
        {
            // The cast yields null for animals that are not IPKRodic. The last column then stays
            // empty even if such an animal had a culling date elsewhere.
            var rodic = x as IPKRodic;
            // The ear tags of the animal, father and mother are the state code joined directly to
            // the number, with no space. A missing birth date gives a null entry, which the Excel
            // and Word writers turn into empty text.
            return new[]
            {
                x.ZVSTAT + x.JCCEHZ, x.LUC, x.PUC, x.UserFriendlyPohlavie, x.DATNAR?.ToString("dd.MM.yyyy"), x.Plemena, x.KODPK, x.CISLIN,
                x.OTZVSTAT + x.OTJCCEHZ, x.MAZVSTAT + x.MAJCCEHZ, x.TRIED, x.GENOTYP,
                rodic?.DATVYR != null ? $"{rodic.DATVYR:dd.MM.yyyy} {rodic.UserFriendlyDovodVyradenia}" : string.Empty
            };
        }

        private static void GetPdf(string fullName, string[] nadpis, List<string[]> riadky)
        {
            // Landscape, so the thirteen columns fit across the page.
            var doc = new Document(PageSize.A4.Rotate(), 20, 20, 30, 30);
            // FileMode.Create replaces an existing file at that path. FileShare.Read lets others
            // read it while it is being written.
            using (FileStream fs = new FileStream(fullName, FileMode.Create, FileAccess.ReadWrite, FileShare.Read))
            {
                // The writer must be attached before doc.Open, otherwise the document has no
                // output to write to.
                PdfWriter writer = PdfWriter.GetInstance(doc, fs);
                doc.Open();

                // The CP1250 code page lets the Slovak letters in the heads and data, such as Č in
                // LUČ, be encoded. The false means the font is not embedded in the file.
                var bf = BaseFont.CreateFont(BaseFont.TIMES_ROMAN, BaseFont.CP1250, false);
                Font f = new Font(bf, 9);
                Font boldFont = new Font(bf, 9, Font.BOLD);

                doc.Add(new Paragraph(nadpis[0], new Font(bf, 16, Font.BOLD)) { Alignment = Element.ALIGN_CENTER });
                foreach (var riadok in nadpis.Skip(1))
                {
                    doc.Add(new Paragraph(riadok, new Font(bf, 11)));
                }

                // Thirteen relative widths, one per head. PdfPTable fills cells left to right and
                // wraps after thirteen, so every row must have exactly thirteen values or the
                // following cells shift into the wrong columns.
                var tabulka = new PdfPTable(new float[] { 1.5f, 0.8f, 0.8f, 1f, 1f, 1f, 0.7f, 0.6f, 1.5f, 1.5f, 0.6f, 1f, 1.6f }) { WidthPercentage = 100, SpacingBefore = 10 };
                // The column heads repeat on every page.
                tabulka.HeaderRows = 1;
                foreach (var hlavicka in Hlavicka)
                {
                    tabulka.AddCell(new PdfPCell(new Phrase(hlavicka, boldFont)) { HorizontalAlignment = Element.ALIGN_CENTER, BackgroundColor = Color.LIGHT_GRAY });
                }
                // The rows are flattened into one stream of cells. The wrapping described above
                // puts each animal back on its own table row.
                foreach (var hodnota in riadky.SelectMany(x => x))
                {
                    tabulka.AddCell(new PdfPCell(new Phrase(hodnota, f)));
                }
                doc.Add(tabulka);

                writer.Flush();
                // Close writes the rest of the PDF. It runs inside the using block, so it happens
                // before the stream is disposed.
                doc.Close();
            }
        }

        private static void GetExcel(string fullName, string[] nadpis, List<string[]> riadky)
        {
            using (var dokument = SpreadsheetDocument.Create(fullName, DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook))
            {
                var workbookPart = dokument.AddWorkbookPart();
                workbookPart.Workbook = new S.Workbook();
                var worksheetPart = workbookPart.AddNewPart<WorksheetPart>();
                var sheetData = new S.SheetData();
                worksheetPart.Worksheet = new S.Worksheet(sheetData);
                // The sheet is tied to its worksheet part by the relationship id. Without this
                // Sheets entry the workbook would show no sheet.
                workbookPart.Workbook.AppendChild(new S.Sheets(new S.Sheet { Id = workbookPart.GetIdOfPart(worksheetPart), SheetId = 1U, Name = "Plemenná kniha" }));

                // The helper is called by its class name: OpenXml's own AddChild on the element,
                // which returns bool, would otherwise be chosen over the extension.
                foreach (var riadok in nadpis)
                {
                    sheetData.AppendChild(ExtensionsMethods.AddChild(new S.Row(), GetBunka(riadok)));
                }
                // An empty row between the heading and the table.
                sheetData.AppendChild(new S.Row());
                // The head row is put in front of the data rows so that one loop writes both. The
                // cells get no cell reference, so their position follows their order in the row.
                foreach (var riadok in new[] { Hlavicka }.Concat(riadky))
                {
                    var row = new S.Row();
                    foreach (var hodnota in riadok)
                    {
                        ExtensionsMethods.AddChild(row, GetBunka(hodnota));
                    }
                    sheetData.AppendChild(row);
                }

                // Saves the workbook part. Disposing the document then closes the package file.
                workbookPart.Workbook.Save();
            }
        }

        /// <summary>
        /// Text kept in the cell itself, so the workbook needs no shared string table.
        /// </summary>
        private static S.Cell GetBunka(string hodnota)
        {
            // A null value becomes empty text, so the Text element always has content.
            return new S.Cell { DataType = S.CellValues.InlineString, InlineString = new S.InlineString(new S.Text(hodnota ?? string.Empty)) };
        }

        private static void GetWord(string fullName, string[] nadpis, List<string[]> riadky)
        {
            using (var dokument = WordprocessingDocument.Create(fullName, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                var mainPart = dokument.AddMainDocumentPart();
                var body = new W.Body();

                // Font size is given in half-points, so 32 makes the title 16 points, the same as
                // the PDF title.
                body.AppendChild(new W.Paragraph(new W.Run(new W.RunProperties(new W.Bold(), new W.FontSize { Val = "32" }), new W.Text(nadpis[0]))));
                foreach (var riadok in nadpis.Skip(1))
                {
                    body.AppendChild(new W.Paragraph(new W.Run(new W.Text(riadok))));
                }

                // The table spans the whole text width (5000 fiftieths of a percent), in equal
                // columns.
                var tabulka = new W.Table(new W.TableProperties(
                    new W.TableWidth { Type = W.TableWidthUnitValues.Pct, Width = "5000" },
                    new W.TableBorders(
                        new W.TopBorder { Val = W.BorderValues.Single, Size = 4 },
                        new W.LeftBorder { Val = W.BorderValues.Single, Size = 4 },
                        new W.BottomBorder { Val = W.BorderValues.Single, Size = 4 },
                        new W.RightBorder { Val = W.BorderValues.Single, Size = 4 },
                        new W.InsideHorizontalBorder { Val = W.BorderValues.Single, Size = 4 },
                        new W.InsideVerticalBorder { Val = W.BorderValues.Single, Size = 4 })));
                // One grid column per head. With no widths given, Word lays the columns out
                // itself.
                tabulka.AppendChild(new W.TableGrid(Hlavicka.Select(x => new W.GridColumn())));
                // The head row is bold and repeats on every page.
                var hlavickaRow = tabulka.AppendChild(new W.TableRow(new W.TableRowProperties(new W.TableHeader())));
                hlavickaRow.Append(Hlavicka.Select(x => new W.TableCell(new W.Paragraph(new W.Run(new W.RunProperties(new W.Bold()), new W.Text(x))))));
                foreach (var riadok in riadky)
                {
                    // A null value becomes empty text, as in GetBunka.
                    tabulka.AppendChild(new W.TableRow(riadok.Select(x => new W.TableCell(new W.Paragraph(new W.Run(new W.Text(x ?? string.Empty)))))));
                }
                body.AppendChild(tabulka);

                // A4 landscape in twentieths of a point, half-inch margins.
                body.AppendChild(new W.SectionProperties(
                    new W.PageSize { Width = 16838U, Height = 11906U, Orient = W.PageOrientationValues.Landscape },
                    new W.PageMargin { Top = 720, Bottom = 720, Left = 720U, Right = 720U }));

                // The body goes into the document only after all of its parts are appended. The
                // save happens before the using block disposes the package.
                mainPart.Document = new W.Document(body);
                mainPart.Document.Save();
            }
        }
    }
}
