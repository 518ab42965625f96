using DradaLix.db;
using DradaLix.Rodokmen;
using Xunit;

namespace DradaLix.Tests
{
    public class RodokmenTests
    {
        [Fact]
        public void PedigreeNumbersComeFromTheLoadedRowsAndHideThePlaceholder()
        {
            var row = new ZvieraZoznamRow
            {
                Ovca = new SM_POTOMOK { OTJCCEHZ = "000000000000", MAJCCEHZ = "000000000123" },
                Matka = new SM_BAHNICA { OTJCCEHZ = "", MAJCCEHZ = "000000000456" }
            };

            Assert.Null(row.OtecCislo);
            Assert.Equal("000000000123", row.MatkaCislo);
            // The father is not loaded, so his parents have no numbers.
            Assert.Null(row.OOCislo);
            Assert.Null(row.MOCislo);
            Assert.Null(row.OMCislo);
            Assert.Equal("000000000456", row.MMCislo);
            Assert.Null(row.MMMCislo);
        }

        [Fact]
        public void NumberAndHerdCodeSkipMissingParts()
        {
            var row = new ZvieraZoznamRow { Ovca = new SM_BARAN { ZVSTAT = "SK", KROKR = "101", PODNIK = "042" } };

            Assert.Equal("SK", row.JedinecneCislo);
            Assert.Equal("101042", row.Chov);
            Assert.Equal(string.Empty, new ZvieraZoznamRow().Chov);
        }
    }
}
