/*
 * Abstract iTextSharp page event that draws the same header at the start of every page of a
 * sheep-rating list and then pushes the page body below it. The header has these parts: the title,
 * the page number, the rating date, the breed, the farm and the herd identification. Subclasses
 * supply only the title and the date line. The header works in one of two modes. For a single
 * herd, every field comes from one MenovkaModel. For combined herds, the grouping's key fills the
 * shared fields (farm, region, company, name), and each group element adds its breed and herd
 * number.
 */
using System;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DradaLix.Models;

namespace DradaLix.Pdf
{
    abstract class KatalogBonitaciePageEvent : PdfPageEventHelper
    {
        /// <summary>
        /// Chooses the spacer height in GetBottomSpacing, and subclasses can use it in their
        /// titles.
        /// </summary>
        protected bool isFull;
        protected MenovkaModel menovka;
        /// <summary>
        /// Stays null for a single herd, and IsSpojeneStada depends on that to pick the
        /// combined-herd text.
        /// </summary>
        protected IGrouping<MenovkaModel, MenovkaModel> menovky;

        protected abstract string GetTitle();

        /// <summary>
        /// Show datum hodnotenia inside boundaries of document.
        /// </summary> 
        protected abstract void ShowDatumHodnotenia(PdfWriter writer, Document document);

        public KatalogBonitaciePageEvent(MenovkaModel menovka, bool isFull = false)
        {
            this.menovka = menovka;
            this.isFull = isFull;
        }

        /// <summary>
        /// The group key becomes menovka, so the farm, region, company and name lines come from the
        /// key.
        /// </summary>
        public KatalogBonitaciePageEvent(IGrouping<MenovkaModel, MenovkaModel> menovky, bool isFull = false)
            : this(menovky.Key, isFull)
        {
            this.menovky = menovky;
        }

        /// <summary>
        /// Create Header of each page.
        /// </summary>
        public override void OnStartPage(PdfWriter writer, Document document)
        {
            base.OnStartPage(writer, document);

            // The content byte keeps the last font set, so this 16-point font also applies to the
            // date line and every header line after it.
            BaseFont bf = BaseFont.CreateFont(BaseFont.TIMES_ROMAN, BaseFont.CP1250, BaseFont.NOT_EMBEDDED);

            // title
            writer.DirectContent.SetFontAndSize(BaseFont.CreateFont(BaseFont.TIMES_BOLD, BaseFont.CP1250, BaseFont.NOT_EMBEDDED), 20);
            writer.DirectContent.ExtendedShowTextAligned(PdfContentByte.ALIGN_CENTER, this.GetTitle(), document.PageSize.Width / 2, document.Top, 0);

            // number of page
            writer.DirectContent.SetFontAndSize(bf, 16);
            // Right-aligned on the same baseline as the subclass's date line, which is drawn
            // left-aligned at Top - 20.
            writer.DirectContent.ExtendedShowTextAligned(PdfContentByte.ALIGN_RIGHT, String.Format("Strana:{0}", writer.PageNumber), document.Right, document.Top - 20, 0);

            // datum hodnotenia
            this.ShowDatumHodnotenia(writer, document);

            // plemeno
            writer.DirectContent.ExtendedShowTextAligned(PdfContentByte.ALIGN_LEFT, this.GetPlemenoLine(), document.Left, document.Top - 40, 0);

            // farma
            writer.DirectContent.ExtendedShowTextAligned(PdfContentByte.ALIGN_RIGHT, String.Format("Farma: {0}", this.menovka.CisloFarmy), document.Right, document.Top - 40, 0);

            // identifikacia stada, podniku
            writer.DirectContent.ExtendedShowTextAligned(PdfContentByte.ALIGN_LEFT, this.GetIdentifikaciaStadaLine(), document.Left, document.Top - 60, 0);

            // add spacing for table
            Paragraph paragraph = new Paragraph(" ")
            {
                SpacingAfter = this.GetBottomSpacing()
            };
            // This paragraph is added at page start, so its SpacingAfter moves the table below the
            // absolutely drawn header. The gap is 50 when isFull is set and 60 otherwise.
            document.Add(paragraph);
        }

        protected bool IsSpojeneStada()
        {
            return this.menovky != null;
        }

        /// <summary>
        /// Get spacing between content and table boundaries
        /// </summary>
        protected virtual float GetBottomSpacing()
        {
            return this.isFull ? 50 : 60;
        }

        protected virtual string GetPlemenoLine()
        {
            if (this.IsSpojeneStada())
            {
                // A group whose elements have breeds A and B gives "Plemená: A, B". Duplicate
                // breeds are not removed.
                return String.Format("Plemená: {0}", String.Join(", ", this.menovky.Select(x => { return x.Plemeno; })));
            }

            return String.Format("Plemeno: {0}{1}", this.menovka.Plemeno, this.menovka.ExperimentalnyChov ? " Exp. chov" : string.Empty);
        }

        protected virtual string GetIdentifikaciaStadaLine()
        {
            if (this.IsSpojeneStada())
            {
                // The herd numbers of all group elements go in the parentheses; every other field
                // comes from the key.
                return String.Format("Stáda: {0} {1} ({2}), {3}", this.menovka.KrajOkres, this.menovka.Podnik, String.Join(", ", this.menovky.Select(x => { return x.Stado; })), this.menovka.Nazov);
            }

            return String.Format("Stádo: {0} {1} {2} {3} {4}", this.menovka.KrajOkres, this.menovka.Podnik, this.menovka.Stado, this.menovka.Nazov, this.menovka.CharakterChovu);
        }
    }
}
