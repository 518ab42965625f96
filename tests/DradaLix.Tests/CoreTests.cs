using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Xunit;

namespace DradaLix.Tests
{
    public class CoreTests
    {
        private enum Oznacenie
        {
            /// <summary>
            /// Browsable is an attribute other than Description, so GetDescription has to fall back
            /// to the member name.
            /// </summary>
            [Browsable(false)]
            Skryte
        }

        [Fact]
        public void EnumMemberWithOtherAttributeButNoDescriptionShowsItsName()
        {
            Assert.Equal("Skryte", Oznacenie.Skryte.GetDescription());
        }

        [Fact]
        public void TwoExceptionsLoggedTogetherAreBothKept()
        {
            string prva = Guid.NewGuid().ToString(), druha = Guid.NewGuid().ToString();

            // Logged back to back, both messages must land under the errors folder, whether in one
            // file or two.
            Log.Exception(new Exception(prva));
            Log.Exception(new Exception(druha));

            // All files in the errors folder are read together, so the test does not depend on how
            // they are named or split.
            string zaznamy = string.Concat(Directory.GetFiles(Path.Combine(Environment.CurrentDirectory, "errors")).Select(File.ReadAllText));
            Assert.Contains(prva, zaznamy);
            Assert.Contains(druha, zaznamy);
        }
    }
}
