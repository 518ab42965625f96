/*
 * Writes the evaluation of one market as an A4 portrait PDF. PdfEvents draws a header on each page
 * from the market and the form type. Below it come a table of all catalogue animals sorted by
 * catalogue number, then a summary of how many were shown, rejected and placed into breeding,
 * broken down by class. Errors while writing are logged and reported in a message box, and null is
 * returned instead of a file.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using DradaLix.Animals;
using System;
using System.IO;
using System.Linq;
using System.Windows;

namespace DradaLix.Pdf
{
    public static class VyhodnotenieNT
    {
        /// <summary>
        /// Metoda, ktorá vráti vyhodnotenie NT vo formáte pdf.
        /// Údaje o NT sa získavajú z objektu ZvieraNakupnehoTrhu.
        /// Veľkosť stránky je A4 vertikálne.
        /// </summary>
        public static FileInfo GetVyhodnotenieNT(string fileName, NakupnyTrhWrapper zvierata)
        {
            // This stays null unless every step up to doc.Close succeeds.
            FileInfo result = null;

            // The side margins match the 20-point start and 575-point end of the header lines
            // PdfEvents draws; the top margin keeps the table under the header at 782.
            Document doc = new Document(PageSize.A4, 20, 20, 70, 40);

            // The stream is opened outside the try block, so a failure to create the file is not
            // caught here and reaches the caller.
            using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.Read))
            {
                try
                {
                    PdfWriter writer = PdfWriter.GetInstance(doc, fs);
                    // The page event is set before doc.Open, so the header is drawn from the first
                    // page on.
                    writer.PageEvent = new PdfEvents(zvierata.Trh, Tlaciva.VyhodnotenieNT);
                    doc.Open();

                    var bf = BaseFont.CreateFont(BaseFont.TIMES_ROMAN, BaseFont.CP1250, false);
                    Font f = new Font(bf, 9);
                    Font boldFont = new Font(bf, 9, Font.BOLD);

                    // Twelve widths, matching the twelve heads below and the twelve AddCell calls
                    // made per animal.
                    var tabulka = new PdfPTable(new float[] { 0.6f, 1.6f, 0.8f, 0.8f, 1.6f, 1f, 0.6f, 0.6f, 0.6f, 0.6f, 0.6f, 1.2f }) { WidthPercentage = 100 };
                    // The column heads repeat on every page.
                    tabulka.HeaderRows = 1;
                    foreach (var hlavicka in new[] { "Kat. č.", "Chov", "LUČ", "PUČ", "CEHZ", "Plemeno", "Pôvod", "Exter.", "Ml. úž.", "Body", "Trieda", "Stav" })
                    {
                        tabulka.AddCell(new PdfPCell(new Phrase(hlavicka, boldFont)) { HorizontalAlignment = Element.ALIGN_CENTER, BackgroundColor = Color.LIGHT_GRAY });
                    }

                    // The sort affects only the printout; ZoznamZvierat keeps its own order.
                    foreach (var zviera in zvierata.ZoznamZvierat.OrderBy(x => x.KATCIS))
                    {
                        // Rams print their own CEHZ; goats have none, so theirs is built from
                        // ZVSTAT and JCCEHZ.
                        string cehz = zviera is Baran ? (zviera as Baran).CEHZ : zviera.ZVSTAT + zviera.JCCEHZ;
                        // Rejection takes precedence. An animal that was shown and then rejected
                        // prints as Vyradený.
                        string stav = zviera.Vyradeny ? "Vyradený" : (zviera.Predvedeny ? "Predvedený" : "Nepredvedený");

                        tabulka.AddCell(new PdfPCell(new Phrase(zviera.KATCIS.ToString(), boldFont)) { HorizontalAlignment = Element.ALIGN_CENTER });
                        // The breeder column joins the district, company and herd codes with
                        // spaces.
                        tabulka.AddCell(new PdfPCell(new Phrase($"{zviera.KROKR} {zviera.PODNIK} {zviera.STADO}", f)));
                        tabulka.AddCell(new PdfPCell(new Phrase(zviera.LUC, f)) { HorizontalAlignment = Element.ALIGN_RIGHT });
                        tabulka.AddCell(new PdfPCell(new Phrase(zviera.PUC, f)) { HorizontalAlignment = Element.ALIGN_RIGHT });
                        tabulka.AddCell(new PdfPCell(new Phrase(cehz, f)));
                        // Only the first eight characters of the breed are printed, with trailing
                        // spaces trimmed. A breed shorter than eight characters makes Substring
                        // throw, which the catch below turns into the error message and a null
                        // result.
                        tabulka.AddCell(new PdfPCell(new Phrase(zviera.PLEM.Substring(0, 8).TrimEnd(), f)));
                        tabulka.AddCell(new PdfPCell(new Phrase(zviera.BPOVOD, f)) { HorizontalAlignment = Element.ALIGN_CENTER });
                        tabulka.AddCell(new PdfPCell(new Phrase(zviera.BEXTER, f)) { HorizontalAlignment = Element.ALIGN_CENTER });
                        tabulka.AddCell(new PdfPCell(new Phrase(zviera.BMLUZMA, f)) { HorizontalAlignment = Element.ALIGN_CENTER });
                        tabulka.AddCell(new PdfPCell(new Phrase(zviera.BCELKOM, f)) { HorizontalAlignment = Element.ALIGN_CENTER });
                        tabulka.AddCell(new PdfPCell(new Phrase(zviera.TRIED, boldFont)) { HorizontalAlignment = Element.ALIGN_CENTER });
                        tabulka.AddCell(new PdfPCell(new Phrase(stav, f)));
                    }

                    doc.Add(tabulka);

                    // Summary: an animal is placed into breeding when it was shown, not rejected
                    // and has a class, the same rule the certificates of origin are printed by.
                    var zaradene = zvierata.ZoznamZvierat.Where(x => x.Predvedeny && !x.Vyradeny && !string.IsNullOrEmpty(x.TRIED)).ToList();
                    var sumar = new PdfPTable(new float[] { 3f, 1f }) { WidthPercentage = 40, HorizontalAlignment = Element.ALIGN_LEFT, SpacingBefore = 20 };
                    sumar.AddCell(new PdfPCell(new Phrase("Počet zvierat v katalógu", f)));
                    sumar.AddCell(new PdfPCell(new Phrase(zvierata.ZoznamZvierat.Count.ToString(), boldFont)) { HorizontalAlignment = Element.ALIGN_RIGHT });
                    sumar.AddCell(new PdfPCell(new Phrase("Predvedené", f)));
                    // The counts are independent. An animal that was shown and rejected is counted
                    // both here and under Vyradené.
                    sumar.AddCell(new PdfPCell(new Phrase(zvierata.ZoznamZvierat.Count(x => x.Predvedeny).ToString(), boldFont)) { HorizontalAlignment = Element.ALIGN_RIGHT });
                    sumar.AddCell(new PdfPCell(new Phrase("Vyradené", f)));
                    sumar.AddCell(new PdfPCell(new Phrase(zvierata.ZoznamZvierat.Count(x => x.Vyradeny).ToString(), boldFont)) { HorizontalAlignment = Element.ALIGN_RIGHT });
                    sumar.AddCell(new PdfPCell(new Phrase("Zaradené do plemenitby", f)));
                    sumar.AddCell(new PdfPCell(new Phrase(zaradene.Count.ToString(), boldFont)) { HorizontalAlignment = Element.ALIGN_RIGHT });
                    // One summary line per class among the placed animals, ordered by the class
                    // text. For example, three placed animals of class A and one of class B give
                    // "z toho trieda A" with 3 and "z toho trieda B" with 1.
                    foreach (var trieda in zaradene.GroupBy(x => x.TRIED).OrderBy(x => x.Key))
                    {
                        sumar.AddCell(new PdfPCell(new Phrase($"   z toho trieda {trieda.Key}", f)));
                        sumar.AddCell(new PdfPCell(new Phrase(trieda.Count().ToString(), f)) { HorizontalAlignment = Element.ALIGN_RIGHT });
                    }
                    doc.Add(sumar);

                    writer.Flush();
                    doc.Close();
                    // The FileInfo is created only once Close has finished the file.
                    result = new FileInfo(fileName);
                }
                catch (Exception ex)
                {
                    // After an error the caller receives null, so no file is offered.
                    Log.Exception(ex);
                    MessageBox.Show("Pri vytváraní súboru nastala chyba.", "Vyhodnotenie nákupného trhu", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }

            return result;
        }
    }
}
