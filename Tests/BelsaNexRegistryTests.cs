/*
 * Checks the registry side of BelsaNexClass under HKCU. StepInitialize's product number picks the
 * titles and the language value name. StepRegistry(3) returns 2 for a serial with no recorded
 * answer. StepRegistry(0) and StepRegistry(1) record N: and Y: under the serial in the
 * Registration key, after which the check returns 0. Each test uses a new serial so values left by
 * earlier runs do not match.
 */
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
            // With the key deleted first, its existence afterwards shows that the check creates
            // it; false keeps a missing key from throwing.
            Registry.CurrentUser.DeleteSubKeyTree(Host.RegistrationKey, false);
            string serial = Host.NewSerial();
            BelsaNexClass bn = Host.Init(serial);
            Assert.Equal(2, bn.StepRegistry(3));
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Host.RegistrationKey))
                Assert.NotNull(key);
            // StepRegistry(2), the host's answer for Cancel, returns 0 and records nothing, so the
            // next check returns 2 again.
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

        const string LanguageKey = @"SOFTWARE\QUARANIA Systems, Inc.\Language";

        /// <summary>
        /// Both language values are written before initializing, so the check reads the one named
        /// by the product and returns 2 for the new serial.
        /// </summary>
        static BelsaNexClass Language(int product, string whatsBest, string lingo)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(LanguageKey))
            {
                key.SetValue("WhatsBestLanguage", whatsBest);
                key.SetValue("LingoLanguage", lingo);
            }
            BelsaNexClass bn = Host.Init(Host.NewSerial(), product);
            Assert.Equal(2, bn.StepRegistry(3));
            return bn;
        }

        [Fact]
        public void Check_ReadsTheProductsLanguageValue()
        {
            try
            {
                // Product 2 reads the first value: "3" gives FRENCHLANGUAGE, and "9" gives
                // ENGLISHLANGUAGE. Product 1 reads the second value, "2", giving CHINESELANGUAGE.
                BelsaNexClass bn = Language(2, "3", "2");
                Assert.Equal(bn.FRENCHLANGUAGE, bn.sht_Language);
                Assert.NotEqual(bn.ENGLISHLANGUAGE, bn.sht_Language);
                bn = Language(2, "9", "2");
                Assert.Equal(bn.ENGLISHLANGUAGE, bn.sht_Language);
                bn = Language(1, "3", "2");
                Assert.Equal(bn.CHINESELANGUAGE, bn.sht_Language);
            }
            finally
            {
                // Removing the Language key keeps the language values written here from reaching
                // later tests.
                Registry.CurrentUser.DeleteSubKeyTree(LanguageKey, false);
            }
        }
    }
}
