using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DradaLix.Animals;
using DradaLix.Bonitacie;
using DradaLix.db;
using DradaLix.Models;
using Xunit;

namespace DradaLix.Tests
{
    public class BonitacieTests
    {
        private static MenovkaModel Menovka(string krokr, string podnik, string chov, string nazov = null)
        {
            return new NM_MenStadOv { KrOkr = krokr, PODNIK = podnik, CHOV = chov, NAZOV = nazov }.ToModel();
        }

        [Fact]
        public void HerdsSortAndUnionByTheirKey()
        {
            var menovky = new List<MenovkaModel> { Menovka("102", "001", "001"), Menovka("101", "002", "001"), Menovka("101", "001", "002", "A") };

            menovky.Sort();

            Assert.Equal(new[] { "101001002", "101002001", "102001001" }, menovky.Select(x => x.IDChovu));
            // The same herd under another name is the same herd.
            var union = menovky.Union(new[] { Menovka("101", "001", "002", "B") }).ToList();
            Assert.Equal(3, union.Count);
            Assert.Equal("101001002_A", union[0].IDChovuNazov);
        }

        [Fact]
        public void MergedCatalogueGroupsTheHerdsOfOneHolding()
        {
            var menovky = new[] { Menovka("101", "001", "001"), Menovka("101", "001", "002"), Menovka("101", "002", "001") };

            var groups = menovky.GroupBy(x => x, new MenovkaModelPodnikEqualityComparer()).ToList();

            Assert.Equal(2, groups.Count);
            Assert.Equal(new[] { "001", "002" }, groups[0].Select(x => x.Stado));
            Assert.Same(menovky[0], groups[0].Key);
        }

        [Fact]
        public void AdultsSortByBirthDateWithUndatedFirst()
        {
            Func<DateTime?, BonitacnyBaran> baran = d => new BonitacnyBaran { Baran = new Rodic { Ovca = new Ovca { CEHZ = "SK1", DatumNarodenia = d } } };
            var rodicia = new ArrayList
            {
                new BonitacnaBahnica { Bahnica = new Rodic { Ovca = new Ovca { CEHZ = "SK2", DatumNarodenia = new DateTime(2020, 3, 1) } } },
                baran(new DateTime(2019, 1, 1)),
                baran(null)
            };

            // The assessment screen sorts its list through the non-generic IComparer.
            rodicia.Sort(new OvcaComparer(Sorting.DatumNarodenia));

            Assert.Equal(new DateTime?[] { null, new DateTime(2019, 1, 1), new DateTime(2020, 3, 1) },
                rodicia.Cast<IBonitacnyRodic>().Select(x => x.Rodic.Ovca.DatumNarodenia));
        }
    }
}
