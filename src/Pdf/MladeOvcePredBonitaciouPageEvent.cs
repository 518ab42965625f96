/*
 * Header for the list of young sheep before rating. The title says "Úplný" or "Skrátený" according
 * to isFull and ends with the current year and the group named by isJahnicky. The date line shows
 * only its label.
 */
using System;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DradaLix.Models;

namespace DradaLix.Pdf
{
    /// <summary>
    /// Page event for Zoznam pred bonitaciou
    /// </summary>
    class MladeOvcePredBonitaciouPageEvent : KatalogBonitaciePageEvent
    {
        private bool isJahnicky;

        public MladeOvcePredBonitaciouPageEvent(MenovkaModel menovka, bool isFull, bool isJahnicky) : base(menovka, isFull)
        {
            this.isJahnicky = isJahnicky;
        }

        /// <summary>
        /// The combined-herd form passes no isFull, so it always gets the "Skrátený" title and the
        /// 60-unit spacer.
        /// </summary>
        public MladeOvcePredBonitaciouPageEvent(IGrouping<MenovkaModel, MenovkaModel> menovky, bool isJahnicky) : base(menovky)
        {
            this.isJahnicky = isJahnicky;
        }

        protected override void ShowDatumHodnotenia(PdfWriter writer, Document document)
        {
            writer.DirectContent.ExtendedShowTextAligned(PdfContentByte.ALIGN_LEFT, "Dátum hodnotenia:",
                document.Left, document.Top - 20, 0);
        }

        protected override string GetTitle()
        {
            return String.Format("{0} zoznam k bonitácií v roku {1} - {2}", this.isFull ? "Úplný" : "Skrátený", DateTime.Today.Year, this.isJahnicky ? "Jahničky" : "Jarky");
        }
    }
}
