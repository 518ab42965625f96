/*
 * Page event for the list of adult sheep before assessment, built on the base catalogue page
 * event. It overrides only the title and the assessment-date line, so the base's bottom spacing
 * applies.
 */
using System;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DradaLix.Models;

namespace DradaLix.Pdf
{
    class DospeleOvcePredBonitaciouPageEvent : KatalogBonitaciePageEvent
    {
        /// <summary>
        /// Takes a single name-tag model together with the full-or-short choice that GetTitle
        /// reads.
        /// </summary>
        public DospeleOvcePredBonitaciouPageEvent(MenovkaModel menovka, bool isFull) : base(menovka, isFull)
        {
        }

        /// <summary>
        /// Takes a group of name-tag models keyed by a MenovkaModel and always passes false as the
        /// base's second argument.
        /// </summary>
        public DospeleOvcePredBonitaciouPageEvent(IGrouping<MenovkaModel, MenovkaModel> menovky) : base (menovky, false)
        {
        }

        /// <summary>
        /// isFull picks the "Úplný" or "Skrátený" prefix, and the year is read at call time.
        /// </summary>
        protected override string GetTitle()
            => string.Format("{0} zoznam oviec k bonitácií v roku {1}", isFull ? "Úplný" : "Skrátený", DateTime.Today.Year);

        /// <summary>
        /// Writes only the "Dátum hodnotenia:" label, with no date after it, at the same left,
        /// top-minus-20 position as the post-assessment list.
        /// </summary>
        protected override void ShowDatumHodnotenia(PdfWriter writer, Document document)
            => writer.DirectContent
                .ExtendedShowTextAligned(PdfContentByte.ALIGN_LEFT, "Dátum hodnotenia:", 
                    document.Left, 
                    document.Top - 20, 
                    0);
    }
}
