/*
 * Holds one sheep's record together with up to fourteen ancestors over three generations, plus a
 * list of its direct offspring. LoadAncestorsData must be called after Ovca is set. It opens a
 * PlemennaKnihaDataContext and fills the animal's line name, genotype and blood share. For ewes
 * and rams it also loads offspring, then loads parents, grandparents and great-grandparents in
 * that order, because each lookup reads the sire and dam numbers from the record loaded one
 * generation earlier. The ...Cislo properties expose those stored parent numbers directly and
 * return null for empty or all-zero values.
 */
using DradaLix.db;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace DradaLix.Rodokmen
{
    /// <summary>
    /// Each ancestor slot follows one pattern: the loaded IPKOvca record, its Genotyp, its
    /// SC_PodKrvi and its line name, all filled by LoadAncestorsData. Its ...Cislo property reads
    /// the number stored on the child's record, so it can be non-null even when the ancestor record
    /// itself was not found.
    /// </summary>
    public class ZvieraZoznamRow
    {

        /// <summary>
        /// Joins the three herd fields of Ovca into one string; with Ovca null every operand is
        /// null and string concatenation yields an empty string, not null.
        /// </summary>
        public string Chov {
            get {
                return Ovca?.KROKR + Ovca?.PODNIK + Ovca?.STADO;
            }
        }
        /// <summary>
        /// Filled only by LoadAncestorsData for ewes and rams; each entry has only Ovca and NazLin
        /// set, so its own ancestors are not loaded. For other sexes the list keeps its previous
        /// value, which is null on a new instance.
        /// </summary>
        public List<ZvieraZoznamRow> Potomkovia { get; set; }
        public object PreviousPage { get; set; }

        #region Ovca
        /// <summary>
        /// Central record; every other member reads from it, and OtecCislo, MatkaCislo, IsFromSK,
        /// JedinecneCislo and LoadAncestorsData dereference it without a null check.
        /// </summary>
        public IPKOvca Ovca { get; set; }
        public string NazLin { get; set; }
        /// <summary>
        /// Derived in LoadAncestorsData from characters 8 and 9 of Ovca.PLEM; null when PLEM is
        /// null or empty.
        /// </summary>
        public SC_PodKrvi GENPOD { get; set; }
        public Genotyp Genotyp { get; set; }

        /// <summary>
        /// Plain string comparison, so a lowercase or padded country value gives false.
        /// </summary>
        public bool IsFromSK => Ovca.ZVSTAT == "SK";

        /// <summary>
        /// Trim removes the separator when a part is missing: ZVSTAT "SK" and JCCEHZ "123" give "SK
        /// 123", while a null ZVSTAT gives " 123", trimmed to "123".
        /// </summary>
        public string JedinecneCislo => string.Format("{0} {1}", Ovca.ZVSTAT, Ovca.JCCEHZ).Trim();

        
        #endregion


        #region Otec     

        /// <summary>
        /// Looked up in SM_BARANs only, by Ovca.OTCIS; stays null if the number is the eight-zero
        /// value or no ram matches.
        /// </summary>
        public IPKOvca Otec { get; set; }
        public Genotyp OTGenotyp { get; set; }
        public SC_PodKrvi OTGENPOD { get; set; }
        public string OTNAZLIN { get; set; }
      
        
        /// <summary>
        /// Read from Ovca itself, so it is available before LoadAncestorsData runs; the twelve-zero
        /// value and an empty string both return null.
        /// </summary>
        public string OtecCislo {
            get {
                if (Ovca.OTJCCEHZ == "000000000000" || String.IsNullOrEmpty(Ovca.OTJCCEHZ))
                    return null;
                else return Ovca.OTJCCEHZ;
            }
            }

        #endregion



        #region Matka     

        /// <summary>
        /// Looked up in SM_BAHNICAs only, by Ovca.MACIS; stays null if the number is the eight-zero
        /// value or no ewe matches.
        /// </summary>
        public IPKOvca Matka { get; set; }
        public Genotyp MAGenotyp { get; set; }
        public SC_PodKrvi MAGENPOD { get; set; }
        public string MANAZLIN { get; set; }
        

        /// <summary>
        /// Same rule as OtecCislo, applied to the dam number stored on Ovca.
        /// </summary>
        public string MatkaCislo {
            get {
                if (Ovca.MAJCCEHZ == "000000000000" || String.IsNullOrEmpty(Ovca.MAJCCEHZ))
                    return null;
                else return Ovca.MAJCCEHZ;
            }
        }

        #endregion


        #region Otec-Otca     


        public IPKOvca OtecOtca { get; set; }
        public Genotyp OOGENOTYP { get; set; }
        public SC_PodKrvi OOGENPOD { get; set; }
        public string OONAZLIN { get; set; }
        
        /// <summary>
        /// Reads Otec, so it is null until LoadAncestorsData has loaded the sire; a null Otec makes
        /// IsNullOrEmpty true and the property returns null.
        /// </summary>
        public string OOCislo {
            get {
                if (Otec?.OTJCCEHZ == "000000000000" || String.IsNullOrEmpty(Otec?.OTJCCEHZ))
                    return null;
                else return Otec?.OTJCCEHZ;
            }
        }

        #endregion

        #region Matka-Otec     


        /// <summary>
        /// Filled from Otec.MACIS, so it depends on Otec having been loaded first.
        /// </summary>
        public IPKOvca MatkaOtca { get; set; }
        public Genotyp MOGENOTYP { get; set; }
        public SC_PodKrvi MOGENPOD { get; set; }
        public string MONAZLIN { get; set; }
      
        /// <summary>
        /// Null-safe on Otec; returns the dam number stored on the sire's record.
        /// </summary>
        public string MOCislo {
            get {
                if (Otec?.MAJCCEHZ == "000000000000" || String.IsNullOrEmpty(Otec?.MAJCCEHZ))
                    return null;
                else return Otec?.MAJCCEHZ;
            }
        }

        #endregion


        #region Otec-Matka    


        /// <summary>
        /// Filled from Matka.OTCIS, so it depends on Matka having been loaded first.
        /// </summary>
        public IPKOvca OtecMatky { get; set; }
        public Genotyp OMGENOTYP { get; set; }
        public SC_PodKrvi OMGENPOD { get; set; }
        public string OMNAZLIN { get; set; }
        
        /// <summary>
        /// Null-safe on Matka; returns the sire number stored on the dam's record.
        /// </summary>
        public string OMCislo {
            get {
                if (Matka?.OTJCCEHZ == "000000000000" || String.IsNullOrEmpty(Matka?.OTJCCEHZ))
                    return null;
                else return Matka?.OTJCCEHZ;
            }
        }

        #endregion



        #region Matka-Matky

        
        /// <summary>
        /// Filled from Matka.MACIS after Matka is loaded.
        /// </summary>
        public IPKOvca MatkaMatky { get; set; }
        public Genotyp MMGENOTYP { get; set; }
        public SC_PodKrvi MMGENPOD { get; set; }
        public string MMNAZLIN { get; set; }
      

        /// <summary>
        /// Null-safe on Matka; returns the dam number stored on the dam's record.
        /// </summary>
        public string MMCislo {
            get {
                if (Matka?.MAJCCEHZ == "000000000000" || String.IsNullOrEmpty(Matka?.MAJCCEHZ))
                    return null;
                else return Matka?.MAJCCEHZ;
            }
        }
        #endregion



        #region O°     



        /// <summary>
        /// Third generation: filled from OtecOtca.OTCIS, so it needs the second-generation record.
        /// </summary>
        public IPKOvca OOO { get; set; }
        public Genotyp OOOGENOTYP { get; set; }
        public SC_PodKrvi OOOGENPOD { get; set; }
        public string OOONAZLIN { get; set; }

        /// <summary>
        /// Returns the sire number stored on OtecOtca, or null when OtecOtca is null or the value
        /// is empty or all zeros.
        /// </summary>
        public string OOOCislo {
            get {
                if (OtecOtca?.OTJCCEHZ == "000000000000" || String.IsNullOrEmpty(OtecOtca?.OTJCCEHZ))
                    return null;
                else return OtecOtca?.OTJCCEHZ;
            }
        }

        #endregion

        #region M°     


        /// <summary>
        /// Filled from OtecOtca.MACIS.
        /// </summary>
        public IPKOvca MOO { get; set; }
        public Genotyp MOOGENOTYP { get; set; }
        public SC_PodKrvi MOOGENPOD { get; set; }
        public string MOONAZLIN { get; set; }

        /// <summary>
        /// Returns the dam number stored on OtecOtca, with the same null rules.
        /// </summary>
        public string MOOCislo {
            get {
                if (OtecOtca?.MAJCCEHZ == "000000000000" || String.IsNullOrEmpty(OtecOtca?.MAJCCEHZ))
                    return null;
                else return OtecOtca?.MAJCCEHZ;
            }
        }

        #endregion 



        #region O°M   


        /// <summary>
        /// Filled from MatkaOtca.OTCIS.
        /// </summary>
        public IPKOvca OMO { get; set; }
        public Genotyp OMOGENOTYP { get; set; }
        public SC_PodKrvi OMOGENPOD { get; set; }
        public string OMONAZLIN { get; set; }

        /// <summary>
        /// Returns the sire number stored on MatkaOtca, with the same null rules.
        /// </summary>
        public string OMOCislo {
            get {
                if (MatkaOtca?.OTJCCEHZ == "000000000000" || String.IsNullOrEmpty(MatkaOtca?.OTJCCEHZ))
                    return null;
                else return MatkaOtca?.OTJCCEHZ;
            }
        }

        #endregion 

        #region M°M    


        /// <summary>
        /// Filled from MatkaOtca.MACIS.
        /// </summary>
        public IPKOvca MMO { get; set; }
        public Genotyp MMOGENOTYP { get; set; }
        public SC_PodKrvi MMOGENPOD { get; set; }
        public string MMONAZLIN { get; set; }

        /// <summary>
        /// Returns the dam number stored on MatkaOtca, with the same null rules.
        /// </summary>
        public string MMOCislo {
            get {
                if (MatkaOtca?.MAJCCEHZ == "000000000000" || String.IsNullOrEmpty(MatkaOtca?.MAJCCEHZ))
                    return null;
                else return MatkaOtca?.MAJCCEHZ;
            }
        }

        #endregion 


        #region O°M   


        /// <summary>
        /// Filled from OtecMatky.OTCIS.
        /// </summary>
        public IPKOvca OOM { get; set; }
        public Genotyp OOMGENOTYP { get; set; }
        public SC_PodKrvi OOMGENPOD { get; set; }
        public string OOMNAZLIN { get; set; }

        /// <summary>
        /// Returns the sire number stored on OtecMatky, with the same null rules.
        /// </summary>
        public string OOMCislo {
            get {
                if (OtecMatky?.OTJCCEHZ == "000000000000" || String.IsNullOrEmpty(OtecMatky?.OTJCCEHZ))
                    return null;
                else return OtecMatky?.OTJCCEHZ;
            }
        }

        #endregion 

        #region M°M    


        /// <summary>
        /// Filled from OtecMatky.MACIS.
        /// </summary>
        public IPKOvca MOM { get; set; }
        public Genotyp MOMGENOTYP { get; set; }
        public SC_PodKrvi MOMGENPOD { get; set; }
        public string MOMNAZLIN { get; set; }

        /// <summary>
        /// Returns the dam number stored on OtecMatky, with the same null rules.
        /// </summary>
        public string MOMCislo {
            get {
                if (OtecMatky?.MAJCCEHZ == "000000000000" || String.IsNullOrEmpty(OtecMatky?.MAJCCEHZ))
                    return null;
                else return OtecMatky?.MAJCCEHZ;
            }
        }

        #endregion 


        #region O°M   


        /// <summary>
        /// Filled from MatkaMatky.OTCIS.
        /// </summary>
        public IPKOvca OMM { get; set; }
        public Genotyp OMMGENOTYP { get; set; }
        public SC_PodKrvi OMMGENPOD { get; set; }
        public string OMMNAZLIN { get; set; }

        /// <summary>
        /// Returns the sire number stored on MatkaMatky, with the same null rules.
        /// </summary>
        public string OMMCislo {
            get {
                if (MatkaMatky?.OTJCCEHZ == "000000000000" || String.IsNullOrEmpty(MatkaMatky?.OTJCCEHZ))
                    return null;
                else return MatkaMatky?.OTJCCEHZ;
            }
        }

        #endregion 

        #region M°M    


        /// <summary>
        /// Filled from MatkaMatky.MACIS.
        /// </summary>
        public IPKOvca MMM { get; set; }
        public Genotyp MMMGENOTYP { get; set; }
        public SC_PodKrvi MMMGENPOD { get; set; }
        public string MMMNAZLIN { get; set; }

        /// <summary>
        /// Returns the dam number stored on MatkaMatky, with the same null rules.
        /// </summary>
        public string MMMCislo {
            get {
                if (MatkaMatky?.MAJCCEHZ == "000000000000" || String.IsNullOrEmpty(MatkaMatky?.MAJCCEHZ))
                    return null;
                else return MatkaMatky?.MAJCCEHZ;
            }
        }

        #endregion 



        #region Loaders

        /// <summary>
        /// Runs synchronous database queries and progress messages; it must be called with Ovca set
        /// and overwrites any previously loaded ancestor values it reaches.
        /// </summary>
        public void LoadAncestorsData()
        {
            // All deferred queries below are executed by ToList or SingleOrDefault inside this
            // block, so none runs after the context is disposed.
            using (var database = new PlemennaKnihaDataContext())
            {
                // Sex decides whether offspring are loaded: by dam number for ewes, by sire number
                // for rams, not at all for the remaining listed values. A value outside the listed
                // cases skips the animal's own line, genotype and blood share too.
                switch (Ovca.POHL)
                {
                    case Pohlavie.Bahnica:
                        NazLin = DatabaseUtils.Instance.GetLinia(Ovca.CISLIN)?.NAZLIN;
                        Genotyp = DatabaseUtils.Instance.GetGenotyp(Ovca.GENOTYP);
                        // Substring(8, 2) needs PLEM to be at least ten characters long, otherwise
                        // it throws ArgumentOutOfRangeException; for example a PLEM of
                        // "ABCDEFGH12" yields "12".
                        GENPOD = string.IsNullOrEmpty(Ovca.PLEM) ? null : DatabaseUtils.Instance.GetPodielKrvi(Ovca.PLEM.Substring(8, 2));

                        // Offspring are searched in the ram, ewe and young-stock tables; records
                        // whose own JEDCIS is the eight-zero value are excluded.
                        var baranyPoMatke = (from zviera in database.SM_BARANs where zviera.MACIS == Ovca.JEDCIS && zviera.JEDCIS != "00000000" select zviera);
                        var bahnicePoMatke = (from zviera in database.SM_BAHNICAs where zviera.MACIS == Ovca.JEDCIS && zviera.JEDCIS != "00000000" select zviera);
                        var mladePoMatke = (from zviera in database.SM_POTOMOKs where zviera.MACIS == Ovca.JEDCIS && zviera.JEDCIS != "00000000" select zviera);
                        var mladePoMatke2 = (from zviera in database.SM_POTOMOKs where zviera.MACIS == Ovca.JEDCIS && zviera.JEDCIS != "00000000" select zviera);
                        // AsEnumerable switches to in-memory LINQ, so each table query runs
                        // separately and Union merges the results, dropping items that compare
                        // equal under IPKOvca's default equality.
                        this.Potomkovia = baranyPoMatke.AsEnumerable<IPKOvca>().Union(bahnicePoMatke).Union(mladePoMatke).Union(mladePoMatke2).Select(x => new ZvieraZoznamRow { Ovca = x }).ToList();
                        // This GroupJoin runs in memory over the whole SC_SubLins table from
                        // DatabaseUtils' own context. SingleOrDefault gives a null line name when
                        // no subline matches and throws when more than one shares the CISLIN.
                        this.Potomkovia = this.Potomkovia.GroupJoin(DatabaseUtils.Instance.Db.SC_SubLins, x => x.Ovca.CISLIN, y => y.CISLIN, (x, y) => { x.NazLin = y.SingleOrDefault()?.NAZLIN; return x; }).ToList();
                        break;
                    case Pohlavie.Baran:
                        NazLin = DatabaseUtils.Instance.GetLinia(Ovca.CISLIN)?.NAZLIN;
                        Genotyp = DatabaseUtils.Instance.GetGenotyp(Ovca.GENOTYP);
                        GENPOD = string.IsNullOrEmpty(Ovca.PLEM) ? null : DatabaseUtils.Instance.GetPodielKrvi(Ovca.PLEM.Substring(8, 2));

                        // Same offspring search as for ewes, but matched on the sire number OTCIS.
                        var baranyPoOtcovi = (from zviera in database.SM_BARANs where zviera.OTCIS == Ovca.JEDCIS && zviera.JEDCIS != "00000000" select zviera);
                        var bahnicePoOtcovi = (from zviera in database.SM_BAHNICAs where zviera.OTCIS == Ovca.JEDCIS && zviera.JEDCIS != "00000000" select zviera);
                        var mladePoOtcovi = (from zviera in database.SM_POTOMOKs where zviera.OTCIS == Ovca.JEDCIS && zviera.JEDCIS != "00000000" select zviera);
                        var mladePoOtcovi2 = (from zviera in database.SM_POTOMOKs where zviera.OTCIS == Ovca.JEDCIS && zviera.JEDCIS != "00000000" select zviera);
                        // Same in-memory union and wrapping as in the ewe case.
                        this.Potomkovia = baranyPoOtcovi.AsEnumerable<IPKOvca>().Union(bahnicePoOtcovi).Union(mladePoOtcovi).Union(mladePoOtcovi2).Select(x => new ZvieraZoznamRow { Ovca = x }).ToList();
                        this.Potomkovia = this.Potomkovia.GroupJoin(DatabaseUtils.Instance.Db.SC_SubLins, x => x.Ovca.CISLIN, y => y.CISLIN, (x, y) => { x.NazLin = y.SingleOrDefault()?.NAZLIN; return x; }).ToList();

                        break;
                    // These three values share one block; no offspring are loaded for them.
                    case Pohlavie.Baranok:
                    case Pohlavie.JahnickaJarka:
                    case Pohlavie.Neurcene:
                        // Any runs an existence query against SM_APOTOMOKs matching both JCCEHZ
                        // and JEDCIS.
                        if (database.SM_APOTOMOKs.Any(x => x.JCCEHZ == Ovca.JCCEHZ && x.JEDCIS == Ovca.JEDCIS))
                        {
                            NazLin = DatabaseUtils.Instance.GetLinia(Ovca.CISLIN)?.NAZLIN;
                            Genotyp = DatabaseUtils.Instance.GetGenotyp(Ovca.GENOTYP);
                            GENPOD = string.IsNullOrEmpty(Ovca.PLEM) ? null : DatabaseUtils.Instance.GetPodielKrvi(Ovca.PLEM.Substring(8, 2));

                        }
                        else
                        {
                            NazLin = DatabaseUtils.Instance.GetLinia(Ovca.CISLIN)?.NAZLIN;
                            Genotyp = DatabaseUtils.Instance.GetGenotyp(Ovca.GENOTYP);
                            GENPOD = string.IsNullOrEmpty(Ovca.PLEM) ? null : DatabaseUtils.Instance.GetPodielKrvi(Ovca.PLEM.Substring(8, 2));
                        }
                        break;
                }

                // Progress text is published before each generation so a waiting UI can show which
                // stage is running.
                WorkInProgressAnnouncer.Instance.SetWorkInProgress("Načítavam údaje o rodičoch (1. generácia)...");

                // The eight-zero number marks an absent sire; in that case Otec and its details
                // keep their earlier values.
                if (Ovca.OTCIS != "00000000")
                {
                    // SingleOrDefault returns null when no ram has this number and throws if
                    // several do; the details below use null-conditional access to cope with null.
                    Otec = (from zviera in database.SM_BARANs where zviera.JEDCIS == Ovca.OTCIS select zviera).SingleOrDefault();
                    OTNAZLIN = DatabaseUtils.Instance.GetLinia(Otec?.CISLIN)?.NAZLIN;

                    OTGenotyp = DatabaseUtils.Instance.GetGenotyp(Otec?.GENOTYP);
                    // When Otec is null, IsNullOrEmpty(null) is true, so the Substring branch is
                    // not reached.
                    OTGENPOD = string.IsNullOrEmpty(Otec?.PLEM) ? null : DatabaseUtils.Instance.GetPodielKrvi(Otec?.PLEM.Substring(8, 2));

                }

                // Mirror of the sire block, using MACIS and the ewe table.
                if (Ovca.MACIS != "00000000")
                {
                    // Null when no ewe matches; duplicates make SingleOrDefault throw.
                    Matka = (from zviera in database.SM_BAHNICAs where zviera.JEDCIS == Ovca.MACIS select zviera).SingleOrDefault();
                    MANAZLIN = DatabaseUtils.Instance.GetLinia(Matka?.CISLIN)?.NAZLIN;

                    MAGenotyp = DatabaseUtils.Instance.GetGenotyp(Matka?.GENOTYP);
                    MAGENPOD = string.IsNullOrEmpty(Matka?.PLEM) ? null : DatabaseUtils.Instance.GetPodielKrvi(Matka?.PLEM.Substring(8, 2));

                }

                // The second generation runs only after both parents, because every condition
                // below reads Otec or Matka.
                WorkInProgressAnnouncer.Instance.SetWorkInProgress("Načítavam údaje o rodičoch (2. generácia)...");

                // The null check short-circuits, so Otec.OTCIS is read only when Otec is not null.
                if (Otec?.OTCIS != null && Otec.OTCIS!= "00000000")
                {
                    // Otec is known to be non-null here, so Otec.OTCIS needs no null-conditional
                    // operator.
                    OtecOtca = (from zviera in database.SM_BARANs where zviera.JEDCIS == Otec.OTCIS select zviera).SingleOrDefault();
                    OONAZLIN = DatabaseUtils.Instance.GetLinia(OtecOtca?.CISLIN)?.NAZLIN;

                    OOGENOTYP = DatabaseUtils.Instance.GetGenotyp(OtecOtca?.GENOTYP);
                    OOGENPOD = string.IsNullOrEmpty(OtecOtca?.PLEM) ? null : DatabaseUtils.Instance.GetPodielKrvi(OtecOtca?.PLEM.Substring(8, 2));

                }

                // A null Otec or a null dam number skips the block; the inner test excludes the
                // eight-zero value.
                if (Otec?.MACIS != null)
                {
                    if (Otec?.MACIS != "00000000")
                    {
                        // Paternal grandmother lookup by the dam number stored on Otec.
                        MatkaOtca = (from zviera in database.SM_BAHNICAs where zviera.JEDCIS == Otec.MACIS select zviera).SingleOrDefault();
                        MONAZLIN = DatabaseUtils.Instance.GetLinia(MatkaOtca?.CISLIN)?.NAZLIN;

                        MOGENOTYP = DatabaseUtils.Instance.GetGenotyp(MatkaOtca?.GENOTYP);
                        MOGENPOD = string.IsNullOrEmpty(MatkaOtca?.PLEM) ? null : DatabaseUtils.Instance.GetPodielKrvi(MatkaOtca?.PLEM.Substring(8, 2));

                    }
                }

                // Same two-step guard on Matka's sire number.
                if (Matka?.OTCIS != null)
                {
                    if (Matka?.OTCIS != "00000000")
                    {
                        // Maternal grandfather lookup in the ram table.
                        OtecMatky = (from zviera in database.SM_BARANs where zviera.JEDCIS == Matka.OTCIS select zviera).SingleOrDefault();
                        OMNAZLIN = DatabaseUtils.Instance.GetLinia(OtecMatky?.CISLIN)?.NAZLIN;

                        OMGENOTYP = DatabaseUtils.Instance.GetGenotyp(OtecMatky?.GENOTYP);
                        OMGENPOD = string.IsNullOrEmpty(OtecMatky?.PLEM) ? null : DatabaseUtils.Instance.GetPodielKrvi(OtecMatky?.PLEM.Substring(8, 2));

                    }
                }

                // Same two-step guard on Matka's dam number.
                if (Matka?.MACIS != null)
                {
                    if (Matka?.MACIS != "00000000")
                    {
                        // Maternal grandmother lookup in the ewe table.
                        MatkaMatky = (from zviera in database.SM_BAHNICAs where zviera.JEDCIS == Matka.MACIS select zviera).SingleOrDefault();
                        MMNAZLIN = DatabaseUtils.Instance.GetLinia(MatkaMatky?.CISLIN)?.NAZLIN;

                        MMGENOTYP = DatabaseUtils.Instance.GetGenotyp(MatkaMatky?.GENOTYP);
                        MMGENPOD = string.IsNullOrEmpty(MatkaMatky?.PLEM) ? null : DatabaseUtils.Instance.GetPodielKrvi(MatkaMatky?.PLEM.Substring(8, 2));

                    }
                }

                // Third generation: each block reads one second-generation record, so a missing
                // grandparent leaves both of its parents unset.
                WorkInProgressAnnouncer.Instance.SetWorkInProgress("Načítavam údaje o rodičoch (3. generácia)...");

                // Guard on OtecOtca's sire number; the outer test also covers a null OtecOtca.
                if (OtecOtca?.OTCIS != null)
                {
                    if (OtecOtca?.OTCIS != "00000000")
                    {
                        // Ram lookup; null when not found.
                        OOO = (from zviera in database.SM_BARANs where zviera.JEDCIS == OtecOtca.OTCIS select zviera).SingleOrDefault();
                        OOONAZLIN = DatabaseUtils.Instance.GetLinia(OOO?.CISLIN)?.NAZLIN;

                        OOOGENOTYP = DatabaseUtils.Instance.GetGenotyp(OOO?.GENOTYP);
                        OOOGENPOD = string.IsNullOrEmpty(OOO?.PLEM) ? null : DatabaseUtils.Instance.GetPodielKrvi(OOO?.PLEM.Substring(8, 2));

                    }
                }

                // Guard on OtecOtca's dam number.
                if (OtecOtca?.MACIS != null)
                {
                    if (OtecOtca?.MACIS != "00000000")
                    {
                        // Ewe lookup; null when not found.
                        MOO = (from zviera in database.SM_BAHNICAs where zviera.JEDCIS == OtecOtca.MACIS select zviera).SingleOrDefault();
                        MOONAZLIN = DatabaseUtils.Instance.GetLinia(MOO?.CISLIN)?.NAZLIN;

                        MOOGENOTYP = DatabaseUtils.Instance.GetGenotyp(MOO?.GENOTYP);
                        MOOGENPOD = string.IsNullOrEmpty(MOO?.PLEM) ? null : DatabaseUtils.Instance.GetPodielKrvi(MOO?.PLEM.Substring(8, 2));

                    }
                }

                // Guard on MatkaOtca's sire number.
                if (MatkaOtca?.OTCIS != null)
                {
                    if (MatkaOtca?.OTCIS != "00000000")
                    {
                        // Ram lookup from MatkaOtca.
                        OMO = (from zviera in database.SM_BARANs where zviera.JEDCIS == MatkaOtca.OTCIS select zviera).SingleOrDefault();
                        OMONAZLIN = DatabaseUtils.Instance.GetLinia(OMO?.CISLIN)?.NAZLIN;

                        OMOGENOTYP = DatabaseUtils.Instance.GetGenotyp(OMO?.GENOTYP);
                        OMOGENPOD = string.IsNullOrEmpty(OMO?.PLEM) ? null : DatabaseUtils.Instance.GetPodielKrvi(OMO?.PLEM.Substring(8, 2));

                    }
                }

                // Guard on MatkaOtca's dam number.
                if (MatkaOtca?.MACIS != null)
                {
                    if (MatkaOtca?.MACIS != "00000000")
                    {
                        // Ewe lookup from MatkaOtca.
                        MMO = (from zviera in database.SM_BAHNICAs where zviera.JEDCIS == MatkaOtca.MACIS select zviera).SingleOrDefault();
                        MMONAZLIN = DatabaseUtils.Instance.GetLinia(MMO?.CISLIN)?.NAZLIN;

                        MMOGENOTYP = DatabaseUtils.Instance.GetGenotyp(MMO?.GENOTYP);
                        MMOGENPOD = string.IsNullOrEmpty(MMO?.PLEM) ? null : DatabaseUtils.Instance.GetPodielKrvi(MMO?.PLEM.Substring(8, 2));

                    }
                }

                // Guard on OtecMatky's sire number.
                if (OtecMatky?.OTCIS != null)
                {
                    if (OtecMatky?.OTCIS != "00000000")
                    {
                        // Ram lookup from OtecMatky.
                        OOM = (from zviera in database.SM_BARANs where zviera.JEDCIS == OtecMatky.OTCIS select zviera).SingleOrDefault();
                        OOMNAZLIN = DatabaseUtils.Instance.GetLinia(OOM?.CISLIN)?.NAZLIN;

                        OOMGENOTYP = DatabaseUtils.Instance.GetGenotyp(OOM?.GENOTYP);
                        OOMGENPOD = string.IsNullOrEmpty(OOM?.PLEM) ? null : DatabaseUtils.Instance.GetPodielKrvi(OOM?.PLEM.Substring(8, 2));

                    }
                }

                // Guard on OtecMatky's dam number.
                if (OtecMatky?.MACIS != null)
                {
                    if (OtecMatky?.MACIS != "00000000")
                    {
                        // Ewe lookup from OtecMatky.
                        MOM = (from zviera in database.SM_BAHNICAs where zviera.JEDCIS == OtecMatky.MACIS select zviera).SingleOrDefault();
                        MOMNAZLIN = DatabaseUtils.Instance.GetLinia(MOM?.CISLIN)?.NAZLIN;

                        MOMGENOTYP = DatabaseUtils.Instance.GetGenotyp(MOM?.GENOTYP);
                        MOMGENPOD = string.IsNullOrEmpty(MOM?.PLEM) ? null : DatabaseUtils.Instance.GetPodielKrvi(MOM?.PLEM.Substring(8, 2));

                    }
                }

                // Guard on MatkaMatky's sire number.
                if (MatkaMatky?.OTCIS != null)
                {
                    if (MatkaMatky?.OTCIS != "00000000")
                    {
                        // Ram lookup from MatkaMatky.
                        OMM = (from zviera in database.SM_BARANs where zviera.JEDCIS == MatkaMatky.OTCIS select zviera).SingleOrDefault();
                        OMMNAZLIN = DatabaseUtils.Instance.GetLinia(OMM?.CISLIN)?.NAZLIN;

                        OMMGENOTYP = DatabaseUtils.Instance.GetGenotyp(OMM?.GENOTYP);
                        OMMGENPOD = string.IsNullOrEmpty(OMM?.PLEM) ? null : DatabaseUtils.Instance.GetPodielKrvi(OMM?.PLEM.Substring(8, 2));

                    }
                }

                // Guard on MatkaMatky's dam number; this is the last lookup before the context is
                // disposed.
                if (MatkaMatky?.MACIS != null)
                {
                    if (MatkaMatky?.MACIS != "00000000")
                    {
                        // Ewe lookup from MatkaMatky; as elsewhere, duplicates throw and a miss
                        // leaves MMM and its details null.
                        MMM = (from zviera in database.SM_BAHNICAs where zviera.JEDCIS == MatkaMatky.MACIS select zviera).SingleOrDefault();
                        MMMNAZLIN = DatabaseUtils.Instance.GetLinia(MMM?.CISLIN)?.NAZLIN;

                        MMMGENOTYP = DatabaseUtils.Instance.GetGenotyp(MMM?.GENOTYP);
                        MMMGENPOD = string.IsNullOrEmpty(MMM?.PLEM) ? null : DatabaseUtils.Instance.GetPodielKrvi(MMM?.PLEM.Substring(8, 2));

                    }
                }
            }
        }
        #endregion
    }
}
