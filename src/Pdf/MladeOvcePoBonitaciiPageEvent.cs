/*
 * Header for the list of young sheep after rating. It always uses full mode, puts the current year
 * and the group named by isJahnicky in the title, and prints the young-sheep rating date taken
 * from the herd's database record.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DradaLix.Models;

namespace DradaLix.Pdf
{
    class MladeOvcePoBonitaciiPageEvent : KatalogBonitaciePageEvent
    {
        private bool isJahnicky;

        public MladeOvcePoBonitaciiPageEvent(MenovkaModel menovka, bool isJahnicky) : base(menovka, true)
        {
            this.isJahnicky = isJahnicky;
        }

        protected override string GetTitle()
        {
            return String.Format("Zoznam po bonitácií v roku {0} - {1}", DateTime.Today.Year, (this.isJahnicky ? "Jahničky" : "Jarky"));
        }

        protected override void ShowDatumHodnotenia(PdfWriter writer, Document document)
        {
            // If there is no record, or no date is set, the ?. chain yields null and only the
            // "Dátum hodnotenia:" label is printed.
            var stado = this.menovka.GetAssociatedDbRecord();
            PdfContentByte cb = writer.DirectContent;

            cb.ExtendedShowTextAligned(PdfContentByte.ALIGN_LEFT, 
                String.Format("Dátum hodnotenia: {0}", stado?.DatumBonitacieMlade?.ToString("dd.MM.yy")), 
                document.Left, 
                document.Top - 20, 0);
        }
    }
}
