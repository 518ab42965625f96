using System;
using System.ComponentModel;
using System.Linq;
using DradaLix.db;

namespace DradaLix.Models
{
    /// <summary>
    /// Name tag of a herd (row of NM_MenStadOv), identified by KrajOkres, Podnik and Stado.
    /// Equality and ordering use only these three; IsSelected notifies for the selection grids.
    /// </summary>
    public class MenovkaModel : INotifyPropertyChanged, IComparable<MenovkaModel>
    {
        private bool isSelected;

        public event PropertyChangedEventHandler PropertyChanged;

        public string KrajOkres { get; set; }
        public string Podnik { get; set; }
        public string Stado { get; set; }
        public string CisloFarmy { get; set; }
        public DateTime? DatumZrusenia { get; set; }
        public string Nazov { get; set; }
        public string NazovPodniku { get; set; }
        public string SkratenyNazovPodniku { get; set; }
        public string Plemeno { get; set; }
        public bool Zrusena { get; set; }
        public int? RokZaradeniaDoPK { get; set; }
        public int? STKU { get; set; }
        public string CharakterChovu { get; set; }
        public bool ExperimentalnyChov { get; set; }
        public int UzitkoveZameranieStada { get; set; }
        public string Plem1 { get; set; }
        public string Plem2 { get; set; }
        public string Plem3 { get; set; }
        public string Plem4 { get; set; }
        public DateTime? DatumBonitacieDospele { get; set; }
        public DateTime? DatumBonitacieMlade { get; set; }
        public int ZatetovaneBaranceky { get; set; }
        public int ZatetovaneJahnicky { get; set; }

        /// <summary>
        /// KrajOkres + Podnik + Stado, as animals carry it in KROKR + PODNIK + STADO.
        /// </summary>
        public string IDChovu => KrajOkres + Podnik + Stado;

        /// <summary>
        /// IDChovu and the herd's name, e.g. for file names.
        /// </summary>
        public string IDChovuNazov => string.Format("{0}_{1}", IDChovu, Nazov);

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                if (isSelected != value)
                {
                    isSelected = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsSelected"));
                }
            }
        }

        /// <summary>
        /// The name tag stored for the herd, or one holding only the key when the herd is not
        /// in the name-tag database.
        /// </summary>
        public static MenovkaModel From(string krokr, string podnik, string stado)
        {
            return DatabaseUtils.Instance.GetMenovka(krokr, podnik, stado)
                   ?? new MenovkaModel { KrajOkres = krokr, Podnik = podnik, Stado = stado };
        }

        /// <summary>
        /// The tracked NM_MenStadOv row of this herd in the main database, or null.
        /// </summary>
        public NM_MenStadOv GetAssociatedDbRecord()
        {
            return DatabaseUtils.Instance.Db.NM_MenStadOvs.SingleOrDefault(x => x.KrOkr == KrajOkres && x.PODNIK == Podnik && x.CHOV == Stado);
        }

        /// <summary>
        /// Orders by KrajOkres, then Podnik, then Stado (ordinal).
        /// </summary>
        public int CompareTo(MenovkaModel other)
        {
            if (other == null) return 1;
            int result = string.CompareOrdinal(KrajOkres, other.KrajOkres);
            if (result == 0) result = string.CompareOrdinal(Podnik, other.Podnik);
            if (result == 0) result = string.CompareOrdinal(Stado, other.Stado);
            return result;
        }

        public override bool Equals(object obj)
        {
            return obj is MenovkaModel other && KrajOkres == other.KrajOkres && Podnik == other.Podnik && Stado == other.Stado;
        }

        public override int GetHashCode()
        {
            return ((13 * 7 + (KrajOkres?.GetHashCode() ?? 0)) * 7 + (Podnik?.GetHashCode() ?? 0)) * 7 + (Stado?.GetHashCode() ?? 0);
        }
    }
}
