/*
 * Finds, and when RemoveItem is true deletes, the registry entries, folders and files that belong
 * to an add-in and to its installer, so a setup program can report leftovers or clear them.
 * InitializeAllData must run first: it zeroes every counter and creates the folder list and the
 * add-in file-name table that DetectAddinDirectoriesFiles reads. Each Detect method walks a fixed
 * set of locations, records what it finds in fields, deletes those items in removal mode and
 * returns 0, so callers read the outcome from fields such as ItemsFoundDirectory and
 * str_Display_Folders. DetectInstallationRegistryKeys stores the product code and the icon paths
 * that DetectInstallationDirectoriesFiles later turns into folders, so those two methods run in
 * that order on the same object.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Linq;

// Data, Data:

    // Registry

    // QUARANIA_Addin_1
    // \\HKEY_CURRENT_USER\SOFTWARE\QUARANIA Systems, Inc.\CheckUpdate\WhatsBestCheckUpdate

    // QUARANIA_Addin_2
    // \\HKEY_CURRENT_USER\SOFTWARE\QUARANIA Systems, Inc.\Language\WhatsBestLanguage

    // QUARANIA_Addin_3
    // \\HKEY_CURRENT_USER\SOFTWARE\QUARANIA Systems, Inc.\License\WhatsBestLicense

    // QUARANIA_Addin_4
    // \\HKEY_CURRENT_USER\SOFTWARE\QUARANIA Systems, Inc.\Registration

    // QUARANIA_Addin_5
    // \\HKEY_CURRENT_USER\SOFTWARE\QUARANIA Systems, Inc.\TemporaryPath\WhatsBestTemporaryPath

    // Directories related to "installshield_uninstall.exe"
    // "7DBBF19C-6B10-41C6-9101-003A3E925E62"               Windows
    // "{F4AE51B6-81F6-4FE6-BEDF-449A4E6A5F3F}"             InstallShield
    // HKCR\Installer\Products\6B15EA4F6F186EF4EBFD44A9E4A6F5F3
    // HKCR\Installer\Products\34F1A1BE25441C049BF703345E07EE2F

namespace SetupInstall
{
    /// <summary>
    /// Results are kept in fields rather than returned, so one instance carries state from
    /// InitializeAllData through each Detect call, and counters keep growing across calls unless
    /// InitializeAllData runs again.
    /// </summary>
    class LookupComponents
    {
        // Program defined variables
        public bool ItemsFoundDirectory;

        // Registry
        private int int_QUARANIASystemsIncKeyFound;
        /// <summary>
        /// Each key counter goes up by one when its key opens under the current user; only
        /// InitializeAllData sets these back to zero, so two DetectAddinRegistryKeys calls without
        /// it in between give 2.
        /// </summary>
        private int int_CheckUpdateKeyFound;
        private int int_LanguageKeyFound;
        private int int_LicenseKeyFound;
        private int int_RegistrationKeyFound;
        private int int_TemporaryPathKeyFound;
        /// <summary>
        /// The value-name counters add one for every value whose name contains the searched text,
        /// so a key holding several such names adds more than one.
        /// </summary>
        private int int_WhatsBestCheckUpdateValueNameFound;
        private int int_WhatsBestLanguageValueNameFound;
        private int int_WhatsBestLicenseValueNameFound;
        private int int_WhatsBestTemporaryPathValueNameFound;
        /// <summary>
        /// DetectInstallationRegistryKeys also adds one here for every value under the installer
        /// product keys, so this total mixes both registry scans.
        /// </summary>
        private int int_AnyRegistrationValueNameFound;

        // Directories
        public string str_directoryQuaraniaWB;
        /// <summary>
        /// InitializeAllData replaces this with an empty list and nothing in this class adds to it,
        /// so folders must be added after that call and before DetectAddinDirectoriesFiles, which
        /// scans whatever the list holds.
        /// </summary>
        public List<String> lst_FolderQuaraniaWB_Components;
        /// <summary>
        /// Set to 1, not counted, when any listed folder exists; DetectAddinDirectoriesFiles sets
        /// it back to 0 at its start.
        /// </summary>
        private int int_directoryQuaraniaWBFound;
        /// <summary>
        /// Total of top-level files seen across all existing listed folders, license files
        /// included, counted before any deletion.
        /// </summary>
        private int int_fileQuaraniaWBFound;

        // Addin files, list of file names
        private string[] strarr_AddinFiles_32_64_bit;

        // WB directory
        private string str_directoryWB;
        /// <summary>
        /// Set to 1 when C:\WB exists; reset at the start of each DetectAddinDirectoriesFiles call.
        /// </summary>
        private int int_directoryWBFound;
        /// <summary>
        /// Number of top-level files seen in C:\WB, counted whether or not they are deleted.
        /// </summary>
        private int int_fileWBFound;
        /// <summary>
        /// Text shown to the user: each flagged folder path followed by two newlines, and empty
        /// when nothing was found or in removal mode.
        /// </summary>
        public string str_Display_Folders;

        // Windows
        private string str_KeyWindowsProductCode;
        // InstallShield
        private string str_KeyInstallShieldProductCode;

        // ClassesRoot Key
        private int int_KeyClassesWindowsProductCodeFound;
        /// <summary>
        /// Data of a value under the HKCR product key whose text contains the product code;
        /// DetectInstallationDirectoriesFiles strips the icon file name from it to get a folder.
        /// </summary>
        private string str_KeyClassesInstallShieldProductCodeFolder;
        // Local Machine Key
        private int int_KeyLocalWindowsProductCodeFound;
        /// <summary>
        /// Same as the HKCR path field, taken from HKLM\SOFTWARE\Classes; if both hold the same
        /// folder, the second scan finds it already gone in removal mode.
        /// </summary>
        private string str_KeyLocalInstallShieldProductCodeFolder;

        // Directories related to "ARPPRODUCTICON.exe"
        private int int_KeyClassesInstallShieldProductCodeFound;
        /// <summary>
        /// Icon-folder counters: one for the folder found and one per top-level file in it, not
        /// reset by DetectInstallationDirectoriesFiles, so they add up across calls.
        /// </summary>
        private int int_KeyClassesInstallShieldProductCodeFileFound;
        /// <summary>
        /// Set to 0 at the start of both DetectInstallationRegistryKeys and
        /// DetectInstallationDirectoriesFiles, each of which then counts its own finds, so the
        /// value reflects whichever method ran last.
        /// </summary>
        private int int_KeyLocalInstallShieldProductCodeFound;
        private int int_KeyLocalInstallShieldProductCodeFileFound;

        // InstallShield Installation Information directories
        private string str_KeyInstallShieldProductCodeFolder;
        /// <summary>
        /// Counts the two Program Files uninstall-information folders, 0 to 2 per call, plus one
        /// per file in them; reset only by InitializeAllData.
        /// </summary>
        private int int_KeyInstallShieldProductCodeFolderFound;
        private int int_KeyInstallShieldProductCodeFolderFileFound;

        // This method Data, Functionality:

            // Registry

            // QUARANIA_Addin_1
            // \\HKEY_CURRENT_USER\SOFTWARE\QUARANIA Systems, Inc.\CheckUpdate\WhatsBestCheckUpdate

            // QUARANIA_Addin_2
            // \\HKEY_CURRENT_USER\SOFTWARE\QUARANIA Systems, Inc.\Language\WhatsBestLanguage

            // QUARANIA_Addin_3
            // \\HKEY_CURRENT_USER\SOFTWARE\QUARANIA Systems, Inc.\License\WhatsBestLicense

            // QUARANIA_Addin_4
            // \\HKEY_CURRENT_USER\SOFTWARE\QUARANIA Systems, Inc.\Registration

            // QUARANIA_Addin_5
            // \\HKEY_CURRENT_USER\SOFTWARE\QUARANIA Systems, Inc.\TemporaryPath\WhatsBestTemporaryPath

            // Directories related to "installshield_uninstall.exe"
            // "7DBBF19C-6B10-41C6-9101-003A3E925E62"               Windows
            // "{F4AE51B6-81F6-4FE6-BEDF-449A4E6A5F3F}"             InstallShield
            // HKCR\Installer\Products\6B15EA4F6F186EF4EBFD44A9E4A6F5F3
            // HKCR\Installer\Products\34F1A1BE25441C049BF703345E07EE2F

        // This method Implementation:

            public void InitializeAllData()
            {
                // Returns every flag, counter and string to its empty state; calling it between
                // scans keeps results from one run out of the next.
                ItemsFoundDirectory = false;

                // int
                int_QUARANIASystemsIncKeyFound     = 0;
                int_CheckUpdateKeyFound         = 0;                     int_LanguageKeyFound                = 0;
                int_LicenseKeyFound             = 0;                     int_RegistrationKeyFound            = 0;
                int_TemporaryPathKeyFound       = 0;
                int_WhatsBestCheckUpdateValueNameFound                   = 0; int_WhatsBestLanguageValueNameFound = 0;
                int_WhatsBestLicenseValueNameFound                       = 0; int_AnyRegistrationValueNameFound   = 0;
                int_WhatsBestTemporaryPathValueNameFound                 = 0;
                // A fresh list drops any folders added earlier, so entries must be added after
                // this call.
                str_directoryQuaraniaWB                                     = String.Empty; lst_FolderQuaraniaWB_Components = new List<String>();

                // int
                int_directoryQuaraniaWBFound       = 0;                     int_fileQuaraniaWBFound                 = 0;
                str_directoryWB                                           = String.Empty;                       
                int_directoryWBFound            = 0;                     int_fileWBFound                      = 0;
                str_Display_Folders = String.Empty;

                // Both product codes stay empty until DetectInstallationRegistryKeys chooses them
                // by OS bitness; the Program Files paths in DetectInstallationDirectoriesFiles are
                // built from the second one.
                str_KeyWindowsProductCode                                = String.Empty;
                str_KeyInstallShieldProductCode                          = String.Empty;
                    int_KeyClassesWindowsProductCodeFound                = 0;   str_KeyClassesInstallShieldProductCodeFolder  = String.Empty;
                int_KeyLocalWindowsProductCodeFound                      = 0;   str_KeyLocalInstallShieldProductCodeFolder    = String.Empty;
                int_KeyClassesInstallShieldProductCodeFound              = 0;   int_KeyClassesInstallShieldProductCodeFileFound                = 0;                
                int_KeyLocalInstallShieldProductCodeFound                = 0;   int_KeyLocalInstallShieldProductCodeFileFound                  = 0;
                str_KeyInstallShieldProductCodeFolder                    = String.Empty;                  
                int_KeyInstallShieldProductCodeFolderFound               = 0;   int_KeyInstallShieldProductCodeFolderFileFound                 = 0;

                // Names are matched against folder contents as case-insensitive substrings, so an
                // entry also matches longer names that contain it; for example a file named
                // WBA.XLAM matches both the WBA.XLA and the WBA.XLAM entries.
                strarr_AddinFiles_32_64_bit = new string[] {"basiclu.dll", "CILKRTS20.DLL", "CONOPT3.DLL", "CONOPT4.DLL", "conopt464.dll", "highs.dll", "Ipopt311.dll", 
                "IpOptFSS.dll", "ipx.dll", "libifcoremd.dll", "LIBIOMP5MD.DLL", "liblindohighs.dll", "liblindoosi.dll", "libmmd.dll", 
                "QUARANIA13_0.DLL", "Quarania64_13_0.dll", "QUARANIA14_0.DLL", "Quarania64_14_0.dll", "QUARANIA15_0.DLL", "Quarania64_15_0.dll", 
                "LINDOCU_18.DLL", "QuaraniaCU_18x64.dll", "LINDOCU_19.DLL", "QuaraniaCU_19x64.dll", "LINDOCU_20.DLL", "QuaraniaCU_20x64.dll", 
                "BELSANEX10.DLL", "BelsaNex64_10.dll", "BELSANEX11.DLL", "BelsaNex64_11.dll", "BelsaNex_12.dll", "BelsaNex_12x64.dll", 
                "BelsaNex_13.dll", "BelsaNex_13x64.dll", "LINDOWBEF.DLL", "QuaraniaWBEFx64.dll", "LINDOWBHELP.CHM", "LINDOWBIL.DLL", 
                "QuaraniaWBILx64.dll", "MOSEK9_2.DLL", "mosek64_9_2.dll", "MOSEK10_0.DLL", "mosek64_10_0.dll", "MOSEK10_1.DLL", 
                "mosek64_10_1.dll", "MOSEK10_2.DLL", "mosek64_10_2.dll", "msvcr120.dll", "mxst32.lib", "mxst64_vc80.lib", 
                "README.WRI", "SVML_DISPMD.DLL", "tbb12.dll", "vc_redist.x64.exe", "vc_redist.x86.exe",
                "vcredist_x86.exe", "vcredist_x64.exe",  "vcruntime140.dll", 
                "WBA.XLA", "WBA.XLAM", "WBINTR.XLS", "WBINTR.XLSM", "WBOPT.DLL", "wboptx64.dll", "WBOPTLINK.EXE", "wboptlinkx64.exe", "wbunchadd.exe", "wbunchaddx64.exe"
                };
            }

// Detect all data identifying registry key and values for Local User
            // Only if removeItem == true
            // Remove all data identifying registry values under Local User
            // Remove all data identifying registry keys under Local User

            public int DetectAddinRegistryKeys( Boolean RemoveItem )
            {
                string str_KeyPath     = String.Empty;
                string str_KeyName     = String.Empty;
                string Curr_Value_Name = String.Empty;
            
                RegistryKey Key_Root;
        // The view follows the operating system's bitness rather than the process's, so a 32-bit
        // build still opens the 64-bit view on a 64-bit system.
        if (Environment.Is64BitOperatingSystem)
                Key_Root  = RegistryKey.OpenBaseKey( RegistryHive.CurrentUser, RegistryView.Registry64);
        else
                Key_Root  = RegistryKey.OpenBaseKey( RegistryHive.CurrentUser, RegistryView.Registry32);

                // All the work sits inside this check, and the root handle is closed after the
                // block; each section below reuses Key_1 and closes it before the next key is
                // opened.
                if( Key_Root != null )
{
                    //QuaraniaWB_CheckUpdate
                    str_KeyPath = @"SOFTWARE\QUARANIA Systems, Inc.\CheckUpdate";
                    Curr_Value_Name = "WhatsBestCheckUpdate";
                    // Opening with writable true lets the same handle delete values; OpenSubKey
                    // returns null for a missing key, which is how each section tells whether the
                    // key exists.
                    RegistryKey Key_1 = Key_Root.OpenSubKey( str_KeyPath, true );
                    if( Key_1 != null)
{
                        int_CheckUpdateKeyFound++;

                        // GetValueNames returns an array taken before the loop, so deleting values
                        // inside it does not change which names the loop visits.
                        foreach( String valueName in Key_1.GetValueNames() )
{
                             Curr_Value_Name = valueName;
                             // IndexOf is a case-sensitive containment test, so any value whose
                             // name includes the text counts; removal passes the exact name, and
                             // false keeps DeleteValue from throwing when that name is absent.
                             if( Curr_Value_Name.IndexOf( "WhatsBestCheckUpdate", 0 ) != -1 )
{
                                int_WhatsBestCheckUpdateValueNameFound++;
                                if( RemoveItem == true )
                                {
                                        Key_1.DeleteValue( "WhatsBestCheckUpdate", false);
                                        
                                }
                             }
                        }
                    }if( Key_1 != null ) Key_1.Close();

                    // Second step for each section: open the parent and delete the now emptied
                    // subkey; DeleteSubKey removes only a key without child keys, and false
                    // suppresses the error when the key is already missing.
                    str_KeyPath = @"SOFTWARE\QUARANIA Systems, Inc.";
                    str_KeyName = "CheckUpdate";
                    Key_1 = Key_Root.OpenSubKey( str_KeyPath, true );
                    if( Key_1 != null)
{
                        if( RemoveItem == true )
{
                                Key_1.DeleteSubKey( str_KeyName, false );
}
}if( Key_1 != null ) Key_1.Close();

                    
                    //QuaraniaWB_Language
                    str_KeyPath = @"SOFTWARE\QUARANIA Systems, Inc.\Language";
                    // Same two-step pattern as the section above: count and remove the matching
                    // value, then delete the subkey from its parent.
                    Curr_Value_Name = "WhatsBestLanguage";
                    Key_1 = Key_Root.OpenSubKey( str_KeyPath, true );
                    if( Key_1 != null)
{
                        int_LanguageKeyFound++;

                        foreach( String valueName in Key_1.GetValueNames() )
{
                             Curr_Value_Name = valueName;
                             if( Curr_Value_Name.IndexOf( "WhatsBestLanguage", 0 ) != -1 )
{
                                int_WhatsBestLanguageValueNameFound++;
                                if( RemoveItem == true )
{
                                        Key_1.DeleteValue( "WhatsBestLanguage", false);
}
}
}
}if( Key_1 != null ) Key_1.Close();

                    str_KeyPath = @"SOFTWARE\QUARANIA Systems, Inc.";
                    str_KeyName = "Language";
                    Key_1 = Key_Root.OpenSubKey( str_KeyPath, true );
                    if( Key_1 != null)
{
                        if( RemoveItem == true )
{
                                Key_1.DeleteSubKey( str_KeyName, false );
}
}if( Key_1 != null ) Key_1.Close();


                    //QuaraniaWB_License
                    str_KeyPath = @"SOFTWARE\QUARANIA Systems, Inc.\License";
                    // Same two-step pattern for the license key; its value counter adds one per
                    // matching name.
                    Curr_Value_Name = "WhatsBestLicense";
                    Key_1 = Key_Root.OpenSubKey( str_KeyPath, true );
                    if( Key_1 != null)
{
                        int_LicenseKeyFound++;

                        foreach( String valueName in Key_1.GetValueNames() )
{
                             Curr_Value_Name = valueName;
                             if( Curr_Value_Name.IndexOf( "WhatsBestLicense", 0 ) != -1 )
{
                                int_WhatsBestLicenseValueNameFound++;

                                if( RemoveItem == true )
{
                                        Key_1.DeleteValue( "WhatsBestLicense", false);
}
}
}
}if( Key_1 != null ) Key_1.Close();

                    str_KeyPath = @"SOFTWARE\QUARANIA Systems, Inc.";
                    str_KeyName = "License";
                    Key_1 = Key_Root.OpenSubKey( str_KeyPath, true );
                    if( Key_1 != null)
{
                        if( RemoveItem == true )
{
                                Key_1.DeleteSubKey( str_KeyName, false );
}
}if( Key_1 != null ) Key_1.Close();


                    //QuaraniaWB_Registration
                    str_KeyPath = @"SOFTWARE\QUARANIA Systems, Inc.\Registration";
                    // Unlike the other sections, every value under this key is counted and, in
                    // removal mode, deleted whatever its name; three values, for example, add 3 to
                    // int_AnyRegistrationValueNameFound.
                    Key_1 = Key_Root.OpenSubKey( str_KeyPath, true );
                    if( Key_1 != null)
{
                        int_RegistrationKeyFound++;

                        foreach( String valueName in Key_1.GetValueNames() )
{
                             Curr_Value_Name = valueName;
                                int_AnyRegistrationValueNameFound++;

                                if( RemoveItem == true )
{
                                        Key_1.DeleteValue( Curr_Value_Name, false);
}
}
}if( Key_1 != null ) Key_1.Close();

                    str_KeyPath = @"SOFTWARE\QUARANIA Systems, Inc.";
                    str_KeyName = "Registration";
                    Key_1 = Key_Root.OpenSubKey( str_KeyPath, true );
                    if( Key_1 != null)
{
                        if( RemoveItem == true )
{
                                Key_1.DeleteSubKey( str_KeyName, false );
}
}if( Key_1 != null ) Key_1.Close();


                    //QuaraniaWB_TemporaryPath
                    str_KeyPath = @"SOFTWARE\QUARANIA Systems, Inc.\TemporaryPath";
                    // Same two-step pattern for the temporary-path key.
                    Curr_Value_Name = "WhatsBestTemporaryPath";
                    Key_1 = Key_Root.OpenSubKey( str_KeyPath, true );
                    if( Key_1 != null)
{
                        int_TemporaryPathKeyFound++;

                        foreach( String valueName in Key_1.GetValueNames() )
{
                             Curr_Value_Name = valueName;
                             if( Curr_Value_Name.IndexOf( "WhatsBestTemporaryPath", 0 ) != -1 )
{
                                int_WhatsBestTemporaryPathValueNameFound++;

                                if( RemoveItem == true )
{
                                        Key_1.DeleteValue( "WhatsBestTemporaryPath", false);
}
}
}
}if( Key_1 != null ) Key_1.Close();

                    str_KeyPath = @"SOFTWARE\QUARANIA Systems, Inc.";
                    str_KeyName = "TemporaryPath";
                    Key_1 = Key_Root.OpenSubKey( str_KeyPath, true );
                    if( Key_1 != null)
{
                        if( RemoveItem == true )
{
                                Key_1.DeleteSubKey( str_KeyName, false );
}
}if( Key_1 != null ) Key_1.Close();



                    // Final Cleanup for the current user

                    str_KeyPath = @"SOFTWARE\QUARANIA Systems, Inc.";
                    // Checked after the subkey deletions, so in removal mode this still records 1
                    // while the vendor key itself remains; it is removed only in the next step.
                    Key_1 = Key_Root.OpenSubKey( str_KeyPath, true );
                    if( Key_1 != null)
{
                             int_QUARANIASystemsIncKeyFound++;
}if( Key_1 != null ) Key_1.Close();

                    str_KeyPath = @"SOFTWARE";
                    str_KeyName = "QUARANIA Systems, Inc.";
                    // DeleteSubKeyTree removes the vendor key with everything still beneath it,
                    // including subkeys no section above looked at; false avoids an error if it is
                    // already missing.
                    Key_1 = Key_Root.OpenSubKey( str_KeyPath, true );
                    if( Key_1 != null)
{
                        if( RemoveItem == true )
{
                                Key_1.DeleteSubKeyTree( str_KeyName, false );
}
}if( Key_1 != null ) Key_1.Close();

}if( Key_Root != null ) Key_Root.Close();
            
                String strTemp = String.Format( "int_QUARANIASystemsIncKeyFound: {0}\nint_CheckUpdateKeyFound: {1}\nint_LanguageKeyFound: {2}\nint_LicenseKeyFound: {2}\nint_RegistrationKeyFound: {3}\nint_WhatsBestCheckUpdateValueNameFound: {4}\nint_WhatsBestLanguageValueNameFound: {5}\nint_AnyRegistrationValueNameFound: {6}\n", int_QUARANIASystemsIncKeyFound, int_CheckUpdateKeyFound, int_LanguageKeyFound, int_LicenseKeyFound, int_RegistrationKeyFound, int_WhatsBestCheckUpdateValueNameFound, int_WhatsBestLanguageValueNameFound, int_AnyRegistrationValueNameFound);
                // Always 0; results are read from the counter fields.
                return 0;
            }


        // This method Data, Functionality:

            // 1. QuaraniaWB folders
            // 2. WB folder C:\WB
            // Look for the QuaraniaAddin folders, List
                // demo license files "*.lic" containing ">DEMO-"
                // Addin files
                // or any other applicable files

        // This method Implementation:

            public int DetectAddinDirectoriesFiles( Boolean RemoveItem )
            {
                DirectoryInfo   current_directory;
                string[]        strarr_file_names;

                // Working variables; int_file_count is reused as a loop index, as a file count and
                // as a directory count at different points below.
                int             int_NumberFilesFound        = 0;
                string          strTemp                     = String.Empty;

                // Set per folder: true means a .lic name was seen or a demo license was flagged,
                // which blocks deleting the folder and in detection mode marks it for display.
                Boolean   removeDirectory                   = false;
                int       int_dir_count                     = 0;
                int       int_file_count                    = 0;

                // One display flag per folder, indexed by the folder's position in the list and
                // sized when the method starts; reading Count throws if InitializeAllData has not
                // created the list.
                int     int_ListSize        = lst_FolderQuaraniaWB_Components.Count;
                short[] was_added_to_display = new short[int_ListSize+1];
                // Separate flag for C:\WB, which is not in the folder list and is appended last to
                // the display text.
                short   was_found_in_c_WB   = 0;

                // Only this method's own results are reset here, so each call reports just its own
                // scan.
                ItemsFoundDirectory         = false;
                str_directoryQuaraniaWB        = String.Empty;
                int_directoryQuaraniaWBFound   = 0;                     int_fileQuaraniaWBFound = 0;
                str_directoryWB             = String.Empty;
                int_directoryWBFound        = 0;                     int_fileWBFound      = 0;
                str_Display_Folders         = String.Empty;
                
                // For each listed folder: handle demo licenses first, then add-in files, then
                // decide whether the folder itself is removed or shown.
                foreach( string dir in lst_FolderQuaraniaWB_Components )
                {
                        removeDirectory              = false;

                        // After the loop this holds the last listed path, whether or not that
                        // folder exists.
                        str_directoryQuaraniaWB = dir;
                        current_directory = new DirectoryInfo( str_directoryQuaraniaWB );
                        if( current_directory.Exists )
                        {
                            int_directoryQuaraniaWBFound = 1;
                            
                            // Lazy query over the folder's top-level *.lic files: SelectMany pairs
                            // each file with each of its lines, Where keeps lines containing
                            // >DEMO-, and Select keeps the path, so a file with two such lines
                            // yields its path twice.
                            var DemofilePath = Directory
                                              .EnumerateFiles(dir, "*.lic")
                                              .SelectMany(demolicensefile => File.ReadLines(demolicensefile),(demolicensefile, firstline) => new { demolicensefile, firstline })
                                              .Where(n => n.firstline.Contains(">DEMO-"))
                                              .Select(n => n.demolicensefile);

                            // Count runs the query once and reads every license file; the paths
                            // are then copied into an array so that deleting starts only after
                            // enumeration has finished reading them.
                            int_NumberFilesFound = DemofilePath.Count();
                            strarr_file_names = new string[int_NumberFilesFound];
                            int_file_count = 0;
                            foreach ( string file in DemofilePath )
                            {
                                strarr_file_names[int_file_count] = file;
                                int_file_count++;
                            }
                            int_file_count = 0;
                            while( int_file_count < int_NumberFilesFound )
                            {
                                // In removal mode each listed file is deleted, and a repeated path
                                // does no harm because File.Delete does not throw for a file that
                                // no longer exists; in detection mode the folder is flagged for
                                // display.
                                if( RemoveItem == true )
                                {
                                    File.Delete(strarr_file_names[int_file_count]);
                                    removeDirectory = false;
                                }
                                else
                                {
                                    removeDirectory = true;
                                    ItemsFoundDirectory = true;
                                    was_added_to_display[lst_FolderQuaraniaWB_Components.IndexOf(dir)] = 1; // remove
                                }


                                int_file_count++;
                            }

                            // Top-level files only, fetched after the demo licenses were handled;
                            // each adds to int_fileQuaraniaWBFound whether or not it matches.
                            foreach ( FileInfo current_file in current_directory.GetFiles() )
                            {
                                string file_name = current_file.Name;
                                int_fileQuaraniaWBFound++;

                                // Names containing .lic anywhere are left in place and only set
                                // removeDirectory; every other name is tested against the add-in
                                // table.
                                if( file_name.ToLower().IndexOf(".lic",0)== -1)
                                {
                                    int_file_count = 0;
                                    while( int_file_count <= strarr_AddinFiles_32_64_bit.Length - 1 )
                                    {
                                     // In detection mode the first hit flags the folder and breaks
                                     // out; in removal mode the loop continues, so a file matching
                                     // two entries gets Delete twice, which FileInfo.Delete
                                     // tolerates because it does nothing for a missing file.
                                     if( current_file.Name.ToLower().IndexOf(strarr_AddinFiles_32_64_bit[int_file_count].ToLower(), 0 ) != -1 )
{
                                        if( RemoveItem == true )
{
                                            current_file.Delete();
}
else
{
                                            ItemsFoundDirectory = true;
                                            was_added_to_display[lst_FolderQuaraniaWB_Components.IndexOf(dir)] = 1; // remove
 
                                        break;
}
}
int_file_count++;
}
}
else
                                {
                                    // Any remaining .lic name blocks deleting the folder in
                                    // removal mode, even a license without the demo marker.
                                    removeDirectory = true;
}
}
                            // Recounted after the deletions: every file anywhere below the folder,
                            // and its direct subfolders.
                            List<string> list_of_file_names = new List<string>(Directory.EnumerateFiles( str_directoryQuaraniaWB, "*.*", SearchOption.AllDirectories ) );
                            int_file_count = list_of_file_names.Count;
                            List<string> directories = new List<string>( Directory.EnumerateDirectories(str_directoryQuaraniaWB) );
                            int_dir_count = directories.Count;
                            
                            // The folder is removed only when nothing at all is left and no .lic
                            // name was seen; a non-recursive Delete would fail on a folder that
                            // still has contents.
                            if( RemoveItem == true && removeDirectory == false && int_file_count == 0 && int_dir_count == 0 )
{
                                current_directory.Delete();
}
                            if( RemoveItem == false )
{
                                    // In detection mode any remaining file or subfolder, or a .lic
                                    // name, flags the folder, so every existing non-empty folder
                                    // is listed.
                                    if( removeDirectory == true || int_file_count != 0 || int_dir_count != 0 )
                                    {
                                        ItemsFoundDirectory = true;
                                        // IndexOf gives the first position of the path, so
                                        // duplicate entries in the list share a single flag.
                                        was_added_to_display[lst_FolderQuaraniaWB_Components.IndexOf(dir)] = 1; // remove
}
}
}
}



                // WB-2019-12-20
                str_directoryWB = @"C:\WB";
                // A fixed folder handled apart from the list: all of its top-level files are
                // counted and, in removal mode, deleted whatever their names.
                current_directory = new DirectoryInfo( str_directoryWB );
                if( current_directory.Exists )
                {
                    int_directoryWBFound = 1;

                    foreach ( FileInfo current_file in current_directory.GetFiles() )
                    {
                        int_fileWBFound++;

                        if( RemoveItem == true )
{
                            current_file.Delete();
}else
{
                            ItemsFoundDirectory = true;
                            was_found_in_c_WB = 1; // remove
}
}

                    // From here int_file_count holds the number of subfolders; the folder is
                    // deleted only when it has none, since its files were already removed above.
                    List<string> dir_names = new List<string>( Directory.EnumerateDirectories(str_directoryWB) );
                    int_file_count = dir_names.Count;

                    if( RemoveItem == true &&  int_file_count == 0 )
{
                        current_directory.Delete();
}
                    // In detection mode subfolders alone are enough to flag C:\WB for display.
                    if( RemoveItem == false && int_file_count != 0 )
{
                            ItemsFoundDirectory = true;
                            was_found_in_c_WB = 1; // remove
}
}


                // Builds the display text in list order and adds C:\WB last; flags on entries 0
                // and 2 of [A, B, C] plus C:\WB give "A\n\nC\n\nC:\WB\n\n".
                if( ItemsFoundDirectory == true )
                {
                    int_file_count=0;
                    while( int_file_count < int_ListSize )
                    {
                        if( was_added_to_display[int_file_count] == 1)
                        {
                            str_Display_Folders = str_Display_Folders + lst_FolderQuaraniaWB_Components[int_file_count] + "\n\n";
                        }
                        int_file_count++;
                    }

                    if( was_found_in_c_WB == 1 ) // WB
{
                        str_Display_Folders = str_Display_Folders + str_directoryWB + "\n\n";
}
}

                strTemp = String.Format( "str_directoryQuaraniaWB: {0}\nint_directoryQuaraniaWBFound: {1}\nint_fileQuaraniaWBFound: {2}\nstr_directoryWB: {3}\nint_directoryWBFound: {4}\nint_fileWBFound: {5}\n", str_directoryQuaraniaWB, int_directoryQuaraniaWBFound, int_fileQuaraniaWBFound, str_directoryWB, int_directoryWBFound, int_fileWBFound );
                // Always 0; callers read ItemsFoundDirectory and str_Display_Folders.
                return 0;

            }

// Detect all data identifying registry key and values for Local Machine via HKCR and Local Machine
            // Only if removeItem == true
            // Remove all data identifying registry keys under Local Machine via HKCR and Local Machine

            // HKLM\SOFTWARE\Classes\Installer\Products\
                   // 6B15EA4F6F186EF4EBFD44A9E4A6F5F3
                   // 34F1A1BE25441C049BF703345E07EE2F
            // HKLM\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\
                   // "{F4AE51B6-81F6-4FE6-BEDF-449A4E6A5F3F}"
            // HKLM\SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall\
                   // InstallShield_"{F4AE51B6-81F6-4FE6-BEDF-449A4E6A5F3F}"

            public int DetectInstallationRegistryKeys(Boolean RemoveItem)
            {
                string str_KeyPath     = String.Empty;
                string str_KeyName     = String.Empty;
                string Curr_Value_Name = String.Empty;
                RegistryKey Key_Root_ClassesRoot;
                RegistryKey Key_Root_LocalMachine;
                RegistryKey Key_1;
                RegistryKey Key_2;
                string str_KeyValue    = String.Empty;
                string strTemp         = String.Empty;

                // Reset here and again in DetectInstallationDirectoriesFiles, so this counter
                // holds only the latest of the two methods' finds.
                int_KeyLocalInstallShieldProductCodeFound = 0;

        // Both the installer product key name and the uninstall product code depend on OS bitness;
        // the same choice is made again below for the HKLM root.
        if (Environment.Is64BitOperatingSystem)
{
                    Key_Root_ClassesRoot  = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot,  RegistryView.Registry64);
                    str_KeyWindowsProductCode = "6B15EA4F6F186EF4EBFD44A9E4A6F5F3";
                    str_KeyInstallShieldProductCode = "{F4AE51B6-81F6-4FE6-BEDF-449A4E6A5F3F}";    // QuaraniaWB_Addin_Setup
}
        else
{
                    Key_Root_ClassesRoot  = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot,  RegistryView.Registry32);
                    str_KeyWindowsProductCode = "34F1A1BE25441C049BF703345E07EE2F";
                    str_KeyInstallShieldProductCode = "{EB1A1F43-4452-40C1-B97F-3043E570EEF2}";    // QuaraniaWB_Addin_Setup
}
                if (Key_Root_ClassesRoot != null)
{
                    // Opens the product's key under Installer\Products; each value's data is
                    // turned into text, and any text containing the product code is kept as the
                    // icon path for the folder scan, with the last match winning.
                    str_KeyPath = @"Installer\Products\";
                    Curr_Value_Name = "ProductIcon";
                    str_KeyPath = str_KeyPath + str_KeyWindowsProductCode;
                    Key_1 = Key_Root_ClassesRoot.OpenSubKey(str_KeyPath, true);
                    if (Key_1 != null)
{
                        foreach (String valueName in Key_1.GetValueNames())
{
                            Curr_Value_Name = valueName;
                            // ToString gives the text of string data; for other data such as byte
                            // arrays it gives the type name, which will not contain the product
                            // code.
                            str_KeyValue = Key_1.GetValue(Curr_Value_Name).ToString();
                            if (str_KeyValue.IndexOf(str_KeyInstallShieldProductCode, 0) != -1)
{
                                int_KeyClassesWindowsProductCodeFound++;
                                str_KeyClassesInstallShieldProductCodeFolder = str_KeyValue;
}
                            // Every value here adds to int_AnyRegistrationValueNameFound, matched
                            // or not, on top of what DetectAddinRegistryKeys counted.
                            int_AnyRegistrationValueNameFound++;

                            if (RemoveItem == true)
{
                                // GetValueNames returned an array before the loop, so deleting
                                // each value while looping does not skip any.
                                Key_1.DeleteValue(Curr_Value_Name, false);
}
}
}
                    if (Key_1 != null) Key_1.Close();

                    // Then the product key itself, with anything under it, is deleted from its
                    // parent; false means no error when it is missing.
                    str_KeyPath = @"Installer\Products\";
                    str_KeyName = str_KeyWindowsProductCode;
                    Key_1 = Key_Root_ClassesRoot.OpenSubKey(str_KeyPath, true);
                    if (Key_1 != null)
{
                        if (RemoveItem == true)
{
                            Key_1.DeleteSubKeyTree(str_KeyName, false);
}
}
                    if (Key_1 != null) Key_1.Close();
}
                if (Key_Root_ClassesRoot != null) Key_Root_ClassesRoot.Close();


        // The same bitness choice repeated, so both roots use matching codes.
        if (Environment.Is64BitOperatingSystem)
{
                    Key_Root_LocalMachine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                    str_KeyWindowsProductCode = "6B15EA4F6F186EF4EBFD44A9E4A6F5F3";
                    str_KeyInstallShieldProductCode = "{F4AE51B6-81F6-4FE6-BEDF-449A4E6A5F3F}";    // QuaraniaWB_Addin_Setup
}
        else
{
                    Key_Root_LocalMachine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                    str_KeyWindowsProductCode = "34F1A1BE25441C049BF703345E07EE2F";
                    str_KeyInstallShieldProductCode = "{EB1A1F43-4452-40C1-B97F-3043E570EEF2}";    // QuaraniaWB_Addin_Setup
}
                // Without write access to HKLM, opening a subkey with writable true throws a
                // security exception instead of returning null, so this part needs elevated rights
                // to run.
                if (Key_Root_LocalMachine != null)
{
                    // Same scan as under HKCR but through HKLM\SOFTWARE\Classes, storing its match
                    // and count in the Local fields.
                    str_KeyPath = @"SOFTWARE\Classes\Installer\Products\";
                    Curr_Value_Name = "ProductIcon";
                    str_KeyPath = str_KeyPath + str_KeyWindowsProductCode;
                    Key_1 = Key_Root_LocalMachine.OpenSubKey(str_KeyPath, true);
                    if (Key_1 != null)
{
                        foreach (String valueName in Key_1.GetValueNames())
{
                            Curr_Value_Name = valueName;
                            str_KeyValue = Key_1.GetValue(Curr_Value_Name).ToString();
                            if (str_KeyValue.IndexOf(str_KeyInstallShieldProductCode, 0) != -1)
{
                                int_KeyLocalWindowsProductCodeFound++;
                                str_KeyLocalInstallShieldProductCodeFolder = str_KeyValue;
}
                            int_AnyRegistrationValueNameFound++;

                            if (RemoveItem == true)
{
                                Key_1.DeleteValue(Curr_Value_Name, false);
}
}
}
                    if (Key_1 != null) Key_1.Close();

                    str_KeyPath = @"SOFTWARE\Classes\Installer\Products\";
                    str_KeyName = str_KeyWindowsProductCode;
                    Key_1 = Key_Root_LocalMachine.OpenSubKey(str_KeyPath, true);
                    if (Key_1 != null)
{
                        if (RemoveItem == true)
{
                            Key_1.DeleteSubKeyTree(str_KeyName, false);
}
}
                    if (Key_1 != null) Key_1.Close();

                    // This counts that the Uninstall parent opened, not that the product subkey
                    // exists; DeleteSubKeyTree with false does nothing when that subkey is absent.
                    str_KeyPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\";
                    str_KeyName = str_KeyInstallShieldProductCode;
                    Key_2 = Key_Root_LocalMachine.OpenSubKey(str_KeyPath, true);
                    if (Key_2 != null)
{
                        int_KeyLocalInstallShieldProductCodeFound++;
                        if (RemoveItem == true)
{
                            Key_2.DeleteSubKeyTree(str_KeyName, false);
}
}
                    if (Key_2 != null) Key_2.Close();

                    // Under WOW6432Node the deleted subkey is the product code with the literal
                    // prefix shown in the call added, and a second count is added here, so the
                    // counter ends between 0 and 2.
                    str_KeyPath = @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall\";
                    str_KeyName = str_KeyInstallShieldProductCode;
                    Key_2 = Key_Root_LocalMachine.OpenSubKey(str_KeyPath, true);
                    if (Key_2 != null)
{
                        int_KeyLocalInstallShieldProductCodeFound++;
                        if (RemoveItem == true)
{
                            Key_2.DeleteSubKeyTree("InstallShield_" + str_KeyName, false);
}
}
                    if (Key_2 != null) Key_2.Close();
}
                if (Key_Root_LocalMachine != null) Key_Root_LocalMachine.Close();

                strTemp = String.Format("int_KeyClassesWindowsProductCodeFound: {0}\nstr_KeyClassesInstallShieldProductCodeFolder: {1}\nint_KeyLocalWindowsProductCodeFound: {2}\nstr_KeyLocalInstallShieldProductCodeFolder: {3}\nint_KeyLocalInstallShieldProductCodeFound: {4}\n", int_KeyClassesWindowsProductCodeFound, str_KeyClassesInstallShieldProductCodeFolder, int_KeyLocalWindowsProductCodeFound, str_KeyLocalInstallShieldProductCodeFolder, int_KeyLocalInstallShieldProductCodeFound);
                // Always 0; results are left in the fields for DetectInstallationDirectoriesFiles.
                return 0;
            }


// Detect all data identifying folder/file, under Local Machine via HKCR and Local Machine
            // Only if removeItem == true
            // Remove all data identifying directories/ files under via HKCR and Local Machine

// 1.) "C:\Windows\Installer\{F4AE51B6-81F6-4FE6-BEDF-449A4E6A5F3F}"
                                   // Directories related to "ARPPRODUCTICON.exe"

// 2.) "InstallShield Installation Information\" + InstallShield product code
                                   // under Program Files (x86) and Program Files

public int DetectInstallationDirectoriesFiles(Boolean RemoveItem)
            {
                DirectoryInfo   current_directory;
                int     int_TotalLength             = 0;
                string  strTemp                     = String.Empty;

                // Overwrites the count DetectInstallationRegistryKeys left in this field; from
                // here it counts icon folders found on disk.
                int_KeyLocalInstallShieldProductCodeFound = 0;
                
                // When the registry scan found no icon path, or was not run, a default path under
                // C:\Windows\Installer is used instead.
                if( str_KeyClassesInstallShieldProductCodeFolder == String.Empty)
                    str_KeyClassesInstallShieldProductCodeFolder = @"C:\Windows\Installer\{F4AE51B6-81F6-4FE6-BEDF-449A4E6A5F3F}\ARPPRODUCTICON.exe";

                // Strips the icon file name to get its folder:
                // C:\Windows\Installer\X\ARPPRODUCTICON.exe becomes C:\Windows\Installer\X.
                // IndexOf is case-sensitive, so text that differs in case stays unchanged, and a
                // path ending in a file name does not pass Exists.
                int_TotalLength = str_KeyClassesInstallShieldProductCodeFolder.IndexOf(@"\ARPPRODUCTICON.exe");
                if( int_TotalLength >= 0)
                     str_KeyClassesInstallShieldProductCodeFolder = str_KeyClassesInstallShieldProductCodeFolder.Remove(int_TotalLength, @"\ARPPRODUCTICON.exe".Length );

                current_directory = new DirectoryInfo( str_KeyClassesInstallShieldProductCodeFolder );
                // Top-level files only: read-only attributes are cleared before each delete
                // because deleting a read-only file throws, and the non-recursive folder Delete
                // then needs the folder to have no subfolders.
                if( current_directory.Exists )
                {
                    int_KeyClassesInstallShieldProductCodeFound++;
                        foreach ( FileInfo current_file in current_directory.GetFiles() )
                        {
                            int_KeyClassesInstallShieldProductCodeFileFound++;

                            if( RemoveItem == true )
                            {
                                File.SetAttributes( current_file.FullName, FileAttributes.Normal );
                                current_file.Delete();
                            }
                        }
                        if( RemoveItem == true )
                            current_directory.Delete();
                }

                // Second icon folder, taken from the HKLM scan; when it names the folder already
                // deleted above, Exists is false and nothing is counted.
                if( str_KeyLocalInstallShieldProductCodeFolder == String.Empty)
                    str_KeyLocalInstallShieldProductCodeFolder = @"C:\Windows\Installer\{F4AE51B6-81F6-4FE6-BEDF-449A4E6A5F3F}\ARPPRODUCTICON.exe";

                int_TotalLength = str_KeyLocalInstallShieldProductCodeFolder.IndexOf(@"\ARPPRODUCTICON.exe");
                if( int_TotalLength >= 0)
                     str_KeyLocalInstallShieldProductCodeFolder = str_KeyLocalInstallShieldProductCodeFolder.Remove(int_TotalLength, @"\ARPPRODUCTICON.exe".Length );

                current_directory = new DirectoryInfo( str_KeyLocalInstallShieldProductCodeFolder );
                if( current_directory.Exists )
                {
                    int_KeyLocalInstallShieldProductCodeFound++;
                        foreach ( FileInfo current_file in current_directory.GetFiles() )
                        {
                            int_KeyLocalInstallShieldProductCodeFileFound++;

                            if( RemoveItem == true )
                            {
                                File.SetAttributes( current_file.FullName, FileAttributes.Normal );
                                current_file.Delete();
                            }
                        }
                        if( RemoveItem == true )
                            current_directory.Delete();
                }

                // Built from str_KeyInstallShieldProductCode as chosen by
                // DetectInstallationRegistryKeys, so that method must run first on this object;
                // here files are deleted without clearing their attributes.
                str_KeyInstallShieldProductCodeFolder = @"C:\Program Files (x86)\InstallShield Installation Information\" + str_KeyInstallShieldProductCode;
                current_directory = new DirectoryInfo( str_KeyInstallShieldProductCodeFolder );
                if( current_directory.Exists )
                {
                    int_KeyInstallShieldProductCodeFolderFound++;
                        foreach ( FileInfo current_file in current_directory.GetFiles() )
                        {
                            int_KeyInstallShieldProductCodeFolderFileFound++;

                            if( RemoveItem == true )
                                current_file.Delete();
                        }
                        if( RemoveItem == true )
                            current_directory.Delete();
                }

                // Same check under the native Program Files folder; when both folders exist the
                // folder counter gains 2 in one call.
                str_KeyInstallShieldProductCodeFolder = @"C:\Program Files\InstallShield Installation Information\" + str_KeyInstallShieldProductCode;
                current_directory = new DirectoryInfo( str_KeyInstallShieldProductCodeFolder );
                if( current_directory.Exists )
                {
                    int_KeyInstallShieldProductCodeFolderFound++;
                        foreach ( FileInfo current_file in current_directory.GetFiles() )
                        {
                            int_KeyInstallShieldProductCodeFolderFileFound++;

                            if( RemoveItem == true )
                                current_file.Delete();
                        }
                        if( RemoveItem == true )
                            current_directory.Delete();
                }
                strTemp = String.Format("str_KeyClassesInstallShieldProductCodeFolder: {0}\nint_KeyClassesInstallShieldProductCodeFound: {1}\nint_KeyClassesInstallShieldProductCodeFileFound: {2}\nstr_KeyLocalInstallShieldProductCodeFolder: {3}\nint_KeyLocalInstallShieldProductCodeFound: {4}\nint_KeyLocalInstallShieldProductCodeFileFound: {5}\nstr_KeyInstallShieldProductCodeFolder: {6}\nint_KeyInstallShieldProductCodeFolderFound: {7}\nint_KeyInstallShieldProductCodeFolderFileFound: {8}\n", str_KeyClassesInstallShieldProductCodeFolder, int_KeyClassesInstallShieldProductCodeFound, int_KeyClassesInstallShieldProductCodeFileFound, str_KeyLocalInstallShieldProductCodeFolder, int_KeyLocalInstallShieldProductCodeFound, int_KeyLocalInstallShieldProductCodeFileFound, str_KeyInstallShieldProductCodeFolder, int_KeyInstallShieldProductCodeFolderFound, int_KeyInstallShieldProductCodeFolderFileFound);
                // Always 0; results are left in the counter and path fields.
                return 0;
            }
    }
}
