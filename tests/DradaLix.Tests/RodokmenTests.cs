/*
 * A pedigree row takes parent numbers from the loaded sheep and dam, hiding the all-zero
 * placeholder as null.
 */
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

            // The all-zero father number reads as null.
            Assert.Null(row.OtecCislo);
            Assert.Equal("000000000123", row.MatkaCislo);
            // The father is not loaded, so his parents have no numbers.
            Assert.Null(row.OOCislo);
            Assert.Null(row.MOCislo);
            Assert.Null(row.OMCislo);
            Assert.Equal("000000000456", row.MMCislo);
            // The dam's dam is not loaded, so her mother has no number.
            Assert.Null(row.MMMCislo);
        }
    }
}
