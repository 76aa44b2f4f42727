/*
 * Runs LookupComponents' four detections against registry keys and files that each test creates.
 * Each detection runs once with false, after which everything must still exist, and once with
 * true, after which it must be gone. The constructor moves the working directory to a new temp
 * folder and runs InitializeAllData, and Dispose deletes the folder again. Paths such as C:\WB
 * therefore land in that folder under Mono.
 */
using System;
using System.IO;
using Microsoft.Win32;
using SetupInstall;
using Xunit;

namespace Tests
{
    // Under Mono a path such as C:\WB is a file name in the working folder: each test gets a fresh one.
    public class LookupComponentsTests : IDisposable
    {
        const string Company = @"SOFTWARE\QUARANIA Systems, Inc.";
        static readonly bool Is64 = Environment.Is64BitOperatingSystem;
        /// <summary>
        /// WindowsCode is ProductCode in the packed form used as an Installer\Products key name.
        /// The first three groups are reversed, and each hex pair of the rest is swapped, so
        /// F4AE51B6 becomes 6B15EA4F and BEDF becomes EBFD. Both codes change with the OS bitness.
        /// </summary>
        static readonly string WindowsCode = Is64 ? "6B15EA4F6F186EF4EBFD44A9E4A6F5F3" : "34F1A1BE25441C049BF703345E07EE2F";
        static readonly string ProductCode = Is64 ? "{F4AE51B6-81F6-4FE6-BEDF-449A4E6A5F3F}" : "{EB1A1F43-4452-40C1-B97F-3043E570EEF2}";
        static readonly string IconFolder = @"C:\Installer\" + ProductCode;
        static readonly string InstallInfo = @"C:\Program Files\InstallShield Installation Information\" + ProductCode;
        static readonly string Uninstall = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\" + ProductCode;

        readonly string previous = Environment.CurrentDirectory;
        readonly LookupComponents lookup = new LookupComponents();

        public LookupComponentsTests()
        {
            string folder = Path.Combine(Path.GetTempPath(), "setupinstall-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.CurrentDirectory = folder;
            lookup.InitializeAllData();
        }

        public void Dispose()
        {
            // The working directory moves back first because Windows does not delete a folder that
            // is a process's current directory.
            string folder = Environment.CurrentDirectory;
            Environment.CurrentDirectory = previous;
            Directory.Delete(folder, true);
        }

        static void Write(string path)
        {
            // GetFullPath resolves against the temp working folder, so the parent folders are
            // created there.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllText(path, "x");
        }

        static bool KeyExists(RegistryKey root, string path)
        {
            using (RegistryKey key = root.OpenSubKey(path))
                return key != null;
        }

        [Fact]
        public void AddinRegistryKeys_RemovedOnlyWhenAsked()
        {
            // With false, the License value and the Registration key survive; with true, the whole
            // company key goes, Registration included.
            foreach (string name in new[] { "CheckUpdate", "Language", "License", "TemporaryPath" })
                Registry.CurrentUser.CreateSubKey(Company + @"\" + name).SetValue("WhatsBest" + name, "1");
            Registry.CurrentUser.CreateSubKey(Company + @"\Registration").SetValue("SN-1", "Y:");

            lookup.DetectAddinRegistryKeys(false);
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Company + @"\License"))
                Assert.Equal("1", key.GetValue("WhatsBestLicense"));
            Assert.True(KeyExists(Registry.CurrentUser, Company + @"\Registration"));

            lookup.DetectAddinRegistryKeys(true);
            Assert.False(KeyExists(Registry.CurrentUser, Company));
        }

        [Fact]
        public void AddinFolders_ListedThenDemoLicenceAddinFilesAndWbRemoved()
        {
            // addin holds a licence with a "<key>" line, an add-in DLL and notes.txt; empty holds
            // only the x64 DLL, and C:\WB holds a workbook.
            Directory.CreateDirectory("addin");
            File.WriteAllLines(@"addin/demo.lic", new[] { "licence", "<key>DEMO-1234" });
            Write(@"addin/WBOPT.DLL");
            Write(@"addin/notes.txt");
            Write(@"empty/wboptx64.dll");
            Write(@"C:\WB/model.xls");
            string addin = Path.GetFullPath("addin"), empty = Path.GetFullPath("empty");
            lookup.lst_FolderQuaraniaWB_Components.AddRange(new[] { addin, empty });

            lookup.DetectAddinDirectoriesFiles(false);
            Assert.True(lookup.ItemsFoundDirectory);
            // Each found folder is listed followed by two newlines: the given folders in order,
            // then C:\WB.
            Assert.Equal(addin + "\n\n" + empty + "\n\n" + @"C:\WB" + "\n\n", lookup.str_Display_Folders);

            // Removal keeps only notes.txt in addin, and it deletes empty and C:\WB completely.
            lookup.DetectAddinDirectoriesFiles(true);
            Assert.Equal(new[] { Path.Combine(addin, "notes.txt") }, Directory.GetFiles(addin));
            Assert.False(Directory.Exists(empty));
            Assert.False(Directory.Exists(@"C:\WB"));
        }

        // The Installer\Products entries under HKCR and HKLM, whose ProductIcon names IconFolder, and
        // the Uninstall entry under HKLM.
        static void AddInstallationEntries()
        {
            // HKCR and HKLM get the same ProductIcon path, which lies inside IconFolder.
            string icon = IconFolder + @"\ARPPRODUCTICON.exe";
            Registry.ClassesRoot.CreateSubKey(@"Installer\Products\" + WindowsCode).SetValue("ProductIcon", icon);
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Classes\Installer\Products\" + WindowsCode).SetValue("ProductIcon", icon);
            Registry.LocalMachine.CreateSubKey(Uninstall).SetValue("DisplayName", "Add-in");
        }

        [Fact]
        public void InstallationRegistryKeys_RemovedOnlyWhenAsked()
        {
            AddInstallationEntries();
            string[] keys = { @"SOFTWARE\Classes\Installer\Products\" + WindowsCode, Uninstall };

            lookup.DetectInstallationRegistryKeys(false);
            Assert.True(KeyExists(Registry.ClassesRoot, @"Installer\Products\" + WindowsCode));
            Assert.All(keys, k => Assert.True(KeyExists(Registry.LocalMachine, k)));

            lookup.DetectInstallationRegistryKeys(true);
            Assert.False(KeyExists(Registry.ClassesRoot, @"Installer\Products\" + WindowsCode));
            Assert.All(keys, k => Assert.False(KeyExists(Registry.LocalMachine, k)));
        }

        [Fact]
        public void InstallationFolders_ProductIconFolderAndInstallInformationRemoved()
        {
            AddInstallationEntries();
            Write(IconFolder + "/ARPPRODUCTICON.exe");
            Write(InstallInfo + "/setup.ini");

            // The registry pass runs first with false and leaves the entries in place; after the
            // folder pass, the last call removes the entries this test added.
            lookup.DetectInstallationRegistryKeys(false);
            lookup.DetectInstallationDirectoriesFiles(true);
            Assert.False(Directory.Exists(IconFolder));
            Assert.False(Directory.Exists(InstallInfo));
            lookup.DetectInstallationRegistryKeys(true);
        }
    }
}
