/*
 * Lists an earlier add-in installation and then, on request, removes it. The command-line folders
 * join LookupComponents' folder list after InitializeAllData. A first pass with RemoveItem false
 * builds str_Display_Folders for the question. Only a Yes answer runs the same four detections
 * again with removal.
 */
using System;
using System.Windows.Forms;

namespace SetupInstall
{
    static class Program
    {
        // Each argument is an add-in folder to search for an earlier installation's files.
        [STAThread]
        static void Main(string[] args)
        {
            LookupComponents lookup = new LookupComponents();
            lookup.InitializeAllData();
            lookup.lst_FolderQuaraniaWB_Components.AddRange(args);

            Detect(lookup, false);
            DialogResult answer = MessageBox.Show(
                "Folders found:\n\n" + lookup.str_Display_Folders +
                "Remove the earlier installation's components?",
                "SetupInstall", MessageBoxButtons.YesNo);
            if (answer == DialogResult.Yes)
                Detect(lookup, true);
        }

        /// <summary>
        /// Both passes run the four lookups in this order and differ only in RemoveItem.
        /// </summary>
        static void Detect(LookupComponents lookup, bool RemoveItem)
        {
            lookup.DetectAddinRegistryKeys(RemoveItem);
            lookup.DetectAddinDirectoriesFiles(RemoveItem);
            lookup.DetectInstallationRegistryKeys(RemoveItem);
            lookup.DetectInstallationDirectoriesFiles(RemoveItem);
        }
    }
}
