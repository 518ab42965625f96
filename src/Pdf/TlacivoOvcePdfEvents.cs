/*
 * Draws the fixed frame of a sheep certificate through iTextSharp's page-start event: a border, a
 * title picked from the form type and the animal's sex, section headings, a few data rows and
 * horizontal rules at fixed heights. The constructor stores the form type and the animal, and
 * OnStartPage reads both each time a page begins. Only the ram branch of OvcaPOP calls the
 * database, to look up a market by the animal's DATNT date.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using DradaLix.db;
using System;

namespace DradaLix.Pdf
{
	class TlacivoOvcePdfEvents : PdfPageEventHelper
	{
		Tlaciva typTlaciva;
		IPKOvca ovca;

		public TlacivoOvcePdfEvents(Tlaciva typTlaciva, IPKOvca ovca)
		{
			this.typTlaciva = typTlaciva;
			this.ovca = ovca;
		}

		/// <summary>
		/// Runs at the start of each page, so every page gets the same frame; y values are absolute
		/// points measured up from the page bottom.
		/// </summary>
		public override void OnStartPage(PdfWriter writer, iTextSharp.text.Document document)
		{
			base.OnStartPage(writer, document);

			// CP1250 is the Central European code page, which covers the Slovak letters in the
			// headings; the fonts are not embedded.
			var texMedium = BaseFont.CreateFont(BaseFont.TIMES_ROMAN, BaseFont.CP1250, false);
			var texBold = BaseFont.CreateFont(BaseFont.TIMES_BOLD, BaseFont.CP1250, false);



			Rectangle rect = new Rectangle(document.Left, document.Bottom, document.Right, document.Top) { BorderWidth = 4 };
			writer.DirectContent.SetLineWidth(2);
			// Half the frame width plus 36 points; for a frame 520 wide, headings centre at x 296.
			float xCenter = (rect.Width / 2) + 36;

			writer.DirectContent.SetColorStroke(Color.BLACK);
			writer.DirectContent.Rectangle(rect.Left, rect.Bottom, rect.Width, rect.Height);
			writer.DirectContent.Stroke();


			writer.DirectContent.SetFontAndSize(texBold, 24);

			// Any sex value not listed leaves this null, and string.Format then prints the title
			// with nothing after it.
			string pohlavie = null;
			switch(ovca.POHL)
			{
				case Pohlavie.Baran:
					pohlavie = "barana";
					break;
				case Pohlavie.Bahnica:
					pohlavie = "bahnice";
					break;
				case Pohlavie.JahnickaJarka:
					pohlavie = "jahničky";
					break;
				case Pohlavie.Baranok:
					pohlavie = "baránka";
					break;
			}

			string nadpis = null;
			switch(typTlaciva)
			{
				case Tlaciva.OvcaPOP:
					nadpis = string.Format("Potvrdenie o pôvode {0}", pohlavie);
					break;
				case Tlaciva.OvcaOOI:
					nadpis = string.Format("Osvedčenie o identite {0}", pohlavie);
					break;
			}
			writer.DirectContent.ExtendedShowTextAligned(Element.ALIGN_CENTER, nadpis,
				xCenter, 762, 0);
			// Rules at 742, 722, 625, 605, 335 and 315 bound the title, identification, pedigree
			// and classification bands.
			writer.DirectContent.MoveTo(document.LeftMargin, 742);
			writer.DirectContent.LineTo(document.Right, 742);
			writer.DirectContent.Stroke();

			writer.DirectContent.SetFontAndSize(texBold, 16);
			writer.DirectContent.ExtendedShowTextAligned(Element.ALIGN_CENTER, "Identifikačné údaje",
				xCenter, 725, 0);

			writer.DirectContent.MoveTo(document.LeftMargin, 722);
			writer.DirectContent.LineTo(document.Right, 722);
			writer.DirectContent.Stroke();

			writer.DirectContent.MoveTo(document.LeftMargin, 625);
			writer.DirectContent.LineTo(document.Right, 625);
			writer.DirectContent.Stroke();

			writer.DirectContent.ExtendedShowTextAligned(Element.ALIGN_CENTER, "Rodokmeň",
				xCenter, 608, 0);
			writer.DirectContent.MoveTo(document.LeftMargin, 605);
			writer.DirectContent.LineTo(document.Right, 605);
			writer.DirectContent.Stroke();

			writer.DirectContent.MoveTo(document.LeftMargin, 335);
			writer.DirectContent.LineTo(document.Right, 335);
			writer.DirectContent.Stroke();

			// Only OvcaPOP titles the classification band; OvcaOOI leaves it without a heading.
			if (typTlaciva == Tlaciva.OvcaPOP)
				writer.DirectContent.ExtendedShowTextAligned(Element.ALIGN_CENTER, "Klasifikácia",
					xCenter, 319, 0);


			writer.DirectContent.MoveTo(document.LeftMargin, 315);
			writer.DirectContent.LineTo(document.Right, 315);
			writer.DirectContent.Stroke();

			// Rows below the classification heading use thinner rules and 12-point regular text.
			writer.DirectContent.SetLineWidth(0.5f);
			writer.DirectContent.SetFontAndSize(texMedium, 12);
			if (typTlaciva == Tlaciva.OvcaOOI)
			{
				writer.DirectContent.ExtendedShowTextAligned(Element.ALIGN_LEFT, string.Format("Korigovaný priemerný denný prírastok v\u00A0g: {0} {1}", ovca.KDPRIR, ovca.HVPORPR),
				document.Left + 4f, 289, 0);
			}
			else if (typTlaciva == Tlaciva.OvcaPOP)
			{
				// Ewes and ewe lambs show their breeding-entry date here, while OvcaOOI shows the
				// weight-gain row in the same place.
				if (ovca.POHL == Pohlavie.Bahnica || ovca.POHL == Pohlavie.JahnickaJarka)
				{
					writer.DirectContent.ExtendedShowTextAligned(Element.ALIGN_LEFT, 
						string.Format("Zaradený(á) do plemenitby na bonitácií dňa: {0:dd.MM.yyyy}", ovca.DATNT),
						document.Left + 4f, 289, 0);
				}
				else if(ovca.POHL == Pohlavie.Baran)
				{
					// If no market matches the date, nt is null and the ?. operators leave both
					// the place and the date blank.
					NakupnyTrh nt = DatabaseUtils.Instance.GetTrh(ovca.DATNT);
					writer.DirectContent.ExtendedShowTextAligned(Element.ALIGN_LEFT,
						string.Format("Zaradený do plemenitby na NT: {0}", nt?.MiestoKonania),
						document.Left + 4f, 299, 0);
					// Right-aligned against the frame's right edge, on the same 299 baseline as
					// the place.
					writer.DirectContent.ExtendedShowTextAligned(Element.ALIGN_RIGHT,
						string.Format("Dňa: {0:dd.MM.yyyy}", nt?.Datum),
						document.Right - 4f, 299, 0);
					// Only the ram gets the extra rules at 295 and 255, which split its two-part
					// row.
					writer.DirectContent.MoveTo(document.LeftMargin, 295);
					writer.DirectContent.LineTo(document.Right, 295);
					writer.DirectContent.Stroke();



					writer.DirectContent.MoveTo(document.LeftMargin, 255);
					writer.DirectContent.LineTo(document.Right, 255);
					writer.DirectContent.Stroke();
				}
			}

			// This rule is drawn for every form type and sex.
			writer.DirectContent.MoveTo(document.LeftMargin, 275);
			writer.DirectContent.LineTo(document.Right, 275);
			writer.DirectContent.Stroke();

			if (typTlaciva == Tlaciva.OvcaOOI)
			{
				// The issue date is today's date at drawing time, not a stored value.
				writer.DirectContent.ExtendedShowTextAligned(Element.ALIGN_LEFT, string.Format("Osvedčenie o identite vydané dňa: {0}", DateTime.Today.ToString("dd.MM.yyyy")),
				document.Left + 4f, 249, 0);
			}
			else if (typTlaciva == Tlaciva.OvcaPOP)
			{
				if (ovca.POHL == Pohlavie.Bahnica || ovca.POHL == Pohlavie.JahnickaJarka)
				{
					writer.DirectContent.ExtendedShowTextAligned(Element.ALIGN_LEFT, string.Format("Korigovaný priemerný denný prírastok v\u00A0g: {0} {1}", ovca.KDPRIR, ovca.HVPORPR),
						document.Left + 4f, 249, 0);
				}
			}


			// Closing rule under the last row.
			writer.DirectContent.MoveTo(document.LeftMargin, 235);
			writer.DirectContent.LineTo(document.Right, 235);
			writer.DirectContent.Stroke();
		}
	}
}
