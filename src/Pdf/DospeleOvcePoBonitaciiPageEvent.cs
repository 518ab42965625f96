/*
 * Page event for the list of adult sheep after assessment. It relies on the base catalogue page
 * event for layout and overrides the title, the assessment-date line and the bottom spacing.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DradaLix.Models;

namespace DradaLix.Pdf
{
    class DospeleOvcePoBonitaciiPageEvent : KatalogBonitaciePageEvent
    {
        /// <summary>
        /// Always passes false as the base's second argument, where the pre-assessment variant
        /// passes its isFull flag.
        /// </summary>
        public DospeleOvcePoBonitaciiPageEvent(MenovkaModel menovka) : base(menovka, false)
        {
        }

        /// <summary>
        /// The year comes from the current date each time the title is built, not when the object
        /// is created.
        /// </summary>
        protected override string GetTitle()
            => string.Format("Zoznam oviec po bonitácií v roku {0}", DateTime.Today.Year);

        /// <summary>
        /// Writes the label left-aligned, 20 units below the content area's top edge, since PDF y
        /// values grow upward. If the linked record or its date is null, the text after the colon
        /// is empty. The date format is two-digit day, month and year.
        /// </summary>
        protected override void ShowDatumHodnotenia(PdfWriter writer, Document document)
            => writer.DirectContent
                .ExtendedShowTextAligned(PdfContentByte.ALIGN_LEFT, string.Format("Dátum bonitácie: {0}", this.menovka.GetAssociatedDbRecord()?.DatumBonitacieDospele?.ToString("dd.MM.yy")), 
                    document.Left, 
                    document.Top - 20, 
                    0);

        /// <summary>
        /// Overrides the base bottom spacing with 50 units.
        /// </summary>
        protected override float GetBottomSpacing() => 50;
    }
}
