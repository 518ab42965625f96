/*
 * Draws a fixed page header or form layout on every PDF page with iTextSharp, choosing the layout
 * by the Tlaciva value given at construction. OnOpenDocument stores the writer's direct content,
 * and OnStartPage, called by the writer at each new page, draws onto it. The helper must therefore
 * be registered on the writer before the document opens. The VyhodnotenieNT layout prints a title,
 * place, dates and the page number. The two POP layouts draw a bordered grid of ruled rows, column
 * dividers and section headings.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DradaLix.Pdf;

namespace DradaLix
{
    class PdfEvents : PdfPageEventHelper
    {
        private const float BORDERWIDTH = 4f;
        private const float LINEWIDTH = 2f;
        /// <summary>
        /// Coordinates are PDF points measured from the bottom-left corner. A4 is about 595 by 842
        /// points, so x 297.5 is the horizontal center and y values near 800 lie at the top of the
        /// page.
        /// </summary>
        private const float X_STARTINGPOINT = 20f;
        private const float A4_MARGIN_LEFT = 36f;
        /// <summary>
        /// Right-aligned text ends here, 20 points in from the 595-point page width, mirroring
        /// X_STARTINGPOINT on the left.
        /// </summary>
        private const float A4_MARGIN_RIGHT = 575f;

        /// <summary>
        /// Null until OnOpenDocument runs; OnStartPage dereferences it.
        /// </summary>
        private PdfContentByte cb;
        /// <summary>
        /// Supplies the place and date for VyhodnotenieNT and OvcaPOP. CapPOP never reads it, so
        /// only that layout works with a null trh.
        /// </summary>
        private NakupnyTrh trh;
        private readonly Tlaciva tlacivo;

        public PdfEvents(NakupnyTrh trh, Tlaciva tlacivo)
        {
            this.trh = trh;
            this.tlacivo = tlacivo;
        }

        public override void OnOpenDocument(PdfWriter writer, Document document)
        {
            base.OnOpenDocument(writer, document);
            cb = writer.DirectContent;
        }

        public override void OnStartPage(PdfWriter writer, Document document)
        {
            base.OnStartPage(writer, document);

            // CP1250 is the Central European Windows code page and covers the Slovak diacritics in
            // the labels. The standard Times fonts are not embedded.
            var baseFont = BaseFont.CreateFont(BaseFont.TIMES_ROMAN, BaseFont.CP1250, BaseFont.NOT_EMBEDDED);

            var boldFont = BaseFont.CreateFont(BaseFont.TIMES_BOLD, BaseFont.CP1250, BaseFont.NOT_EMBEDDED);

            // Spans the area inside the document margins and is used for the border and for
            // computing column positions.
            var r = new Rectangle(document.Left, document.Bottom, document.Right, document.Top);

            r.BorderWidth = BORDERWIDTH;

            float centerPoint;
            // A Tlaciva value without a case here draws nothing on the page.
            switch (tlacivo)
            {
                case Tlaciva.VyhodnotenieNT:
                    cb.SetFontAndSize(BaseFont.CreateFont(BaseFont.TIMES_BOLD, BaseFont.CP1250, BaseFont.NOT_EMBEDDED), 16);
                    cb.ExtendedShowTextAligned(PdfContentByte.ALIGN_CENTER, "Vyhodnotenie nákupného trhu", 297.5F, 802, 0);
                    cb.SetFontAndSize(baseFont, 12);
                    cb.ExtendedShowTextAligned(PdfContentByte.ALIGN_LEFT, "Miesto NT: " + trh.MiestoTrhu, X_STARTINGPOINT, 782, 0);
                    cb.ExtendedShowTextAligned(PdfContentByte.ALIGN_RIGHT, "Dátum NT: " + trh.DatumTrhu.ToString("dd.MM.yyyy"), A4_MARGIN_RIGHT, 782, 0);
                    cb.SetFontAndSize(BaseFont.CreateFont(BaseFont.TIMES_ROMAN, BaseFont.CP1250, BaseFont.NOT_EMBEDDED), 8);
                    // The print date shares the title's baseline at 802 but is set in 8 pt and
                    // right-aligned, so it sits at the right edge beside the centered title.
                    cb.ExtendedShowTextAligned(PdfContentByte.ALIGN_RIGHT, "Dátum tlače: " + DateTime.Now.ToString("dd.MM.yyyy"), A4_MARGIN_RIGHT, 802, 0);
                    cb.SetFontAndSize(baseFont, 14);
                    // The page number is centered at the bottom, 18 points above the page edge.
                    cb.ExtendedShowTextAligned(PdfContentByte.ALIGN_CENTER, writer.CurrentPageNumber.ToString(), 297.5F, 18, 0);
                    break;
                case Tlaciva.CapPOP:
                    cb.SetLineWidth(LINEWIDTH);
                    // Example: with 36-point margins on a 595-point page, r runs from 36 to 559,
                    // so Width is 523 and centerPoint is 261.5 + 36 = 297.5, the page center.
                    centerPoint = (r.Width/2) + A4_MARGIN_LEFT;
                    cb.SetColorStroke(Color.BLACK);
                    // The border is stroked with cb's current line width, LINEWIDTH.
                    cb.Rectangle(r.Left, r.Bottom, r.Width, r.Height);
                    cb.Stroke();

                    cb.SetFontAndSize(boldFont, 20);
                    cb.ExtendedShowTextAligned(PdfContentByte.ALIGN_CENTER, "Potvrdenie o pôvode plemenného capa", centerPoint, 776, 0);

                    cb.MoveTo(document.LeftMargin, 766);
                    cb.LineTo(document.Right, 766);
                    cb.Stroke();

                    // The rules at 766 and 625 enclose the block under the title. Rules at 625 and
                    // 605 bracket the Klasifikácia heading drawn at 608.
                    cb.MoveTo(document.LeftMargin, 625);
                    cb.LineTo(document.Right, 625);
                    cb.Stroke();

                    // Still drawn in the 20-point bold font set for the title.
                    cb.ExtendedShowTextAligned(PdfContentByte.ALIGN_CENTER, "Klasifikácia", centerPoint, 608, 0);

                    cb.MoveTo(document.LeftMargin, 605);
                    cb.LineTo(document.Right, 605);
                    cb.Stroke();

                    cb.MoveTo(document.LeftMargin, 525);
                    cb.LineTo(document.Right, 525);
                    cb.Stroke();

                    cb.MoveTo(document.LeftMargin, 505);
                    cb.LineTo(document.Right, 505);
                    cb.Stroke();

                    // This center divider runs from 525 down to 110 and splits the lower area into
                    // a left half headed Matka and a right half headed Otec.
                    cb.MoveTo(centerPoint, 525);
                    cb.LineTo(centerPoint, 110);
                    cb.Stroke();

                    cb.SetFontAndSize(boldFont, 16);
                    // (centerPoint + 36) / 2 is the middle of the left half, 166.75 with the
                    // example values. centerPoint + (centerPoint - 36) / 2 is the middle of the
                    // right half, 428.25.
                    cb.ExtendedShowTextAligned(PdfContentByte.ALIGN_CENTER, "Matka", (centerPoint + A4_MARGIN_LEFT)/2, 507, 0);
                    cb.ExtendedShowTextAligned(PdfContentByte.ALIGN_CENTER, "Otec", centerPoint + ((centerPoint - A4_MARGIN_LEFT)/2), 507, 0);

                    cb.SetFontAndSize(boldFont, 12);
                    // Odd eighths of the width center the four quarter columns. With Width 523, x
                    // is 101.375, 232.125, 362.875 and 493.625.
                    cb.ExtendedShowTextAligned(PdfContentByte.ALIGN_CENTER, "Matka matky", (r.Width/8) + A4_MARGIN_LEFT, 314, 0);
                    cb.ExtendedShowTextAligned(PdfContentByte.ALIGN_CENTER, "Otec matky", (r.Width/8)*3 + A4_MARGIN_LEFT, 314, 0);
                    cb.ExtendedShowTextAligned(PdfContentByte.ALIGN_CENTER, "Matka otca", (r.Width/8)*5 + A4_MARGIN_LEFT, 314, 0);
                    cb.ExtendedShowTextAligned(PdfContentByte.ALIGN_CENTER, "Otec otca", (r.Width/8)*7 + A4_MARGIN_LEFT, 314, 0);

                    cb.MoveTo(document.LeftMargin, 330);
                    cb.LineTo(document.Right, 330);
                    cb.Stroke();

                    cb.MoveTo(document.LeftMargin, 310);
                    cb.LineTo(document.Right, 310);
                    cb.Stroke();

                    // These dividers at the half-column midpoints run from 330 to 110 and split
                    // each half into the two quarter columns labelled above.
                    cb.MoveTo((centerPoint + A4_MARGIN_LEFT)/2, 330);
                    cb.LineTo((centerPoint + A4_MARGIN_LEFT)/2, 110);
                    cb.Stroke();

                    cb.MoveTo(centerPoint + ((centerPoint - A4_MARGIN_LEFT)/2), 330);
                    cb.LineTo(centerPoint + ((centerPoint - A4_MARGIN_LEFT)/2), 110);
                    cb.Stroke();
                    break;
                case Tlaciva.OvcaPOP:
                    cb.SetLineWidth(LINEWIDTH);
                    centerPoint = (r.Width/2) + A4_MARGIN_LEFT;
                    cb.SetColorStroke(Color.BLACK);
                    cb.Rectangle(r.Left, r.Bottom, r.Width, r.Height);
                    cb.Stroke();

                    cb.SetFontAndSize(boldFont, 24);
                    cb.ExtendedShowTextAligned(PdfContentByte.ALIGN_CENTER, "Potvrdenie o pôvode barana", centerPoint, 762, 0);

                    cb.MoveTo(document.LeftMargin, 742);
                    cb.LineTo(document.Right, 742);
                    cb.Stroke();

                    cb.SetFontAndSize(boldFont, 16);
                    cb.ExtendedShowTextAligned(PdfContentByte.ALIGN_CENTER, "Identifikačné údaje", centerPoint, 725, 0);

                    cb.MoveTo(document.LeftMargin, 722);
                    cb.LineTo(document.Right, 722);
                    cb.Stroke();

                    // Rules at 722 and 625 enclose the identification block, 605 to 335 the
                    // Rodokmeň block, and the rule at 315 opens the Klasifikácia block.
                    cb.MoveTo(document.LeftMargin, 625);
                    cb.LineTo(document.Right, 625);
                    cb.Stroke();

                    cb.ExtendedShowTextAligned(PdfContentByte.ALIGN_CENTER, "Rodokmeň", centerPoint, 608, 0);

                    cb.MoveTo(document.LeftMargin, 605);
                    cb.LineTo(document.Right, 605);
                    cb.Stroke();

                    cb.MoveTo(document.LeftMargin, 335);
                    cb.LineTo(document.Right, 335);
                    cb.Stroke();

                    cb.ExtendedShowTextAligned(PdfContentByte.ALIGN_CENTER, "Klasifikácia", centerPoint, 319, 0);

                    cb.MoveTo(document.LeftMargin, 315);
                    cb.LineTo(document.Right, 315);
                    cb.Stroke();

                    // Rules drawn after this are 0.5 points wide, thinner than the section rules
                    // above.
                    cb.SetLineWidth(0.5f);
                    cb.SetFontAndSize(baseFont, 12);
                    // The left text starts 4 points inside the box and the date ends 4 points
                    // inside it, so neither touches the border.
                    cb.ExtendedShowTextAligned(PdfContentByte.ALIGN_LEFT, "Zaradený do plemenitby na NT: " + trh.MiestoTrhu, document.Left + 4, 299, 0);
                    cb.ExtendedShowTextAligned(PdfContentByte.ALIGN_RIGHT, "Dňa: " + trh.DatumTrhu.ToString("dd.MM.yyyy"), document.Right - 4, 299, 0);
                    cb.MoveTo(document.LeftMargin, 295);
                    cb.LineTo(document.Right, 295);
                    cb.Stroke();

                    // The rules at 275, 255 and 235 continue the 20-point spacing below the first
                    // row rule at 295.
                    cb.MoveTo(document.LeftMargin, 275);
                    cb.LineTo(document.Right, 275);
                    cb.Stroke();

                    cb.MoveTo(document.LeftMargin, 255);
                    cb.LineTo(document.Right, 255);
                    cb.Stroke();

                    cb.MoveTo(document.LeftMargin, 235);
                    cb.LineTo(document.Right, 235);
                    cb.Stroke();
                    break;
            }
        }
    }
}
