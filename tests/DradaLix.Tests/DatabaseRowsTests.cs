using System;
using System.Collections.Generic;
using System.Linq;
using DradaLix.db;
using Xunit;

namespace DradaLix.Tests
{
    public class DatabaseRowsTests
    {
        [Fact]
        public void HerdBookRamBecomesAnAdultWithItsCullingData()
        {
            var baran = new SM_BARAN { JEDCIS = "12345678", ZVSTAT = "SK", JCCEHZ = "000012345678", DOVOD = "0", DATVYR = new DateTime(2024, 5, 10) };

            // A herd-book ram comes back as an Ovca whose adult record is filled from the same
            // row.
            Ovca ovca = Ovca.AsSumarOvcaFromPK(baran);

            // The adult points back to this same Ovca, so the link runs both ways.
            Assert.Same(ovca, ovca.Rodic.Ovca);
            Assert.Equal("12345678", ovca.Rodic.JedinecneCislo);
            Assert.Equal(new DateTime(2024, 5, 10), ovca.Rodic.DatumVyradenia);
            // DOVOD "0" gives no culling reason, and a culling date alone does not mark the animal
            // culled.
            Assert.Null(ovca.Rodic.DovodVyradenia);
            Assert.False(ovca.Rodic.IsVyradena);
            Assert.True(ovca.Predvedena);
        }

        [Fact]
        public void AdultsSortByLucWithShorterNumbersFirst()
        {
            // The comparer is found by its type name and used through IComparer<Rodic>, so
            // renaming it fails here only at runtime.
            var comparer = (IComparer<Rodic>)Activator.CreateInstance(typeof(Ovca).Assembly.GetType("DradaLix.OvcaComparer"), Sorting.LUC);
            var rodice = new[] { "B1", "A10", "A9" }.Select(luc => new Rodic { Ovca = new Ovca { JedinecneCislo = luc, LUC = luc } }).ToList();

            rodice.Sort(comparer);

            // Numbers inside the code compare by value, so A9 comes before A10, and the letter
            // prefix decides first, so B1 comes last.
            Assert.Equal(new[] { "A9", "A10", "B1" }, rodice.Select(x => x.Ovca.LUC));
        }

        [Fact]
        public void HerdBookBreedShorterThanEightCharactersIsTakenWhole()
        {
            // Values shorter than eight characters must neither throw nor be cut, and inner spaces
            // are kept.
            Assert.Equal("SF", new SM_BARAN { PLEM = "SF" }.Plemena);
            Assert.Equal("SF  ZA", new SM_BAHNICA { PLEM = "SF  ZA" }.Plemena);
        }

        [Fact]
        public void HerdBookAnimalWithoutBreedIsNoValaska()
        {
            // A missing PLEM must not throw and counts as no valaska.
            Assert.False(new SM_BARAN().IsValaska);
            Assert.False(new SM_BAHNICA().IsValaska);
        }

        [Fact]
        public void ClearCacheDropsWhatTheContextTracks()
        {
            // Needs a LocalDB instance, but nothing is submitted; only the pending change set is
            // checked.
            using (var db = new MainDatabaseDataContext(@"Data Source=(LocalDB)\MSSQLLocalDB;Initial Catalog=dradaLixDb;Integrated Security=True"))
            {
                db.Ovcas.InsertOnSubmit(new Ovca { JedinecneCislo = "12345678", CEHZ = "SK000012345678", Body = new Body(), Rodic = new Rodic() });
                // Inserting the Ovca also queues its Body and Rodic, hence three inserts.
                Assert.Equal(3, db.GetChangeSet().Inserts.Count);

                db.ClearCache();

                Assert.Empty(db.GetChangeSet().Inserts);
            }
        }
    }
}
