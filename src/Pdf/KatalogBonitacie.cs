/*
 * Builds PDF catalogues and summaries for sheep bonitation with iTextSharp. It produces
 * pre-bonitation catalogues for adult or young animals, post-bonitation catalogues filled with the
 * recorded results, and a results table for a herd. The two Before overloads pass a layout
 * callback to InnerBefore. InnerBefore owns the file stream, document and writer, runs the
 * callback, appends the SetupSummary page and closes everything, so the callback must attach the
 * page event and open the document itself. After and Results manage their own stream and document.
 * Every public entry writes filePath with FileMode.Create and returns a FileInfo on success, or
 * null when an IOException is caught.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DradaLix.db;
using DradaLix.Models;

namespace DradaLix.Pdf
{
	/// <summary>
	/// All members are static, and the only shared state is the three read-only fonts below, so the
	/// export methods can be called in any order.
	/// </summary>
	public static class KatalogBonitacie
	{
	    /// <summary>
	    /// 20-point bold Helvetica in the CP1250 Central European encoding, so Slovak letters such
	    /// as č or ž render; only the Results title uses it.
	    /// </summary>
	    private static readonly Font titleFont = FontFactory.GetFont(BaseFont.HELVETICA_BOLD, BaseFont.CP1250, false, 20);

	    /// <summary>
	    /// 16-point bold Helvetica, not embedded in the PDF, used for headings and header cells by
	    /// Results, SetupResultsForPohlavie and the adult After overload.
	    /// </summary>
	    private static readonly Font headerFont = new Font(BaseFont.CreateFont(BaseFont.HELVETICA_BOLD, BaseFont.CP1250, BaseFont.NOT_EMBEDDED), 16);

	    /// <summary>
	    /// 14-point regular Helvetica for data cells in those same places; SetupOvceFull declares
	    /// locals with identical settings that hide this field.
	    /// </summary>
	    private static readonly Font valueFont = new Font(BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1250, BaseFont.NOT_EMBEDDED), 14);

	    /// <summary>
	    /// Runs one pre-bonitation export. It creates the file, picks landscape A4 when full is
	    /// true and portrait otherwise, lets action attach the page event, open the document and
	    /// add the body, then appends the summary page for animals. It returns the FileInfo, or
	    /// null after logging and showing a message box when anything throws.
	    /// </summary>
	    private static FileInfo InnerBefore(string filePath, List<IPKOvca> animals, bool full, Action<Document, PdfWriter> action)
	    {
		    FileInfo returnValue = null;

		    try
		    {
			    // FileMode.Create truncates an existing file, and FileShare.ReadWrite lets other
			    // processes open it while it is written. Failing to open it, for example because
			    // another program locks it, raises the IOException handled in the first catch.
			    using (FileStream file = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
			    {
				    Document document = new Document(full ? PageSize.A4.Rotate() : PageSize.A4);

				    // GetInstance binds the writer to the document, so every later Add on the
				    // document is written into file.
				    PdfWriter pdfWriter = PdfWriter.GetInstance(document, file);

				    // The callback must call document.Open before adding anything. SetupSummary
				    // below also needs an open document, because it starts with NewPage.
				    action(document, pdfWriter);

                    // Runs after the callback, so the summary lands on its own page after the
                    // catalogue body.
                    SetupSummary(animals, ref document);

				    pdfWriter.Flush();
				    // Closing the document finishes the PDF while the stream is still open inside
				    // the using block.
				    document.Close();

				    // Only reached when every step succeeded, so callers can treat a null result
				    // as failure.
				    returnValue = new FileInfo(filePath);
			    }
		    }
		    catch (IOException e)
		    {
			    Log.Exception(e);
			    // Any IOException is reported as the file being held open elsewhere, and the user
			    // is asked to close it and retry.
			    MessageBox.Show($"Súbor {filePath} je otvorený v inom programe. Zatvorte súbor a akciu opakujte.", "Katalóg bonitácie", MessageBoxButton.OK, MessageBoxImage.Error);
		    }
		    catch (Exception e)
		    {
			    Log.Exception(e);
			    // Any other failure, including one rethrown by SetupJarkyFull, ends here with a
			    // generic message and a null result.
			    MessageBox.Show("Pri vytváraní súboru nastala chyba.", "Katalóg bonitácie", MessageBoxButton.OK, MessageBoxImage.Error);
		    }

		    return returnValue;
	    }

		/// <summary>
		/// Short pre-bonitation catalogue for a grouping of herd labels. It is always portrait
		/// because full is false, and the page event receives the whole grouping.
		/// </summary>
		public static FileInfo Before(string filePath, List<IPKOvca> animals, IGrouping<MenovkaModel, MenovkaModel> menovky)
		{
			return InnerBefore(filePath, animals, false, (document, pdfWriter) =>
			{
				// Adults are detected when every animal implements IPKRodic. An empty list also
				// satisfies All, so it takes this branch.
				if (animals.All(x => x is IPKRodic))
				{
					// The page event is attached before Open, so it already applies to the first
					// page.
					pdfWriter.PageEvent = new DospeleOvcePredBonitaciouPageEvent(menovky);

					document.Open();

					SetupOvceShort(document, animals);
				}
				else
				{
					// The flag is true only when every animal was born in the current year. An
					// animal with no DATNAR makes the comparison false.
					pdfWriter.PageEvent = new MladeOvcePredBonitaciouPageEvent(menovky, animals.All(x => x.DATNAR?.Year == DateTime.Today.Year));

					document.Open();

					SetupJarkyShort(document, animals);
				}
			});
		}

	    /// <summary>
	    /// Same adult and young split as the overload above, but for a single herd label. Here full
	    /// chooses between the detailed landscape layouts and the short column list.
	    /// </summary>
	    public static FileInfo Before(string filePath, List<IPKOvca> animals, MenovkaModel menovka, bool full)
	    {
		    return InnerBefore(filePath, animals, full, (document, pdfWriter) =>
		    {
			    if (animals.All(x => x is IPKRodic))
			    {
				    pdfWriter.PageEvent = new DospeleOvcePredBonitaciouPageEvent(menovka, full);

				    document.Open();

				    if (full)
				    {
					    SetupOvceFull(document, animals);
				    }
				    else
				    {
					    SetupOvceShort(document, animals);
				    }
			    }
			    else
			    {
				    pdfWriter.PageEvent = new MladeOvcePredBonitaciouPageEvent(menovka, full, animals.All(x => x.DATNAR?.Year == DateTime.Today.Year));

				    document.Open();

				    if (full)
				    {
					    // Only the detailed young layout needs the herd label, because its group
					    // decision and second row depend on it.
					    SetupJarkyFull(document, menovka, animals);
				    }
				    else
				    {
					    SetupJarkyShort(document, animals);
				    }
			    }
		    });
	    }

	    /// <summary>
	    /// Short young-animal catalogue: one three-column flow of all animals, without the split by
	    /// sex that SetupOvceShort makes.
	    /// </summary>
	    private static void SetupJarkyShort(Document document, List<IPKOvca> animals)
	    {
			document.Add(AddShortCatalogueColumns(animals));
		}

		/// <summary>
		/// Detailed pre-bonitation form for young animals. Each animal gets a 15-column nested
		/// table of five rows holding its line, parents, breed, breeding values and blank fields
		/// beside each label, stacked as cells of a one-column outer table. Dam, sire and line
		/// lookups are cached only against the previous animal, so runs of animals sharing a parent
		/// reuse the result, while the breed is looked up for every animal.
		/// </summary>
		private static void SetupJarkyFull(Document document, MenovkaModel menovka, List<IPKOvca> animals)
		{
			// Any exception is shown with its stack trace and then rethrown, so InnerBefore's
			// handler also reports it and the export returns null.
			try
			{
			// Local 12-point Helvetica in CP1250, used for every cell of this form.
			var baseFont = new Font(BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1250, BaseFont.NOT_EMBEDDED), 12);

			// One-column outer table in which each animal's block is a single cell with a bottom
			// border separating animals.
			var identificationTable = new PdfPTable(1)
			{
				WidthPercentage = 100
			};

			(SM_BAHNICA matka, SC_SubLin linka, SM_BARAN otec) matkaCache = (null, null, null);

			(SM_BARAN otec, MenovkaModel menovka) otecCache = (null, null);

			// These caches hold the last dam tuple, sire tuple and line. They start empty, so the
			// first animal with a non-null key always triggers lookups.
			SC_SubLin linka = null;

			// Reassigned for every animal; unlike the parents and the line, it is never reused
			// across iterations.
			Ovca_Plemeno plemeno = null;

			// The foreach casts each element to IPKPotomok, so a list holding any other IPKOvca
			// implementation throws InvalidCastException.
			foreach (IPKPotomok animal in animals)
			{
				// Fifteen relative widths. Each of the five rows below adds cells whose colspans
				// sum to exactly 15, so any branch change must keep that total or later cells
				// shift into the wrong row.
				var table = new PdfPTable(new float[] { 1f, 1f, 1.1f, 1f, 1f, 1f, 1f, 1f, 1f, 1.5f, 1f, 1f, 1f, 2f, .4f })
				{
					// Width of the usable page area between the margins.
					TotalWidth = document.Right - document.Left
				};

				// Re-queried only when this animal's dam differs from the cached one, so
				// consecutive siblings reuse the tuple. The tuple also carries the dam's line and
				// the dam's sire.
				if (animal.MACIS != matkaCache.matka?.JEDCIS)
				{
					matkaCache = DatabaseUtils.SelectMatkaFromPK(animal.MACIS);
				}

				// Same single-entry cache for the sire, whose tuple also carries the herd label
				// printed in the second and third rows.
				if (animal.OTCIS != otecCache.otec?.JEDCIS)
				{
					otecCache = DatabaseUtils.SelectOtecFromPK(animal.OTCIS);
				}

				// The line is fetched only when CISLIN changes. When both the cache and the
				// animal's CISLIN are null, no lookup happens and the line name prints empty.
				if (animal.CISLIN != linka?.CISLIN)
				{
					linka = DatabaseUtils.Instance.GetLinia(animal.CISLIN);
				}

				plemeno = DatabaseUtils.Instance.GetFromAlviriaPlemeno(animal.PLEM);

				// A breed code missing from the local table is fetched and inserted through
				// InsertFromAlviriaPlemeno, so building this form can write to the database.
				if (plemeno == null)
				{
					plemeno = DatabaseUtils.Instance.InsertFromAlviriaPlemeno(animal.PLEM, true);
				}

				// Production focus used for grouping. It is the herd's own focus when that equals
				// the breed's Item1 or when the breed's Item2 is below 87.5, and otherwise the
				// breed's Item1. Example: herd focus 2 with breed (1, 90.0) gives 1, while breed
				// (1, 50.0) keeps 2.
				var uzitkoveZameranie = menovka.UzitkoveZameranieStada == plemeno.Uzitkovezameranie.Item1 || plemeno.Uzitkovezameranie.Item2 < 87.5 ? menovka.UzitkoveZameranieStada : plemeno.Uzitkovezameranie.Item1;

				// The group decides optional cells. Group 2 replaces the milk-yield row with MLLT
				// and PT measurements plus an Index row for animals whose IsValaska is false.
				// Group 1, or group 3 in a herd with focus 4, shows the dam's maximum in the
				// second row for animals whose IsValaska is true.
				int group;

				// Plem1 is trimmed before the lookup, so padded codes such as "M " still match
				// "M". After groups the breeds the same way.
				if (new[] { "M", "AM", "FM", "BG", "RM", "NC", "VR", "OD", "CH", "T", "R", "V" }.Contains(menovka.Plem1.TrimEnd()))
				{
					group = 3;
				}
				else if (new[] { "AF", "VF" }.Contains(menovka.Plemeno))
				{
					// Reached only when Plem1 matched none of the group 3 codes. This test
					// compares the Plemeno property, without trimming.
					group = 4;
				}
				else
				{
					// Because uzitkoveZameranie must be 1 here, only a herd focus of 4 satisfies
					// the inner test. By the derivation above, this needs the breed's Item1 to be
					// 1, its Item2 to be at least 87.5 and the herd focus to be 4.
					if (uzitkoveZameranie == 1 && (menovka.UzitkoveZameranieStada == 4 || uzitkoveZameranie == 4))
					{
						group = 1;
					}
					else if (uzitkoveZameranie == 2 || uzitkoveZameranie == 3 || (uzitkoveZameranie == 1 && menovka.UzitkoveZameranieStada == 2))
					{
						// Group 2 covers a derived focus of 2 or 3, or a focus of 1 in a herd
						// whose own focus is 2.
						group = 2;
					}
					else
					{
						// Every other case falls to group 0, which is laid out exactly like group
						// 4.
						group = 0;
					}
				}

				// Row 1: line name (3), sire and dam ear numbers (2 each), a blank pair (2), then
				// six columns that depend on IsValaska, giving 3+2+2+2+6 = 15.
				table.AddCell(new PdfPCell(new Phrase(linka?.NAZLIN, baseFont))
				{
					Colspan = 3,
					Border = Rectangle.NO_BORDER
				});

				// The null-conditional values make an unknown sire print as " - " instead of
				// throwing.
				table.AddCell(new PdfPCell(new Phrase($"{otecCache.otec?.LUC} - {otecCache.otec?.PUC}", baseFont))
				{
					Colspan = 2,
					Border = Rectangle.NO_BORDER
				});

				table.AddCell(new PdfPCell(new Phrase($"{matkaCache.matka?.LUC} - {matkaCache.matka?.PUC}", baseFont))
				{
					Colspan = 2,
					Border = Rectangle.NO_BORDER
				});

				table.AddCell(new PdfPCell
				{
					Colspan = 2,
					Border = Rectangle.NO_BORDER
				});

				// Both branches fill six columns. In this pre-bonitation form the value cells
				// beside each label stay empty.
				if (animal.IsValaska)
				{
					table.AddCell(new PdfPCell(new Phrase("Podsada: ", baseFont))
					{
						Border = Rectangle.NO_BORDER
					});

					table.AddCell(new PdfPCell
					{
						Border = Rectangle.NO_BORDER
					});

					table.AddCell(new PdfPCell(new Phrase("Pesík:", baseFont))
					{
						Border = Rectangle.NO_BORDER
					});

					table.AddCell(new PdfPCell
					{
						Border = Rectangle.NO_BORDER
					});

					table.AddCell(new PdfPCell
					{
						Colspan = 2,
						Border = Rectangle.NO_BORDER
					});
				}
				else
				{
					table.AddCell(new PdfPCell(new Phrase("Defekt: ", baseFont))
					{
						Border = Rectangle.NO_BORDER
					});

					table.AddCell(new PdfPCell
					{
						Border = Rectangle.NO_BORDER
					});

					table.AddCell(new PdfPCell(new Phrase("Vlna: ", baseFont))
					{
						Border = Rectangle.NO_BORDER
					});

					table.AddCell(new PdfPCell
					{
						Border = Rectangle.NO_BORDER
					});

					table.AddCell(new PdfPCell(new Phrase("Osvalenie: ", baseFont))
					{
						Border = Rectangle.NO_BORDER
					});

					table.AddCell(new PdfPCell
					{
						Border = Rectangle.NO_BORDER
					});
				}

				// Row 2: ear numbers (2), birth date (1), sire's herd label (2), optional dam
				// maximum (2), blank pair (2), four columns by IsValaska, then the Exteriér label
				// and a blank, giving 2+1+2+2+2+4+2 = 15.
				table.AddCell(new PdfPCell(new Phrase($"{animal.LUC} - {animal.PUC}", baseFont))
				{
					Colspan = 2,
					Border = Rectangle.NO_BORDER
				});

				// Day.month.two-digit-year format; a null DATNAR prints empty.
				table.AddCell(new PdfPCell(new Phrase($"{animal.DATNAR:dd.MM.yy}", baseFont))
				{
					HorizontalAlignment = Element.ALIGN_RIGHT,
					Border = Rectangle.NO_BORDER
				});

				table.AddCell(new PdfPCell(new Phrase($"{otecCache.menovka?.KrajOkres} {otecCache.menovka?.Podnik} {otecCache.menovka?.Stado}", baseFont))
				{
					Colspan = 2,
					Border = Rectangle.NO_BORDER
				});

				if (animal.IsValaska)
				{
					// A missing MNL3L prints 0. A missing dam leaves the text after the label
					// empty, because the whole null-conditional chain then yields null.
					if (group == 1 || (group == 3 && menovka.UzitkoveZameranieStada == 4))
					{
						table.AddCell(new PdfPCell(new Phrase($"max. MÚ: {matkaCache.matka?.MNL3L.GetValueOrDefault(0)}", baseFont))
						{
							Colspan = 2,
							Border = Rectangle.NO_BORDER
						});
					}
					else
					{
						table.AddCell(new PdfPCell
						{
							Colspan = 2,
							Border = Rectangle.NO_BORDER
						});
					}
				}
				else
				{
					table.AddCell(new PdfPCell
					{
						Colspan = 2,
						Border = Rectangle.NO_BORDER
					});
				}

				table.AddCell(new PdfPCell
				{
					Colspan = 2,
					Border = Rectangle.NO_BORDER
				});

				if (animal.IsValaska)
				{
					// The three-column label plus the percentage cell match the four columns taken
					// by the Plod. label, its two-column value and its score in the other branch.
					table.AddCell(new PdfPCell(new Phrase("Pods./Pes.:", baseFont))
					{
						Colspan = 3,
						Border = Rectangle.NO_BORDER
					});

					table.AddCell(new PdfPCell(new Phrase($"%", baseFont))
					{
						HorizontalAlignment = Element.ALIGN_RIGHT,
						Border = Rectangle.NO_BORDER
					});
				}
				else
				{
					table.AddCell(new PdfPCell(new Phrase("Plod.", baseFont))
					{
						Border = Rectangle.NO_BORDER
					});

					// Dashes in the HVPORVV rating are printed as N.
					table.AddCell(new PdfPCell(new Phrase($"{animal.PHVELVRH} {animal.HVPORVV?.Replace('-', 'N')} {animal.KODPLOD}", baseFont))
					{
						Colspan = 2,
						Border = Rectangle.NO_BORDER
					});

					table.AddCell(new PdfPCell(new Phrase($"{animal.BPOVOD}", baseFont))
					{
						HorizontalAlignment = Element.ALIGN_RIGHT,
						Border = Rectangle.NO_BORDER
					});
				}

				table.AddCell(new PdfPCell(new Phrase("Exteriér: ", baseFont))
				{
					Border = Rectangle.NO_BORDER
				});

				table.AddCell(new PdfPCell
				{
					Border = Rectangle.NO_BORDER
				});

				// Row 3: CEHZ label and number (1+2), sire's short enterprise name (2), dam's line
				// (2), Sortiment (2), four columns by IsValaska, then Body celkom and a blank,
				// giving 3+2+2+2+4+2 = 15.
				table.AddCell(new PdfPCell(new Phrase("CEHZ:", baseFont))
				{
					Border = Rectangle.NO_BORDER
				});

				// Leading zeros are stripped and dots left-pad the number to 12 characters, so
				// 000012345678 becomes ....12345678. A null JCCEHZ throws here.
				table.AddCell(new PdfPCell(new Phrase($"{animal.ZVSTAT}{animal.JCCEHZ.TrimStart('0').PadLeft(12, '.')}", baseFont))
				{
					Colspan = 2,
					HorizontalAlignment = Element.ALIGN_JUSTIFIED_ALL,
					Border = Rectangle.NO_BORDER
				});

				table.AddCell(new PdfPCell(new Phrase($"{otecCache.menovka?.SkratenyNazovPodniku}", baseFont))
				{
					Colspan = 2,
					Border = Rectangle.NO_BORDER
				});

				// This is the dam's line from the dam tuple, not the animal's own line shown in
				// row 1.
				table.AddCell(new PdfPCell(new Phrase($"{matkaCache.linka?.NAZLIN}", baseFont))
				{
					Colspan = 2,
					Border = Rectangle.NO_BORDER
				});

				table.AddCell(new PdfPCell(new Phrase("Sortiment: ", baseFont))
				{
					Colspan = 2,
					Border = Rectangle.NO_BORDER
				});

				if (animal.IsValaska)
				{
					table.AddCell(new PdfPCell(new Phrase("Defekt: ", baseFont))
					{
						Border = Rectangle.NO_BORDER
					});

					table.AddCell(new PdfPCell
					{
						Border = Rectangle.NO_BORDER
					});

					table.AddCell(new PdfPCell(new Phrase("Vlna: ", baseFont))
					{
						Border = Rectangle.NO_BORDER
					});

					table.AddCell(new PdfPCell
					{
						Border = Rectangle.NO_BORDER
					});
				}
				else
				{
					table.AddCell(new PdfPCell(new Phrase("Int. r.: ", baseFont))
					{
						Border = Rectangle.NO_BORDER
					});

					// F4 prints the weight breeding value with four decimals; dashes in its rating
					// become N.
					table.AddCell(new PdfPCell(new Phrase($"{animal.PHHMODS:F4} {animal.HVPORHO?.Replace('-', 'N')}", baseFont))
					{
						Colspan = 2,
						Border = Rectangle.NO_BORDER
					});

					table.AddCell(new PdfPCell(new Phrase($"{animal.BVU}", baseFont))
					{
						HorizontalAlignment = Element.ALIGN_RIGHT,
						Border = Rectangle.NO_BORDER
					});
				}

				table.AddCell(new PdfPCell(new Phrase("Body celkom:", baseFont))
				{
					Border = Rectangle.NO_BORDER
				});

				table.AddCell(new PdfPCell
				{
					Border = Rectangle.NO_BORDER
				});

				// Row 4: breed (3), blank (2), dam's sire (2), blank (2), four columns chosen by
				// IsValaska and group, then a blank pair, giving 15. Blood-share codes 00 and 01
				// print only the breed name, and any other code prints the breed's ToString text.
				if (plemeno.PodielKrviKod == "00" || plemeno.PodielKrviKod == "01")
				{
					table.AddCell(new PdfPCell(new Phrase(plemeno.SC_Plemena1.NazovPlemena, baseFont))
					{
						Colspan = 3,
						Border = Rectangle.NO_BORDER
					});
				}
				else
				{
					table.AddCell(new PdfPCell(new Phrase($"{plemeno.ToString()}", baseFont))
					{
						Colspan = 3,
						Border = Rectangle.NO_BORDER
					});
				}

				table.AddCell(new PdfPCell
				{
					Colspan = 2,
					Border = Rectangle.NO_BORDER
				});

				// The sire stored in the dam tuple, that is, the dam's own sire.
				table.AddCell(new PdfPCell(new Phrase($"{matkaCache.otec?.LUC} - {matkaCache.otec?.PUC}", baseFont))
				{
					Colspan = 2,
					Border = Rectangle.NO_BORDER
				});

				table.AddCell(new PdfPCell
				{
					Colspan = 2,
					Border = Rectangle.NO_BORDER
				});

				if (animal.IsValaska)
				{
					table.AddCell(new PdfPCell(new Phrase("Plod.:", baseFont))
					{
						Border = Rectangle.NO_BORDER
					});

					table.AddCell(new PdfPCell(new Phrase($"{animal.PHVELVRH} {animal.HVPORVV?.Replace('-', 'N')} {animal.KODPLOD}", baseFont))
					{
						Colspan = 2,
						Border = Rectangle.NO_BORDER
					});

					table.AddCell(new PdfPCell(new Phrase($"{animal.BPOVOD}", baseFont))
					{
						HorizontalAlignment = Element.ALIGN_RIGHT,
						Border = Rectangle.NO_BORDER
					});
				}
				else if(!animal.IsValaska && group == 2)
				{
					// Group 2 animals show MLLT and PT measurements in centimetres instead of the
					// milk-yield breeding value.
					table.AddCell(new PdfPCell(new Phrase("MLLT:", baseFont))
					{
						Border = Rectangle.NO_BORDER
					});

					table.AddCell(new PdfPCell(new Phrase($"{animal.MLD} cm", baseFont))
					{
						HorizontalAlignment = Element.ALIGN_RIGHT,
						Border = Rectangle.NO_BORDER
					});

					table.AddCell(new PdfPCell(new Phrase("PT:", baseFont))
					{
						Border = Rectangle.NO_BORDER
					});

					table.AddCell(new PdfPCell(new Phrase($"{animal.TUK} cm", baseFont))
					{
						HorizontalAlignment = Element.ALIGN_RIGHT,
						Border = Rectangle.NO_BORDER
					});
				}
				else if(!animal.IsValaska && group != 2)
				{
					// Groups 0, 1, 3 and 4 show the milk-yield breeding value with its rating,
					// dashes printed as N.
					table.AddCell(new PdfPCell(new Phrase("Ml. úž.: ", baseFont))
					{
						Border = Rectangle.NO_BORDER
					});

					table.AddCell(new PdfPCell(new Phrase($"{animal.PHMLIEKO} {animal.HVPORML?.Replace('-', 'N')}", baseFont))
					{
						Colspan = 2,
						Border = Rectangle.NO_BORDER
					});

					table.AddCell(new PdfPCell(new Phrase($"{animal.BMLUZMA}", baseFont))
					{
						HorizontalAlignment = Element.ALIGN_RIGHT,
						Border = Rectangle.NO_BORDER
					});
				}

				table.AddCell(new PdfPCell
				{
					Colspan = 2,
					Border = Rectangle.NO_BORDER
				});

				// Row 5 closes the block with bottom borders: blood share (3), sire and dam class
				// (2 each), the S and CH labels, four columns by IsValaska and group, then Trieda
				// and a blank, giving 3+2+2+1+1+4+2 = 15.
				table.AddCell(new PdfPCell(new Phrase($"{plemeno.PodielKrvi}", baseFont))
				{
					Colspan = 3,
					Border = Rectangle.BOTTOM_BORDER
				});

				table.AddCell(new PdfPCell(new Phrase($"{otecCache.otec?.TRIED}", baseFont))
				{
					Colspan = 2,
					Border = Rectangle.BOTTOM_BORDER
				});

				table.AddCell(new PdfPCell(new Phrase($"{matkaCache.matka?.TRIED}", baseFont))
				{
					Colspan = 2,
					Border = Rectangle.BOTTOM_BORDER
				});

				table.AddCell(new PdfPCell(new Phrase("S:", baseFont))
				{
					Border = Rectangle.BOTTOM_BORDER
				});

				table.AddCell(new PdfPCell(new Phrase("CH:", baseFont))
				{
					Border = Rectangle.BOTTOM_BORDER
				});

				if (animal.IsValaska)
				{
					table.AddCell(new PdfPCell(new Phrase("Ml. úž.: ", baseFont))
					{
						Border = Rectangle.BOTTOM_BORDER
					});

					table.AddCell(new PdfPCell(new Phrase($"{animal.PHMLIEKO} {animal.HVPORML?.Replace('-', 'N')}", baseFont))
					{
						Colspan = 2,
						Border = Rectangle.BOTTOM_BORDER
					});

					table.AddCell(new PdfPCell(new Phrase($"{animal.BMLUZMA}", baseFont))
					{
						HorizontalAlignment = Element.ALIGN_RIGHT,
						Border = Rectangle.NO_BORDER
					});
				}
				else if(!animal.IsValaska && group == 2)
				{
					table.AddCell(new PdfPCell(new Phrase($"Index:", baseFont))
					{
						Border = Rectangle.BOTTOM_BORDER
					});

					table.AddCell(new PdfPCell(new Phrase($"{animal.MLLT_INDEX} {animal.HVMLLT}", baseFont))
					{
						Colspan = 2,
						Border = Rectangle.BOTTOM_BORDER
					});

					table.AddCell(new PdfPCell(new Phrase($"{animal.BOSVAL}", baseFont))
					{
						HorizontalAlignment = Element.ALIGN_RIGHT,
						Border = Rectangle.NO_BORDER
					});
				}
				else
				{
					// A single four-column blank keeps the row at 15 columns when neither milk
					// yield nor the index applies.
					table.AddCell(new PdfPCell
					{
						Colspan = 4,
						Border = Rectangle.BOTTOM_BORDER
					});
				}

				table.AddCell(new PdfPCell(new Phrase("Trieda: ", baseFont))
				{
					Border = Rectangle.BOTTOM_BORDER
				});

				table.AddCell(new PdfPCell
				{
					Border = Rectangle.NO_BORDER
				});

				// Wrapping the nested table in one outer cell keeps each animal's five rows
				// together as one outer row.
				identificationTable.AddCell(new PdfPCell(table)
				{
					Border = Rectangle.BOTTOM_BORDER
				});
			}

			// Added once, after every animal has been laid out.
			document.Add(identificationTable);
			}
		catch (Exception exc)
		{
			// Shows message, source and stack trace run together in one dialog, then rethrows
			// while keeping the original stack.
			MessageBox.Show(exc.Message + exc.Source + exc.StackTrace);
			throw;
		}
		}

		/// <summary>
		/// Post-bonitation form for young animals. It uses the same five-row, 15-column block per
		/// animal as SetupJarkyFull, filled with recorded points from Body, breeding values, wool
		/// measures, Sortiment and Trieda from each Ovca. It handles its own file, always in
		/// landscape A4, and appends no summary page. Only IOException is caught, so other
		/// exceptions reach the caller.
		/// </summary>
		public static FileInfo After(string filePath, MenovkaModel menovka, List<Ovca> jarky)
		{
			FileInfo returnValue = null;

			try
			{
				using (FileStream file = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
				{
					Document document = new Document(PageSize.A4.Rotate());

                    // Captured once, so every animal is compared against the same year.
                    var currentYear = DateTime.Today.Year;

					PdfWriter pdfWriter = PdfWriter.GetInstance(document, file);

					// The flag is true only when every animal was born this year; an empty list
					// also gives true.
					pdfWriter.PageEvent = new MladeOvcePoBonitaciiPageEvent(menovka, jarky.All(x => x.DatumNarodenia?.Year == currentYear));

					document.Open();

					var baseFont = new Font(BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1250, BaseFont.NOT_EMBEDDED), 12);

					var identificationTable = new PdfPTable(1)
					{
						WidthPercentage = 100
					};

					(SM_BAHNICA matka, SC_SubLin linka, SM_BARAN otec) matkaCache = (null, null, null);

					(SM_BARAN otec, MenovkaModel menovka) otecCache = (null, null);

					SC_SubLin linka = null;

					foreach (var ovca in jarky)
					{
						// The last two widths are 1.7 and 0.6 instead of 2 and 0.4. This widens
						// the last column, which here holds values such as BEXTER and Trieda.
						var table = new PdfPTable(new float[] { 1f, 1f, 1.1f, 1f, 1f, 1f, 1f, 1f, 1f, 1.5f, 1f, 1f, 1f, 1.7f, .6f })
						{
							TotalWidth = document.Right - document.Left
						};

						// Same single-entry dam, sire and line caches as SetupJarkyFull, each
						// keyed on the previous animal.
						if (ovca.MatkaCislo != matkaCache.matka?.JEDCIS)
						{
							matkaCache = DatabaseUtils.SelectMatkaFromPK(ovca.MatkaCislo);
						}

						if (ovca.OtecCislo != otecCache.otec?.JEDCIS)
						{
							otecCache = DatabaseUtils.SelectOtecFromPK(ovca.OtecCislo);
						}

						if (ovca.CisloLinie != linka?.CISLIN)
						{
							linka = DatabaseUtils.Instance.GetLinia(ovca.CisloLinie);
						}

						// Same focus derivation as SetupJarkyFull, except the breed comes from
						// ovca.Plemeno without a database lookup. A null Plemeno throws here.
						var uzitkoveZameranie = menovka.UzitkoveZameranieStada == ovca.Plemeno.Uzitkovezameranie.Item1 ||
						                        ovca.Plemeno.Uzitkovezameranie.Item2 < 87.5
							? menovka.UzitkoveZameranieStada
							: ovca.Plemeno.Uzitkovezameranie.Item1;

						int group;

						// The group rules repeat those of SetupJarkyFull line for line.
						if (new[] {"M", "AM", "FM", "BG", "RM", "NC", "VR", "OD", "CH", "T", "R", "V"}.Contains(menovka.Plem1.TrimEnd()))
						{
							group = 3;
						}
						else if (new[] {"AF", "VF"}.Contains(menovka.Plemeno))
						{
							group = 4;
						}
						else
						{
							if (uzitkoveZameranie == 1 && (menovka.UzitkoveZameranieStada == 4 || uzitkoveZameranie == 4))
							{
								group = 1;
							}
							else if (uzitkoveZameranie == 2 || uzitkoveZameranie == 3 ||
							         (uzitkoveZameranie == 1 && menovka.UzitkoveZameranieStada == 2))
							{
								group = 2;
							}
							else
							{
								group = 0;
							}
						}

						// Unlike the pre-bonitation form, a missing line name is replaced by an
						// empty string before the Phrase is built.
						table.AddCell(new PdfPCell(new Phrase(linka?.NAZLIN ?? string.Empty, baseFont))
						{
							Colspan = 3,
							Border = Rectangle.NO_BORDER
						});

						table.AddCell(new PdfPCell(new Phrase($"{otecCache.otec?.LUC} - {otecCache.otec?.PUC}", baseFont))
						{
							Colspan = 2,
							Border = Rectangle.NO_BORDER
						});

						table.AddCell(new PdfPCell(new Phrase($"{matkaCache.matka?.LUC} - {matkaCache.matka?.PUC}", baseFont))
						{
							Colspan = 2,
							Border = Rectangle.NO_BORDER
						});

						table.AddCell(new PdfPCell
						{
							Colspan = 2,
							Border = Rectangle.NO_BORDER
						});

						// Row 1 branches on the breed's IsValaska, while every later row tests the
						// animal's own IsValaska. Both branches fill six columns, so the row width
						// holds either way.
						if (ovca.Plemeno.IsValaska)
						{
							table.AddCell(new PdfPCell(new Phrase("Podsada: ", baseFont))
							{
								Border = Rectangle.NO_BORDER
							});

							table.AddCell(new PdfPCell(new Phrase($"{ovca.DLVLPO}", baseFont))
							{
								Border = Rectangle.NO_BORDER
							});

							table.AddCell(new PdfPCell(new Phrase("Pesík:", baseFont))
							{
								Border = Rectangle.NO_BORDER
							});

							table.AddCell(new PdfPCell(new Phrase($"{ovca.DLVLPE}", baseFont))
							{
								HorizontalAlignment = Element.ALIGN_RIGHT,
								Border = Rectangle.NO_BORDER
							});

							table.AddCell(new PdfPCell
							{
								Colspan = 2,
								Border = Rectangle.NO_BORDER
							});
						}
						else
						{
							table.AddCell(new PdfPCell(new Phrase("Defekt: ", baseFont))
							{
								Border = Rectangle.NO_BORDER
							});

							// Points are read from ovca.Body without null checks, so an animal
							// with no Body throws.
							table.AddCell(new PdfPCell(new Phrase($"{ovca.Body.BDEFEKT}", baseFont))
							{
								Border = Rectangle.NO_BORDER
							});

							table.AddCell(new PdfPCell(new Phrase("Vlna: ", baseFont))
							{
								Border = Rectangle.NO_BORDER
							});

							table.AddCell(new PdfPCell(new Phrase($"{ovca.Body.BVLNA}", baseFont))
							{
								Border = Rectangle.NO_BORDER,
								HorizontalAlignment = Element.ALIGN_RIGHT
							});

							table.AddCell(new PdfPCell(new Phrase("Osvalenie: ", baseFont))
							{
								Border = Rectangle.NO_BORDER
							});

							table.AddCell(new PdfPCell(new Phrase($"{ovca.Body.BOSVAL}", baseFont))
							{
								Border = Rectangle.NO_BORDER,
								HorizontalAlignment = Element.ALIGN_RIGHT
							});
						}

						table.AddCell(new PdfPCell(new Phrase($"{ovca.LUC} - {ovca.PUC}", baseFont))
						{
							Colspan = 2,
							Border = Rectangle.NO_BORDER
						});

						table.AddCell(new PdfPCell(new Phrase($"{ovca.DatumNarodenia:dd.MM.yy}", baseFont))
						{
							HorizontalAlignment = Element.ALIGN_RIGHT,
							Border = Rectangle.NO_BORDER
						});

						table.AddCell(new PdfPCell(new Phrase($"{otecCache.menovka?.KrajOkres} {otecCache.menovka?.Podnik} {otecCache.menovka?.Stado}", baseFont))
						{
							Colspan = 2,
							Border = Rectangle.NO_BORDER
						});

						if (ovca.IsValaska)
						{
							if (group == 1 || (group == 3 && menovka.UzitkoveZameranieStada == 4))
							{
								table.AddCell(new PdfPCell(new Phrase($"max. MÚ: {matkaCache.matka?.MNL3L.GetValueOrDefault(0)}", baseFont))
								{
									Colspan = 2,
									Border = Rectangle.NO_BORDER
								});
							}
							else
							{
								table.AddCell(new PdfPCell
								{
									Colspan = 2,
									Border = Rectangle.NO_BORDER
								});
							}
						}
						else
						{
							table.AddCell(new PdfPCell
							{
								Colspan = 2,
								Border = Rectangle.NO_BORDER
							});
						}

						table.AddCell(new PdfPCell
						{
							Colspan = 2,
							Border = Rectangle.NO_BORDER
						});

						if (ovca.IsValaska)
						{
							table.AddCell(new PdfPCell(new Phrase("Pods./Pes.:", baseFont))
							{
								Colspan = 3,
								Border = Rectangle.NO_BORDER
							});

							// F1 prints the ratio with one decimal, followed by a percent sign.
							table.AddCell(new PdfPCell(new Phrase($"{ovca.PodielPodsadaPesik:F1} %", baseFont))
							{
								HorizontalAlignment = Element.ALIGN_RIGHT,
								Border = Rectangle.NO_BORDER
							});
						}
						else
						{
							table.AddCell(new PdfPCell(new Phrase("Plod.", baseFont))
							{
								Border = Rectangle.NO_BORDER
							});

							// Breeding values use null-conditional access, so an animal without
							// PlemenneHodnoty prints blanks instead of failing.
							table.AddCell(new PdfPCell(new Phrase($"{ovca.PlemenneHodnoty?.VelkostVrhu} {ovca.PlemenneHodnoty?.HodnotenieVrh?.Replace('-', 'N')} {ovca.KodPlod}", baseFont))
							{
								Colspan = 2,
								Border = Rectangle.NO_BORDER
							});

							table.AddCell(new PdfPCell(new Phrase($"{ovca.Body.BPOVOD}", baseFont))
							{
								HorizontalAlignment = Element.ALIGN_RIGHT,
								Border = Rectangle.NO_BORDER
							});
						}

						table.AddCell(new PdfPCell(new Phrase("Exteriér: ", baseFont))
						{
							Border = Rectangle.NO_BORDER
						});

						table.AddCell(new PdfPCell(new Phrase($"{ovca.Body.BEXTER}", baseFont))
						{
							HorizontalAlignment = Element.ALIGN_RIGHT,
							Border = Rectangle.NO_BORDER
						});

						table.AddCell(new PdfPCell(new Phrase("CEHZ:", baseFont))
						{
							Border = Rectangle.NO_BORDER
						});

						// CEHZ is printed as stored and right-aligned, without the zero stripping
						// and dot padding of the pre-bonitation form.
						table.AddCell(new PdfPCell(new Phrase($"{ovca.CEHZ}", baseFont))
						{
							Colspan = 2,
							HorizontalAlignment = Element.ALIGN_RIGHT,
							Border = Rectangle.NO_BORDER
						});

						table.AddCell(new PdfPCell(new Phrase($"{otecCache.menovka?.SkratenyNazovPodniku}", baseFont))
						{
							Colspan = 2,
							Border = Rectangle.NO_BORDER
						});

						table.AddCell(new PdfPCell(new Phrase($"{matkaCache.linka?.NAZLIN}", baseFont))
						{
							Colspan = 2,
							Border = Rectangle.NO_BORDER
						});

						table.AddCell(new PdfPCell(new Phrase($"Sortiment: {ovca.Sortiment}", baseFont))
						{
							Colspan = 2,
							Border = Rectangle.NO_BORDER
						});

						if (ovca.IsValaska)
						{
							table.AddCell(new PdfPCell(new Phrase("Defekt: ", baseFont))
							{
								Border = Rectangle.NO_BORDER
							});

							table.AddCell(new PdfPCell(new Phrase($"{ovca.Body.BDEFEKT}", baseFont))
							{
								Border = Rectangle.NO_BORDER
							});

							table.AddCell(new PdfPCell(new Phrase("Vlna: ", baseFont))
							{
								Border = Rectangle.NO_BORDER
							});

							table.AddCell(new PdfPCell(new Phrase($"{ovca.Body.BVLNA}", baseFont))
							{
								Border = Rectangle.NO_BORDER,
								HorizontalAlignment = Element.ALIGN_RIGHT
							});
						}
						else
						{
							table.AddCell(new PdfPCell(new Phrase("Int. r.: ", baseFont))
							{
								Border = Rectangle.NO_BORDER
							});

							table.AddCell(new PdfPCell(new Phrase($"{ovca.PlemenneHodnoty?.Hmotnost:F4} {ovca.PlemenneHodnoty?.HodnotenieHmotnost?.Replace('-', 'N')}", baseFont))
							{
								Colspan = 2,
								Border = Rectangle.NO_BORDER
							});

							table.AddCell(new PdfPCell(new Phrase($"{ovca.Body.BVU}", baseFont))
							{
								Border = Rectangle.NO_BORDER,
								HorizontalAlignment = Element.ALIGN_RIGHT
							});
						}

						table.AddCell(new PdfPCell(new Phrase("Body celkom:", baseFont))
						{
							Border = Rectangle.NO_BORDER
						});

						// Total points appear only for presented animals. The others get a blank
						// cell, so the row still spans 15 columns.
						if (ovca.Predvedena)
						{
							table.AddCell(new PdfPCell(new Phrase($"{ovca.Body.BCELKOM}", baseFont))
							{
								HorizontalAlignment = Element.ALIGN_RIGHT,
								Border = Rectangle.NO_BORDER
							});
						}
						else
						{
							table.AddCell(new PdfPCell
							{
								Border = Rectangle.NO_BORDER
							});
						}

						// Same blood-share rule as the pre-bonitation form: codes 00 and 01 print
						// only the breed name.
						if (ovca.Plemeno.PodielKrviKod == "00" || ovca.Plemeno.PodielKrviKod == "01")
						{
							table.AddCell(new PdfPCell(new Phrase(ovca.Plemeno.SC_Plemena1.NazovPlemena, baseFont))
							{
								Colspan = 3,
								Border = Rectangle.NO_BORDER
							});
						}
						else
						{
							table.AddCell(new PdfPCell(new Phrase($"{ovca.Plemeno.ToString()}", baseFont))
							{
								Colspan = 3,
								Border = Rectangle.NO_BORDER
							});
						}

						table.AddCell(new PdfPCell
						{
							Colspan = 2,
							Border = Rectangle.NO_BORDER
						});

						table.AddCell(new PdfPCell(new Phrase($"{matkaCache.otec?.LUC} - {matkaCache.otec?.PUC}", baseFont))
						{
							Colspan = 2,
							Border = Rectangle.NO_BORDER
						});

						table.AddCell(new PdfPCell
						{
							Colspan = 2,
							Border = Rectangle.NO_BORDER
						});

						if (ovca.IsValaska)
						{
							table.AddCell(new PdfPCell(new Phrase("Plod.:", baseFont))
							{
								Border = Rectangle.NO_BORDER
							});

							table.AddCell(new PdfPCell(new Phrase($"{ovca.PlemenneHodnoty?.VelkostVrhu} {ovca.PlemenneHodnoty?.HodnotenieVrh?.Replace('-', 'N')} {ovca.KodPlod}", baseFont))
							{
								Colspan = 2,
								Border = Rectangle.NO_BORDER
							});

							table.AddCell(new PdfPCell(new Phrase($"{ovca.Body.BPOVOD}", baseFont))
							{
								HorizontalAlignment = Element.ALIGN_RIGHT,
								Border = Rectangle.NO_BORDER
							});
						}
						else if (!ovca.IsValaska && group == 2)
						{
							table.AddCell(new PdfPCell(new Phrase("MLLT:", baseFont))
							{
								Border = Rectangle.NO_BORDER
							});

							// MLLT may be null; its values then print empty before the cm unit.
							table.AddCell(new PdfPCell(new Phrase($"{ovca.MLLT?.Mld} cm", baseFont))
							{
								HorizontalAlignment = Element.ALIGN_RIGHT,
								Border = Rectangle.NO_BORDER
							});

							table.AddCell(new PdfPCell(new Phrase("PT:", baseFont))
							{
								Border = Rectangle.NO_BORDER
							});

							table.AddCell(new PdfPCell(new Phrase($"{ovca.MLLT?.Tuk} cm", baseFont))
							{
								HorizontalAlignment = Element.ALIGN_RIGHT,
								Border = Rectangle.NO_BORDER
							});
						}
						else if (!ovca.IsValaska && group != 2)
						{
							table.AddCell(new PdfPCell(new Phrase("Ml. úž.: ", baseFont))
							{
								Border = Rectangle.NO_BORDER
							});

							table.AddCell(new PdfPCell(new Phrase($"{ovca.PlemenneHodnoty?.Mlieko} {ovca.PlemenneHodnoty?.HodnotenieMlieko?.Replace('-', 'N')}", baseFont))
							{
								Colspan = 2,
								Border = Rectangle.NO_BORDER
							});

							table.AddCell(new PdfPCell(new Phrase($"{ovca.Body.BMLUZMA}", baseFont))
							{
								HorizontalAlignment = Element.ALIGN_RIGHT,
								Border = Rectangle.NO_BORDER
							});
						}

						table.AddCell(new PdfPCell
						{
							Colspan = 2,
							Border = Rectangle.NO_BORDER
						});

						table.AddCell(new PdfPCell(new Phrase($"{ovca.Plemeno.PodielKrvi}", baseFont))
						{
							Colspan = 3,
							Border = Rectangle.BOTTOM_BORDER
						});

						table.AddCell(new PdfPCell(new Phrase($"{otecCache.otec?.TRIED}", baseFont))
						{
							Colspan = 2,
							Border = Rectangle.BOTTOM_BORDER
						});

						table.AddCell(new PdfPCell(new Phrase($"{matkaCache.matka?.TRIED}", baseFont))
						{
							Colspan = 2,
							Border = Rectangle.BOTTOM_BORDER
						});

						// The S and CH wool values share a cell with their labels, so each stays
						// one column wide as on the blank form.
						table.AddCell(new PdfPCell(new Phrase($"S: {ovca.Body.BVLS}", baseFont))
						{
							Border = Rectangle.BOTTOM_BORDER
						});

						table.AddCell(new PdfPCell(new Phrase($"CH: {ovca.Body.BVLCH}", baseFont))
						{
							Border = Rectangle.BOTTOM_BORDER
						});

						if (ovca.IsValaska)
						{
							table.AddCell(new PdfPCell(new Phrase("Ml. úž.: ", baseFont))
							{
								Border = Rectangle.BOTTOM_BORDER
							});

							table.AddCell(new PdfPCell(new Phrase($"{ovca.PlemenneHodnoty?.Mlieko} {ovca.PlemenneHodnoty?.HodnotenieMlieko?.Replace('-', 'N')}", baseFont))
							{
								Colspan = 2,
								Border = Rectangle.BOTTOM_BORDER
							});

							table.AddCell(new PdfPCell(new Phrase($"{ovca.Body.BMLUZMA}", baseFont))
							{
								HorizontalAlignment = Element.ALIGN_RIGHT,
								Border = Rectangle.NO_BORDER
							});
						}
						else if (!ovca.IsValaska && group == 2)
						{
							table.AddCell(new PdfPCell(new Phrase($"Index:", baseFont))
							{
								Border = Rectangle.BOTTOM_BORDER
							});

							table.AddCell(new PdfPCell(new Phrase($"{ovca.MLLT?.Index} {ovca.MLLT?.Hodnotenie}", baseFont))
							{
								Colspan = 2,
								Border = Rectangle.BOTTOM_BORDER
							});

							table.AddCell(new PdfPCell(new Phrase($"{ovca.Body.BOSVAL}", baseFont))
							{
								HorizontalAlignment = Element.ALIGN_RIGHT,
								Border = Rectangle.NO_BORDER
							});

						}
						else
						{
							table.AddCell(new PdfPCell
							{
								Colspan = 4,
								Border = Rectangle.BOTTOM_BORDER
							});
						}

						table.AddCell(new PdfPCell(new Phrase("Trieda: ", baseFont))
						{
							Border = Rectangle.BOTTOM_BORDER
						});

						// The assigned class fills the narrow last column that the blank form
						// leaves empty.
						table.AddCell(new PdfPCell(new Phrase($"{ovca.Trieda}", baseFont))
						{
							HorizontalAlignment = Element.ALIGN_RIGHT,
							Border = Rectangle.NO_BORDER
						});

						identificationTable.AddCell(new PdfPCell(table)
						{
							Border = Rectangle.BOTTOM_BORDER
						});
					}

					document.Add(identificationTable);

					pdfWriter.Flush();
					document.Close();
				}

				// Set only after the using block has disposed the stream, so the returned file is
				// complete.
				returnValue = new FileInfo(filePath);
			}
			catch (IOException e)
			{
				Log.Exception(e);
				MessageBox.Show($"Súbor {filePath} je otvorený v inom programe. Zatvorte súbor a akciu opakujte.", "Katalóg bonitácie", MessageBoxButton.OK, MessageBoxImage.Error);
			}

			return returnValue;
		}

		/// <summary>
		/// Short adult catalogue: rams, then ewes, each under its own heading in the three-column
		/// flow, with a page break only after the ram section. A section is skipped when no animal
		/// of that sex exists, and animals with any other Pohlavie value are not listed.
		/// </summary>
		private static void SetupOvceShort(Document document, List<IPKOvca> animals)
		{
			if (animals.Any(x => x.POHL == Pohlavie.Baran))
			{
				var baranTitle = new Paragraph("Plemenné barany")
				{
					SpacingAfter = 10
				};

				document.Add(baranTitle);

				document.Add(AddShortCatalogueColumns(animals.Where(x => x.POHL == Pohlavie.Baran)));

				// Makes the ewe section, if any, start on a new page.
				document.NewPage();
			}

			if (animals.Any(x => x.POHL == Pohlavie.Bahnica))
			{
				var bahnicaTitle = new Paragraph("Plemenné bahnice")
				{
					SpacingAfter = 10
				};

				document.Add(bahnicaTitle);

				document.Add(AddShortCatalogueColumns(animals.Where(x => x.POHL == Pohlavie.Bahnica)));
			}
		}

		/// <summary>
		/// Detailed adult catalogue with two 11-column tables, rams then ewes. Each animal takes
		/// two rows: the values, then labels with blank cells for culling reason, culling date and
		/// a note. Unlike SetupOvceShort, both headings and tables are always emitted, even when
		/// one sex has no animals.
		/// </summary>
		private static void SetupOvceFull(Document document, List<IPKOvca> ovce)
		{
			var headerFont = new Font(BaseFont.CreateFont(BaseFont.HELVETICA_BOLD, BaseFont.CP1250, BaseFont.NOT_EMBEDDED), 16);
			var valueFont = new Font(BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1250, BaseFont.NOT_EMBEDDED), 14);

			// One line cache serves both loops and is re-queried only when CISLIN differs from the
			// previous animal's.
			SC_SubLin linka = null;

            var baranTitle = new Paragraph("Plemenné barany")
            {
                SpacingAfter = 10
            };

            document.Add(baranTitle);

            // Eleven columns, matching SetupFullOvceTableHeader and both SetupFullOvceRow
            // overloads.
            var baranTable = new PdfPTable(new float[] { 5.4f, 2.3f, 2.3f, 4f, 4f, 3.7f, 1.5f, 1.5f, 2.8f, 3f, 3f })
            {
                // A row that does not fit is moved whole to the next page, and HeaderRows = 1
                // repeats the gray header on every page the table spans.
                SplitRows = false,
                WidthPercentage = 100,
                HeaderRows = 1
            };

            SetupFullOvceTableHeader(headerFont, ref baranTable);

            // The foreach casts each ram to SM_BARAN, so any other implementation with POHL Baran
            // throws InvalidCastException.
            foreach (SM_BARAN baran in ovce.Where(x => x.POHL == Pohlavie.Baran))
            {
                if (linka?.CISLIN != baran.CISLIN)
                {
                    // SingleOrDefault returns null for an unknown line, which prints as an empty
                    // cell, and throws if CISLIN matches more than one row.
                    linka = DatabaseUtils.Instance.Db.SC_SubLins.SingleOrDefault(x => x.CISLIN == baran.CISLIN);
                }

                SetupFullOvceRow(baran, linka?.NAZLIN, valueFont, ref baranTable);
            }

            document.Add(baranTable);

			document.NewPage();

            var bahnicaTitle = new Paragraph("Plemenné bahnice")
            {
                SpacingAfter = 10
            };

            document.Add(bahnicaTitle);

            var bahnicaTable = new PdfPTable(new float[] { 5.4f, 2.3f, 2.3f, 4f, 4f, 3.7f, 1.5f, 1.5f, 2.8f, 3f, 3f })
            {
                SplitRows = false,
                WidthPercentage = 100,
                HeaderRows = 1
            };

            SetupFullOvceTableHeader(headerFont, ref bahnicaTable);

            // Same cast rule for ewes, which must be SM_BAHNICA.
            foreach (SM_BAHNICA bahnica in ovce.Where(x => x.POHL == Pohlavie.Bahnica))
            {
                if (linka?.CISLIN != bahnica.CISLIN)
                {
                    linka = DatabaseUtils.Instance.Db.SC_SubLins.SingleOrDefault(x => x.CISLIN == bahnica.CISLIN);
                }

                SetupFullOvceRow(bahnica, linka?.NAZLIN, valueFont, ref bahnicaTable);
            }

			document.Add(bahnicaTable);
		}

		/// <summary>
		/// Post-bonitation catalogue for adults. It builds the same two 11-column tables as
		/// SetupOvceFull, filled from Rodic records with the recorded culling reason, culling date
		/// and note. Sex comes from the numeric Ovca.Pohlavie: 2 selects rams and 1 selects ewes.
		/// Each section appears only when it has animals, and only IOException is caught.
		/// </summary>
		public static FileInfo After(string filePath, MenovkaModel menovka, List<Rodic> ovce)
		{
			FileInfo returnValue = null;

			try
			{
				using (FileStream file = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
				{
					// One width array serves both tables, with the same eleven widths as
					// SetupOvceFull.
					var widths = new float[] { 5.4f, 2.3f, 2.3f, 4f, 4f, 3.7f, 1.5f, 1.5f, 2.8f, 3f, 3f };

					Document document = new Document(PageSize.A4.Rotate());

					PdfWriter pdfWriter = PdfWriter.GetInstance(document, file);

					// The adult page event receives only the herd label, with no full flag and no
					// birth-year check.
					pdfWriter.PageEvent = new DospeleOvcePoBonitaciiPageEvent(menovka);

					document.Open();

					if (ovce.Any(x => x.Ovca.Pohlavie == 2))
					{
						var baranTitle = new Paragraph("Plemenné barany")
						{
							SpacingAfter = 10
						};

						document.Add(baranTitle);

						var baranTable = new PdfPTable(widths)
						{
							SplitRows = false,
							WidthPercentage = 100,
							HeaderRows = 1
						};

						SetupFullOvceTableHeader(headerFont, ref baranTable);

						foreach (var baran in ovce.Where(x => x.Ovca.Pohlavie == 2))
						{
							SetupFullOvceRow(baran, valueFont, ref baranTable);
						}

						document.Add(baranTable);

						// The page break follows only a ram section, so when both sexes exist the
						// ewes start on a new page.
						document.NewPage();
					}

					if (ovce.Any(x => x.Ovca.Pohlavie == 1))
					{
						var bahnicaTitle = new Paragraph("Plemenné bahnice")
						{
							SpacingAfter = 10
						};

						document.Add(bahnicaTitle);

						var bahnicaTable = new PdfPTable(widths)
						{
							SplitRows = false,
							WidthPercentage = 100,
							HeaderRows = 1
						};

						SetupFullOvceTableHeader(headerFont, ref bahnicaTable);

						foreach (var bahnica in ovce.Where(x => x.Ovca.Pohlavie == 1))
						{
							SetupFullOvceRow(bahnica, valueFont, ref bahnicaTable);
						}

						document.Add(bahnicaTable);
					}

					pdfWriter.Flush();
					document.Close();
				}

				returnValue = new FileInfo(filePath);
			}
			catch (IOException e)
			{
				Log.Exception(e);
				MessageBox.Show($"Súbor {filePath} je otvorený v inom programe. Zatvorte súbor a akciu opakujte.", "Katalóg bonitácie", MessageBoxButton.OK, MessageBoxImage.Error);
			}

			return returnValue;
		}

		/// <summary>
		/// Results summary for one herd on landscape A4. It holds a centered title, the herd
		/// identification, whichever bonitation dates are set, and an 11-column table with one row
		/// per animal category from SetupResultsForPohlavie. Adult rows appear only when
		/// DatumBonitacieDospele is set, and young rows only when DatumBonitacieMlade is set. No
		/// page event is attached to this document.
		/// </summary>
		public static FileInfo Results(string filePath, List<Ovca> animals, MenovkaModel menovka)
        {
            // Regular 16-point Helvetica for label text, while the values beside the labels use
            // the bold headerFont.
            Font menovkaFont = FontFactory.GetFont(BaseFont.HELVETICA, BaseFont.CP1250, false, 16);

            FileInfo returnValue = null;

		    try
		    {
		        using (FileStream file = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    Document document = new Document(PageSize.A4.Rotate());

                    PdfWriter pdfWriter = PdfWriter.GetInstance(document, file);

                    document.Open();

                    Paragraph title = new Paragraph("Sumár za stádo", titleFont)
                    {
                        Alignment = Element.ALIGN_CENTER
                    };

                    document.Add(title);

                    Paragraph menovkaTextParagraph = new Paragraph("Identifikácia stáda: ", menovkaFont)
                    {
                        Alignment = Element.ALIGN_LEFT
                    };

                    menovkaTextParagraph.Add(new Phrase($"{menovka.KrajOkres} {menovka.Podnik} {menovka.Stado} - {menovka.Nazov}", headerFont));

                    document.Add(menovkaTextParagraph);

                    // Yields "Dátum bonitácie - dospelých zvierat: dd.MM.yy, jariek: dd.MM.yy".
                    // The comma is added only when both dates exist, and with neither date only
                    // the prefix remains.
                    Paragraph bonitationDateTextParagraph = new Paragraph($"Dátum bonitácie - ", menovkaFont) { Alignment = Element.ALIGN_LEFT };

                    if (menovka.DatumBonitacieDospele != null)
                    {
                        bonitationDateTextParagraph.Add(new Phrase("dospelých zvierat: ", menovkaFont));
                        bonitationDateTextParagraph.Add(new Phrase($"{menovka.DatumBonitacieDospele:dd.MM.yy}", headerFont));

                        if (menovka.DatumBonitacieMlade != null)
                        {
                            bonitationDateTextParagraph.Add(new Phrase(", "));
                        }
                    }

                    if (menovka.DatumBonitacieMlade != null)
                    {
                        bonitationDateTextParagraph.Add(new Phrase("jariek: ", menovkaFont));
                        bonitationDateTextParagraph.Add(new Phrase($"{menovka.DatumBonitacieMlade:dd.MM.yy}", headerFont));
                    }

                    document.Add(bonitationDateTextParagraph);

                    // Eleven columns: category, early culls, count at bonitation, five class
                    // columns, classified total, culled, and M*.
                    PdfPTable table = new PdfPTable(new float[] { 1.5f, 1.5f, 1.5f, 1f, 1f, 1f, 1f, 1f, 1.5f, 1f, 1f })
                    {
                        SpacingBefore = 50f,
                        WidthPercentage = 100,
                    };

                    // Two-row header. The corner cell and the six single headers span both rows,
                    // while Zaradené podľa tried spans five columns that the ER to II cells fill
                    // in the second row.
                    table.AddCell(new PdfPCell
                    {
                        Rowspan = 2,
                    });

                    var headerCell = new PdfPCell(new Phrase("Predč. vyr.", headerFont)) {Rowspan = 2, HorizontalAlignment = Element.ALIGN_CENTER, VerticalAlignment = Element.ALIGN_MIDDLE};

                    table.AddCell(headerCell);

                    headerCell = new PdfPCell(new Phrase("Počet pri bonit.", headerFont)) { Rowspan = 2, HorizontalAlignment = Element.ALIGN_CENTER, VerticalAlignment = Element.ALIGN_MIDDLE };

                    table.AddCell(headerCell);

                    headerCell = new PdfPCell(new Phrase("Zaradené podľa tried", headerFont)) { Colspan = 5, HorizontalAlignment = Element.ALIGN_CENTER, VerticalAlignment = Element.ALIGN_MIDDLE };

                    table.AddCell(headerCell);

                    headerCell = new PdfPCell(new Phrase("Zarad. celkom", headerFont)) { Rowspan = 2, HorizontalAlignment = Element.ALIGN_CENTER, VerticalAlignment = Element.ALIGN_MIDDLE };

                    table.AddCell(headerCell);

                    headerCell = new PdfPCell(new Phrase("Poč. vyr.", headerFont)) { Rowspan = 2, HorizontalAlignment = Element.ALIGN_CENTER, VerticalAlignment = Element.ALIGN_MIDDLE };

                    table.AddCell(headerCell);

                    headerCell = new PdfPCell(new Phrase("M*", headerFont)) { Rowspan = 2, HorizontalAlignment = Element.ALIGN_CENTER, VerticalAlignment = Element.ALIGN_MIDDLE };

                    table.AddCell(headerCell);

                    table.AddCell(new PdfPCell(new Phrase("ER", headerFont)) { HorizontalAlignment = Element.ALIGN_LEFT });

                    table.AddCell(new PdfPCell(new Phrase("EA", headerFont)) { HorizontalAlignment = Element.ALIGN_LEFT });

                    table.AddCell(new PdfPCell(new Phrase("EB", headerFont)) { HorizontalAlignment = Element.ALIGN_LEFT });

                    table.AddCell(new PdfPCell(new Phrase("I", headerFont)) { HorizontalAlignment = Element.ALIGN_LEFT });

                    table.AddCell(new PdfPCell(new Phrase("II", headerFont)) { HorizontalAlignment = Element.ALIGN_LEFT });

                    // Ewes whose DatumHodnotenia passes IsThisYear. They are taken out of the
                    // Bahnice row and counted with the young rows instead.
                    IEnumerable<Ovca> ovce = animals.Where(x => x.Pohlavie == 1 && x.DatumHodnotenia.IsThisYear());

                    if (menovka.DatumBonitacieDospele != null)
                    {
                        // Pohlavie 2 is counted as rams, 1 as ewes and 3 as young females.
                        SetupResultsForPohlavie(Pohlavie.Baran, "Barany", animals.Where(x => x.Pohlavie == 2), ref table);

                        // Excludes the ewes held in ovce, so no ewe is counted in both an adult
                        // and a young row. When DatumBonitacieMlade is null, those ewes appear in
                        // no row at all.
                        SetupResultsForPohlavie(Pohlavie.Bahnica, "Bahnice", animals.Where(x => x.Pohlavie == 1 && !x.DatumHodnotenia.IsThisYear()), ref table);
                    }

                    if (menovka.DatumBonitacieMlade != null)
                    {
                        // A missing DatumNarodenia becomes default(DateTime) through
                        // GetValueOrDefault, which is year 1, so such animals count as Jarky.
                        var currentYear = DateTime.Today.Year;

                        // Jarky are young females and this year's evaluated ewes not born in the
                        // current year; Union drops elements that appear twice.
                        SetupResultsForPohlavie(Pohlavie.JahnickaJarka, "Jarky", animals.Where(x => x.Pohlavie == 3 && x.DatumNarodenia.GetValueOrDefault().Year != currentYear).Union(ovce.Where(x => x.DatumNarodenia.GetValueOrDefault().Year != currentYear)), ref table);

                        // Jahničky are those born this year. Both rows pass JahnickaJarka, and
                        // SetupResultsForPohlavie tells them apart only by the title string, so
                        // renaming either title changes the early-cull column.
                        SetupResultsForPohlavie(Pohlavie.JahnickaJarka, "Jahničky", animals.Where(x => x.Pohlavie == 3 && x.DatumNarodenia.GetValueOrDefault().Year == currentYear).Union(ovce.Where(x => x.DatumNarodenia.GetValueOrDefault().Year == currentYear)), ref table);
                    }

                    document.Add(table);

                    // The footnote explaining M* is added only when adult rows were requested,
                    // because only the ewe row fills that column.
                    if (menovka.DatumBonitacieDospele != null)
                    {
                        Paragraph footer = new Paragraph("Pozn.  M* - počet bahníc zaradených na mimosezónne pripustenie", valueFont)
                        {
                            Alignment = Element.ALIGN_LEFT,
                            SpacingBefore = 20
                        };

                        document.Add(footer);
                    }

                    pdfWriter.Flush();
                    document.Close();

                    returnValue = new FileInfo(filePath);
                }
		    }
		    catch (IOException e)
		    {
                Log.Exception(e);

                var filename = Path.GetFileNameWithoutExtension(filePath);

                // Shows only the file name, without folder or extension.
                MessageBox.Show($"Súbor \"{filename}\" je otvorený v inom programe. Zatvorte súbor a akciu opakujte.", "Sumár bonitácie", MessageBoxButton.OK, MessageBoxImage.Error);
            }
		    catch (Exception e)
		    {
                Log.Exception(e);

                MessageBox.Show("Pri vytváraní súboru nastala chyba.", "Sumár bonitácie", MessageBoxButton.OK, MessageBoxImage.Error);
            }

		    return returnValue;
		}

		private static void SetupResultsForPohlavie(Pohlavie pohlavie, string title, IEnumerable<Ovca> animals, ref PdfPTable table)
		{
			IEnumerable<Ovca> animalsBeforeBonitation = Enumerable.Empty<Ovca>();

			int liveAnimals = 0,
				outputAnimals = 0;

			switch (pohlavie)
			{
				// For ewes, the classified set is those not Predvedena, live excludes culling
				// reason S, and culled counts presented ewes whose reason is neither S nor M.
				// x.Rodic is dereferenced directly, so every ewe needs a Rodic.
				case Pohlavie.Bahnica:
					animalsBeforeBonitation = animals.Where(x => !x.Predvedena);
					liveAnimals = animals.Where(x => x.Rodic.DovodVyradenia != "S").Count();
					outputAnimals = animals.Where(x => x.Predvedena && x.Rodic.DovodVyradenia != "S" && x.Rodic.DovodVyradenia != "M").Count();
					break;
				case Pohlavie.Baran:
					animalsBeforeBonitation = animals.Where(x => !x.Predvedena);
					// Unlike the ewe branch, a ram with no Rodic counts as live here, and as output
					// when presented.
					liveAnimals = animals.Where(x => x.Rodic?.DovodVyradenia != "S").Count();
					outputAnimals = animals.Where(x => x.Predvedena && x.Rodic?.DovodVyradenia != "S").Count();
					break;
				// For young rows, the classified set is presented animals that are not IsVyradena.
				// Live counts every presented animal, and culled counts every IsVyradena animal,
				// presented or not.
				case Pohlavie.JahnickaJarka:
					animalsBeforeBonitation = animals.Where(x => x.Predvedena && !x.IsVyradena);
					liveAnimals = animals.Where(x => x.Predvedena).Count();
					outputAnimals = animals.Where(x => x.IsVyradena).Count();
					break;
			}

            table.AddCell(new PdfPCell(new Phrase(title, headerFont)) { HorizontalAlignment = Element.ALIGN_LEFT });

		    int premmatureOutputValue = 0;

		    // Early culls are total minus live; for example, 12 ewes with 2 culled for S give live
		    // 10 and early culls 2. Among young rows only Jarky gets this figure, and Jahničky
		    // always shows 0.
		    if (pohlavie != Pohlavie.JahnickaJarka || title == "Jarky")
		    {
		        premmatureOutputValue = animals.Count() - liveAnimals;
		    }

		    table.AddCell(new PdfPCell(new Phrase(premmatureOutputValue.ToString(), valueFont)) { HorizontalAlignment = Element.ALIGN_RIGHT });

			table.AddCell(new PdfPCell(new Phrase(liveAnimals.ToString(), valueFont)) { HorizontalAlignment = Element.ALIGN_RIGHT });

			// Class columns count only the classified set. The classified total also includes
			// animals with any other Trieda value, so the five columns can sum to less than it.
			table.AddCell(new PdfPCell(new Phrase(animalsBeforeBonitation.Where(x => x.Trieda == "ER").Count().ToString(), valueFont)) { HorizontalAlignment = Element.ALIGN_RIGHT });

			table.AddCell(new PdfPCell(new Phrase(animalsBeforeBonitation.Where(x => x.Trieda == "EA").Count().ToString(), valueFont)) { HorizontalAlignment = Element.ALIGN_RIGHT });

			table.AddCell(new PdfPCell(new Phrase(animalsBeforeBonitation.Where(x => x.Trieda == "EB").Count().ToString(), valueFont)) { HorizontalAlignment = Element.ALIGN_RIGHT });

			table.AddCell(new PdfPCell(new Phrase(animalsBeforeBonitation.Where(x => x.Trieda == "I").Count().ToString(), valueFont)) { HorizontalAlignment = Element.ALIGN_RIGHT });

			table.AddCell(new PdfPCell(new Phrase(animalsBeforeBonitation.Where(x => x.Trieda == "II").Count().ToString(), valueFont)) { HorizontalAlignment = Element.ALIGN_RIGHT });

			table.AddCell(new PdfPCell(new Phrase(animalsBeforeBonitation.Count().ToString(), valueFont)) { HorizontalAlignment = Element.ALIGN_RIGHT });

			table.AddCell(new PdfPCell(new Phrase(outputAnimals.ToString(), valueFont)) { HorizontalAlignment = Element.ALIGN_RIGHT });

			if (pohlavie == Pohlavie.Bahnica)
			{
				// Counts ewes with culling reason M, which the culled column excluded. Other
				// categories get an empty cell, so the row stays 11 cells wide.
				table.AddCell(new PdfPCell(new Phrase(animals.Where(x => x.Rodic.DovodVyradenia == "M").Count().ToString(), valueFont)) { HorizontalAlignment = Element.ALIGN_RIGHT });
			}
			else
			{
				table.AddCell(new PdfPCell(new Phrase(string.Empty, valueFont)) { HorizontalAlignment = Element.ALIGN_RIGHT });
			}
		}

        /// <summary>
        /// Flows animals into three regular text columns. Each entry is a small borderless table of
        /// country code, padded CEHZ and padded LUČ.
        /// </summary>
        private static MultiColumnText AddShortCatalogueColumns(IEnumerable<IPKOvca> animals)
		{
            var multiColumn = new MultiColumnText();

            // In points: left edge 36, right edge 559, gutter 45, three columns. The span fits the
            // 595-point width of portrait A4, the page size used whenever full is false.
            multiColumn.AddRegularColumns(36, 559, 45, 3);

            foreach (var animal in animals)
			{
                var table = new PdfPTable(new float[] { 1.1f, 4f, 2f })
				{
					WidthPercentage = 100
				};

				// These Phrases get no font argument, so iText's default font is used instead of
				// the CP1250 fonts.
				table.AddCell(new PdfPCell(new Phrase(animal.ZVSTAT))
				{
					HorizontalAlignment = Element.ALIGN_LEFT,
					Border = Rectangle.NO_BORDER
				});

				table.AddCell(new PdfPCell(new Phrase(animal.JCCEHZ.TrimStart('0').PadLeft(12, '.')))
				{
					HorizontalAlignment = Element.ALIGN_RIGHT,
					Border = Rectangle.NO_BORDER
				});

				// LUC is left-padded with dots to five characters, so 123 becomes ..123; a null
				// LUC throws.
				table.AddCell(new PdfPCell(new Phrase(animal.LUC.PadLeft(5, '.')))
				{
					HorizontalAlignment = Element.ALIGN_RIGHT,
					Border = Rectangle.NO_BORDER
				});

				multiColumn.AddElement(table);
			}

            return multiColumn;
		}

        /// <summary>
        /// Adds the 11 gray header cells. The first and last cells add LEFT_BORDER and
        /// RIGHT_BORDER, so the band is boxed, while the inner cells draw only top and bottom
        /// lines. The table is filled in place and never reassigned, even though it is passed by
        /// ref.
        /// </summary>
        private static void SetupFullOvceTableHeader(Font headerFont, ref PdfPTable table)
		{
			// Border constants are separate bit flags, so adding them combines sides. Only this
			// first cell fixes its height, at 23 points.
			table.AddCell(new PdfPCell(new Phrase("CEHZ", headerFont))
			{
				Border = Rectangle.TOP_BORDER + Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER,
				BackgroundColor = Color.LIGHT_GRAY,
				FixedHeight = 23
			});

			table.AddCell(new PdfPCell(new Phrase("LUČ", headerFont))
			{
				Border = Rectangle.TOP_BORDER + Rectangle.BOTTOM_BORDER,
				BackgroundColor = Color.LIGHT_GRAY
			});

			table.AddCell(new PdfPCell(new Phrase("PUČ", headerFont))
			{
				Border = Rectangle.TOP_BORDER + Rectangle.BOTTOM_BORDER,
				BackgroundColor = Color.LIGHT_GRAY
			});

			table.AddCell(new PdfPCell(new Phrase("Genotyp", headerFont))
			{
				Border = Rectangle.TOP_BORDER + Rectangle.BOTTOM_BORDER,
				BackgroundColor = Color.LIGHT_GRAY
			});

			table.AddCell(new PdfPCell(new Phrase("Línia", headerFont))
			{
				Border = Rectangle.TOP_BORDER + Rectangle.BOTTOM_BORDER,
				BackgroundColor = Color.LIGHT_GRAY
			});

			table.AddCell(new PdfPCell(new Phrase("Plemeno", headerFont))
			{
				Border = Rectangle.TOP_BORDER + Rectangle.BOTTOM_BORDER,
				BackgroundColor = Color.LIGHT_GRAY
			});

			table.AddCell(new PdfPCell(new Phrase("Tr.", headerFont))
			{
				Border = Rectangle.TOP_BORDER + Rectangle.BOTTOM_BORDER,
				BackgroundColor = Color.LIGHT_GRAY
			});

			table.AddCell(new PdfPCell(new Phrase("PK", headerFont))
			{
				Border = Rectangle.TOP_BORDER + Rectangle.BOTTOM_BORDER,
				BackgroundColor = Color.LIGHT_GRAY
			});

			table.AddCell(new PdfPCell(new Phrase("PH-ml", headerFont))
			{
				Border = Rectangle.TOP_BORDER + Rectangle.BOTTOM_BORDER,
				BackgroundColor = Color.LIGHT_GRAY,
				HorizontalAlignment = Element.ALIGN_RIGHT
			});

			table.AddCell(new PdfPCell(new Phrase("PH-vrh", headerFont))
			{
				Border = Rectangle.TOP_BORDER + Rectangle.BOTTOM_BORDER,
				BackgroundColor = Color.LIGHT_GRAY,
				HorizontalAlignment = Element.ALIGN_RIGHT
			});

			table.AddCell(new PdfPCell(new Phrase("PH-hm.", headerFont))
			{
				Border = Rectangle.TOP_BORDER + Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER,
				BackgroundColor = Color.LIGHT_GRAY,
				HorizontalAlignment = Element.ALIGN_RIGHT
			});
		}

        /// <summary>
        /// Adds two rows for one animal: eleven value cells, then bordered labels with blank cells
        /// for culling reason, date and note, spanning 1+1+2+1+4+2 = 11 columns.
        /// </summary>
        private static void SetupFullOvceRow(IPKOvca ovca, string nazlin, Font valueFont, ref PdfPTable table)
		{
			// Same zero stripping and dot padding of JCCEHZ as the short catalogue, prefixed by
			// the country code.
			table.AddCell(new PdfPCell(new Phrase($"{ovca.ZVSTAT}{ovca.JCCEHZ.TrimStart('0').PadLeft(12, '.')}", valueFont))
			{
				Border = Rectangle.NO_BORDER
			});

			table.AddCell(new PdfPCell(new Phrase($"{ovca.LUC.PadLeft(5, '.')}", valueFont))
			{
				Border = Rectangle.NO_BORDER
			});

			table.AddCell(new PdfPCell(new Phrase(ovca.PUC, valueFont))
			{
				Border = Rectangle.NO_BORDER
			});

			table.AddCell(new PdfPCell(new Phrase($"{ovca.GENOTYP} {ovca.RIZ_SKUP}", valueFont))
			{
				Border = Rectangle.NO_BORDER
			});

			table.AddCell(new PdfPCell(new Phrase(nazlin ?? string.Empty, valueFont))
			{
				Border = Rectangle.NO_BORDER
			});

			table.AddCell(new PdfPCell(new Phrase(ovca.PLEM, valueFont))
			{
				Border = Rectangle.NO_BORDER
			});

			table.AddCell(new PdfPCell(new Phrase(ovca.TRIED, valueFont))
			{
				Border = Rectangle.NO_BORDER
			});

			table.AddCell(new PdfPCell(new Phrase(ovca.KODPK, valueFont))
			{
				Border = Rectangle.NO_BORDER
			});

			// Breeding values use their type's default formatting, and null values print empty.
			table.AddCell(new PdfPCell(new Phrase($"{ovca?.PHMLIEKO}", valueFont))
			{
				HorizontalAlignment = Element.ALIGN_RIGHT,
				Border = Rectangle.NO_BORDER
			});

			table.AddCell(new PdfPCell(new Phrase($"{ovca?.PHVELVRH}", valueFont))
			{
				HorizontalAlignment = Element.ALIGN_RIGHT,
				Border = Rectangle.NO_BORDER
			});

			table.AddCell(new PdfPCell(new Phrase($"{ovca?.PHHMODS}", valueFont))
			{
				HorizontalAlignment = Element.ALIGN_RIGHT,
				Border = Rectangle.NO_BORDER
			});

			table.AddCell(new PdfPCell(new Phrase("Dôvod vyradenia:", valueFont))
			{
				Border = Rectangle.BOTTOM_BORDER
			});

			table.AddCell(new PdfPCell(new Phrase(" "))
			{
				Border = Rectangle.BOTTOM_BORDER
			});

			table.AddCell(new PdfPCell(new Phrase("Dátum vyradenia:", valueFont))
			{
				Colspan = 2,
				Border = Rectangle.BOTTOM_BORDER
			});

			table.AddCell(new PdfPCell(new Phrase(" "))
			{
				Border = Rectangle.BOTTOM_BORDER
			});

			table.AddCell(new PdfPCell(new Phrase("Poznámka:", valueFont))
			{
				Colspan = 4,
				Border = Rectangle.BOTTOM_BORDER
			});

			table.AddCell(new PdfPCell(new Phrase(" "))
			{
				Colspan = 2,
				Border = Rectangle.BOTTOM_BORDER
			});
		}


        /// <summary>
        /// Filled counterpart for a Rodic. It has the same eleven value columns, then a row with
        /// the recorded culling reason, culling date and note, spanning 1+1+2+1+2+4 = 11. The note
        /// therefore gets four columns instead of the two blank ones in the other overload.
        /// </summary>
        private static void SetupFullOvceRow(Rodic rodic, Font valueFont, ref PdfPTable table)
        {
            // Unlike the IPKOvca overload, CEHZ is printed as stored, without padding.
            table.AddCell(new PdfPCell(new Phrase(rodic.Ovca.CEHZ, valueFont))
            {
                Border = Rectangle.NO_BORDER
            });

            table.AddCell(new PdfPCell(new Phrase(rodic.Ovca.LUC.PadLeft(5, '.'), valueFont))
            {
                Border = Rectangle.NO_BORDER
            });

            table.AddCell(new PdfPCell(new Phrase(rodic.Ovca.PUC, valueFont))
            {
                Border = Rectangle.NO_BORDER
            });

            table.AddCell(new PdfPCell(new Phrase($"{rodic.Ovca.Genotyp?.Typ} {rodic.Ovca.Genotyp?.RizSkup}", valueFont))
            {
                Border = Rectangle.NO_BORDER
            });

            table.AddCell(new PdfPCell(new Phrase(rodic.Ovca.Linia?.NAZLIN ?? string.Empty, valueFont))
            {
                Border = Rectangle.NO_BORDER
            });

            // Breed text followed by its blood-share code.
            table.AddCell(new PdfPCell(new Phrase($"{rodic.Ovca.Plemeno} {rodic.Ovca.Plemeno.PodielKrviKod}", valueFont))
            {
                Border = Rectangle.NO_BORDER
            });

            table.AddCell(new PdfPCell(new Phrase(rodic.Ovca.Trieda, valueFont))
            {
                Border = Rectangle.NO_BORDER
            });

            table.AddCell(new PdfPCell(new Phrase(rodic.Ovca.KodPlemennejKnihy, valueFont))
            {
                Border = Rectangle.NO_BORDER
            });

            table.AddCell(new PdfPCell(new Phrase($"{rodic.Ovca.PlemenneHodnoty?.Mlieko}", valueFont))
            {
                HorizontalAlignment = Element.ALIGN_RIGHT,
                Border = Rectangle.NO_BORDER
            });

            table.AddCell(new PdfPCell(new Phrase($"{rodic.Ovca.PlemenneHodnoty?.VelkostVrhu}", valueFont))
            {
                HorizontalAlignment = Element.ALIGN_RIGHT,
                Border = Rectangle.NO_BORDER
            });

            table.AddCell(new PdfPCell(new Phrase($"{rodic.Ovca.PlemenneHodnoty?.Hmotnost}", valueFont))
            {
                HorizontalAlignment = Element.ALIGN_RIGHT,
                Border = Rectangle.NO_BORDER
            });

            table.AddCell(new PdfPCell(new Phrase("Dôvod vyradenia:", valueFont))
            {
                Border = Rectangle.BOTTOM_BORDER
            });

            table.AddCell(new PdfPCell(new Phrase(rodic.DovodVyradenia, valueFont))
            {
                Border = Rectangle.BOTTOM_BORDER
            });

            table.AddCell(new PdfPCell(new Phrase("Dátum vyradenia:", valueFont))
            {
                Colspan = 2,
                Border = Rectangle.BOTTOM_BORDER
            });

			// Culling date with a four-digit year; a null date prints empty.
			table.AddCell(new PdfPCell(new Phrase(rodic.DatumVyradenia?.ToString("dd.MM.yyyy") ?? string.Empty, valueFont))
			{
				Border = Rectangle.BOTTOM_BORDER
			});

			table.AddCell(new PdfPCell(new Phrase("Poznámka:", valueFont))
            {
                Colspan = 2,
                Border = Rectangle.BOTTOM_BORDER
            });

            table.AddCell(new PdfPCell(new Phrase(rodic.Ovca.Poznamka, valueFont))
            {
                Colspan = 4,
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = Rectangle.BOTTOM_BORDER
            });
        }

        /// <summary>
        /// Appends a count table on a new page after a pre-bonitation catalogue. Adults get four
        /// columns (label, Predvedené, Vyradené, Celkovo) with a row per sex present, and a total
        /// row only when both sexes occur. Young animals get three columns and one row. Predvedené
        /// and Vyradené are always left blank; for example, 3 rams and 5 ewes give Barany 3,
        /// Bahnice 5 and a total of 8.
        /// </summary>
        private static void SetupSummary(IEnumerable<IPKOvca> animals, ref Document document)
        {
            document.NewPage();

            // Same adult test as Before, so the summary layout follows the catalogue branch that
            // was taken.
            var isDospele = animals.All(x => x is IPKRodic);

			PdfPTable table = new PdfPTable(isDospele ? 4 : 3) { WidthPercentage = 100 };

            if (isDospele)
            {
                // Empty corner cell above the row labels.
                table.AddCell(GetCell());
            }

            table.AddCell(GetCell("Predvedené"));

            table.AddCell(GetCell("Vyradené"));

            table.AddCell(GetCell("Celkovo"));

            if (isDospele)
            {
                if (animals.Any(x => x.POHL == Pohlavie.Baran))
                {
	                table.AddCell(GetCell("Barany:"));

	                table.AddCell(GetCell());

	                table.AddCell(GetCell());

	                table.AddCell(GetCell(animals.Count(x => x.POHL == Pohlavie.Baran).ToString(), Element.ALIGN_RIGHT));
                }

                if (animals.Any(x => x.POHL == Pohlavie.Bahnica))
                {
                    table.AddCell(GetCell("Bahnice:"));

	                table.AddCell(GetCell());

	                table.AddCell(GetCell());

	                table.AddCell(GetCell(animals.Count(x => x.POHL == Pohlavie.Bahnica).ToString(), Element.ALIGN_RIGHT));
                }
            }

            if (isDospele)
            {
                if (animals.Any(x => x.POHL == Pohlavie.Baran))
                {
                    // The total row needs both sexes; with rams alone no total row is added.
                    if (animals.Any(x => x.POHL == Pohlavie.Bahnica))
                    {
						table.AddCell(GetCell());

						table.AddCell(GetCell());

						table.AddCell(GetCell());

						table.AddCell(GetCell(animals.Count().ToString(), Element.ALIGN_RIGHT));
					}
                }
            }
            else
            {
                // Young rows have no label column, so the blank presented and culled cells come
                // directly before the count.
                table.AddCell(GetCell());

                table.AddCell(GetCell());

				table.AddCell(GetCell(animals.Count().ToString(), Element.ALIGN_RIGHT));
			}

            document.Add(table);
        }

        /// <summary>
        /// Creates a cell in iText's default font, left-aligned unless told otherwise; with no
        /// argument it is an empty cell.
        /// </summary>
        private static PdfPCell GetCell(string cellContent = "", int horizontalAlignment = Element.ALIGN_LEFT)
        {
            return new PdfPCell(new Phrase(cellContent)) { HorizontalAlignment = horizontalAlignment };
        }
	}
}
