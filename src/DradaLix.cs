/*
 * Extension helpers for walking the WPF visual tree, reading enum descriptions, editing lists,
 * parsing and slicing strings, opening files, writing PDF text, building spreadsheet rows and
 * querying the breeding database through the DatabaseUtils singleton. A singleton dependency
 * object also publishes a busy flag and a status message for the UI. While the flag is set, it
 * shows a wait cursor and disables the main window. It runs every UI change on its dispatcher.
 */
using DradaLix.db;
using DradaLix.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace DradaLix
{
	public static class ExtensionsMethods
	{
		/// <summary>
		/// Climbs the tree from the child's parent. It matches the exact runtime type, so
		/// subclasses are skipped, and it returns null if the root is reached without a match.
		/// </summary>
		public static DependencyObject GetParent(this DependencyObject child, Type parentType)
		{
			var parent = VisualTreeHelper.GetParent(child);

			while (parent != null && parent.GetType() != parentType)
				parent = VisualTreeHelper.GetParent(parent);

			return parent;
		}

		/// <summary>
		/// Depth-first, pre-order: each child is yielded before its descendants. The search
		/// recurses into every child, whether or not that child matched.
		/// </summary>
		public static IEnumerable<T> FindVisualChildren<T>(this DependencyObject depObj) where T : DependencyObject
		{
			if (depObj != null)
			{
				for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
				{
					DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
					if (child != null && child is T)
					{
						yield return (T)child;
					}

					foreach (var childOfChild in FindVisualChildren<T>(child))
					{
						yield return childOfChild;
					}
				}
			}
		}

		/// <summary>
		/// Unlike the overload above, this checks only direct children, not deeper descendants. It
		/// returns the first child of type T whose Name equals childName, or null.
		/// </summary>
		public static DependencyObject FindVisualChildren<T>(this DependencyObject depObj, string childName) where T : DependencyObject
		{
			if (depObj != null)
			{
				for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
				{
					DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
					if (child != null && child is T && child.GetValue(FrameworkElement.NameProperty).ToString() == childName)
					{
						return child;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Returns null for a null enum. It falls back to ToString when the field carries no
		/// DescriptionAttribute.
		/// </summary>
		public static string GetDescription(this Enum enumObj)
		{
			String description = null;
			if (enumObj != null)
			{
				object[] attribArray = enumObj.GetType().GetField(enumObj.ToString()).GetCustomAttributes(true);
				if (attribArray.Length == 0)
				{
					description = enumObj.ToString();
				}
				else
				{
					DescriptionAttribute attrib = attribArray.OfType<DescriptionAttribute>().FirstOrDefault();
					description = attrib?.Description ?? enumObj.ToString();
				}
			}
			return description;
		}

		/// <summary>
		/// Matches are copied with ToList first, so the list is not changed while Where is
		/// enumerating it. It returns how many items were removed.
		/// </summary>
		public static int Remove<T>(this IList<T> collection, Func<T, bool> func)
		{
			int numRemoved = 0;
			foreach (var item in collection.Where(func).ToList())
			{
				collection.Remove(item);
				numRemoved++;
			}
			return numRemoved;
		}

		/// <summary>
		/// "12" gives 12; "abc", an empty string or null gives null.
		/// </summary>
		public static int? ToNullableInt(this string s)
		{
			int i;
			if (Int32.TryParse(s, out i)) return i;
			return null;
		}

		/// <summary>
		/// Cuts the string into fixed-width pieces. Its length must be a multiple of chunkSize,
		/// otherwise the last Substring throws. With size 2 and replaceEmptyWithNull, "AB  CD"
		/// yields "AB", null, "CD".
		/// </summary>
		public static IEnumerable<string> Chunk(this string str, int chunkSize, bool replaceEmptyWithNull)
		{
			if (replaceEmptyWithNull)
			{
				for (int i = 0; i < str.Length; i += chunkSize)
				{
					if (str.Substring(i, chunkSize).Trim() == string.Empty)
					{
						yield return null;
					}
					else yield return str.Substring(i, chunkSize);
				}
			}
			else
			{
				for (int i = 0; i < str.Length; i += chunkSize)
					yield return str.Substring(i, chunkSize);
			}
		}

		/// <summary>
		/// Overwrites each element in place, by index, with func's result.
		/// </summary>
		public static void ForEach<T>(this IList<T> collection, Func<T, T> func)
		{
			for (int i = 0; i < collection.Count; i++)
				collection[i] = func(collection[i]);
		}

		/// <summary>
		/// True when any one of the four tables has no rows, not only when all of them are empty.
		/// </summary>
		public static Boolean IsEmpty(this PlemennaKnihaDataContext pk)
		{
			return pk.SM_APOTOMOKs.Count() == 0
				|| pk.SM_BAHNICAs.Count() == 0
				|| pk.SM_BARANs.Count() == 0
				|| pk.SM_POTOMOKs.Count() == 0;
		}

		/// <summary>
		/// Gets the father's line number from DatabaseUtils, then looks up the SC_SubLin with that
		/// CISLIN. SingleOrDefault returns null when nothing matches and throws when there is more
		/// than one match.
		/// </summary>
		public static SC_SubLin GetLiniaOtca(this Rodic rodic)
		{
			string cisloLinieOtca = DatabaseUtils.GetLiniaOtca(rodic.Ovca.OtecCislo);
			return DatabaseUtils.Instance.Db.SC_SubLins.SingleOrDefault(x => x.CISLIN == cisloLinieOtca);
		}

		public static void OpenWithAssociatedApplication(this FileInfo fileInfo)
		{
			if (fileInfo.Exists)
			{
				System.Diagnostics.Process.Start(fileInfo.FullName);
			}
			else throw new FileNotFoundException("Subor neexistuje");
		}

		/// <summary>
		/// The /select switch opens the folder with the file highlighted. The path is quoted so
		/// spaces survive.
		/// </summary>
		public static void OpenContainingFolder(this FileInfo fileInfo)
		{
			if (!fileInfo.Exists) throw new FileNotFoundException("Subor neexistuje");
			System.Diagnostics.Process.Start("explorer.exe", $"/select, \"{fileInfo.FullName}\"");
		}

		/// <summary>
		/// iTextSharp requires text operators to sit between BeginText and EndText. This wrapper
		/// pairs them around a single aligned string.
		/// </summary>
		public static void ExtendedShowTextAligned(this iTextSharp.text.pdf.PdfContentByte contentByte, int alignment, string text, float x, float y, float rotation)
		{
			contentByte.BeginText();
			contentByte.ShowTextAligned(alignment, text, x, y, rotation);
			contentByte.EndText();
		}

		public static MenovkaModel GetMenovka(this IPKOvca ovca)
		{
			return DatabaseUtils.Instance.GetMenovka(ovca.KROKR, ovca.PODNIK, ovca.STADO);
		}

		/// <summary>
		/// Count() enumerates the whole sequence to decide emptiness.
		/// </summary>
		public static Boolean IsEmpty<T>(this IEnumerable<T> collection)
		{
			return collection.Count() <= 0;
		}

		/// <summary>
		/// Invokes DataContext's ClearCache, which is not public, by reflection, so later queries
		/// reload entities instead of returning cached ones.
		/// </summary>
		public static void ClearCache(this System.Data.Linq.DataContext dataContext)
		{
			dataContext.GetType().InvokeMember("ClearCache", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.InvokeMethod, null, dataContext, null);
		}

		/// <summary>
		/// "ABCDE".Last(2) gives "DE"; when tailLength is at least the length, the whole string is
		/// returned.
		/// </summary>
		public static string Last(this string source, int tailLength)
		{
			return tailLength >= source.Length ? source : source.Substring(source.Length - tailLength);
		}

		/// <summary>
		/// Returns the row so several cells can be appended in one chained expression.
		/// </summary>
		public static DocumentFormat.OpenXml.Spreadsheet.Row AddChild(this DocumentFormat.OpenXml.Spreadsheet.Row row, DocumentFormat.OpenXml.Spreadsheet.Cell cell)
		{
			row.AppendChild(cell);
			return row;
		}

		/// <summary>
		/// Compares only the first searchCount entries, and the array must hold that many. Any
		/// count other than 2, 3 or 4, including 1, checks just array[0].
		/// </summary>
		public static bool Contains(this string[] array, int searchCount, string kodPlemena)
		{
			switch (searchCount)
			{
				case 2:
					return (array[0].Equals(kodPlemena) || array[1].Equals(kodPlemena));

				case 3:
					return (array[0].Equals(kodPlemena) || array[1].Equals(kodPlemena) || array[2].Equals(kodPlemena));

				case 4:
					return (array[0].Equals(kodPlemena) || array[1].Equals(kodPlemena) || array[2].Equals(kodPlemena) || array[3].Equals(kodPlemena));

				case 1:
				default:
					return array[0].Equals(kodPlemena);
			}
		}

		public static string RemoveWhitespace(this string str)
		{
			// A null separator array splits on whitespace, so joining with "" turns "a b\tc" into
			// "abc".
			return string.Join("", str.Split(default(string[]), StringSplitOptions.RemoveEmptyEntries));
		}

		public static bool TryParseIntNoOutput(this string str)
		{
			int i;
			return int.TryParse(str, out i);
		}

		/// <summary>
		/// Null gives false; otherwise only the year is compared with today's.
		/// </summary>
		public static bool IsThisYear(this DateTime? datumHodnotenia)
		{
			return datumHodnotenia.HasValue ? datumHodnotenia.Value.Year == DateTime.Today.Year : false;
		}
	}

	/// <summary>
	/// One shared instance is created in the static constructor. Its values are dependency
	/// properties, so UI elements can bind to Instance.
	/// </summary>
	public class WorkInProgressAnnouncer : DependencyObject
	{
		public static readonly DependencyProperty WorkInProgressProperty = DependencyProperty.Register("WorkInProgress", typeof(bool), typeof(WorkInProgressAnnouncer), new UIPropertyMetadata(false));

		public static readonly DependencyProperty WorkMessageProperty = DependencyProperty.Register("WorkMessage", typeof(string), typeof(WorkInProgressAnnouncer), new UIPropertyMetadata("Pracujem..."));

		public static WorkInProgressAnnouncer Instance { get; private set; }

		static WorkInProgressAnnouncer()
		{
			Instance = new WorkInProgressAnnouncer();
		}

		/// <summary>
		/// The setter runs SetValue through the dispatcher, so background threads can change the
		/// flag safely.
		/// </summary>
		public bool WorkInProgress
		{
			get { return (bool)GetValue(WorkInProgressProperty); }
			set
			{
				Dispatcher.Invoke(() => { SetValue(WorkInProgressProperty, value); });
			}
		}

		public string WorkMessage
		{
			get { return (string)GetValue(WorkMessageProperty); }
			set { Dispatcher.Invoke(() => { SetValue(WorkMessageProperty, value); }); }
		}
		/// <param name="workInProgress">Pracuje aplikacia? True = zobrazi se hourglass kurzor.</param>
		/// <param name="workMessage">Zobrazena sprava dole v statusbare.</param>
		public void SetWorkInProgress(bool workInProgress, string workMessage = "Pracujem...")
		{
			// Busy shows the wait cursor and disables the main window; not busy restores both. The
			// message goes back to the default whenever the caller omits it.
			if (workInProgress)
			{
				Dispatcher.Invoke(() =>
				{
					Mouse.OverrideCursor = Cursors.Wait;
					Application.Current.MainWindow.IsEnabled = false;
				});
			}
			else
			{
				Dispatcher.Invoke(() =>
				{
					Mouse.OverrideCursor = null;
					Application.Current.MainWindow.IsEnabled = true;
				});
			}
			WorkInProgress = workInProgress;
			WorkMessage = workMessage;
		}

		/// <summary>
		/// Changes only the message, leaving the busy flag, cursor and window state as they are.
		/// </summary>
		public void SetWorkInProgress(string workMessage)
		{
			WorkMessage = workMessage;
		}
	}
}
