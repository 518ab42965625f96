/*
 * Moves sheep records between one shared LINQ to SQL context on the local main database and
 * short-lived contexts on the herd-book database, which holds ram, ewe and two offspring tables.
 * Herd-book rows are chosen by herd, sex and year and converted with Ovca.From. Their breed
 * combinations are saved to Ovca_Plemeno before the animals are queued on the shared context.
 * Because every instance method uses that one context, any SubmitChanges also saves changes queued
 * earlier by other methods. Other methods download a zip of bulk files that reloads the herd-book
 * and lookup tables, back up and restore the main database through SMO, apply schema scripts, and
 * track upload processes and sent flags.
 */
using Microsoft.SqlServer.Management.Smo;
using Newtonsoft.Json;
using DradaLix.Bonitacie;
using System.Collections.Generic;
using System.Linq;
using DradaLix.db;
using DradaLix.Models;
using System;
using System.IO;
using System.Data.Common;
using System.Data.SqlClient;
using System.Net.Http;
using System.Threading.Tasks;
using System.Data;
using System.Collections;
using System.Data.Linq;
using System.Windows;
using System.Linq.Expressions;
using System.IO.Compression;
using static DradaLix.Pdf.POP;
using DradaLix.Pdf;

namespace DradaLix
{
    /// <summary>
    /// Util class for all database relates morks(required stored procedures and procedures inside this class)
    /// </summary>
    public class DatabaseUtils
    {
        /// <summary>
        /// Lock object guarding the lazy creation of the single instance; it is static, so every
        /// reader of Instance locks the same object.
        /// </summary>
        private static object padlock = new object();

        /// <summary>
        /// The one main-database context used by all instance methods. It lives as long as the
        /// instance, so its identity cache and pending changes build up across calls until a
        /// SubmitChanges on any path saves them.
        /// </summary>
        private MainDatabaseDataContext db;
        /// <summary>
        /// Created on the first read of Instance and never replaced afterwards.
        /// </summary>
        private static DatabaseUtils instance;

        /// <summary>
        /// Private, so Instance is the only way to get an object, and the whole program shares one
        /// main-database context.
        /// </summary>
        private DatabaseUtils()
        {
            Db = new MainDatabaseDataContext();
        }

        /// <summary>
        /// Member Instance property. Used for inicializing instance of this class, if it wasnt yet created
        /// </summary>
        public static DatabaseUtils Instance
        {
            get
            {
                // Every read takes the lock, not only the first one, so two threads cannot both
                // see null and each build a context.
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new DatabaseUtils();
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// Db and the field db are the same context; methods below use either name interchangeably.
        /// </summary>
        public MainDatabaseDataContext Db { get => db; private set => db = value; }

        /// <summary>
        /// Tells whether an Ovca_Plemeno row already holds the breed combination encoded in a
        /// herd-book PLEM string. The string is read as four two-character breed slots at positions
        /// 0, 2, 4 and 6, followed by a two-character blood-share code at positions 8 and 9.
        /// </summary>
        public bool ContainsAlviriaPlemeno(string plem)
        {
            // plem must have at least 10 characters or Substring throws. Example: "AABB    01"
            // gives slot 1 "AA", slot 2 "BB", slots 3 and 4 null because they are blank, and
            // blood-share code "01".
            var plem1 = plem.Substring(0, 2).Trim();
            var plem2 = string.IsNullOrWhiteSpace(plem.Substring(2, 2)) ? null : plem.Substring(2, 2).Trim();
            var plem3 = string.IsNullOrWhiteSpace(plem.Substring(4, 2)) ? null : plem.Substring(4, 2).Trim();
            var plem4 = string.IsNullOrWhiteSpace(plem.Substring(6, 2)) ? null : plem.Substring(6, 2).Trim();
            // Unlike the breed slots, this code is not trimmed, so " 1" and "1 " are different
            // codes here and in the row that is created.
            var podielKrviKod = plem.Substring(8, 2);

            // Each slot uses a ternary because LINQ to SQL turns a comparison with a null variable
            // into "= NULL", which SQL never treats as true. The explicit "== null" branch becomes
            // IS NULL, so a blank slot matches rows that store NULL there.
            return Db.Ovca_Plemenos.Any(x => (plem1 == null ? x.KodPlemena_1 == null : x.KodPlemena_1 == plem1) && 
                                            (plem2 == null ? x.KodPlemena_2 == null : x.KodPlemena_2 == plem2) && 
                                            (plem3 == null ? x.KodPlemena_3 == null : x.KodPlemena_3 == plem3) && 
                                            (plem4 == null ? x.KodPlemena_4 == null : x.KodPlemena_4 == plem4) && 
                                            x.PodielKrviKod == podielKrviKod);
        }

        /// <summary>
        /// Adds an Ovca_Plemeno row for each PLEM string not yet in the table and saves all of them
        /// with one submit. Callers run it before queuing Ovca objects built from herd-book rows,
        /// so the breed rows are saved first. Because Db is shared, the same submit also saves
        /// anything else already queued on it.
        /// </summary>
        public void InsertFromAlviriaPlemena(IEnumerable<string> plemena)
        {
            foreach (var p in plemena)
            {
                // ContainsAlviriaPlemeno queries only the database, so rows queued by InsertOnSubmit
                // in this loop are not seen. The same breed combination arriving twice in one call
                // would be inserted twice.
                if (!ContainsAlviriaPlemeno(p))
                {
                    // With submit false the row is only queued; the single SubmitChanges after the
                    // loop saves the whole batch.
                    InsertFromAlviriaPlemeno(p, false);
                }
            }

            //sekvencna insercia, v jeden submit znemoznuje spravny check predchadzajuceho insert, hlada rozne objekty ale s rovnakymi hodnotami
            Db.SubmitChanges();
        }

        /// <summary>
        /// Moves the assessment date of a herd from oldDatumHodnotenia to newDatumHodnotenia.
        /// Adults get the new date in Rodic.DatumVyradenia; young animals get it in
        /// DatumHodnotenia. Herd-book animals of the old year that are missing locally are imported
        /// as presented. Changes are submitted in the finally block; on failure they are undone
        /// first and the error is passed on to the caller.
        /// </summary>
        public void UpdateDatumHodnotenia(MenovkaModel menovka, DateTime oldDatumHodnotenia, DateTime newDatumHodnotenia, BonitacieDataType typBonitacie)
        {
            try
            {
                // One timestamp for every animal touched in this call, so all of them carry the
                // same change time.
                var casZmeny = DateTime.Now;
                // Barany and Bahnice are handled as adults through Rodic, and Jahnicky and Jarky
                // as young animals through Ovca alone. Any other value changes nothing, but the
                // finally block still submits.
                switch (typBonitacie)
                {
                    case BonitacieDataType.Barany:
                    case BonitacieDataType.Bahnice:
                        // Every presented adult of the herd gets the new date, whatever its
                        // previous date was; the filter uses only the county and herd codes and
                        // the Predvedena flag.
                        foreach (var oldRodic in Db.Rodics.Where(x => x.Ovca.Predvedena
                                                                  && x.Ovca.KrajOkres == menovka.KrajOkres
                                                                  && x.Ovca.Stado == menovka.Stado))
                        {
                            oldRodic.Ovca.CasZmeny = casZmeny;
                            oldRodic.DatumVyradenia = newDatumHodnotenia;

                            // For an animal that was already sent, its links to upload processes
                            // are queued for deletion, so it is no longer tied to a process.
                            if (oldRodic.Ovca.Odoslane && oldRodic.Ovca.SpracovanieOvces.Count > 0)
                            {
                                Db.SpracovanieOvces.DeleteAllOnSubmit(oldRodic.Ovca.SpracovanieOvces);
                            }
                        }

                        using (var plemennaKnihaDb = new PlemennaKnihaDataContext())
                        {
                            // Herd-book ewes and rams of this herd whose DATNT falls in the old
                            // year. A missing DATNT reads as year 1 and is not matched. Both lists
                            // are loaded with ToList before the herd-book context is disposed.
                            var ovce = plemennaKnihaDb.SM_BAHNICAs.Where<IPKRodic>(x => x.KROKR == menovka.KrajOkres
                                                                           && x.STADO == menovka.Stado
                                                                           && x.DATNT.GetValueOrDefault().Year == oldDatumHodnotenia.Year)
                                                                  .ToList()
                            .Concat(plemennaKnihaDb.SM_BARANs.Where<IPKRodic>(x => x.KROKR == menovka.KrajOkres
                                                                      && x.STADO == menovka.Stado
                                                                      && x.DATNT.GetValueOrDefault().Year == oldDatumHodnotenia.Year)
                                                             .ToList());
                            // InsertFromAlviriaPlemena calls SubmitChanges on the shared context,
                            // so the date changes and link deletions queued above are saved here,
                            // before any new animal is queued.
                            InsertFromAlviriaPlemena(ovce.Select(x => x.PLEM).Distinct());


                            // Left as an unexecuted main-database query. Its Contains below runs
                            // in memory against this IQueryable, so it queries the database once
                            // for each herd-book animal.
                            var ovceJedinecneCisla = Db.Rodics.Where(x => x.Ovca.KrajOkres == menovka.KrajOkres
                                                                        && x.Ovca.Stado == menovka.Stado)
                                                              .Select(x => x.JedinecneCislo);
                            // Only herd-book animals whose number is missing among the local Rodic
                            // rows of the herd are imported; animals already present keep their
                            // local data.
                            var insertedOvce = ovce
                                               .Where(x => !ovceJedinecneCisla.Contains(x.JEDCIS))
                                               .Select(x => Ovca.From(x))
                                               .ToList();

                            // Imported adults get the same change time, are marked presented and
                            // carry the new date on their Rodic, like the existing adults updated
                            // above.
                            insertedOvce.ForEach(x => { x.CasZmeny = casZmeny; x.Predvedena = true; x.Rodic.DatumVyradenia = newDatumHodnotenia; });
                            Db.Ovcas.InsertAllOnSubmit(insertedOvce);
                        }
                        break;
                    case BonitacieDataType.Jahnicky:
                    case BonitacieDataType.Jarky:
                        // Young animals are Ovca rows without a Rodic. The rest of this case
                        // mirrors the adult one, but the new date goes into DatumHodnotenia.
                        foreach (var oldOvca in Db.Ovcas.Where(x => x.Predvedena
                                                                  && x.KrajOkres == menovka.KrajOkres
                                                                  && x.Stado == menovka.Stado
                                                                  && x.Rodic == null))
                        {
                            oldOvca.CasZmeny = casZmeny;
                            oldOvca.DatumHodnotenia = newDatumHodnotenia;

                            if (oldOvca.Odoslane && oldOvca.SpracovanieOvces.Count > 0)
                            {
                                Db.SpracovanieOvces.DeleteAllOnSubmit(oldOvca.SpracovanieOvces);
                            }
                        }

                        using (var plemennaKnihaDb = new PlemennaKnihaDataContext())
                        {
                            // All four herd-book tables are read, so adults of the old year are
                            // also candidates here. An animal is imported only if its number is
                            // missing from every local Ovca of the herd.
                            var ovce = plemennaKnihaDb.SM_APOTOMOKs.Where<IPKOvca>(x => x.KROKR == menovka.KrajOkres
                                                                            && x.STADO == menovka.Stado
                                                                            && x.DATNT.GetValueOrDefault().Year == oldDatumHodnotenia.Year)
                                                                    .ToList()
                            .Concat(plemennaKnihaDb.SM_BAHNICAs.Where<IPKOvca>(x => x.KROKR == menovka.KrajOkres
                                                                        && x.STADO == menovka.Stado
                                                                        && x.DATNT.GetValueOrDefault().Year == oldDatumHodnotenia.Year)
                                                                .ToList())
                            .Concat(plemennaKnihaDb.SM_BARANs.Where<IPKOvca>(x => x.KROKR == menovka.KrajOkres
                                                                        && x.STADO == menovka.Stado
                                                                        && x.DATNT.GetValueOrDefault().Year == oldDatumHodnotenia.Year)
                                                                .ToList())
                            .Concat(plemennaKnihaDb.SM_POTOMOKs.Where<IPKOvca>(x => x.KROKR == menovka.KrajOkres
                                                                            && x.STADO == menovka.Stado
                                                                            && x.DATNT.GetValueOrDefault().Year == oldDatumHodnotenia.Year)
                                                                .ToList());


                            InsertFromAlviriaPlemena(ovce.Select(x => x.PLEM).Distinct());

                            // Compares with every local animal of the herd, adults included, not
                            // just the young ones updated above.
                            var ovceJedinecneCisla = Db.Ovcas.Where(x => x.KrajOkres == menovka.KrajOkres
                                                                      && x.Stado == menovka.Stado)
                                                             .Select(y => y.JedinecneCislo);
                            var insertedOvce = ovce
                                               .Where(x => !ovceJedinecneCisla.Contains(x.JEDCIS))
                                               .Select(x => Ovca.From(x))
                                               .ToList();

                            // Imported young animals get the shared change time, the presented
                            // flag and the new DatumHodnotenia, as the existing ones did.
                            insertedOvce.ForEach(x => { x.CasZmeny = casZmeny; x.Predvedena = true; x.DatumHodnotenia = newDatumHodnotenia; });
                            Db.Ovcas.InsertAllOnSubmit(insertedOvce);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                // On failure, pending updates are reloaded from the database, pending deletes
                // are queued again as inserts and pending inserts are dropped. This keeps the
                // SubmitChanges in finally from saving a half-finished change.
                ChangeSet changes = Db.GetChangeSet();
                foreach (var update in changes.Updates)
                {
                    db.Refresh(System.Data.Linq.RefreshMode.OverwriteCurrentValues, changes.Updates);
                }

                foreach (var delete in changes.Deletes)
                {
                    db.GetTable(delete.GetType()).InsertOnSubmit(delete);
                }

                foreach (var insert in changes.Inserts)
                {
                    db.GetTable(insert.GetType()).DeleteOnSubmit(insert);
                }
                // throw without an argument keeps the original stack trace. The finally block
                // still runs SubmitChanges before the exception reaches the caller.
                throw;
            }
            finally
            {
                // Runs both on success and on failure; on failure it saves the reversed change
                // set. If this submit throws, its exception replaces the one rethrown above.
                Db.SubmitChanges();
            }
        }

        /// <summary>
        /// Builds the list of animals for one herd's assessment summary. It starts from herd-book
        /// animals assessed this year and adds local animals not placed in the herd book. It then
        /// adds herd-book animals still due for assessment that are not yet listed, and finally
        /// sets the presented flag on some of them. With isZchokLogged, only animals with a
        /// herd-book code (KODPK or KodPlemennejKnihy) are taken.
        /// </summary>
        public List<Ovca> GetOvceForSumarBonitacie(MenovkaModel menovka, bool isZchokLogged)
        {
            List<Ovca> ovce = new List<Ovca>();

            //mlade + dospele bonovane v minulom roku
            var currentYear = DateTime.Today.Year;
            // Young animals are offspring-table rows of the herd with sex JahnickaJarka, a DATNT
            // in the current year and a TRIED value. Adults are ewe and ram rows with a DATVYR in
            // the current year and a DOVOD. SelectMladeOvce and SelectDospeleOvce take a Func, so
            // their tables are read whole and filtered in memory.
            ovce = SelectMladeOvce(x => x.KROKR == menovka.KrajOkres && x.PODNIK == menovka.Podnik && x.STADO == menovka.Stado
                                && x.POHL == Pohlavie.JahnickaJarka && x.DATNT.HasValue && x.DATNT.Value.Year == currentYear
                                && (isZchokLogged ? x.KODPK != null : true) && x.TRIED != null)
                        .Select(x => Ovca.From(x))
                        .Union(SelectDospeleOvce(x => x.KROKR == menovka.KrajOkres && x.PODNIK == menovka.Podnik && x.STADO == menovka.Stado
                                && (x.POHL == Pohlavie.Bahnica || x.POHL == Pohlavie.Baran) && (isZchokLogged ? x.KODPK != null : true) && x.DATVYR.HasValue
                                && x.DATVYR.Value.Year == currentYear && x.DOVOD != null)
                        .Select(x => Ovca.From(x))).ToList();

            //mlade + dospele s chybajucou bonitaciou
            ovce = ovce.Union(Db.Ovcas.Where(x => x.KrajOkres == menovka.KrajOkres && x.Podnik == menovka.Podnik
                                             && x.Stado == menovka.Stado && (isZchokLogged ? x.KodPlemennejKnihy != null : true) && x.ZaradenieDoPK == false)).ToList();

            // The numbers come from the list built so far; Select captured that list object, so
            // reassigning ovce below does not change them. They are passed as except and checked
            // again after conversion, so listed animals are not added twice. The table calls add
            // adults still in service, plus offspring born this year (jahnicky true) or in the two
            // years before (false).
            var ovceCisla = ovce.Select(x => x.JedinecneCislo);
            //doplnenie o agregovane data z plisu
            ovce = ovce.Union(GetDataForBonitacie<SM_BAHNICA>(menovka, isZchokLogged, ovceCisla).Where(x => !ovceCisla.Contains(x.JEDCIS)).Select(x => Ovca.From(x)))
                .Union(GetDataForBonitacie<SM_BARAN>(menovka, isZchokLogged, ovceCisla).Where(x => !ovceCisla.Contains(x.JEDCIS)).Select(x => Ovca.From(x)))
                .Union(GetDataForBonitacie<SM_POTOMOK>(menovka, true, isZchokLogged, ovceCisla).Where(x => !ovceCisla.Contains(x.JEDCIS)).Select(x => Ovca.From(x)))
                .Union(GetDataForBonitacie<SM_APOTOMOK>(menovka, true, isZchokLogged, ovceCisla).Where(x => !ovceCisla.Contains(x.JEDCIS)).Select(x => Ovca.From(x)))
                .Union(GetDataForBonitacie<SM_POTOMOK>(menovka, false, isZchokLogged, ovceCisla).Where(x => !ovceCisla.Contains(x.JEDCIS)).Select(x => Ovca.From(x)))
                .Union(GetDataForBonitacie<SM_APOTOMOK>(menovka, false, isZchokLogged, ovceCisla).Where(x => !ovceCisla.Contains(x.JEDCIS)).Select(x => Ovca.From(x))).ToList();

            //oznacenie predvedenych zo starších bonitacii
            ovce.ForEach(x => { if ((x.DatumHodnotenia.GetValueOrDefault().Year != currentYear && x.Rodic?.DatumVyradenia == null) || x.DatumHodnotenia == null) x.Predvedena = true; });

            // Before returning, an animal was marked presented when it had no DatumHodnotenia, or
            // had one from another year and no Rodic.DatumVyradenia; an animal without a Rodic
            // counts as having none. The flag is only ever set here, never cleared.
            return ovce;
        }

        /// <summary>
        /// Creates the Ovca_Plemeno row for one PLEM string using the same slot layout as
        /// ContainsAlviriaPlemeno. It does not check for an existing row. With submit false, the row
        /// is only queued on the context.
        /// </summary>
        public Ovca_Plemeno InsertFromAlviriaPlemeno(string plem, bool submit)
        {
            // Unlike ContainsAlviriaPlemeno, the slots are trimmed first and then tested, which
            // has the same effect: a blank slot becomes null. Slot 1 is always stored trimmed and
            // never null, even when it is blank.
            var plem2 = plem.Substring(2, 2).Trim();
            var plem3 = plem.Substring(4, 2).Trim();
            var plem4 = plem.Substring(6, 2).Trim();

            var ovcaPlemeno = new Ovca_Plemeno
            {
                KodPlemena_1 = plem.Substring(0, 2).Trim(),
                KodPlemena_2 = string.IsNullOrWhiteSpace(plem2) ? null : plem2,
                KodPlemena_3 = string.IsNullOrWhiteSpace(plem3) ? null : plem3,
                KodPlemena_4 = string.IsNullOrWhiteSpace(plem4) ? null : plem4,
                PodielKrviKod = plem.Substring(8, 2)
            };

            Db.Ovca_Plemenos.InsertOnSubmit(ovcaPlemeno);

            // Batching callers pass false and submit once at the end. True saves at once, together
            // with anything else pending on the shared context.
            if (submit)
                SubmitChanges();

            return ovcaPlemeno;
        }


        /// <summary>
        /// Method for selecting the default bonitable animals from plemenna kniha, should only include own animals, but with Zchok flag, no further restriction for any breeding data is needed
        /// </summary>
        /// <param name="menovky"></param>
        /// <returns>list of the bonitable animals from plemenna kniha</returns>
        public IEnumerable<IEnumerable<T>> GetDataForBonitacie<T>(IEnumerable<MenovkaModel> menovky, bool zchok) where T : IPKRodic
        {
            foreach (var menovka in menovky)
            {
                // Yields one deferred query per herd. Each query is built on a context that is
                // disposed when the iterator moves on to the next herd or finishes, so each inner
                // sequence must be enumerated before the outer one advances.
                using (PlemennaKnihaDataContext plemennaKnihaDb = new PlemennaKnihaDataContext())
                {
                    // Adults still in service have no DOVOD and no DATVYR. Unlike the list
                    // overloads below, herds are matched only by county and herd code, without
                    // PODNIK.
                    yield return plemennaKnihaDb.GetTable(typeof(T)).Cast<T>().Where(x => x.KROKR == menovka.KrajOkres && x.STADO == menovka.Stado
                                               && x.DOVOD == null && !x.DATVYR.HasValue && (zchok ? x.KODPK != null : true));
                }
            }
        }

        /// <summary>
        /// Method for selecting the default bonitable animals from plemenna kniha, should only include own animals, but with Zchok flag, no further restriction for any breeding data is needed
        /// </summary>
        /// <param name="menovky"></param>
        /// <returns>list of the bonitable animals from plemenna kniha</returns>
        public IEnumerable<IEnumerable<T>> GetDataForBonitacie<T>(IEnumerable<MenovkaModel> menovky, bool jahnicky, bool zchok) where T : IPKPotomok
        {
            // The iterator body runs lazily, so the year is read when enumeration starts, not when
            // the method is called.
            var currentYear = DateTime.Today.Year;
            foreach (var menovka in menovky)
            {
                using (PlemennaKnihaDataContext plemennaKnihaDb = new PlemennaKnihaDataContext())
                {
                    // jahnicky true keeps females born in the current year; false keeps those born
                    // in the two years before. With current year Y, that means Y-2 and Y-1. A
                    // missing DATNAR reads as year 1 and matches neither. Rows that already have a
                    // TRIED value are skipped.
                    yield return plemennaKnihaDb.GetTable(typeof(T)).Cast<T>().Where(x => x.KROKR == menovka.KrajOkres && x.STADO == menovka.Stado
                                       && (zchok ? x.KODPK != null : true) && x.TRIED == null && x.POHL == Pohlavie.JahnickaJarka
                                       && ((!jahnicky && x.DATNAR.GetValueOrDefault().Year >= currentYear - 2 && x.DATNAR.GetValueOrDefault().Year < currentYear)
                                           || jahnicky && x.DATNAR.GetValueOrDefault().Year == currentYear));
                }
            }
        }

        public void InsertCreatedTlacivo(Tlaciva typTlaciva, UserModel user, IPKOvca ovca, TypPOP? typPOP)
        {
            // Only the first three characters of the enum description are stored as the file type;
            // a description shorter than three characters makes Substring throw.
            var typNazov = typTlaciva.GetDescription();
            // Records one printed form for the animal and saves it at once. Originalita holds the
            // numeric value of the POP type, or null when none is given.
            Db.PoPManagers.InsertOnSubmit(new PoPManager
            {
                ZVSTAT = ovca.ZVSTAT,
                CEHZ = ovca.JCCEHZ,
                TypSuboru = typNazov.Substring(0, 3),
                User = user.Account,
                Originalita = typPOP.HasValue ? (int?)typPOP : null,
                CasTlace = DateTime.Now
            });

            SubmitChanges();
        }

        /// <summary>
        /// Public overloads prepare their input for the private query: a null except becomes an
        /// empty sequence and a single herd becomes a one-element array.
        /// </summary>
        public List<T> GetDataForBonitacie<T>(MenovkaModel menovka, bool jahnicky, bool zchok, IEnumerable<string> except = null) where T : IPKPotomok
        {
            return GetDataForBonitacie<T>(menovka.KrajOkres, menovka.Podnik, menovka.Stado, jahnicky, zchok, except ?? Enumerable.Empty<string>());
        }

        /// <summary>
        /// A group supplies its key's KrajOkres and Podnik and the Stado of every member, so a
        /// member whose county or company codes differ from the key's is searched under the key's
        /// codes.
        /// </summary>
        public List<T> GetDataForBonitacie<T>(IGrouping<MenovkaModel, MenovkaModel> menovky, bool jahnicky, bool zchok, IEnumerable<string> except = null) where T : IPKPotomok
        {
            return GetDataForBonitacie<T>(menovky.Key.KrajOkres, menovky.Key.Podnik, menovky.Select(x => x.Stado), jahnicky, zchok, except ?? Enumerable.Empty<string>());
        }

        private List<T> GetDataForBonitacie<T>(string krajOkres, string podnik, string stado, bool jahnicky, bool zchok, IEnumerable<string> except) where T : IPKPotomok
        {
            return GetDataForBonitacie<T>(krajOkres, podnik, new string[] { stado }, jahnicky, zchok, except);
        }

        /// <summary>
        /// Loaded with ToList inside the using block, because the context is disposed on return.
        /// Animals whose JEDCIS is in except are left out.
        /// </summary>
        private List<T> GetDataForBonitacie<T>(string krajOkres, string podnik, IEnumerable<string> stada, bool jahnicky, bool zchok, IEnumerable<string> except) where T : IPKPotomok
        {
            var currentYear = DateTime.Today.Year;
            using (PlemennaKnihaDataContext plemennaKnihaDb = new PlemennaKnihaDataContext())
            {
                // Same age rule as the per-herd iterator above, but herds are also matched on
                // PODNIK.
                return plemennaKnihaDb.GetTable(typeof(T)).Cast<T>().Where(x => x.KROKR == krajOkres && x.PODNIK == podnik && stada.Contains(x.STADO)
                                   && (zchok ? x.KODPK != null : true) && x.TRIED == null && x.POHL == Pohlavie.JahnickaJarka
                                   && !except.Contains(x.JEDCIS)
                                   && (jahnicky ? x.DATNAR.GetValueOrDefault().Year == currentYear
                                                : x.DATNAR.GetValueOrDefault().Year >= currentYear - 2 && x.DATNAR.GetValueOrDefault().Year < currentYear))
                                   .ToList();
            }
        }

        /// <summary>
        /// Adult counterpart of the overloads above, reading the ram or ewe table chosen by T; it
        /// prepares except and the herds in the same way.
        /// </summary>
        public List<T> GetDataForBonitacie<T>(MenovkaModel menovka, bool zchok, IEnumerable<string> except = null) where T : IPKRodic
        {
            return GetDataForBonitacie<T>(menovka.KrajOkres, menovka.Podnik, menovka.Stado, zchok, except ?? Enumerable.Empty<string>());
        }

        public List<T> GetDataForBonitacie<T>(IGrouping<MenovkaModel, MenovkaModel> menovky, bool zchok, IEnumerable<string> except = null) where T : IPKRodic
        {
            return GetDataForBonitacie<T>(menovky.Key.KrajOkres, menovky.Key.Podnik, menovky.Select(x => x.Stado), zchok, except ?? Enumerable.Empty<string>());
        }

        private List<T> GetDataForBonitacie<T>(string krajOkres, string podnik, string stado, bool zchok, IEnumerable<string> except) where T : IPKRodic
        {
            return GetDataForBonitacie<T>(krajOkres, podnik, new string[] { stado }, zchok, except);
        }

        /// <summary>
        /// Adults still in service have no DOVOD and no DATVYR; the list is loaded before the
        /// context is disposed.
        /// </summary>
        private List<T> GetDataForBonitacie<T>(string krajOkres, string podnik, IEnumerable<string> stada, bool zchok, IEnumerable<string> except) where T : IPKRodic
        {
            using (PlemennaKnihaDataContext plemennaKnihaDb = new PlemennaKnihaDataContext())
            {
                return plemennaKnihaDb.GetTable(typeof(T)).Cast<T>().Where(x => x.KROKR == krajOkres && x.PODNIK == podnik && stada.Contains(x.STADO)
                                   && x.DOVOD == null && !x.DATVYR.HasValue && (zchok ? x.KODPK != null : true)
                                   && !except.Contains(x.JEDCIS))
                                   .ToList();
            }
        }

        /// <summary>
        /// Imports the adults of one herd that are still in service into the main database, skips
        /// animals already stored, and saves them.
        /// </summary>
        public void PrepareDataForBonitacie<T>(MenovkaModel menovka, bool zchok) where T : IPKRodic
        {
            InnerPrepareDataForBonitacie<T>(x => x.KROKR == menovka.KrajOkres && x.PODNIK == menovka.Podnik && x.STADO == menovka.Stado
                                               && x.DOVOD == null && !x.DATVYR.HasValue && (zchok ? x.KODPK != null : true));
        }

        /// <summary>
        /// Imports one herd's young females of the chosen age group, using the same age and TRIED
        /// rules as the list query.
        /// </summary>
        public void PrepareDataForBonitacie<T>(MenovkaModel menovka, bool jahnicky, bool zchok) where T : IPKPotomok
        {
            var currentYear = DateTime.Today.Year;
            InnerPrepareDataForBonitacie<T>(x => x.KROKR == menovka.KrajOkres && x.PODNIK == menovka.Podnik && x.STADO == menovka.Stado
                                               && (zchok ? x.KODPK != null : true) && x.TRIED == null && x.POHL == Pohlavie.JahnickaJarka
                                               && (jahnicky ? x.DATNAR.GetValueOrDefault().Year == currentYear
                                                            : x.DATNAR.GetValueOrDefault().Year >= currentYear - 2 && x.DATNAR.GetValueOrDefault().Year < currentYear));
        }

        /// <summary>
        /// filter is a Func, so Where binds to Enumerable.Where: the whole table is read and
        /// filtered in memory inside the using block.
        /// </summary>
        private void InnerPrepareDataForBonitacie<T>(Func<T, bool> filter) where T : IPKOvca
        {
            using (PlemennaKnihaDataContext plemennaKnihaDb = new PlemennaKnihaDataContext())
            {
                // InsertDataForBonitacie enumerates the filtered sequence twice, and both passes
                // run while this context is still open.
                InsertDataForBonitacie(plemennaKnihaDb.GetTable(typeof(T)).Cast<T>().Where(filter));
            }
        }

        private void InsertDataForBonitacie<T>(IEnumerable<T> animals) where T : IPKOvca
        {
            // Breed rows are added and saved first, so they exist before the animals are
            // submitted.
            var plemena = animals.Select(x => x.PLEM).Distinct();
            InsertFromAlviriaPlemena(plemena);

            // The inner Contains is a main-database query run once per animal while ToList builds
            // the list. Animals whose JEDCIS already exists as a JedinecneCislo are skipped.
            Db.Ovcas.InsertAllOnSubmit(animals.Where(ovca => !Db.Ovcas.Select(x => x.JedinecneCislo).Contains(ovca.JEDCIS))
                                              .Select(x => Ovca.From(x))
                                              .ToList());
            Db.SubmitChanges();
        }

        /// <summary>
        /// Deletes every animal linked through SpracovanieOvce to the given process IDs, then the
        /// process rows themselves; both deletions are saved with one submit.
        /// </summary>
        public void DeleteOvceAssignedToProcess(List<int> list)
        {
            var ovce = Db.SpracovanieOvces.Where(x => list.Contains(x.SpracovanieID)).Select(x => x.Ovca).ToList();
            Db.Ovcas.DeleteAllOnSubmit(ovce);

            var spracovania = Db.Spracovanies.Where(x => list.Contains(x.ID)).ToList();
            Db.Spracovanies.DeleteAllOnSubmit(spracovania);

            SubmitChanges();
            Db.ClearCache();
        }

        /// <summary>
        /// Returns null when no genotype matches and throws if the type occurs more than once.
        /// </summary>
        public Genotyp GetGenotyp(string typ)
        {
            return Db.Genotyps.SingleOrDefault(x => x.Typ == typ);
        }

        /// <summary>
        /// Copies the two Zatetovane values from the model onto its database record and saves;
        /// nothing happens when the model has no associated record.
        /// </summary>
        public void UpdateZatetovane(MenovkaModel menovkaModel)
        {
            var menovka = menovkaModel.GetAssociatedDbRecord();
            if (menovka != null)
            {
                menovka.ZatetovaneBaranceky = menovkaModel.ZatetovaneBaranceky;
                menovka.ZatetovaneJahnicky = menovkaModel.ZatetovaneJahnicky;
                SubmitChanges();
            }
        }

        /// <summary>
        /// Returns null when no code matches and throws on duplicates.
        /// </summary>
        public SC_PodKrvi GetPodielKrvi(string kod)
        {
            return Db.SC_PodKrvis.SingleOrDefault(x => x.Kod == kod);
        }

        /// <summary>
        /// Same lookup rule for breeds: null when nothing matches, an exception on duplicates.
        /// </summary>
        public SC_Plemena GetPlemeno(string kod)
        {
            return Db.SC_Plemenas.SingleOrDefault(x => x.KodPlemena == kod);
        }

        /// <summary>
        /// Same parsing and null-aware matching as ContainsAlviriaPlemeno, but it returns the row.
        /// More than one matching row makes SingleOrDefault throw.
        /// </summary>
        public Ovca_Plemeno GetFromAlviriaPlemeno(string plem)
        {
            var plem1 = plem.Substring(0, 2).Trim();
            var plem2 = string.IsNullOrWhiteSpace(plem.Substring(2, 2)) ? null : plem.Substring(2, 2).Trim();
            var plem3 = string.IsNullOrWhiteSpace(plem.Substring(4, 2)) ? null : plem.Substring(4, 2).Trim();
            var plem4 = string.IsNullOrWhiteSpace(plem.Substring(6, 2)) ? null : plem.Substring(6, 2).Trim();
            var podielKrviKod = plem.Substring(8, 2);

            return Db.Ovca_Plemenos.SingleOrDefault(x => (plem1 == null ? x.KodPlemena_1 == null : x.KodPlemena_1 == plem1) &&
                                                        (plem2 == null ? x.KodPlemena_2 == null : x.KodPlemena_2 == plem2) &&
                                                        (plem3 == null ? x.KodPlemena_3 == null : x.KodPlemena_3 == plem3) &&
                                                        (plem4 == null ? x.KodPlemena_4 == null : x.KodPlemena_4 == plem4) &&
                                                        x.PodielKrviKod == podielKrviKod);
        }

        /// <summary>
        /// Presented adults not yet sent, split by whether they are placed in the herd book. The
        /// query is deferred and runs on the shared context when it is enumerated.
        /// </summary>
        public IEnumerable<Rodic> GetDospeleOvceForUpload(bool plemennaKniha)
        {
            return Db.Rodics.Where(x => x.Ovca.ZaradenieDoPK == plemennaKniha && x.Ovca.Predvedena && !x.Ovca.Odoslane);
        }

        /// <summary>
        /// A group join against Rodic: an Ovca with no matching Rodic is treated as a young animal.
        /// Otherwise it uses the same presented, unsent and herd-book filter as the adults.
        /// </summary>
        public IEnumerable<Ovca> GetMladeOvceForUpload(bool plemennaKniha)
        {
            return from ovca in Db.Ovcas
                   join dospela in Db.Rodics on ovca.JedinecneCislo equals dospela.JedinecneCislo into joined
                   where joined.SingleOrDefault() == null && ovca.ZaradenieDoPK == plemennaKniha && ovca.Predvedena && !ovca.Odoslane
                   select ovca;
        }

        public IEnumerable<PoPManager> GetVytlacenePOP()
        {
            // Printed forms whose Odoslane flag is still false.
            return Db.PoPManagers.Where(x => !x.Odoslane);
        }

        /// <summary>
        /// Mostly archeology, method with no other use than for debugging and testing
        /// </summary>
        /// <param name="cehz"></param>
        /// <returns></returns>
        public bool ContainsAnimal(string cehz)
        {
            // Matches the unique number, the full CEHZ, or CEHZ with its first two characters
            // removed, so a number given without its two-character prefix is also found.
            return Db.Ovcas.Any(animal => animal.JedinecneCislo == cehz || animal.CEHZ == cehz || animal.CEHZ.Substring(2) == cehz);
        }

        /// <summary>
        /// Download and extract update db archive and then executes BULK INSERT to update the local database.
        /// This download is intended to be ment to download only a resource much smaller than the entire database
        /// </summary>
        /// <param name="user">current user</param>
        /// <returns>true - if db was updated successfuly, false - if update failed</returns>
        public async Task<bool> RodokmenUpdateDb(UserModel user)
        {
            try
            {
                //dial api
                HttpResponseMessage response = await HttpUtils.Instance.GetDbUpdateAsync(user);

                // Work folder under the current directory. It is deleted and recreated for every
                // download, so files from an earlier update cannot mix with the new ones.
                DirectoryInfo updateDirectory = new DirectoryInfo(string.Format("{0}{1}RodokmenDbUpdate", Environment.CurrentDirectory, Path.DirectorySeparatorChar));
                // A null or unsuccessful response skips all work; the method then returns false
                // without showing a message.
                if (response != null && response.IsSuccessStatusCode)
                {
                    //datacheck
                    if (response.Content.Headers.ContentType.MediaType != "application/zip")
                    {
                        ShowErrorMessage();
                        return false;
                    }

                    //getfile
                    if (updateDirectory.Exists)
                    {
                        updateDirectory.Delete(true);
                    }

                    updateDirectory.Create();

                    var archive = new FileInfo(string.Format("{0}{1}export.zip", updateDirectory.FullName, Path.DirectorySeparatorChar));

                    using (var fileStream = archive.Create())
                    {
                        var stream = await response.Content.ReadAsStreamAsync();
                        stream.Seek(0, SeekOrigin.Begin);

                        await stream.CopyToAsync(fileStream);
                    }
                    //instalacna databaza dava novu file so zanedbatelnou velkostou > kontrola velkosti archivu
                    if (archive.Length / 1000000 < 1)
                    {
                        // Reached when the integer division gives 0. A 999,999-byte archive gives
                        // 0 and is refused, while a 1,500,000-byte archive gives 1 and is
                        // accepted, so anything under one million bytes counts as a failed
                        // download.
                        ShowErrorMessage();
                        return false;
                    }

                    //extract
                    ZipFile.ExtractToDirectory(archive.FullName, updateDirectory.FullName);

                    // Placeholders are the database, the table, the data file and the format file.
                    // BULK INSERT reads both files on the database server, so the server must
                    // reach the extract folder under the same path. TABLOCK locks the table for
                    // the load.
                    string bulkCommand = "BULK INSERT [{0}].[dbo].[{1}] FROM '{2}' WITH (FORMATFILE = '{3}', TABLOCK)";
                    // Single quotes are doubled because the path is placed inside T-SQL string
                    // literals.
                    string updatePath = updateDirectory.FullName.Replace("'", "''");
                    DbCommand cmd;

                    using (var plemennaKnihaDb = new PlemennaKnihaDataContext())
                    {
                        //insert new
                        if (plemennaKnihaDb.Connection.State != ConnectionState.Open)
                        {
                            // Opened by hand, so the ALTER DATABASE commands and the transaction
                            // below all share this one connection.
                            plemennaKnihaDb.Connection.Open();
                        }

                        cmd = plemennaKnihaDb.Connection.CreateCommand();
                        cmd.CommandType = CommandType.Text;

                        // BULK_LOGGED keeps the bulk loads minimally logged. The model is set back
                        // to FULL in finally, also after a failed load or an early return.
                        cmd.CommandText = string.Format("ALTER DATABASE [{0}] SET RECOVERY BULK_LOGGED", plemennaKnihaDb.Connection.Database);
                        // ALTER DATABASE cannot run inside a user transaction, so the recovery
                        // model is changed before the transaction starts and is reset in finally
                        // after the transaction has ended.
                        cmd.ExecuteNonQuery();

                        // The truncates and the four loads run in one transaction, so a failed or
                        // refused load leaves the herd-book tables as they were.
                        try
                        {
                            // The same transaction is set on the command and on the context. With
                            // a local transaction open on a connection, every command must carry
                            // it, including the ones ExecuteCommand issues.
                            using (cmd.Transaction = plemennaKnihaDb.Transaction = plemennaKnihaDb.Connection.BeginTransaction())
                            {
                                //delete data from plemenna kniha
                                plemennaKnihaDb.ExecuteCommand("TRUNCATE TABLE SM_APOTOMOK");
                                plemennaKnihaDb.ExecuteCommand("TRUNCATE TABLE SM_POTOMOK");
                                plemennaKnihaDb.ExecuteCommand("TRUNCATE TABLE SM_BAHNICA");
                                plemennaKnihaDb.ExecuteCommand("TRUNCATE TABLE SM_BARAN");

                                cmd.CommandText = string.Format(bulkCommand, plemennaKnihaDb.Connection.Database, "SM_APOTOMOK", updatePath + @"\apotomok.bcp", updatePath + @"\apotomokFormatFile.fmt");
                                // The loads run in the order APOTOMOK, POTOMOK, BAHNICA, BARAN. A
                                // negative row count counts as failure: the message is shown and
                                // the return passes through the using and finally blocks.
                                if (cmd.ExecuteNonQuery() < 0)
                                {
                                    ShowErrorMessage();
                                    return false;
                                }

                                cmd.CommandText = string.Format(bulkCommand, plemennaKnihaDb.Connection.Database, "SM_POTOMOK", updatePath + @"\potomok.bcp", updatePath + @"\potomokFormatFile.fmt");
                                if (cmd.ExecuteNonQuery() < 0)
                                {
                                    ShowErrorMessage();
                                    return false;
                                }

                                cmd.CommandText = string.Format(bulkCommand, plemennaKnihaDb.Connection.Database, "SM_BAHNICA", updatePath + @"\bahnica.bcp", updatePath + @"\bahnicaFormatFile.fmt");
                                if (cmd.ExecuteNonQuery() < 0)
                                {
                                    ShowErrorMessage();
                                    return false;
                                }

                                cmd.CommandText = string.Format(bulkCommand, plemennaKnihaDb.Connection.Database, "SM_BARAN", updatePath + @"\baran.bcp", updatePath + @"\baranFormatFile.fmt");
                                if (cmd.ExecuteNonQuery() < 0)
                                {
                                    ShowErrorMessage();
                                    return false;
                                }

                                cmd.Transaction.Commit();
                            }
                        }
                        finally
                        {
                            // Cleared because the transaction has ended, so the ALTER below runs
                            // outside it.
                            cmd.Transaction = null;
                            cmd.CommandText = string.Format("ALTER DATABASE [{0}] SET RECOVERY FULL", plemennaKnihaDb.Connection.Database);
                            cmd.ExecuteNonQuery();
                        }
                    }

                    // Second phase, on the main database. It is reached only after the herd-book
                    // phase has committed.
                    if (Db.Connection.State != ConnectionState.Open)
                    {
                        Db.Connection.Open();
                    }

                    cmd = Db.Connection.CreateCommand();
                    cmd.CommandType = CommandType.Text;

                    // Db.Transaction makes every ExecuteCommand below run in this transaction.
                    // Leaving the using block without Commit rolls all of them back, including the
                    // schema changes.
                    using (Db.Transaction = Db.Connection.BeginTransaction())
                    {
                        //insert into nakupny trh table
                        Db.ExecuteCommand("TRUNCATE TABLE NakupnyTrh");
                        // The purchase-market table is replaced completely from its file.
                        Db.ExecuteCommand(string.Format(bulkCommand, db.Connection.Database, "NakupnyTrh", updatePath + @"\nakupneTrhy.bcp", updatePath + @"\nakupnyTrhFormatFile.fmt"));

                        //MERGE into menovka table
                        Db.ExecuteCommand("CREATE TABLE [dbo].[TEMP_NM_MenStadOv] ( [KrOkr]          VARCHAR(3)   NOT NULL, [PODNIK]         VARCHAR(3)   NOT NULL, [CHOV]           VARCHAR(3)   NOT NULL, [NAZOV]          NVARCHAR(30) NULL, [CISFARMY]       VARCHAR(6)   NULL, [ZRUS]           VARCHAR(1)   NULL, [NazPod]         NVARCHAR(70) NULL, [NazPod2]        NVARCHAR(30) NULL, [NazPSkr]        NVARCHAR(25) NULL, [STKU]           VARCHAR(1)   NULL, [PLEM]           VARCHAR(8)   NULL, [CISKON]         VARCHAR(5)   NULL, [CISZOO]         VARCHAR(5)   NULL, [VYKKU]          VARCHAR(1)   NULL, [RCHPLEMK]       BIT           NULL, [ROKZARPK]       VARCHAR(4)   NULL, [DATZRUS]        DATETIME      NULL, [EXPCHOV]        VARCHAR(1)   NULL, [UZITZST]        VARCHAR(1)   NULL, [KOMUZOS]        VARCHAR(1)   NULL, [TLACKU]         VARCHAR(1)   NULL, [TLACKMU]        VARCHAR(1)   NULL, [NazStKU]        NVARCHAR(3)  NULL, [NazVykKU]       NVARCHAR(10) NULL, [Plem1]          VARCHAR(2)   NULL, [Plem2]          VARCHAR(2)   NULL, [Plem3]          VARCHAR(2)   NULL, [Plem4]          VARCHAR(2)   NULL)");
                        // The herd list is not truncated. The file's rows go into the staging
                        // table created above, and the MERGE on KrOkr, PODNIK and CHOV updates
                        // existing herds and inserts new ones. Herds missing from the file are
                        // kept.
                        Db.ExecuteCommand(string.Format(bulkCommand, db.Connection.Database, "TEMP_NM_MenStadOv", updatePath + @"\menovka.bcp", updatePath + @"\menovkaFormatFile.fmt"));
                        Db.ExecuteCommand("MERGE [dbo].[NM_MenStadOv] AS TargetTable USING [dbo].[TEMP_NM_MenStadOv] AS SourceTable ON (TargetTable.KrOkr = SourceTable.KrOkr AND TargetTable.PODNIK = SourceTable.PODNIK AND TargetTable.CHOV = SourceTable.CHOV) WHEN NOT MATCHED THEN INSERT ([KrOkr], [PODNIK], [CHOV], [NAZOV], [CISFARMY], [ZRUS], [NazPod], [NazPod2], [NazPSkr], [STKU], [PLEM], [CISKON], [CISZOO], [VYKKU], [RCHPLEMK], [ROKZARPK], [DATZRUS], [EXPCHOV], [UZITZST], [KOMUZOS], [TLACKU], [TLACKMU], [NazStKU], [NazVykKU], [Plem1], [Plem2], [Plem3], [Plem4]) VALUES (SourceTable.[KrOkr], SourceTable.[PODNIK], SourceTable.[CHOV], SourceTable.[NAZOV], SourceTable.[CISFARMY], SourceTable.[ZRUS], SourceTable.[NazPod], SourceTable.[NazPod2], SourceTable.[NazPSkr], SourceTable.[STKU], SourceTable.[PLEM], SourceTable.[CISKON], SourceTable.[CISZOO], SourceTable.[VYKKU], SourceTable.[RCHPLEMK], SourceTable.[ROKZARPK], SourceTable.[DATZRUS], SourceTable.[EXPCHOV], SourceTable.[UZITZST], SourceTable.[KOMUZOS], SourceTable.[TLACKU], SourceTable.[TLACKMU], SourceTable.[NazStKU], SourceTable.[NazVykKU], SourceTable.[Plem1], SourceTable.[Plem2], SourceTable.[Plem3], SourceTable.[Plem4])" +
                                                  "WHEN MATCHED THEN UPDATE SET TargetTable.[KrOkr] = SourceTable.[KrOkr],TargetTable.[PODNIK] = SourceTable.[PODNIK],TargetTable.[CHOV] = SourceTable.[CHOV],TargetTable.[NAZOV] = SourceTable.[NAZOV],TargetTable.[CISFARMY] = SourceTable.[CISFARMY],TargetTable.[ZRUS] = SourceTable.[ZRUS],TargetTable.[NazPod] = SourceTable.[NazPod],TargetTable.[NazPod2] = SourceTable.[NazPod2], TargetTable.[NazPSkr] = SourceTable.[NazPSkr], TargetTable.[STKU] = SourceTable.[STKU], TargetTable.[PLEM] = SourceTable.[PLEM], TargetTable.[CISKON] = SourceTable.[CISKON], TargetTable.[CISZOO] = SourceTable.[CISZOO], TargetTable.[VYKKU] = SourceTable.[VYKKU], TargetTable.[RCHPLEMK] = SourceTable.[RCHPLEMK], TargetTable.[ROKZARPK] = SourceTable.[ROKZARPK], TargetTable.[DATZRUS] = SourceTable.[DATZRUS], TargetTable.[EXPCHOV] = SourceTable.[EXPCHOV], TargetTable.[UZITZST] = SourceTable.[UZITZST], TargetTable.[KOMUZOS] = SourceTable.[KOMUZOS], TargetTable.[TLACKU] = SourceTable.[TLACKU], TargetTable.[TLACKMU] = SourceTable.[TLACKMU], TargetTable.[NazStKU] = SourceTable.[NazStKU], TargetTable.[NazVykKU] = SourceTable.[NazVykKU], TargetTable.[Plem1] = SourceTable.[Plem1], TargetTable.[Plem2] = SourceTable.[Plem2], TargetTable.[Plem3] = SourceTable.[Plem3], TargetTable.[Plem4] = SourceTable.[Plem4];");
                        // The staging table is dropped inside the transaction, so a rollback also
                        // removes it.
                        Db.ExecuteCommand("DROP TABLE [dbo].[TEMP_NM_MenStadOv]");

                        //insert into genotyp table
                        Db.ExecuteCommand("ALTER TABLE Ovca DROP CONSTRAINT FK_Ovca_Genotyp");
                        // SQL Server refuses TRUNCATE on a table that a foreign key references, so
                        // FK_Ovca_Genotyp was dropped before the load and is recreated after it.
                        // SC_SubLin and SC_Plemena follow the same pattern below.
                        Db.ExecuteCommand("TRUNCATE TABLE Genotyp");
                        Db.ExecuteCommand(string.Format(bulkCommand, db.Connection.Database, "Genotyp", updatePath + @"\genotyp.bcp", updatePath + @"\genotypFormatFile.fmt"));
                        // A new constraint is added WITH CHECK by default. Any Ovca.GenTyp value
                        // missing from the new file makes this statement fail and rolls back the
                        // whole main-database phase.
                        Db.ExecuteCommand("ALTER TABLE Ovca ADD CONSTRAINT [FK_Ovca_Genotyp] FOREIGN KEY ([GenTyp]) REFERENCES [dbo].[Genotyp] ([Typ])");

                        //insert into linie table
                        Db.ExecuteCommand("ALTER TABLE Ovca DROP CONSTRAINT FK_Ovca_Linia");
                        Db.ExecuteCommand("TRUNCATE TABLE SC_SubLin");
                        Db.ExecuteCommand(string.Format(bulkCommand, db.Connection.Database, "SC_SubLin", updatePath + @"\linie.bcp", updatePath + @"\linieFormatFile.fmt"));
                        // Same check for CisloLinie against the reloaded SC_SubLin rows.
                        Db.ExecuteCommand("ALTER TABLE Ovca ADD CONSTRAINT [FK_Ovca_Linia] FOREIGN KEY ([CisloLinie]) REFERENCES [dbo].[SC_SubLin] ([CISLIN])");

                        //insert into plemena table
                        Db.ExecuteCommand("ALTER TABLE Ovca_Plemeno DROP CONSTRAINT FK_Ovca_Plemeno_1");
                        Db.ExecuteCommand("ALTER TABLE Ovca_Plemeno DROP CONSTRAINT FK_Ovca_Plemeno_2");
                        Db.ExecuteCommand("ALTER TABLE Ovca_Plemeno DROP CONSTRAINT FK_Ovca_Plemeno_3");
                        Db.ExecuteCommand("ALTER TABLE Ovca_Plemeno DROP CONSTRAINT FK_Ovca_Plemeno_4");
                        // Ovca_Plemeno has four foreign keys, one per breed slot, all pointing to
                        // SC_Plemena, so all four are dropped before the truncate and re-added
                        // after it.
                        Db.ExecuteCommand("TRUNCATE TABLE SC_Plemena");
                        Db.ExecuteCommand(string.Format(bulkCommand, db.Connection.Database, "SC_Plemena", updatePath + @"\plemena.bcp", updatePath + @"\plemenaFormatFile.fmt"));
                        Db.ExecuteCommand("ALTER TABLE Ovca_Plemeno ADD CONSTRAINT [FK_Ovca_Plemeno_1] FOREIGN KEY ([KodPlemena_1]) REFERENCES [dbo].[SC_Plemena] ([KodPlemena])");
                        Db.ExecuteCommand("ALTER TABLE Ovca_Plemeno ADD CONSTRAINT [FK_Ovca_Plemeno_2] FOREIGN KEY ([KodPlemena_2]) REFERENCES [dbo].[SC_Plemena] ([KodPlemena])");
                        Db.ExecuteCommand("ALTER TABLE Ovca_Plemeno ADD CONSTRAINT [FK_Ovca_Plemeno_3] FOREIGN KEY ([KodPlemena_3]) REFERENCES [dbo].[SC_Plemena] ([KodPlemena])");
                        Db.ExecuteCommand("ALTER TABLE Ovca_Plemeno ADD CONSTRAINT [FK_Ovca_Plemeno_4] FOREIGN KEY ([KodPlemena_4]) REFERENCES [dbo].[SC_Plemena] ([KodPlemena])");

                        Db.Transaction.Commit();
                    }
                    // Reset on success as well, because the context keeps whatever Transaction it
                    // was given.
                    Db.Transaction = null;

                    // The update time is saved only after both phases have committed.
                    Properties.Settings.Default.LastDBUpdateTime = DateTime.Now;
                    Properties.Settings.Default.Save();
                    return true;
                }
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                // Leaving the using block has already rolled the transaction back; it is only
                // cleared from the context, so later submits do not run in it.
                Db.Transaction?.Dispose();
                Db.Transaction = null;
                // Unlike the checked failures above, exceptions show their own message instead of
                // ShowErrorMessage.
                MessageBox.Show(ex.Message, "Aktualizácia databázy", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            return false;
        }

        /// <summary>
        /// Creates the process row and one SpracovanieOvce link for each adult and each young
        /// animal of the upload. Everything is saved in one submit, so the process and its links
        /// appear together.
        /// </summary>
        public void AssignOvceToProcess(OvceUploadModel ovceUploadModel, DataProcessModel dataProcessModel)
        {
            //save data
            Db.Spracovanies.InsertOnSubmit(new Spracovanie()
            {
                ID = dataProcessModel.ID,
                Stav = dataProcessModel.Stav,
                Login = dataProcessModel.Login
            });

            Db.SpracovanieOvces.InsertAllOnSubmit(ovceUploadModel.DospeleOvce.Select(x => new SpracovanieOvce()
            {
                JedinecneCislo = x.JedinecneCislo,
                SpracovanieID = dataProcessModel.ID
            }));

            Db.SpracovanieOvces.InsertAllOnSubmit(ovceUploadModel.MladeOvce.Select(x => new SpracovanieOvce()
            {
                JedinecneCislo = x.JedinecneCislo,
                SpracovanieID = dataProcessModel.ID
            }));

            SubmitChanges();
        }

        /// <summary>
        /// Sets Odoslane on each listed animal and printed form and saves once. Each value needs
        /// exactly one matching row: SingleOrDefault throws on duplicates, and a missing row gives
        /// null, whose property access throws.
        /// </summary>
        public void MarkAsSent(IEnumerable<long> odoslanePOP, IEnumerable<string> odoslaneOvce)
        {
            foreach (var jedinecneCislo in odoslaneOvce)
            {
                Db.Ovcas.SingleOrDefault(x => x.JedinecneCislo == jedinecneCislo).Odoslane = true;
            }

            foreach (int popID in odoslanePOP)
            {
                Db.PoPManagers.SingleOrDefault(x => x.ID == popID).Odoslane = true;
            }

            SubmitChanges();
        }

        private void ShowErrorMessage()
        {
            // Shared message for the checked failures of the database update.
            MessageBox.Show("Pri aktualizácií databázy došlo k chybe a aktualizácia bola predčasne ukončená.", "Aktualizácia databázy", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        public IEnumerable<MenovkaModel> GetMenovky(bool onlyNonCanceled = true)
        {
            // With the default true, only herds without a ZRUS value are returned.
            return GetMenovky(x => onlyNonCanceled ? x.ZRUS == null : true);
        }

        public IEnumerable<MenovkaModel> GetBonitovaneMenovky()
        {
            // Herds with an adult or young-animal assessment date in the current year, sorted by
            // IDChovu.
            var currentYear = DateTime.Today.Year;
            return GetMenovky(x => (x.DatumBonitacieDospele.HasValue && x.DatumBonitacieDospele.Value.Year == currentYear) ||
                              (x.DatumBonitacieMlade.HasValue && x.DatumBonitacieMlade.Value.Year == currentYear))
                   .OrderBy(x => x.IDChovu);
        }

        public IEnumerable<MenovkaModel> GetMenovky(Func<NM_MenStadOv, bool> func)
        {
            // func is a Func, so the whole NM_MenStadOv table is read and filtered in memory. The
            // result is lazy and calls ToModel on each row when it is enumerated.
            return db.NM_MenStadOvs.Where(func).Select(x => x.ToModel());
        }

        public MenovkaModel GetMenovka(Func<NM_MenStadOv, bool> func)
        {
            // Returns null when no herd matches and throws when more than one does.
            return GetMenovky(func).SingleOrDefault();
        }

        public IEnumerable<MenovkaModel> GetGroupedMenovky(Func<NM_MenStadOv, bool> whereFunc, Func<NM_MenStadOv, MenovkaModel> groupFunc, IEqualityComparer<MenovkaModel> equalityComparer)
        {
            // Groups the filtered herds by the model groupFunc builds and returns one key per
            // group; equalityComparer decides which models fall into the same group. AsEnumerable
            // keeps the grouping in memory.
            return db.NM_MenStadOvs.Where(whereFunc)
                                   .AsEnumerable()
                                   .GroupBy(groupFunc, equalityComparer)
                                   .Select(x => x.Key);
        }

        public MenovkaModel GetMenovka(string krokr, string podnik, string stado)
        {
            // Finds a herd by its three codes, with stado compared against CHOV.
            return GetMenovka(x => x.KrOkr == krokr && x.PODNIK == podnik && x.CHOV == stado);
        }

        /// <summary>
        ///     Method used for creating a database backup. In this method, there is no usage of System.Data.SqlClient except for get a connection string(as there is no other way). Smo objects seems to be more than enough.
        /// </summary>
        /// <returns></returns>
        public bool Backup(bool onUpdate = false)
        {
            try
            {
                // The file goes into a backups folder under DataDirectory, with an optional
                // UPGRADE_ prefix and the current time in its name. Any failure is logged and
                // reported as false.
                var path = string.Format(@"{0}{1}backups{1}{2}backup_{3}.bak", AppDomain.CurrentDomain.GetData("DataDirectory"), Path.DirectorySeparatorChar, onUpdate ? "UPGRADE_" : null, DateTime.Now.ToString("dd.MM.yyy_HH_mm_ss"));

                if (Db.Connection.State != ConnectionState.Open)
                {
                    Db.Connection.Open();
                }

                // Full backup of the database that Db is connected to.
                Backup backup = new Backup();
                backup.Database = Db.Connection.Database;
                backup.Action = BackupActionType.Database;

                backup.LogTruncation = BackupTruncateLogType.TruncateOnly;

                backup.Devices.AddDevice(path, DeviceType.File);
                // SMO runs the backup on a connection of its own client, built from the same
                // connection string.
                backup.SqlBackup(new Server(new Microsoft.SqlServer.Management.Common.ServerConnection(new Microsoft.Data.SqlClient.SqlConnection(Db.Connection.ConnectionString))));
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Overwrites the main database from a backup file using SMO. Opening the connection or
        /// building the relocation list can throw to the caller; only the SMO restore itself is
        /// caught and reported as false.
        /// </summary>
        public bool Restore(string backupPath)
        {
            if (Db.Connection.State != ConnectionState.Open)
            {
                Db.Connection.Open();
            }

            // ReplaceDatabase lets the restore overwrite the existing database, and NoRecovery
            // false brings it online when the restore finishes.
            Restore restore = new Restore
            {
                Database = Db.Connection.Database,
                Action = RestoreActionType.Database,
                ReplaceDatabase = true,
                NoRecovery = false
            };
            restore.Devices.AddDevice(backupPath, DeviceType.File);
            // The logical file names in the backup must be dradaLixDb and dradaLixDb_log.
            // Connection.Database is used as the data file path, which assumes the database name
            // is a file path such as an attached .mdf.
            restore.RelocateFiles.Add(new RelocateFile("dradaLixDb", Db.Connection.Database));
            // LogPath finds the log file in the same folder as the data file.
            restore.RelocateFiles.Add(new RelocateFile("dradaLixDb_log", LogPath(Db.Connection.Database)));

            //Change to master database before restoring
            Db.Connection.ChangeDatabase("master");

            try
            {
                //restore on a connection of SMO's own client, also moved to master
                var restoreConnection = new Microsoft.Data.SqlClient.SqlConnection(Db.Connection.ConnectionString);
                restoreConnection.Open();
                restoreConnection.ChangeDatabase("master");
                restore.SqlRestore(new Server(new Microsoft.SqlServer.Management.Common.ServerConnection(restoreConnection)));
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                return false;
            }
            finally
            {
                // Switches the context's connection back to the restored database whether the
                // restore succeeded or not.
                Db.Connection.ChangeDatabase(restore.Database);
            }

            return true;
        }

        private string LogPath(string database)
        {
            // Looks in the data file's folder for the one file ending in "db_log.ldf", compared
            // ordinally and so case-sensitively. Single throws if there is no such file or more
            // than one.
            return Directory.EnumerateFiles(Path.GetDirectoryName(database)).Single(x => x.EndsWith("db_log.ldf", StringComparison.Ordinal));
        }

        /// <summary>
        /// Method wrapper for subbmiting changes to the Database, in cake of the other databases (plemena kniha etc.) if it ever becomes neccessary. Currently only RVD Database
        /// </summary>
        public void SubmitChanges()
        {
            // Saves every change pending on the shared context, including changes queued by other
            // methods.
            db.SubmitChanges();
        }

        /// <summary>
        /// Select any properity of User from database.
        /// </summary>
        /// <typeparam name="T">Any User class properities</typeparam>
        /// <param name="func">Lambda function for selecting the desired properity</param>
        /// <returns>List of User class properities by function</returns>
        public List<T> SelectUserUsers<T>(Func<DradaLix.db.User, T> func)
        {
            // func is a Func, so all users are loaded and projected in memory.
            return db.Users.Select(func).ToList();
        }

        public SC_SubLin GetLinia(string cisloLinie)
        {
            // Returns null when no line matches and throws on duplicates.
            return Db.SC_SubLins.SingleOrDefault(x => x.CISLIN == cisloLinie);
        }

        #region Plemenna kniha selects

        /// <summary>
        /// Method for testing if the plemenna kniha tables are empty(no usage for the dradalix, archived mostly)
        /// </summary>
        /// <returns></returns>
        public static bool IsPKEmpty()
        {
            using (var plemennaKnihaDb = new PlemennaKnihaDataContext())
            {
                return plemennaKnihaDb.IsEmpty();
            }
        }

        public static string GetLiniaOtca(string cisloOtca)
        {
            using (PlemennaKnihaDataContext plemennaKnihaDb = new PlemennaKnihaDataContext())
            {
                // CISLIN of the ram with this number, or null when the herd book has no such ram.
                return plemennaKnihaDb.SM_BARANs.SingleOrDefault(x => x.JEDCIS == cisloOtca)?.CISLIN;
            }
        }

        /// <summary>
        /// Method for selecting the animals of the farm registered in plemenna kniha
        /// </summary>
        /// <param name="menovka"></param>
        /// <returns>list of the animals from plemenna kniha</returns>
        public static List<IPKOvca> GetPKByFarma(MenovkaModel menovka)
        {
            // Only animals with a herd-book code (KODPK set) are returned, in the order rams,
            // ewes, POTOMOK, APOTOMOK. Each query is loaded before the context is disposed.
            using (PlemennaKnihaDataContext plemennaKnihaDb = new PlemennaKnihaDataContext())
            {
                var baran = plemennaKnihaDb.SM_BARANs.Where<IPKOvca>(x => x.KROKR == menovka.KrajOkres && x.PODNIK == menovka.Podnik && x.STADO == menovka.Stado &&
                                                                        x.KODPK != null).ToList();

                var bahnica = plemennaKnihaDb.SM_BAHNICAs.Where<IPKOvca>(x => x.KROKR == menovka.KrajOkres && x.PODNIK == menovka.Podnik && x.STADO == menovka.Stado &&
                                                                        x.KODPK != null).ToList();

                var potomok = plemennaKnihaDb.SM_POTOMOKs.Where<IPKOvca>(x => x.KROKR == menovka.KrajOkres && x.PODNIK == menovka.Podnik && x.STADO == menovka.Stado &&
                                                                        x.KODPK != null).ToList();

                var apotomok = plemennaKnihaDb.SM_APOTOMOKs.Where<IPKOvca>(x => x.KROKR == menovka.KrajOkres && x.PODNIK == menovka.Podnik && x.STADO == menovka.Stado &&
                                                                        x.KODPK != null).ToList();

                return baran.Concat(bahnica).Concat(potomok).Concat(apotomok).ToList();
            }
        }

        /// <summary>
        /// Method for selecting animal for spracovanie from plemenna kniha by jedCis
        /// </summary>
        /// <param name="cislo"></param>
        /// <returns>animal queried from the db</returns>
        public static T SelectPKOvcaByJedCis<T>(string cislo) where T : IPKOvca
        {
            using (PlemennaKnihaDataContext plemennaKnihaDb = new PlemennaKnihaDataContext())
            {
                // T selects the herd-book table. Returns null when nothing matches and throws when
                // the number occurs twice.
                return plemennaKnihaDb.GetTable(typeof(T)).Cast<T>().SingleOrDefault(x => x.JEDCIS == cislo);
            }
        }

        /// <summary>
        /// Method for selecting the matka from plemenna kniha
        /// </summary>
        /// <param name="macis">jedCis matky, ktora sa ma najst v plemennej knihe</param>
        /// <returns>veta obsahujuca tuple s jednotlivymi tabulkami, ktore bol  vrateny query(v tomto pripade na vybratie jednotlivych stlpcov ktore boli potrebne)</returns>
        public static (SM_BAHNICA matka, SC_SubLin sublin, SM_BARAN otec) SelectMatkaFromPK(string macis)
        {
            using (PlemennaKnihaDataContext plemennaKnihaDb = new PlemennaKnihaDataContext())
            {
                // Returns the ewe, her line from the main database and her sire from the herd
                // book. With no ewe, the sire stays null and the line lookup runs with a null
                // number.
                var matka = plemennaKnihaDb.SM_BAHNICAs.SingleOrDefault(x => x.JEDCIS == macis);
                SM_BARAN otec = null;
                if (matka != null)
                {
                    otec = plemennaKnihaDb.SM_BARANs.SingleOrDefault(x => x.JEDCIS == matka.OTCIS);
                }
                // GetLinia runs on the shared main-database context through Instance, not on this
                // herd-book context.
                return (matka, Instance.GetLinia(matka?.CISLIN), otec);
            }
        }

        /// <summary>
        /// Method for selecting the otec from plemenna kniha by otCis
        /// </summary>
        /// <param name="otcis"> jedCis otca, ktory sa ma vyhladat v plemennej knihe</param>
        /// <returns>veta</returns>
        public static (SM_BARAN otec, MenovkaModel menovka) SelectOtecFromPK(string otcis)
        {
            using (PlemennaKnihaDataContext plemennaKnihaDb = new PlemennaKnihaDataContext())
            {
                var otec = plemennaKnihaDb.SM_BARANs.SingleOrDefault(x => x.JEDCIS == otcis);
                // The herd model is looked up only when the ram exists, using its KROKR, PODNIK
                // and STADO.
                return (otec, otec != null ? Instance.GetMenovka(x => x.KrOkr == otec.KROKR && x.PODNIK == otec.PODNIK && x.CHOV == otec.STADO) : null);
            }
        }

        /// <summary>
        /// Method for inserting animal from plemenna kniha into the db. This method should be the only correct way of inserting animals into db, if inserting methdos are required (in case of new column)
        /// this method will need to be updated, as well as many others as:
        ///     Bonitacie: on form onload and sumar bonitacie window and delete method. First methd that needs to be changes is the 'SelectPKOVcaByJedCis', where additional properities needs to be added to the select.
        ///     OvceUpload: PrepareOvce method will need to be updated
        /// </summary>
        /// <param name="ovce">animal</param>        
        public void AddToPK(IEnumerable<IPKRodic> ovce)
        {
            // First clears DOVOD and DATVYR in the herd book for each ram and ewe passed in, then
            // on the passed objects too, so the copies made below carry no removal data. The
            // herd-book change is submitted before the main database is touched, so a later
            // failure leaves it saved.
            using (PlemennaKnihaDataContext plemennaKnihaDb = new PlemennaKnihaDataContext())
            {
                foreach (SM_BARAN baran in ovce.Where(x => x is SM_BARAN))
                {
                    // The row is read through this context, so the change is tracked and saved by
                    // its SubmitChanges; the lookup is repeated for each of the two properties.
                    plemennaKnihaDb.SM_BARANs.SingleOrDefault(x => x == baran).DOVOD = null;
                    plemennaKnihaDb.SM_BARANs.SingleOrDefault(x => x == baran).DATVYR = null;

                    baran.DOVOD = null;
                    baran.DATVYR = null;
                }

                foreach (SM_BAHNICA bahnica in ovce.Where(x => x is SM_BAHNICA))
                {
                    plemennaKnihaDb.SM_BAHNICAs.SingleOrDefault(x => x == bahnica).DOVOD = null;
                    plemennaKnihaDb.SM_BAHNICAs.SingleOrDefault(x => x == bahnica).DATVYR = null;

                    bahnica.DOVOD = null;
                    bahnica.DATVYR = null;
                }

                plemennaKnihaDb.SubmitChanges();
            }

            // Breed combinations are saved before the animals are queued.
            var plemena = ovce.Select(x => x.PLEM).Distinct();
            InsertFromAlviriaPlemena(plemena);

            // Ovca.From builds main-database copies. The next step overrides their presentation,
            // herd-book, note and removal fields and stamps one change time.
            var ovcePK = ovce.Select(x => Ovca.From(x)).ToList();
            var casZmeny = DateTime.Now;

            #region bonitacny sumar stlpce pre vitaza a predavane ovce (boli mylne nahradene polami z plemennej knihy)
            //stlpce pre sumar bonitacie
            ovcePK.ForEach(x => { x.ZaradenieDoPK = true; x.Predvedena = true; x.Rodic.DovodVyradenia = null; x.Rodic.DatumVyradenia = null; x.Poznamka = null; x.CasZmeny = casZmeny; });
            #endregion

            // One submit saves all the copies, along with anything else pending on the shared
            // context.
            Db.Ovcas.InsertAllOnSubmit(ovcePK);

            SubmitChanges();
        }

        /// <summary>
        /// Select from the Potomok and Apotomok tables by given lambda expression.
        /// </summary>
        /// <param name="func">lambda expression</param>
        /// <returns>List of the potomci matching the lambda expression from the both tables(Potomok, Apotomok)</returns>
        public static List<IPKOvca> SelectPKPotomkovia(Func<IPKPotomok, bool> func)
        {
            using (PlemennaKnihaDataContext plemennaKnihaDb = new PlemennaKnihaDataContext())
            {
                // The filter is a Func, so both tables are read whole and filtered in memory;
                // POTOMOK rows come first.
                return plemennaKnihaDb.SM_POTOMOKs.Where(func).Concat<IPKOvca>(plemennaKnihaDb.SM_APOTOMOKs.Where(func)).ToList();
            }
        }

        /// <summary>
        /// Select from the Potomok, Apotomok tables by given lambda expression.
        /// </summary>
        /// <param name="func">lambda expression</param>
        /// <returns>List of the potomci matching the lambda expression from the both tables(Potomok, Apotomok)</returns>
        public static List<IPKOvca> SelectMladeOvce(Func<IPKOvca, bool> func)
        {
            using (PlemennaKnihaDataContext plemennaKnihaDb = new PlemennaKnihaDataContext())
            {
                // Same as SelectPKPotomkovia, but APOTOMOK rows come first and the filter takes
                // IPKOvca.
                return plemennaKnihaDb.SM_APOTOMOKs.Where(func).Concat<IPKOvca>(plemennaKnihaDb.SM_POTOMOKs.Where(func)).ToList();
            }
        }

        /// <summary>
        /// Select from the Bahnice, Baran tables by given lambda expression.
        /// </summary>
        /// <param name="func">lambda expression</param>
        /// <returns>List of the animals matching the lambda expression from the both tables(Bahnica, Baran)</returns>
        public static List<IPKRodic> SelectDospeleOvce(Func<IPKRodic, bool> func)
        {
            using (PlemennaKnihaDataContext plemennaKnihaDb = new PlemennaKnihaDataContext())
            {
                // Ewes first, then rams, both read whole and filtered in memory.
                return plemennaKnihaDb.SM_BAHNICAs.Where(func).Concat<IPKRodic>(plemennaKnihaDb.SM_BARANs.Where(func)).ToList();
            }
        }

        /// <summary>
        /// Method for determining if animals chipcode is in the Plemenna kniha tables by defult
        /// </summary>
        /// <param name="stat"></param>
        /// <param name="jccehz"></param>
        /// <returns></returns>
        public static bool IsInPK(string stat, string jccehz)
        {
            using (PlemennaKnihaDataContext plemennaKnihaDb = new PlemennaKnihaDataContext())
            {
                // Tables are tried in the order rams, ewes, POTOMOK, APOTOMOK, and the first match
                // wins. Each SingleOrDefault throws if its table holds the pair twice.
                var ovca = ((IPKOvca)plemennaKnihaDb.SM_BARANs.SingleOrDefault(x => x.ZVSTAT == stat && x.JCCEHZ == jccehz)
                                    ?? (IPKOvca)plemennaKnihaDb.SM_BAHNICAs.SingleOrDefault(x => x.ZVSTAT == stat && x.JCCEHZ == jccehz)
                                    ?? (IPKOvca)plemennaKnihaDb.SM_POTOMOKs.SingleOrDefault(x => x.ZVSTAT == stat && x.JCCEHZ == jccehz))
                                        ?? (IPKOvca)plemennaKnihaDb.SM_APOTOMOKs.SingleOrDefault(x => x.ZVSTAT == stat && x.JCCEHZ == jccehz);

                // True only when an animal is found and it has a herd-book code.
                return ovca?.KODPK != null;
            }
        }

        #endregion

        public void Delete(Ovca ovca)
        {
            // Deletes one animal and saves at once; the submit also saves any other pending
            // change.
            Db.Ovcas.DeleteOnSubmit(ovca);
            SubmitChanges();
        }

        public (string otec, string matka) GetParentsPK(string jedcis)
        {
            using (PlemennaKnihaDataContext plemennaKnihaDb = new PlemennaKnihaDataContext())
            {
                // Parents are looked up only for SM_POTOMOK rows. The result holds the herd-book
                // codes (KODPK) of sire and dam, each null when that parent or its code is
                // missing.
                var potomok = plemennaKnihaDb.SM_POTOMOKs.SingleOrDefault(x => x.JEDCIS == jedcis);
                // An animal with no offspring row in the herd book has no parents' sections there.
                if (potomok == null) return (null, null);
                var otec = plemennaKnihaDb.SM_BARANs.SingleOrDefault(x => x.JEDCIS == potomok.OTCIS)?.KODPK;
                var matka = plemennaKnihaDb.SM_BAHNICAs.SingleOrDefault(x => x.JEDCIS == potomok.MACIS)?.KODPK;

                return (otec, matka);
            }
        }

        public NakupnyTrh GetTrh(DateTime? datumTrhu)
        {
            // A null date becomes DateTime.MinValue, which is then matched like any other date.
            return Db.NakupnyTrhs.SingleOrDefault(x => x.Datum == datumTrhu.GetValueOrDefault());
        }

        public int GetSchemaVersion()
        {
            int result = 0;
            try
            {
                // Single throws on an empty or multi-row Versions table, and every exception is
                // swallowed, so any failure, an unreachable database included, returns 0.
                result = Db.Versions.Single().SchemaVersion;
            }
            catch (Exception) { }

            return result;
        }

        public static int GetAlviriaDatabaseSchemaVersion()
        {
            int result = 0;
            try
            {
                using (var plemennaKnihaDb = new PlemennaKnihaDataContext())
                {
                    // Same rule for the herd-book database: 0 on any failure.
                    result = plemennaKnihaDb.AlviriaDatabaseVersions.Single().SchemaVersion;
                }
            }
            catch (Exception) { }

            return result;
        }

        /// <summary>
        /// Runs the script in a transaction, then stores the new version in a separate submit. If
        /// the script fails, it is rolled back, the transaction is cleared and the exception
        /// propagates.
        /// </summary>
        public void ExecuteMigrationScript(string scriptContent, int versionBump)
        {
            if (Db.Connection.State != ConnectionState.Open)
            {
                Db.Connection.Open();
            }
            // Assigned to Db.Transaction so that ExecuteCommand runs the script inside it; the
            // transaction needs the open connection ensured above.
            Db.Transaction = Db.Connection.BeginTransaction();

            try
            {
                Db.ExecuteCommand(scriptContent);
                Db.Transaction.Commit();
            }
            finally
            {
                // Dispose rolls back a transaction that was not committed.
                Db.Transaction.Dispose();
                Db.Transaction = null;
            }

            // versionBump is stored as the new value, not added to the old one. This line is
            // reached only when the script committed, because a failing script leaves through
            // finally first.
            Db.Versions.Single().SchemaVersion = versionBump;
            Db.SubmitChanges();
        }

        public static void RecreateAlviriaDatabaseTable(string createCommand, int versionBump)
        {
            using (var plemennaKnihaDb = new PlemennaKnihaDataContext())
            {
                try
                {
                    if (plemennaKnihaDb.Connection.State != ConnectionState.Open)
                    {
                        plemennaKnihaDb.Connection.Open();
                    }
                    // Same flow as ExecuteMigrationScript, on the herd-book database. Only
                    // DbException is caught: it is logged and swallowed, and a failed command
                    // leaves the version unchanged.
                    plemennaKnihaDb.Transaction = plemennaKnihaDb.Connection.BeginTransaction();

                    plemennaKnihaDb.ExecuteCommand(createCommand);
                    plemennaKnihaDb.Transaction.Commit();
                    // Cleared before SubmitChanges, so the version update runs on its own and not
                    // in the committed transaction.
                    plemennaKnihaDb.Transaction = null;

                    plemennaKnihaDb.AlviriaDatabaseVersions.Single().SchemaVersion = versionBump;
                    plemennaKnihaDb.SubmitChanges();
                }
                catch (DbException ex)
                {
                    Log.Exception(ex);
                    // The transaction is still set here only when the command or its commit
                    // failed.
                    plemennaKnihaDb.Transaction?.Rollback();
                    plemennaKnihaDb.Transaction = null;
                }
            }
        }

        /// <summary>
        /// Vyber posledne spracovania, tie ktore este neboli oznacene ako spracovane a zaroven na vyber ostali tie co su prihlaseny alebo nie su
        /// </summary>
        /// <param name="login">login aktualne prihlaseneho pouzivatela</param>
        /// <returns>data spracovania</returns>
        public IEnumerable<Spracovanie> SelectUnmarkedProcessesForUser(string login)
        {
            //Login = null -> spracovanie je prihlasene, nie je dostupne pre ostatnych pouzivatelov
            return Db.Spracovanies.Where(x => (x.Login == login || x.Login == null) && x.Stav == (int)DataProssesStates.NotProcessed);
        }

        public IEnumerable<Spracovanie> SelectAllMarkedProcesses()
        {
            //Login = null -> spracovanie je prihlasene, nie je dostupne pre ostatnych pouzivatelov
            return Db.Spracovanies.Where(x => (x.Login != null && x.Stav == (int)DataProssesStates.Processed) || (x.Login == null && x.Stav == (int)DataProssesStates.NotProcessed));
        }

        public bool HasMarkedProcesses()
        {
            return Db.Spracovanies.Any(x => (x.Login != null && x.Stav == (int)DataProssesStates.Processed) || (x.Login == null && x.Stav == (int)DataProssesStates.NotProcessed));
        }

        public void DeleteUnusedAnimals()
        {
            // Deletes every local animal not marked presented, in one submit.
            var notProcessedOvces = Db.Ovcas.Where(x => !x.Predvedena);
            Db.Ovcas.DeleteAllOnSubmit(notProcessedOvces);
            Db.SubmitChanges();
            Db.ClearCache();
        }

        public bool HasDataNotMarkedForProcessing(string login)
        {
            // Same condition as SelectUnmarkedProcessesForUser, used as an existence test.
            return Db.Spracovanies.Any(x => (x.Login == login || x.Login == null) && x.Stav == (int)DataProssesStates.NotProcessed);
        }

        public void UpdateDataProcesses(string login)
        {
            // Marks each unprocessed process of this login, and each unassigned one, as processed.
            // The entities are changed while the query is enumerated and saved with one submit.
            foreach (var spracovanie in SelectUnmarkedProcessesForUser(login))
            {
                spracovanie.Stav = (int)DataProssesStates.Processed;
            }

            Db.SubmitChanges();
        }

        public void AddNakupnyTrhSpracovanie(DataProcessModel dataProcessModel)
        {
            // Adds only a process row, without animal links, unlike AssignOvceToProcess.
            Db.Spracovanies.InsertOnSubmit(new Spracovanie()
            {
                ID = dataProcessModel.ID,
                Stav = dataProcessModel.Stav,
                Login = dataProcessModel.Login
            });

            Db.SubmitChanges();
        }

        public bool HasMenovky()
        {
            // True when the herd list has at least one row.
            return Db.NM_MenStadOvs.Any();
        }
    }
}
