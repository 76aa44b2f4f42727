using BelsaNex;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    public class BelsaNexRegistryTests
    {
        [Fact]
        public void Initialize_ProductChoosesTitlesAndLanguageValue()
        {
            BelsaNexClass wb = Host.Init(Host.NewSerial(), 2);
            BelsaNexClass other = Host.Init(Host.NewSerial(), 1);
            Assert.Equal(new[] { "WhatsBest", "What'sBest!", "WhatsBestLanguage" },
                         new[] { wb.strActiveProductTitle, wb.strActiveProduct_Title, wb.NAMELANGUAGE });
            Assert.Equal(new[] { "Lingo", "Lingo", "LingoLanguage" },
                         new[] { other.strActiveProductTitle, other.strActiveProduct_Title, other.NAMELANGUAGE });
        }

        static object Value(string serial)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Host.RegistrationKey))
                return key == null ? null : key.GetValue(serial);
        }

        [Fact]
        public void Check_NewSerialAsksAndCreatesKeyAndCancelWritesNothing()
        {
            Registry.CurrentUser.DeleteSubKeyTree(Host.RegistrationKey, false);
            string serial = Host.NewSerial();
            BelsaNexClass bn = Host.Init(serial);
            Assert.Equal(2, bn.StepRegistry(3));
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Host.RegistrationKey))
                Assert.NotNull(key);
            Assert.Equal(0, bn.StepRegistry(2));
            Assert.Null(Value(serial));
            Assert.Equal(2, bn.StepRegistry(3));
        }

        [Fact]
        public void Record_NeverAndRegisterAnswerTheQuestion()
        {
            string never = Host.NewSerial(), registered = Host.NewSerial();
            BelsaNexClass bn = Host.Init(never);
            Assert.Equal(0, bn.StepRegistry(0));
            Assert.Equal("N:", Value(never));
            Assert.Equal(0, bn.StepRegistry(3));

            bn = Host.Init(registered);
            Assert.Equal(0, bn.StepRegistry(1));
            Assert.Equal("Y:", Value(registered));
            Assert.Equal(0, bn.StepRegistry(3));
        }
    }
}
