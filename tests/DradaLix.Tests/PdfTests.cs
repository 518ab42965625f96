/*
 * Runs three outputs end to end: a certificate page drawn by the page event, one results summary
 * row from a private helper, and a herd book workbook in a temporary file. Each test builds its
 * input in memory, runs the producer and reads the result back with iTextSharp or the Open XML
 * SDK.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DradaLix.db;
using DradaLix.Models;
using DradaLix.Pdf;
using iTextSharp.text.pdf;
using Newtonsoft.Json;
using Xunit;

namespace DradaLix.Tests
{
    public class PdfTests
    {
        [Fact]
        public void RamCertificatePageCarriesItsTitleAndTheMarket()
        {
            // Only the market date and place are set; the date later appears on the page as
            // 10.05.2024.
            var trh = JsonConvert.DeserializeObject<NakupnyTrh>("{ 'DatumTrhu': '2024-05-10T00:00:00', 'MiestoTrhu': 'Trenčín' }");
            var stream = new MemoryStream();
            var document = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4);
            PdfWriter writer = PdfWriter.GetInstance(document, stream);
            writer.PageEvent = new PdfEvents(trh, Tlaciva.OvcaPOP);
            document.Open();
            // The blank paragraph gives the document a page; iTextSharp will not close a document
            // without one.
            document.Add(new iTextSharp.text.Paragraph(" "));
            document.Close();

            // The raw content stream is decoded as code page 1250 so the Slovak letters compare as
            // text.
            string page = Encoding.GetEncoding(1250).GetString(new PdfReader(stream.ToArray()).GetPageContent(1));
            Assert.Contains("Potvrdenie o pôvode barana", page);
            Assert.Contains("Zaradený do plemenitby na NT: Trenčín", page);
            Assert.Contains("Dňa: 10.05.2024", page);
        }

        [Fact]
        public void ResultsSummaryCountsAPresentedRamWithoutParentRecord()
        {
            // The summary's per-sex row; Results itself cannot run here (it shows message boxes).
            var table = new PdfPTable(11);
            // One sheep with only sex 2 and the presented flag set, so it has no parent data.
            object[] args = { Pohlavie.Baran, "Barany", new[] { new Ovca { Pohlavie = 2, Predvedena = true } }, table };
            typeof(KatalogBonitacie).GetMethod("SetupResultsForPohlavie", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);

            PdfPCell[] cells = table.Rows[0].GetCells();
            Assert.Equal("1", cells[2].Phrase.Content);
            Assert.Equal("1", cells[9].Phrase.Content);
        }

        [Fact]
        public void HerdBookWorkbookListsTheHerdAndACulledRam()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            var menovka = new MenovkaModel { KrajOkres = "305", Podnik = "012", Stado = "001", Nazov = "Farma", Plemeno = "SD" };
            var baran = new SM_BARAN { ZVSTAT = "SK", JCCEHZ = "000703000123", LUC = "A12", PUC = "12345", DATNAR = new DateTime(2020, 1, 2), PLEM = "SD      00", KODPK = "A1", TRIED = "E", DATVYR = new DateTime(2023, 3, 4), DOVOD = "3" };

            FileInfo info = Pdf.PlemennaKniha.GetFile(FileFormat.EXCEL, file, menovka, new List<IPKOvca> { baran });

            using (var workbook = SpreadsheetDocument.Open(info.FullName, false))
            {
                List<string[]> rows = workbook.WorkbookPart.WorksheetParts.Single().Worksheet.Descendants<Row>()
                    .Select(r => r.Elements<Cell>().Select(c => c.InnerText).ToArray()).ToList();
                Assert.Equal("Stádo: 305 012 001 Farma", rows[1][0]);
                // The last row is the ram: country and number joined, breed trimmed to SD, dates
                // as dd.MM.yyyy, and the cull date followed by its reason code and text.
                Assert.Equal(new[] { "SK000703000123", "A12", "12345", "Baran", "02.01.2020", "SD", "A1", "", "", "", "E", "", "04.03.2023 3 - Presun mimo KÚ" }, rows.Last());
            }
            // Deletion comes after the using block so the workbook is closed first.
            File.Delete(file);
        }
    }
}
