using Xunit;

namespace DradaLix.Tests
{
    public class KodyVyradeniaTests
    {
        [Fact]
        public void StoredCodeBecomesTheSharedInstanceWithItsLabel()
        {
            // The implicit conversion returns the shared instance, so reference equality holds.
            KodyVyradenia kod = "3";
            Assert.Same(KodyVyradenia.PRESUN_MIMO_KU, kod);
            Assert.Equal("Presun mimo KÚ", kod.ToString());
        }

        [Fact]
        public void UnknownCodeBecomesNull()
        {
            // A code outside the known set gives null rather than an exception.
            KodyVyradenia neznamy = "9";
            Assert.Null(neznamy);
        }
    }
}
