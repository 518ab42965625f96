using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DradaLix.Animals;
using DradaLix.Bonitacie;
using DradaLix.db;
using Xunit;

namespace DradaLix.Tests
{
    public class BonitacieTests
    {
        [Fact]
        public void AdultsSortByBirthDateWithUndatedFirst()
        {
            // Every ram gets the same CEHZ, so only the birth date can decide their order.
            Func<DateTime?, BonitacnyBaran> baran = d => new BonitacnyBaran { Baran = new Rodic { Ovca = new Ovca { CEHZ = "SK1", DatumNarodenia = d } } };
            var rodicia = new ArrayList
            {
                new BonitacnaBahnica { Bahnica = new Rodic { Ovca = new Ovca { CEHZ = "SK2", DatumNarodenia = new DateTime(2020, 3, 1) } } },
                baran(new DateTime(2019, 1, 1)),
                baran(null)
            };

            // The assessment screen sorts its list through the non-generic IComparer.
            rodicia.Sort(new OvcaComparer(Sorting.DatumNarodenia));

            // The undated ram comes first, then ascending dates, with rams and ewes mixed in one
            // list.
            Assert.Equal(new DateTime?[] { null, new DateTime(2019, 1, 1), new DateTime(2020, 3, 1) },
                rodicia.Cast<IBonitacnyRodic>().Select(x => x.Rodic.Ovca.DatumNarodenia));
        }
    }
}
