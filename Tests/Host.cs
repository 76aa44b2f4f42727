using System;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Windows.Forms;
using BelsaNex;
using Xunit;

// The BelsaNex tests write the registry key that the SetupInstall tests delete: run none at the same time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // Calls BelsaNexClass as the solver's DLL does: null-terminated ANSI strings, then step by step.
    static class Host
    {
        public const string RegistrationKey = @"SOFTWARE\QUARANIA Systems, Inc.\Registration";

        public static string NewSerial()
        {
            return "T-" + Guid.NewGuid().ToString("N");
        }

        public static unsafe BelsaNexClass Init(string serial, int product = 2)
        {
            BelsaNexClass bn = new BelsaNexClass();
            byte[] s = Ansi(serial), usage = Ansi("Single-user"), size = Ansi("Industrial");
            fixed (byte* ps = s, pu = usage, pz = size)
            {
                // barrier, nonlinear and MIP on; conic, global and SP off
                bn.StepInitialize(0, product, (sbyte*)ps, 1, 0, 1, 0, 1, 0, 30, 30, (sbyte*)pu, (sbyte*)pz);
            }
            return bn;
        }

        static byte[] Ansi(string s)
        {
            return Encoding.Default.GetBytes(s + "\0");
        }

        // StepDisplayForm with a timer that hands the open dialog to act, which ends by pressing a button.
        public static BelsaNexClass Show(string serial, Action<PR_Form> act)
        {
            BelsaNexClass bn = Init(serial);
            Exception error = null;
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    PR_Form form = Application.OpenForms.OfType<PR_Form>().FirstOrDefault();
                    if (form == null || !form.Visible)
                        return;
                    timer.Stop();
                    try { act(form); }
                    catch (Exception ex) { error = ex; form.Close(); }
                };
                timer.Start();
                Assert.Equal(0, bn.StepDisplayForm());
            }
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
            return bn;
        }

        public static Control Get(Form form, string name)
        {
            return form.Controls[name];
        }

        public static void Press(Form form, string button)
        {
            ((Button)Get(form, button)).PerformClick();
        }

        public static void FillRequired(Form form)
        {
            Get(form, "textBox5_name").Text = "Ann Lee";
            Get(form, "textBox7_company").Text = "Acme";
            Get(form, "textBox12_country").Text = "USA";
            Get(form, "textBox13_phone").Text = "555-1234";
            Get(form, "textBox14_email").Text = "ann@acme.example";
        }
    }
}
