/*
 * Bridges a native caller to a registration prompt. StepInitialize copies the license details
 * passed in as integers and zero-terminated byte strings into public fields, picks the product
 * title and the name of the language setting, and clears the working state. StepRegistry records
 * or checks the user's registration answer for the current serial number under the current user's
 * registry hive, and reads the stored language choice. StepDisplayForm shows those details in a
 * dialog and copies back which button was pressed. StepInitialize must run first, because the
 * other two methods read the serial number, language value name and option flags it sets.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
namespace BelsaNex
{
    /// <summary>
    /// All state is held in public fields, so the caller and the three step methods share it
    /// through this one instance.
    /// </summary>
    public class BelsaNexClass
    {
        // Constructor
        public BelsaNexClass()
        {
        }
        // Localization
        public string LSICOMPANY;
        public string TITLELINGO;
        public string TITLEWHATSBEST;
        public string TITLEWHAT_SBEST_;
        public string NAMELANGUAGE;
        /// <summary>
        /// These codes are compared against the registry strings "1" to "4" in StepRegistry, and
        /// the matching one is stored in sht_Language.
        /// </summary>
        public Int16 ENGLISHLANGUAGE;
        public Int16 CHINESELANGUAGE;
        public Int16 FRENCHLANGUAGE;
        public Int16 JAPANESELANGUAGE;

        // ImpStep_InitializationParameters
        public int intDisplayAnyway;
        /// <summary>
        /// A value of 2 selects one pair of product titles and its language value name; any other
        /// value selects the other.
        /// </summary>
        public int intProduct;
        public string strSerialNumber;
        public int intBarrierOption;
        public int intConicOption;
        public int intNonlinearOption;
        public int intGlobalOption;
        public int intMIPOption;
        public int intSPOption;
        public int intDays;
        public int intTrialDays;
        public string strLicenseUsage;
        public string strLicenseSize;

        // Local Variable
        public string strActiveProductTitle;
        public string strActiveProduct_Title;
        /// <summary>
        /// Stays at its previous value (0 on a fresh instance) when the language key or a matching
        /// value is absent.
        /// </summary>
        public Int16 sht_Language;
        /// <summary>
        /// Built by StepDisplayForm from the six option flags, e.g. barrier and MIP on gives
        /// "Linear_Barrier_Integer".
        /// </summary>
        public string strOptions;
        public string strBarrierOption;
        public string strConicOption;
        public string strNonlinearOption;
        public string strGlobalOption;
        public string strMIPOption;
        public string strSPOption;

        // ImpStep_Registry and ImpStep_DisplayForm Control Parameters
        public bool blnButtonRegister;
        public bool blnButtonNever;
        public bool blnButtonCancel;

        // Return code
        public int ReturnForm;      // Imp_Display_Form
        public int ReturnRegistry;  // Imp_Registry
        public int ReturnSent1Fail0;// Sent=1 or fail=0
        // ImpStep_Initialization
        public unsafe void StepInitialize(Int32 displayanyway,
                                    Int32 product,
                                    sbyte* serialnumber,
                                    Int32 barrieroption,
                                    Int32 conicoption,
                                    Int32 nonlinearoption,
                                    Int32 globaloption,
                                    Int32 mipoption,
                                    Int32 spoption,
                                    Int32 days,
                                    Int32 trialdays,
                                    sbyte* licenseusage,
                                    sbyte* licensesize)
        {
            // Localization
            LSICOMPANY = "QUARANIA Systems, Inc.";
            TITLELINGO = "Lingo";
            TITLEWHATSBEST = "WhatsBest";
            TITLEWHAT_SBEST_ = "What's" + "Best!";
            ENGLISHLANGUAGE = 1;
            CHINESELANGUAGE = 2;
            FRENCHLANGUAGE = 3;
            JAPANESELANGUAGE = 4;

            // From DLL
            intDisplayAnyway = displayanyway;
            intProduct = product;
            strSerialNumber = new string(serialnumber);
            intBarrierOption = barrieroption;
            intConicOption = conicoption;
            intNonlinearOption = nonlinearoption;
            intGlobalOption = globaloption;
            intMIPOption = mipoption;
            intSPOption = spoption;
            intDays = days;
            intTrialDays = trialdays;
            strLicenseUsage = new string(licenseusage);
            strLicenseSize = new string(licensesize);

            // Product 2 uses the title with the apostrophe and exclamation mark as its display
            // form; other products use one title for both.
            if (product == 2)
            {
                strActiveProductTitle = TITLEWHATSBEST;
                strActiveProduct_Title = TITLEWHAT_SBEST_;
                NAMELANGUAGE = "WhatsBestLanguage";
            }
            else
            {
                strActiveProductTitle = TITLELINGO;
                strActiveProduct_Title = TITLELINGO;
                NAMELANGUAGE = "LingoLanguage";
            }

            strOptions = String.Empty;
            strBarrierOption = String.Empty;
            strConicOption = String.Empty;
            strNonlinearOption = String.Empty;
            strGlobalOption = String.Empty;
            strMIPOption = String.Empty;
            strSPOption = String.Empty;

            blnButtonRegister = false;
            blnButtonNever = false;
            blnButtonCancel = false;

            ReturnForm = 0;
            ReturnRegistry = 0;
            ReturnSent1Fail0 = 0;
        }
        /// <summary>
        /// The argument 0 stores "N:" and 1 stores "Y:" under the serial number. 2 writes nothing.
        /// 3 only checks. The result is 0 on success, 1 when the registration key cannot be
        /// created, and 2 when a check finds no value for this serial or a value other than "N:" or
        /// "Y:".
        /// </summary>
        public Int32 StepRegistry(Int32 Set_0no_1yes_2cancel_3verify)
        {
            RegistryKey regkey = null;
            RegistryKey show_regkey = null;
            string paramKey, keyname, language;

            Int32 j, i = -1;

            bool blnDidIAlreadyWrite = false;

            Int32 int_ReturnCode = 0;
            bool blnReturn = false;

            // Picks the registry view that matches the operating system's bitness before opening
            // the current-user hive.
            if (System.Environment.Is64BitOperatingSystem)
            {
                regkey = Microsoft.Win32.RegistryKey.OpenBaseKey(
                                   Microsoft.Win32.RegistryHive.CurrentUser,
                                   Microsoft.Win32.RegistryView.Registry64);

            }
            else
            {
                regkey = Microsoft.Win32.RegistryKey.OpenBaseKey(
                                   Microsoft.Win32.RegistryHive.CurrentUser,
                                   Microsoft.Win32.RegistryView.Registry32);
            }

            if (regkey != null)
            {
                paramKey = "SOFTWARE\\QUARANIA Systems, Inc.\\Registration";
                keyname = strSerialNumber;
                // Opened writable because the answer may be stored here.
                show_regkey = regkey.OpenSubKey(paramKey, true);

                bool blnReadValues = true;

                // A missing registration key is created on first use; if creation throws, the
                // method returns 1 at once and skips the language lookup.
                if (show_regkey == null)
                {
                    try
                    {
                        show_regkey = regkey.CreateSubKey(paramKey, false);
                    }
                    catch (Exception)
                    {
                        if (show_regkey != null)
                        {
                            show_regkey.Close();
                        }
                        // Keeps this instance reachable until the early return.
                        GC.KeepAlive(this);
                        return 1;  // int_ReturnCode = 1
                    }

                    if (show_regkey == null)
                    {
                        int_ReturnCode = 1;
                        blnReturn = false;
                    }
                    else
                    {
                        blnReturn = true;
                    }

                    // Reopens the key writable by path after creating it.
                    show_regkey = regkey.OpenSubKey(paramKey, true);

                    if (!blnReturn || int_ReturnCode == 1)
                    {
                        blnReadValues = false;
                    }

                }  // end of if show_regkey == null

                // Skipped when the key could not be created, leaving the return code at 1.
                if (blnReadValues)
                {
                    i = 0;
                    if (0 < show_regkey.GetValueNames().Length)
                    {
                        do
                        {
                            // Matches any value name that contains the serial number, not only an
                            // exact name. The value itself is then read and written under the
                            // exact serial number.
                            if (show_regkey.GetValueNames()[i].IndexOf(strSerialNumber, 0) != -1)
                            {
                                blnDidIAlreadyWrite = true;
                                string SENTFAILRETURNS = show_regkey.GetValue(keyname).ToString();
                                if (Set_0no_1yes_2cancel_3verify == 0)
                                {
                                    show_regkey.SetValue(keyname, "N:", RegistryValueKind.String);
                                    int_ReturnCode = 0;
                                }
                                else if (Set_0no_1yes_2cancel_3verify == 1)
                                {
                                    show_regkey.SetValue(keyname, "Y:", RegistryValueKind.String);
                                    int_ReturnCode = 0;
                                }
                                else if (Set_0no_1yes_2cancel_3verify == 2)
                                {
                                    int_ReturnCode = 0;
                                }
                                else if (Set_0no_1yes_2cancel_3verify == 3)
                                {
                                    // For a check, only the stored strings "N:" and "Y:" count as
                                    // a recorded answer; anything else returns 2.
                                    if ((String.Compare(SENTFAILRETURNS, "N:") != 0) &&
                                        (String.Compare(SENTFAILRETURNS, "Y:") != 0))
                                    {
                                        int_ReturnCode = 2;
                                    }
                                    else
                                    {
                                        int_ReturnCode = 0;
                                    }
                                }
                            }
                            i++;
                        } while (i < show_regkey.GetValueNames().Length);
                    }

                    // No value for this serial yet: answers 0 and 1 create it, while a check
                    // reports 2 because nothing has been recorded.
                    if (blnDidIAlreadyWrite == false)
                    {
                        if (Set_0no_1yes_2cancel_3verify == 0)
                        {
                            show_regkey.SetValue(keyname, "N:", RegistryValueKind.String);
                            int_ReturnCode = 0;
                        }
                        else if (Set_0no_1yes_2cancel_3verify == 1)
                        {
                            show_regkey.SetValue(keyname, "Y:", RegistryValueKind.String);
                            int_ReturnCode = 0;
                        }
                        else if (Set_0no_1yes_2cancel_3verify == 2)
                        {
                            int_ReturnCode = 0;
                        }
                        else if (Set_0no_1yes_2cancel_3verify == 3)
                        {
                            int_ReturnCode = 2;
                        }
                    }
                }

            }
            else
            {
                int_ReturnCode = 1;
            }

            if (show_regkey != null)
            {
                show_regkey.Close();
            }

            // Language
            paramKey = "SOFTWARE\\QUARANIA Systems, Inc.\\Language";
            // The language lookup runs even when the registration step returned 1, as long as the
            // early return was not taken.
            keyname = NAMELANGUAGE;
            show_regkey = regkey.OpenSubKey(paramKey, true);

            if (show_regkey != null)
            {
                language = String.Empty;

                j = 0;
                if (0 < show_regkey.GetValueNames().Length)
                {
                    do
                    {
                        // Again a substring match on the value name, then a read of the value
                        // named exactly NAMELANGUAGE.
                        if (show_regkey.GetValueNames()[j].IndexOf(NAMELANGUAGE, 0) != -1)
                        {
                            language = show_regkey.GetValue(keyname).ToString();
                            if (String.Compare(language, "1") == 0)
                            {
                                sht_Language = ENGLISHLANGUAGE;
                            }
                            else if (String.Compare(language, "2") == 0)
                            {
                                sht_Language = CHINESELANGUAGE;
                            }
                            else if (String.Compare(language, "3") == 0)
                            {
                                sht_Language = FRENCHLANGUAGE;
                            }
                            else if (String.Compare(language, "4") == 0)
                            {
                                sht_Language = JAPANESELANGUAGE;
                            }
                            else
                            {
                                // Unrecognised values fall back to English, e.g. "5" or an empty
                                // string gives ENGLISHLANGUAGE.
                                sht_Language = ENGLISHLANGUAGE;
                            }
                        }
                        j++;
                    } while (j < show_regkey.GetValueNames().Length);
                }

                show_regkey.Close();
            }


            if (regkey != null)
            {
                regkey.Close();
            }

            // Keeps this instance reachable until the method has finished with its fields.
            GC.KeepAlive(this);

            return int_ReturnCode;
        }

        // ImpStep_DisplayForm
        public Int32 StepDisplayForm()
        {
            // Fills the dialog's four text boxes with the serial number, license usage, option
            // list and license size.
            PR_Form frm = new PR_Form();
            frm.textBox1_serialnumber1.Text = strSerialNumber;
            frm.textBox2_serialnumber2.Text = strLicenseUsage;
            // Every option list starts with "Linear"; each flag equal to exactly 1 appends its
            // suffix in a fixed order, and any other value adds nothing.
            strOptions = "Linear";
            if (intBarrierOption == 1)
            {
                strBarrierOption = "_Barrier";
            }
            else { strBarrierOption = String.Empty; }
            strOptions += strBarrierOption;
            if (intConicOption == 1)
            {
                strConicOption = "_Conic";
            }
            else { strConicOption = String.Empty; }
            strOptions += strConicOption;
            if (intNonlinearOption == 1)
            {
                strNonlinearOption = "_Nonlinear";
            }
            else { strNonlinearOption = String.Empty; }
            strOptions += strNonlinearOption;
            if (intGlobalOption == 1)
            {
                strGlobalOption = "_Global";
            }
            else { strGlobalOption = String.Empty; }
            strOptions += strGlobalOption;
            if (intMIPOption == 1)
            {
                strMIPOption = "_Integer";
            }
            else { strMIPOption = String.Empty; }
            strOptions += strMIPOption;
            if (intSPOption == 1)
            {
                strSPOption = "_Stochastic";
            }
            else { strSPOption = String.Empty; }
            strOptions += strSPOption;
            frm.textBox3_license1.Text = strOptions;

            frm.textBox4_license2.Text = strLicenseSize;
            DialogResult result = frm.ShowDialog();

            // The dialog is hidden for OK, Ignore or Cancel; the result is not otherwise used to
            // decide the outcome.
            if (result == DialogResult.OK
                    || result == DialogResult.Ignore
                    || result == DialogResult.Cancel)
            { frm.Hide(); }

            // The dialog's own flags, not the DialogResult, tell the caller which button was
            // pressed and whether sending succeeded. They must be read before Close.
            blnButtonRegister = frm.blnButtonRegisterForm;
            blnButtonNever = frm.blnButtonNeverForm;
            blnButtonCancel = frm.blnButtonCancelForm;
            ReturnSent1Fail0 = frm.Form_Sent_1_Fail_0;

            frm.Close();
            GC.KeepAlive(this);
            // Always returns 0; the caller reads the outcome from the button flags and
            // ReturnSent1Fail0.
            return 0;
        }


    }
}
