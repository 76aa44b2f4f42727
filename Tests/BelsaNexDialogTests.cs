/*
 * Drives the registration dialog through Host.Show. Its callback reads and edits the open PR_Form
 * and ends by pressing a button, and the test then checks the button flags and ReturnSent1Fail0
 * that BelsaNexClass holds afterwards. Register tests start a one-shot TCP listener on loopback
 * port 80 and set QUARANIA_REGISTRATION_HOST to its address. The raw HTTP request the form sends
 * can then be compared character for character. Each test clears the variable in a finally block
 * so it does not reach later tests.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using BelsaNex;
using Xunit;

namespace Tests
{
    public class BelsaNexDialogTests
    {
        [Fact]
        public void ShowDialog_FillsLicenceFieldsAndCancelSendsNothing()
        {
            string serial = Host.NewSerial();
            string[] shown = null;
            BelsaNexClass bn = Host.Show(serial, form =>
            {
                shown = new[] { form.textBox1_serialnumber1.Text, form.textBox2_serialnumber2.Text,
                                form.textBox3_license1.Text, form.textBox4_license2.Text };
                Host.Press(form, "button3_cancel");
            });
            // Host.Init passes "Single-user" and "Industrial" with barrier, nonlinear and MIP on
            // and conic, global and SP off, which the form shows as
            // Linear_Barrier_Nonlinear_Integer.
            Assert.Equal(new[] { serial, "Single-user", "Linear_Barrier_Nonlinear_Integer", "Industrial" }, shown);
            Assert.True(bn.blnButtonCancel);
            Assert.False(bn.blnButtonRegister);
            Assert.False(bn.blnButtonNever);
            Assert.Equal(0, bn.ReturnSent1Fail0);
        }

        [Fact]
        public void RegisterButton_EnabledOnlyWhileAllRequiredFieldsHoldText()
        {
            bool atStart = true, filled = false, emptied = true;
            Color label = Color.Empty, required = Color.Empty;
            Host.Show(Host.NewSerial(), form =>
            {
                Control register = Host.Get(form, "button1_register");
                atStart = register.Enabled;
                Host.FillRequired(form);
                filled = register.Enabled;
                // Emptying one required field after all were filled must disable Register again
                // and turn that field's label and the required note red.
                Host.Get(form, "textBox13_phone").Text = "";
                emptied = register.Enabled;
                label = Host.Get(form, "label11_phone").ForeColor;
                required = Host.Get(form, "label17_required").ForeColor;
                Host.Press(form, "button3_cancel");
            });
            Assert.False(atStart);
            Assert.True(filled);
            Assert.False(emptied);
            Assert.Equal(Color.Red, label);
            Assert.Equal(Color.Red, required);
        }

        [Fact]
        public void Never_ClosesWithNeverFlagAndSendsNothing()
        {
            BelsaNexClass bn = Host.Show(Host.NewSerial(), form => Host.Press(form, "button2_never"));
            Assert.True(bn.blnButtonNever);
            Assert.False(bn.blnButtonRegister);
            Assert.False(bn.blnButtonCancel);
            Assert.Equal(0, bn.ReturnSent1Fail0);
        }

        // Fills the required fields, lets choose add to them, presses Register against a listener on
        // 127.0.0.1:80 and returns the request that arrived.
        static string Register(string serial, Action<PR_Form> choose, out BelsaNexClass bn)
        {
            // The listener starts before the dialog opens, so the form's connection finds it
            // waiting; binding port 80 can need rights to a low port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 80);
            listener.Start();
            Environment.SetEnvironmentVariable("QUARANIA_REGISTRATION_HOST", "127.0.0.1");
            try
            {
                // Accepting runs on a pool thread because Host.Show holds this thread in the
                // dialog's message loop; ReadToEnd returns only when the client closes its side.
                Task<string> received = Task.Run(() =>
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.ASCII))
                        return reader.ReadToEnd();
                });
                bn = Host.Show(serial, form =>
                {
                    Host.FillRequired(form);
                    choose(form);
                    Host.Press(form, "button1_register");
                });
                // If the request does not arrive within ten seconds, Wait returns false and the
                // test fails instead of hanging on Result.
                Assert.True(received.Wait(10000));
                return received.Result;
            }
            finally
            {
                Environment.SetEnvironmentVariable("QUARANIA_REGISTRATION_HOST", null);
                listener.Stop();
            }
        }

        [Fact]
        public void Register_SendsTheFormAsOneFilteredQuery()
        {
            BelsaNexClass bn;
            string request = Register("SN-REG-7", form =>
            {
                // A single space must arrive as one "_", while an empty field is sent as 0.
                Host.Get(form, "textBox9_city").Text = " ";
                Host.Get(form, "textBox8_address").Text = "R&D Park, Bay=2";
                ((RadioButton)Host.Get(form, "radioButton4_financial")).Checked = true;
            }, out bn);
            // The query shows the filtering. Spaces, hyphens, commas, '&' and '=' in values become
            // '_', so "R&D Park, Bay=2" becomes R_D_Park__Bay_2 and SN-REG-7 becomes SN_REG_7.
            // Empty fields such as Title become 0, and '@' and '.' in the email pass unchanged.
            // The request ends with a blank line after the Host header.
            Assert.Equal("GET /cgi-bin/ProductRegister_2024.cgi?SerialNumber=SN_REG_7&Usage=Single_user"
                + "&License=Linear_Barrier_Nonlinear_Integer&Size=Industrial&Name=Ann_Lee&Title=0&Company=Acme"
                + "&Address=R_D_Park__Bay_2&City=_&State=0&ZipCode=0&Country=USA&Phone=555_1234&Email=ann@acme.example"
                + "&PrimaryBusiness=Financial&OtherPackage=0&PrimaryApplication=0&Comments=0 HTTP/1.0"
                + "\r\nHost: www.quarania.com\r\n\r\n", request);
            Assert.Equal(1, bn.ReturnSent1Fail0);
            Assert.True(bn.blnButtonRegister);
        }

        [Fact]
        public void Register_FailsWhenNothingListens()
        {
            Environment.SetEnvironmentVariable("QUARANIA_REGISTRATION_HOST", "127.0.0.3");
            try
            {
                BelsaNexClass bn = Host.Show(Host.NewSerial(), form =>
                {
                    Host.FillRequired(form);
                    Host.Press(form, "button1_register");
                });
                Assert.Equal(0, bn.ReturnSent1Fail0);
                Assert.True(bn.blnButtonRegister);
            }
            finally
            {
                Environment.SetEnvironmentVariable("QUARANIA_REGISTRATION_HOST", null);
            }
        }

        [Fact]
        public void Register_OtherBusinessSendsItsTextOrZero()
        {
            BelsaNexClass bn;
            // Each pass opens its own listener on port 80. An empty Other text is sent as 0, like
            // any empty field, and "Mining" is sent as it stands.
            foreach (string other in new[] { "", "Mining" })
            {
                string request = Register("SN-OTHER", form =>
                {
                    ((RadioButton)Host.Get(form, "radioButton14_other")).Checked = true;
                    Host.Get(form, "textBox15_other").Text = other;
                }, out bn);
                Assert.Contains("&PrimaryBusiness=" + (other == "" ? "0" : other) + "&", request);
            }
        }
    }
}
