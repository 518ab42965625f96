/*
 * Orders several record types by one key chosen at construction: LUC, CEHZ (for IPKOvca, the
 * concatenation of ZVSTAT and JCCEHZ), or, for IBonitacnyRodic only, DatumNarodenia. Each typed
 * Compare picks the string fields to compare and passes them to InnerCompare, which switches on
 * sortBy again. There, LUC gets a segment-wise comparison and every other key an ordinary string
 * comparison. Rodic delegates to the Ovca comparison, and the untyped overload forwards by runtime
 * type so the class also works with non-generic sorting APIs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DradaLix.Bonitacie;
using DradaLix.db;

namespace DradaLix
{
    internal class OvcaComparer : IComparer, IComparer<IPKOvca>, IComparer<Ovca>, IComparer<IBonitacnyRodic>, IComparer<Rodic>
    {
        /// <summary>
        /// Read by the typed Compare methods and by InnerCompare, so this one value decides both
        /// which field is compared and how it is compared.
        /// </summary>
        private readonly Sorting sortBy;

        public OvcaComparer(Sorting by)
        {
            sortBy = by;
        }

        /// <summary>
        /// Dispatches on the runtime type of x only; y is cast with "as", so a y of another type
        /// arrives as null. Any other type compares as equal (0).
        /// </summary>
        public int Compare(object x, object y)
        {
            int result = 0;
            if (x is IPKOvca)
                result = Compare(x as IPKOvca, y as IPKOvca);
            else if (x is Ovca)
                result = Compare(x as Ovca, y as Ovca);
            else if (x is IBonitacnyRodic)
                result = Compare(x as IBonitacnyRodic, y as IBonitacnyRodic);
            else if (x is Rodic)
                result = Compare(x as Rodic, y as Rodic);
            return result;
        }

        public int Compare(IPKOvca x, IPKOvca y)
        {
            int result;

            switch (sortBy)
            {
                case Sorting.LUC:
                    result = InnerCompare(x.LUC, y.LUC);
                    break;
                default:
                    // Any key other than LUC, including DatumNarodenia, compares ZVSTAT + JCCEHZ
                    // as a single string.
                    result = InnerCompare(x.ZVSTAT + x.JCCEHZ, y.ZVSTAT + y.JCCEHZ);
                    break;
            }

            return result;
        }

        public int Compare(Ovca x, Ovca y)
        {
            int result;

            switch (sortBy)
            {
                case Sorting.LUC:
                    result = InnerCompare(x.LUC, y.LUC);
                    break;
                default:
                    result = InnerCompare(x.CEHZ, y.CEHZ);
                    break;
            }

            return result;
        }

        public int Compare(IBonitacnyRodic x, IBonitacnyRodic y)
        {
            int result;

            switch (sortBy)
            {
                case Sorting.LUC:
                    result = InnerCompare(x.Rodic.Ovca.LUC, y.Rodic.Ovca.LUC);
                    break;
                // CEHZ and any unlisted key share this branch; case order in a C# switch does not
                // affect matching.
                case Sorting.CEHZ:
                default:
                    result = InnerCompare(x.Rodic.Ovca.CEHZ, y.Rodic.Ovca.CEHZ);
                    break;
                case Sorting.DatumNarodenia:
                    // A missing DatumNarodenia counts as 0 ticks, so records without a date sort
                    // before all dated ones.
                    long xDatum = x.Rodic.Ovca.DatumNarodenia?.Ticks ?? 0;
                    long yDatum = y.Rodic.Ovca.DatumNarodenia?.Ticks ?? 0;
                    result = xDatum.CompareTo(yDatum);
                    break;
            }

            return result;
        }

        public int Compare(Rodic x, Rodic y)
        {
            // x and y must be non-null because Ovca is read from both.
            return Compare(x.Ovca, y.Ovca);
        }

        /// <summary>
        /// For LUC, both strings must be non-null and non-empty after trimming dots, and all
        /// characters after the first must parse as an int; otherwise Substring or int.Parse
        /// throws.
        /// </summary>
        private int InnerCompare(string xParam, string yParam)
        {
            int result;

            switch (sortBy)
            {
                case Sorting.LUC:
                    // Example: "A9" vs "B1" is decided by 'A' before 'B'. "A12" vs "A9" share 'A',
                    // so length decides and "A9" sorts first. "A12" vs "A13" have equal length and
                    // compare as 12 against 13.
                    result = xParam.Trim(new[] {'.'}).Substring(0, 1).CompareTo(yParam.Trim(new[] {'.'}).Substring(0, 1));

                    if (result == 0)
                    {
                        result = xParam.Length - yParam.Length;

                        if (result == 0)
                        {
                            result = int.Parse(xParam.Substring(1)).CompareTo(int.Parse(yParam.Substring(1)));

                            // These later steps compare ever shorter suffixes, and each runs only
                            // while all earlier steps returned equal.
                            if (result == 0 && xParam.Length > 2)
                            {
                                result = int.Parse(xParam.Substring(2)).CompareTo(int.Parse(yParam.Substring(2)));

                                if (result == 0 && xParam.Length > 3)
                                {
                                    result = int.Parse(xParam.Substring(3)).CompareTo(int.Parse(yParam.Substring(3)));

                                    if (result == 0 && xParam.Length > 4)
                                    {
                                        result = int.Parse(xParam.Substring(4)).CompareTo(int.Parse(yParam.Substring(4)));
                                    }
                                }
                            }
                        }
                    }

                    break;
                default:
                    // Non-LUC keys use string.CompareTo, which is culture-sensitive.
                    result = xParam.CompareTo(yParam);
                    break;
            }

            return result;
        }
    }
}
