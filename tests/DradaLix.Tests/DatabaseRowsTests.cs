using System;
using System.Collections.Generic;
using System.Linq;
using DradaLix.db;
using Xunit;

namespace DradaLix.Tests
{
    public class DatabaseRowsTests
    {
        private static Ovca_Plemeno NewPlemeno(SC_PodKrvi podielKrvi, params (string kod, int zameranie)[] plemena)
        {
            var sloty = plemena.Select(x => new SC_Plemena { KodPlemena = x.kod, UzitkoveZameranie = x.zameranie }).ToArray();
            return new Ovca_Plemeno
            {
                SC_Plemena1 = sloty.ElementAtOrDefault(0),
                SC_Plemena2 = sloty.ElementAtOrDefault(1),
                SC_Plemena3 = sloty.ElementAtOrDefault(2),
                SC_Plemena4 = sloty.ElementAtOrDefault(3),
                PodielKrvi = podielKrvi
            };
        }

        [Fact]
        public void HerdBookRamBecomesAnAdultWithItsCullingData()
        {
            var baran = new SM_BARAN { JEDCIS = "12345678", ZVSTAT = "SK", JCCEHZ = "000012345678", DOVOD = "0", DATVYR = new DateTime(2024, 5, 10) };

            Ovca ovca = Ovca.AsSumarOvcaFromPK(baran);

            Assert.Same(ovca, ovca.Rodic.Ovca);
            Assert.Equal("12345678", ovca.Rodic.JedinecneCislo);
            Assert.Equal(new DateTime(2024, 5, 10), ovca.Rodic.DatumVyradenia);
            Assert.Null(ovca.Rodic.DovodVyradenia);
            Assert.False(ovca.Rodic.IsVyradena);
            Assert.True(ovca.Predvedena);
        }

        [Fact]
        public void BreedFocusIsTheOneHoldingMostBlood()
        {
            // M 50 and AM 25 are combined (1), C 25 is meat (2).
            var plemeno = NewPlemeno(new SC_PodKrvi { Kod = "12", PercentualnyPodiel1 = 50, PercentualnyPodiel2 = 25, PercentualnyPodiel3 = 25 },
                                     ("M", 1), ("AM", 1), ("C", 2));

            Assert.Equal((1, 75d), plemeno.Uzitkovezameranie);
            Assert.True(plemeno.HasTertiaryPlemeno);
            Assert.False(plemeno.HasQuaternaryPlemeno);
            Assert.True(plemeno.Contains(3, "C"));
            Assert.False(plemeno.Contains(2, "C"));
            Assert.False(new Ovca { Plemeno = plemeno }.IsValaska);
        }

        [Fact]
        public void ValaskaWoolCountsTheUndercoatAndTheTotalGivesTheClass()
        {
            var ovca = new Ovca
            {
                JedinecneCislo = "12345678",
                Plemeno = NewPlemeno(new SC_PodKrvi { Kod = "00", PercentualnyPodiel1 = 100 }, ("V", 3)),
                DLVLPO = 3,
                DLVLPE = 12
            };
            ovca.Body = new Body { BVLS = 20, BVLCH = 10, BDEFEKT = 5, BPOVOD = 20, BEXTER = 10 };

            // Undercoat 25 % of the fleece: 15 points; wool 20 + 10 + 15 - 5; total 20 + 40 + 10.
            Assert.Equal(15, ovca.Body.BPP);
            Assert.Equal(40, ovca.Body.BVLNA);
            Assert.Equal("EA", Body.GetTrieda(ovca));
        }

        [Fact]
        public void AdultsSortByLucWithShorterNumbersFirst()
        {
            var comparer = (IComparer<Rodic>)Activator.CreateInstance(typeof(Ovca).Assembly.GetType("DradaLix.OvcaComparer"), Sorting.LUC);
            var rodice = new[] { "B1", "A10", "A9" }.Select(luc => new Rodic { Ovca = new Ovca { JedinecneCislo = luc, LUC = luc } }).ToList();

            rodice.Sort(comparer);

            Assert.Equal(new[] { "A9", "A10", "B1" }, rodice.Select(x => x.Ovca.LUC));
        }

        [Fact]
        public void ClearCacheDropsWhatTheContextTracks()
        {
            using (var db = new MainDatabaseDataContext(@"Data Source=(LocalDB)\MSSQLLocalDB;Initial Catalog=dradaLixDb;Integrated Security=True"))
            {
                db.Ovcas.InsertOnSubmit(new Ovca { JedinecneCislo = "12345678", CEHZ = "SK000012345678", Body = new Body(), Rodic = new Rodic() });
                Assert.Equal(3, db.GetChangeSet().Inserts.Count);

                db.ClearCache();

                Assert.Empty(db.GetChangeSet().Inserts);
            }
        }
    }
}
