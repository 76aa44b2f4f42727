/*
 * A modal Windows Forms dialog collects registration details and, on Register, sends them over a
 * raw TCP socket to port 80 as one HTTP/1.0 GET request. The TextChanged handlers of the five
 * required text boxes each set their own flag and label colour, then recheck all five flags to
 * enable or disable the Register button. Button1FormRegister reads every box and radio button and
 * turns each into a key=value pair, using 0 for empty input. It then joins and filters the pairs,
 * sends the bytes and records the outcome in Form_Sent_1_Fail_0. The public bln*Form flags and
 * Form_Sent_1_Fail_0 tell the code that showed the form which button was pressed and whether the
 * send succeeded.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

namespace BelsaNex
{
	public class PR_Form : Form
	{
	    /// <summary>
	    /// True while the matching required box holds any text. Only the TextChanged handlers set
	    /// these to true, and Register is enabled only while all five are true.
	    /// </summary>
	    public bool blnTB5name;
	    public bool blnTB7company;
	    public bool blnTB12country;
	    public bool blnTB13phone;
	    public bool blnTB14email;
	    /// <summary>
	    /// Set to true by Button1FormRegister, Button2FormNever and Button3FormCancel respectively,
	    /// so the caller can tell which button ended the dialog.
	    /// </summary>
	    public bool blnButtonRegisterForm;
	    public bool blnButtonNeverForm;
	    public bool blnButtonCancelForm;
	    /// <summary>
	    /// 1 after a connect and send loop that finished without an exception. 0 before any send
	    /// and after a caught failure.
	    /// </summary>
	    public int Form_Sent_1_Fail_0;

	    private Button button1_register;
	    private Button button2_never;
	    private Button button3_cancel;
	    private Label label1_serialnumber;
	    private Label label2_license;
	    private Label label3_name;
	    private Label label4_title;
	    private Label label5_company;
	    private Label label6_address;
	    private Label label7_city;
	    private Label label8_state;
	    private Label label9_zipcode;
	    private Label label10_country;
	    private Label label11_phone;
	    private Label label12_email;
	    private Label label13_business;
	    private Label label14_package;
	    private Label label15_application;
	    private Label label16_comments;
	    private Label label17_required;
	    /// <summary>
	    /// The serial and license boxes are public, disabled and read-only, and nothing in this
	    /// class sets their text. Button1FormRegister copies that text into the query without the
	    /// empty check or FormText.
	    /// </summary>
	    public TextBox textBox1_serialnumber1;
	    public TextBox textBox2_serialnumber2;
	    public TextBox textBox3_license1;
	    public TextBox textBox4_license2;
	    private TextBox textBox5_name;
	    private TextBox textBox6_title;
	    private TextBox textBox7_company;
	    private TextBox textBox8_address;
	    private TextBox textBox9_city;
	    private TextBox textBox10_state;
	    private TextBox textBox11_zipcode;
	    private TextBox textBox12_country;
	    private TextBox textBox13_phone;
	    private TextBox textBox14_email;
	    private TextBox textBox15_other;
	    private TextBox textBox16_package;
	    private TextBox textBox17_application;
	    private TextBox textBox18_comments;
	    private RadioButton radioButton1_education;
	    private RadioButton radioButton2_accounting;
	    private RadioButton radioButton3_agricultural;
	    private RadioButton radioButton4_financial;
	    private RadioButton radioButton5_telecommunications;
	    private RadioButton radioButton6_consulting;
	    private RadioButton radioButton7_government;
	    private RadioButton radioButton8_medical;
	    private RadioButton radioButton9_marketing;
	    private RadioButton radioButton10_insurance;
	    private RadioButton radioButton11_manufacturing;
	    private RadioButton radioButton12_petrochemical;
	    private RadioButton radioButton13_transportation;
	    private RadioButton radioButton14_other;
	    /// <summary>
	    /// Disposed by DisposeComponents when it is not null.
	    /// </summary>
	    private Container components;

	    /// <summary>
	    /// Sets the starting state: no required field filled, their labels red and Register
	    /// disabled. A new form therefore cannot submit until the TextChanged handlers have seen
	    /// all five required boxes filled.
	    /// </summary>
	    public PR_Form()
	    {
	        try
	        {
	            // Must run first, because every following line touches controls it creates.
	            InitializeComponent();
	            blnTB5name = false;
	            blnTB7company = false;
	            blnTB12country = false;
	            blnTB13phone = false;
	            blnTB14email = false;
	            label3_name.ForeColor = Color.Red;
	            label5_company.ForeColor = Color.Red;
	            label10_country.ForeColor = Color.Red;
	            label11_phone.ForeColor = Color.Red;
	            label12_email.ForeColor = Color.Red;
	            label17_required.ForeColor = Color.Red;
	            button1_register.Enabled = false;
	            blnButtonRegisterForm = false;
	            blnButtonNeverForm = false;
	            blnButtonCancelForm = false;
	            Form_Sent_1_Fail_0 = 0;
	        } // END TRY
	        catch
	        {
	            // If construction fails partway, the base form's resources are released before the
	            // exception is rethrown to the caller.
	            base.Dispose(true);
	            throw;
	        } // END CATCH
	    }

	    /// <summary>
	    /// Builds the query from the current control values, sends it, and stores the outcome in
	    /// Form_Sent_1_Fail_0 and blnButtonRegisterForm. The returned value is 0 on every path, so
	    /// callers must read those fields instead.
	    /// </summary>
	    public int Button1FormRegister() 
	    {
	        int nFunctionStatus = 0;

	        string sBuffer = String.Empty;
	        string sTemp = String.Empty;
	        int nBytesSent = 0;
	        int nSendCalls = 0;

	        int nSocketStatus = 0;
	        string sHostName = String.Empty;
	        string sCGIstart = String.Empty;
	        string sCGIend = String.Empty;
	        string sFormSerialNumber1 = String.Empty;
	        string sFormSerialNumber2 = String.Empty;
	        string sFormLicense1 = String.Empty;
	        string sFormLicense2 = String.Empty;
	        string sFormName = String.Empty;
	        string sFormTitle = String.Empty;
	        string sFormCompany = String.Empty;
	        string sFormAddress = String.Empty;
	        string sFormCity = String.Empty;
	        string sFormState = String.Empty;
	        string sFormZipCode = String.Empty;
	        string sFormCountry = String.Empty;
	        string sFormPhone = String.Empty;
	        string sFormEmail = String.Empty;
	        string sFormPrimaryBusiness = String.Empty;
	        string sFormOtherPackage = String.Empty;
	        string sFormPrimaryApplication = String.Empty;
	        string sFormComments = String.Empty;

	        // Host Name
	        sHostName = Environment.GetEnvironmentVariable("QUARANIA_REGISTRATION_HOST") ?? "www.quarania.com";

	        // CGI String Start
	        sCGIstart = "GET /cgi-bin/ProductRegister_2024.cgi?";

	        // CGI String End
	        sCGIend = " HTTP/1.0" + "\r\nHost: www.quarania.com" + "\r\n\r\n";

	        // FORM Text Construction

	        // Serial Number
	        sFormSerialNumber1 = string.Format("SerialNumber={0}", textBox1_serialnumber1.Text);
	        // Serial and license values go in unchanged. The first pair has no leading '&' because
	        // it follows the '?' that ends the request path.
	        sFormSerialNumber2 = string.Format("&Usage={0}", textBox2_serialnumber2.Text);

	        // License
	        sFormLicense1 = string.Format("&License={0}", textBox3_license1.Text);
	        sFormLicense2 = string.Format("&Size={0}", textBox4_license2.Text);

	        // Name
	        if (String.IsNullOrEmpty(textBox5_name.Text))
	        {
	            // An empty box is sent as the value 0, so every key appears in the query even when
	            // the user left it blank. Each optional field below follows the same rule.
	            sFormName = "&Name=0";
	        } // END IF
	        else
	        {
	            // FormText runs only on user text and before joining, so a typed '&' or '=' cannot
	            // start a new key: the name "A&B" becomes "&Name=A_B".
	            sFormName = string.Format("&Name={0}", FormText(textBox5_name.Text));
	        } // END ELSE

	        // Title
	        if (String.IsNullOrEmpty(textBox6_title.Text))
	        {
	            sFormTitle = "&Title=0";
	        } // END IF
	        else
	        {
	            sFormTitle = string.Format("&Title={0}", FormText(textBox6_title.Text));
	        } // END ELSE

	        // Company
	        if (String.IsNullOrEmpty(textBox7_company.Text))
	        {
	            sFormCompany = "&Company=0";
	        } // END IF
	        else
	        {
	            sFormCompany = string.Format("&Company={0}", FormText(textBox7_company.Text));
	        } // END ELSE

	        // Address
	        if (String.IsNullOrEmpty(textBox8_address.Text))
	        {
	            sFormAddress = "&Address=0";
	        } // END IF
	        else
	        {
	            sFormAddress = string.Format("&Address={0}", FormText(textBox8_address.Text));
	        } // END ELSE

	        // City
	        if (String.IsNullOrEmpty(textBox9_city.Text))
	        {
	            sFormCity = "&City=0";
	        } // END IF
	        else
	        {
	            sFormCity = string.Format("&City={0}", FormText(textBox9_city.Text));
	        } // END ELSE

	        // State
	        if (String.IsNullOrEmpty(textBox10_state.Text))
	        {
	            sFormState = "&State=0";
	        } // END IF
	        else
	        {
	            sFormState = string.Format("&State={0}", FormText(textBox10_state.Text));
	        } // END ELSE

	        // ZipCode
	        if (String.IsNullOrEmpty(textBox11_zipcode.Text))
	        {
	            sFormZipCode = "&ZipCode=0";
	        } // END IF
	        else
	        {
	            sFormZipCode = string.Format("&ZipCode={0}", FormText(textBox11_zipcode.Text));
	        } // END ELSE

	        // Country
	        if (String.IsNullOrEmpty(textBox12_country.Text))			
	        {
	            sFormCountry = "&Country=0";
	        } // END IF
	        else
	        {
	            sFormCountry = string.Format("&Country={0}", FormText(textBox12_country.Text));
	        } // END ELSE

	        // Phone
	        if (String.IsNullOrEmpty(textBox13_phone.Text))
	        {
	            sFormPhone = "&Phone=0";
	        } // END IF
	        else
	        {
	            sFormPhone = string.Format("&Phone={0}", FormText(textBox13_phone.Text));
	        } // END ELSE
		
	        // Email
	        if (String.IsNullOrEmpty(textBox14_email.Text))
	        {
	            sFormEmail = "&Email=0";
	        } // END IF
	        else
	        {
	            sFormEmail = string.Format("&Email={0}", FormText(textBox14_email.Text));
	        } // END ELSE

	        // PrimaryBusiness ----------------------    
	        if (radioButton1_education.Checked)
	        {
	            // The chain takes the first checked radio button in this order. All fourteen sit
	            // directly on the form, so at most one is checked at a time.
	            sFormPrimaryBusiness = "&PrimaryBusiness=Education";
	        } // END IF
	        else if (radioButton2_accounting.Checked)
	        {
	            sFormPrimaryBusiness = "&PrimaryBusiness=Accounting";
	        } // END ELSE IF
	        else if (radioButton3_agricultural.Checked)
	        {
	            sFormPrimaryBusiness = "&PrimaryBusiness=Agricultural";
	        } // END ELSE IF
	        else if (radioButton4_financial.Checked)
	        {
	            sFormPrimaryBusiness = "&PrimaryBusiness=Financial";
	        } // END ELSE IF
	        else if (radioButton5_telecommunications.Checked)
	        {
	            sFormPrimaryBusiness = "&PrimaryBusiness=Telecommunications";
	        } // END ELSE IF
	        else if (radioButton6_consulting.Checked)
	        {
	            sFormPrimaryBusiness = "&PrimaryBusiness=Consulting";
	        } // END ELSE IF
	        else if (radioButton7_government.Checked)
	        {
	            sFormPrimaryBusiness = "&PrimaryBusiness=Government";
	        } // END ELSE IF
	        else if (radioButton8_medical.Checked)
	        {
	            sFormPrimaryBusiness = "&PrimaryBusiness=Medical";
	        } // END ELSE IF
	        else if (radioButton9_marketing.Checked)
	        {
	            sFormPrimaryBusiness = "&PrimaryBusiness=Marketing";
	        } // END ELSE IF
	        else if (radioButton10_insurance.Checked)
	        {
	            sFormPrimaryBusiness = "&PrimaryBusiness=Insurance";
	        } // END ELSE IF
	        else if (radioButton11_manufacturing.Checked)
	        {
	            sFormPrimaryBusiness = "&PrimaryBusiness=Manufacturing";
	        } // END ELSE IF
	        else if (radioButton12_petrochemical.Checked)
	        {
	            sFormPrimaryBusiness = "&PrimaryBusiness=Petrochemical";
	        } // END ELSE IF
	        else if (radioButton13_transportation.Checked)
	        {
	            sFormPrimaryBusiness = "&PrimaryBusiness=Transportation";
	        } // END ELSE IF
	        else if (radioButton14_other.Checked)
	        {
	            // Other sends the free text of textBox15_other, or 0 when it is empty. That text
	            // box is read only in this branch.
	            if (String.IsNullOrEmpty(textBox15_other.Text))
	            {
	                sFormPrimaryBusiness = "&PrimaryBusiness=0"; 
	            } // END IF
	            else
	            {
	                sFormPrimaryBusiness = string.Format("&PrimaryBusiness={0}", FormText(textBox15_other.Text));
	            } // END ELSE
	        } // END ELSE IF
	        else
	        {
	            // With no radio button checked, the value is PrimaryBusiness=0.
	            sFormPrimaryBusiness = "&PrimaryBusiness=0"; 
	        } // END ELSE

	        // OtherPackage
	        if (String.IsNullOrEmpty(textBox16_package.Text))
	        {
	            sFormOtherPackage = "&OtherPackage=0";
	        } // END IF
	        else
	        {
	            sFormOtherPackage = string.Format("&OtherPackage={0}", FormText(textBox16_package.Text));
	        } // END ELSE

	        // Primary_Application
	        if (String.IsNullOrEmpty(textBox17_application.Text))
	        {
	            sFormPrimaryApplication = "&PrimaryApplication=0";
	        } // END IF
	        else
	        {
	            sFormPrimaryApplication = string.Format("&PrimaryApplication={0}", FormText(textBox17_application.Text));
	        } // END ELSE

	        // Comments
	        if (String.IsNullOrEmpty(textBox18_comments.Text))
	        {
	            sFormComments = "&Comments=0";
	        } // END IF
	        else
	        {
	            sFormComments = string.Format("&Comments={0}", FormText(textBox18_comments.Text));
	        } // END ELSE

	        // Construct Server String -------
	        sTemp = string.Format("{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}{10}{11}{12}{13}{14}{15}{16}{17}", 
	                                  sFormSerialNumber1, sFormSerialNumber2, 
	                                  sFormLicense1, sFormLicense2, 
	                                  sFormName, sFormTitle, sFormCompany, 
	                                  sFormAddress, sFormCity, sFormState, 
	                                  sFormZipCode, sFormCountry, 
	                                  sFormPhone, sFormEmail, 
	                                  sFormPrimaryBusiness, 
	                                  sFormOtherPackage, 
	                                  sFormPrimaryApplication, 
	                                  sFormComments);

	        // Change all characters to '_' that might cause QUARANIA Systems web page to crash
	        {
	            // Each character outside 0-9, '@', A-Z, a-z, '&', '=' and '.' becomes '_'. For
	            // example, "Jo Ann-Lee" becomes "Jo_Ann_Lee". Non-ASCII letters also become '_',
	            // so the ASCII encoding below loses nothing. Replace swaps one char for one char,
	            // so the length and the loop index stay valid.
	            int Ichar;
	            // This pass runs after all fields are joined, so the '&' and '=' separators
	            // survive. FormText has already turned any '&' or '=' typed by the user into '_'.
	            for (Ichar = 0; Ichar < sTemp.Length; Ichar++)
	            {
	                char c_sTemp = sTemp[Ichar];

	                // NOT 0-9
	                if ((c_sTemp < '0') || (c_sTemp > '9'))
	                {
	                    // NOT @, A-Z
	                    if ((c_sTemp < '@') || (c_sTemp > 'Z'))
	                    {
	                        // NOT a-z
	                        if ((c_sTemp < 'a') || (c_sTemp > 'z'))
	                        {
	                            // NOT &, =, or .
	                            if ((c_sTemp != '&') && (c_sTemp != '=') && (c_sTemp != '.'))
	                            {
	                                // Every occurrence is replaced at once, so later copies of the
	                                // same character are already '_' when the loop reaches them.
	                                sTemp = sTemp.Replace(c_sTemp, '_');
	                            } // END NOT &, =, .
	                        } // END NOT a-z
	                    } // END NOT @, A-Z
	                } // END NOT 0-9
	            } // END FOR
	        }
	        
	        // sBuffer is the data
	        sBuffer = string.Format("{0}{1}{2}", sCGIstart, sTemp, sCGIend);

	        // ----------------
	        // Create a socket
	        // ----------------
	        Socket s = new Socket(SocketType.Stream, ProtocolType.Tcp);

	        // ----------------
	        // Convert string to byte array
	        // ----------------
	        byte[] msg = Encoding.ASCII.GetBytes(sBuffer);
	        // msg holds the request line, the filtered query and the header block. The outer parts
	        // are added after the filter, so their spaces, '/', '?' and CRLF pairs are kept.
	        int bytesToSend = msg.Length;

	        // nBytesSent doubles as the offset of the first byte not yet sent.
	        nBytesSent = 0;
	        nSendCalls = 0;
	        try
	        {
	            // Connect
	            s.Connect(sHostName, 80);

	            // Send HTTP request, at most 5 attempts
	            while (nBytesSent < bytesToSend)
	            {
	                // Send may accept fewer bytes than offered, so each call resumes at the offset
	                // already reached. For example, a 400-byte request whose first call returns
	                // 400 ends the loop after one call.
	                nBytesSent += s.Send(msg, nBytesSent, bytesToSend - nBytesSent, SocketFlags.None);
	                nSendCalls = nSendCalls + 1;
	                // The loop also stops after five calls, even if bytes remain. nSocketStatus is
	                // still set to 1 in that case because no exception occurred.
	                if (nSendCalls >= 5)
	                    break;
	            } // END WHILE

	            // Connection Success
	            nSocketStatus = 1;
	        } // END TRY
	        catch (System.Exception ex)
	        {
	            // Connection Failure
	            sTemp = ex.Message;
	            // Any exception from Connect or Send, including a failed host-name lookup, lands
	            // here and marks the attempt as failed. The socket is closed below on both paths.
	            nSocketStatus = 0;
	        } // END CATCH

	        // ----------------
	        // Close Socket
	        // ----------------
	        s.Close();

	        // Copies the socket status into the public field: 0 after a caught exception, 1
	        // otherwise.
	        if (nSocketStatus == 0)
	        {
	            // Send Fail Message
	            Form_Sent_1_Fail_0 = 0;
	        } // END IF
	        else
	        {
	            // Send OK Message
	            Form_Sent_1_Fail_0 = 1;
	        } // ELSE
	        
	        // ----------------
	        // Form End
	        // ----------------
	        blnButtonRegisterForm = true;

	        // Success or failure is reported only through Form_Sent_1_Fail_0, never through this
	        // value.
	        return nFunctionStatus;
	    } // END FUNCTION

	    /// <summary>
	    /// Returns the user's text with '&' and '=' turned into '_', so that it stays one value of
	    /// its own field in the query.
	    /// </summary>
	    static string FormText(string sText)
	    {
	        // Example: "R&D=1" becomes "R_D_1"; all other characters are left for the later
	        // filter.
	        return sText.Replace('&', '_').Replace('=', '_');
	    } // END FUNCTION

	    /// <summary>
	    /// Only records the choice. When the form is shown with ShowDialog, the button's Ignore
	    /// DialogResult is what closes it.
	    /// </summary>
	    public int Button2FormNever() 
	    {
	        // BUTTON - NEVER
	        blnButtonNeverForm = true;

	        return (0);
	    } // END FUNCTION

	    /// <summary>
	    /// Same as Button2FormNever, for the Cancel button, whose DialogResult is Cancel.
	    /// </summary>
	    public int Button3FormCancel()
	    {
	        // BUTTON - CANCEL
	        blnButtonCancelForm = true;

	        return (0);
	    } // END FUNCTION


	    /// <summary> 
	    /// Clean up any resources being used.
	    /// </summary>
	    protected override void Dispose(bool disposing)
	    {
	        // With disposing true the owned components are released first, and base.Dispose runs in
	        // the finally block even if that throws. With disposing false only the base class is
	        // told, so no managed objects are touched from a finalizer.
	        if (disposing)
	        {
	            try
	            {
	                DisposeComponents();
	            }
	            finally
	            {
	                base.Dispose(true);
	            }
	        }
	        else
	        {
	            base.Dispose(false);
	        }
	    }

	    /// <summary>
	    /// KeepAlive keeps the form reachable until the components have been disposed.
	    /// </summary>
	    private void DisposeComponents()
	    {
	        if (components != null)
	        {
	            components.Dispose();
	        }
	        GC.KeepAlive(this);
	    }

	    #region Windows Form Designer generated code

	    /// <summary>
	    /// Creates and places every control and hooks up the click and TextChanged handlers that
	    /// drive the validation and sending. The constructor's colour and Enabled settings run
	    /// after this.
	    /// </summary>
	    private void InitializeComponent() 
	    {
	        ComponentResourceManager resources = new ComponentResourceManager(typeof(PR_Form));
	        button1_register = new Button();
	        button2_never = new Button();
	        button3_cancel = new Button();
	        label1_serialnumber = new Label();
	        label2_license = new Label();
	        label3_name = new Label();
	        label4_title = new Label();
	        label5_company = new Label();
	        label6_address = new Label();
	        label7_city = new Label();
	        label8_state = new Label();
	        label9_zipcode = new Label();
	        label10_country = new Label();
	        label11_phone = new Label();
	        label12_email = new Label();
	        label13_business = new Label();
	        label14_package = new Label();
	        label15_application = new Label();
	        label16_comments = new Label();
	        label17_required = new Label();
	        textBox1_serialnumber1 = new TextBox();
	        textBox2_serialnumber2 = new TextBox();
	        textBox3_license1 = new TextBox();
	        textBox4_license2 = new TextBox();
	        textBox5_name = new TextBox();
	        textBox6_title = new TextBox();
	        textBox7_company = new TextBox();
	        textBox8_address = new TextBox();
	        textBox9_city = new TextBox();
	        textBox10_state = new TextBox();
	        textBox11_zipcode = new TextBox();
	        textBox12_country = new TextBox();
	        textBox13_phone = new TextBox();
	        textBox14_email = new TextBox();
	        textBox15_other = new TextBox();
	        textBox16_package = new TextBox();
	        textBox17_application = new TextBox();
	        textBox18_comments = new TextBox();
	        radioButton1_education = new RadioButton();
	        radioButton2_accounting = new RadioButton();
	        radioButton3_agricultural = new RadioButton();
	        radioButton4_financial = new RadioButton();
	        radioButton5_telecommunications = new RadioButton();
	        radioButton6_consulting = new RadioButton();
	        radioButton7_government = new RadioButton();
	        radioButton8_medical = new RadioButton();
	        radioButton9_marketing = new RadioButton();
	        radioButton10_insurance = new RadioButton();
	        radioButton11_manufacturing = new RadioButton();
	        radioButton12_petrochemical = new RadioButton();
	        radioButton13_transportation = new RadioButton();
	        radioButton14_other = new RadioButton();
	        SuspendLayout();
	        // 
	        // button1_register
	        // 
	        button1_register.DialogResult = DialogResult.OK;
	        button1_register.Location = new Point(90, 455);
	        button1_register.Name = "button1_register";
	        button1_register.Size = new Size(100, 30);
	        button1_register.TabIndex = 49;
	        button1_register.Text = "Register";
	        button1_register.UseVisualStyleBackColor = true;
	        button1_register.Click += button1_Click;
	        // 
	        // button2_never
	        // 
	        button2_never.DialogResult = DialogResult.Ignore;
	        button2_never.Location = new Point(262, 456);
	        button2_never.Name = "button2_never";
	        button2_never.Size = new Size(100, 30);
	        button2_never.TabIndex = 50;
	        button2_never.Text = "Never";
	        button2_never.UseVisualStyleBackColor = true;
	        button2_never.Click += button2_Click;
	        // 
	        // button3_cancel
	        // 
	        button3_cancel.DialogResult = DialogResult.Cancel;
	        button3_cancel.Location = new Point(438, 456);
	        button3_cancel.Name = "button3_cancel";
	        button3_cancel.Size = new Size(100, 30);
	        button3_cancel.TabIndex = 51;
	        button3_cancel.Text = "Cancel";
	        button3_cancel.UseVisualStyleBackColor = true;
	        button3_cancel.Click += button3_Click;
	        // 
	        // label1_serialnumber
	        // 
	        label1_serialnumber.AutoSize = true;
	        label1_serialnumber.Location = new Point(10, 10);
	        label1_serialnumber.Name = "label1_serialnumber";
	        label1_serialnumber.Size = new Size(79, 13);
	        label1_serialnumber.TabIndex = 0;
	        label1_serialnumber.Text = "Serial Number :";
	        // 
	        // label2_license
	        // 
	        label2_license.AutoSize = true;
	        label2_license.Location = new Point(10, 35);
	        label2_license.Name = "label2_license";
	        label2_license.Size = new Size(50, 13);
	        label2_license.TabIndex = 3;
	        label2_license.Text = "License :";
	        // 
	        // label3_name
	        // 
	        label3_name.AutoSize = true;
	        label3_name.Location = new Point(10, 58);
	        label3_name.Name = "label3_name";
	        label3_name.Size = new Size(48, 13);
	        label3_name.TabIndex = 6;
	        label3_name.Text = "Name * :";
	        // 
	        // label4_title
	        // 
	        label4_title.AutoSize = true;
	        label4_title.Location = new Point(10, 82);
	        label4_title.Name = "label4_title";
	        label4_title.Size = new Size(33, 13);
	        label4_title.TabIndex = 8;
	        label4_title.Text = "Title :";
	        // 
	        // label5_company
	        // 
	        label5_company.AutoSize = true;
	        label5_company.Location = new Point(10, 105);
	        label5_company.Name = "label5_company";
	        label5_company.Size = new Size(64, 13);
	        label5_company.TabIndex = 10;
	        label5_company.Text = "Company * :";
	        // 
	        // label6_address
	        // 
	        label6_address.AutoSize = true;
	        label6_address.Location = new Point(10, 129);
	        label6_address.Name = "label6_address";
	        label6_address.Size = new Size(51, 13);
	        label6_address.TabIndex = 12;
	        label6_address.Text = "Address :";
	        // 
	        // label7_city
	        // 
	        label7_city.AutoSize = true;
	        label7_city.Location = new Point(10, 152);
	        label7_city.Name = "label7_city";
	        label7_city.Size = new Size(30, 13);
	        label7_city.TabIndex = 14;
	        label7_city.Text = "City :";
	        // 
	        // label8_state
	        // 
	        label8_state.AutoSize = true;
	        label8_state.Location = new Point(337, 152);
	        label8_state.Name = "label8_state";
	        label8_state.Size = new Size(38, 13);
	        label8_state.TabIndex = 16;
	        label8_state.Text = "State :";
	        // 
	        // label9_zipcode
	        // 
	        label9_zipcode.AutoSize = true;
	        label9_zipcode.Location = new Point(10, 175);
	        label9_zipcode.Name = "label9_zipcode";
	        label9_zipcode.Size = new Size(56, 13);
	        label9_zipcode.TabIndex = 18;
	        label9_zipcode.Text = "Zip Code :";
	        // 
	        // label10_country
	        // 
	        label10_country.AutoSize = true;
	        label10_country.Location = new Point(337, 175);
	        label10_country.Name = "label10_country";
	        label10_country.Size = new Size(56, 13);
	        label10_country.TabIndex = 20;
	        label10_country.Text = "Country * :";
	        // 
	        // label11_phone
	        // 
	        label11_phone.AutoSize = true;
	        label11_phone.Location = new Point(10, 197);
	        label11_phone.Name = "label11_phone";
	        label11_phone.Size = new Size(51, 13);
	        label11_phone.TabIndex = 22;
	        label11_phone.Text = "Phone * :";
	        // 
	        // label12_email
	        // 
	        label12_email.AutoSize = true;
	        label12_email.Location = new Point(337, 197);
	        label12_email.Name = "label12_email";
	        label12_email.Size = new Size(45, 13);
	        label12_email.TabIndex = 24;
	        label12_email.Text = "Email * :";
	        // 
	        // label13_business
	        // 
	        label13_business.AutoSize = true;
	        label13_business.Location = new Point(10, 217);
	        label13_business.Name = "label13_business";
	        label13_business.Size = new Size(208, 13);
	        label13_business.TabIndex = 26;
	        label13_business.Text = "What is your company's primary business ?";
	        // 
	        // label14_package
	        // 
	        label14_package.AutoSize = true;
	        label14_package.Location = new Point(10, 351);
	        label14_package.Name = "label14_package";
	        label14_package.Size = new Size(245, 13);
	        label14_package.TabIndex = 42;
	        label14_package.Text = "What other optimization package have you used ?";
	        // 
	        // label15_application
	        // 
	        label15_application.AutoSize = true;
	        label15_application.Location = new Point(10, 375);
	        label15_application.Name = "label15_application";
	        label15_application.Size = new Size(257, 13);
	        label15_application.TabIndex = 44;
	        label15_application.Text = "What will be your primary application of this product ?";
	        // 
	        // label16_comments
	        // 
	        label16_comments.AutoSize = true;
	        label16_comments.Location = new Point(10, 398);
	        label16_comments.Name = "label16_comments";
	        label16_comments.Size = new Size(62, 13);
	        label16_comments.TabIndex = 46;
	        label16_comments.Text = "Comments :";
	        // 
	        // label17_required
	        // 
	        label17_required.AutoSize = true;
	        label17_required.Location = new Point(10, 426);
	        label17_required.Name = "label17_required";
	        label17_required.Size = new Size(79, 13);
	        label17_required.TabIndex = 48;
	        label17_required.Text = "* Required field";
	        // 
	        // textBox1_serialnumber1
	        // 
	        textBox1_serialnumber1.Enabled = false;
	        textBox1_serialnumber1.Location = new Point(90, 8);
	        textBox1_serialnumber1.Name = "textBox1_serialnumber1";
	        textBox1_serialnumber1.ReadOnly = true;
	        textBox1_serialnumber1.Size = new Size(430, 20);
	        textBox1_serialnumber1.TabIndex = 1;
	        // 
	        // textBox2_serialnumber2
	        // 
	        textBox2_serialnumber2.Enabled = false;
	        textBox2_serialnumber2.Location = new Point(526, 7);
	        textBox2_serialnumber2.Name = "textBox2_serialnumber2";
	        textBox2_serialnumber2.ReadOnly = true;
	        textBox2_serialnumber2.Size = new Size(120, 20);
	        textBox2_serialnumber2.TabIndex = 2;
	        // 
	        // textBox3_license1
	        // 
	        textBox3_license1.Enabled = false;
	        textBox3_license1.Location = new Point(90, 32);
	        textBox3_license1.Name = "textBox3_license1";
	        textBox3_license1.ReadOnly = true;
	        textBox3_license1.Size = new Size(430, 20);
	        textBox3_license1.TabIndex = 4;
	        // 
	        // textBox4_license2
	        // 
	        textBox4_license2.Enabled = false;
	        textBox4_license2.Location = new Point(526, 32);
	        textBox4_license2.Name = "textBox4_license2";
	        textBox4_license2.ReadOnly = true;
	        textBox4_license2.Size = new Size(120, 20);
	        textBox4_license2.TabIndex = 5;
	        // 
	        // textBox5_name
	        // 
	        textBox5_name.Location = new Point(90, 55);
	        textBox5_name.Name = "textBox5_name";
	        textBox5_name.Size = new Size(556, 20);
	        textBox5_name.TabIndex = 7;
	        textBox5_name.TextChanged += textBox5_name_TextChanged;
	        // 
	        // textBox6_title
	        // 
	        textBox6_title.Location = new Point(90, 79);
	        textBox6_title.Name = "textBox6_title";
	        textBox6_title.Size = new Size(556, 20);
	        textBox6_title.TabIndex = 9;
	        // 
	        // textBox7_company
	        // 
	        textBox7_company.Location = new Point(90, 102);
	        textBox7_company.Name = "textBox7_company";
	        textBox7_company.Size = new Size(556, 20);
	        textBox7_company.TabIndex = 11;
	        textBox7_company.TextChanged += textBox7_company_TextChanged;
	        // 
	        // textBox8_address
	        // 
	        textBox8_address.Location = new Point(90, 126);
	        textBox8_address.Name = "textBox8_address";
	        textBox8_address.Size = new Size(556, 20);
	        textBox8_address.TabIndex = 13;
	        // 
	        // textBox9_city
	        // 
	        textBox9_city.Location = new Point(90, 149);
	        textBox9_city.Name = "textBox9_city";
	        textBox9_city.Size = new Size(240, 20);
	        textBox9_city.TabIndex = 15;
	        // 
	        // textBox10_state
	        // 
	        textBox10_state.Location = new Point(399, 149);
	        textBox10_state.Name = "textBox10_state";
	        textBox10_state.Size = new Size(247, 20);
	        textBox10_state.TabIndex = 17;
	        // 
	        // textBox11_zipcode
	        // 
	        textBox11_zipcode.Location = new Point(90, 172);
	        textBox11_zipcode.Name = "textBox11_zipcode";
	        textBox11_zipcode.Size = new Size(240, 20);
	        textBox11_zipcode.TabIndex = 19;
	        // 
	        // textBox12_country
	        // 
	        textBox12_country.Location = new Point(399, 172);
	        textBox12_country.Name = "textBox12_country";
	        textBox12_country.Size = new Size(247, 20);
	        textBox12_country.TabIndex = 21;
	        textBox12_country.TextChanged += textBox12_country_TextChanged;
	        // 
	        // textBox13_phone
	        // 
	        textBox13_phone.Location = new Point(90, 194);
	        textBox13_phone.Name = "textBox13_phone";
	        textBox13_phone.Size = new Size(240, 20);
	        textBox13_phone.TabIndex = 23;
	        textBox13_phone.TextChanged += textBox13_phone_TextChanged;
	        // 
	        // textBox14_email
	        // 
	        textBox14_email.Location = new Point(399, 194);
	        textBox14_email.Name = "textBox14_email";
	        textBox14_email.Size = new Size(247, 20);
	        textBox14_email.TabIndex = 25;
	        textBox14_email.TextChanged += textBox14_email_TextChanged;
	        // 
	        // textBox15_other
	        // 
	        textBox15_other.Location = new Point(500, 302);
	        textBox15_other.Name = "textBox15_other";
	        textBox15_other.Size = new Size(146, 20);
	        textBox15_other.TabIndex = 41;
	        // 
	        // textBox16_package
	        // 
	        textBox16_package.Location = new Point(293, 348);
	        textBox16_package.Name = "textBox16_package";
	        textBox16_package.Size = new Size(353, 20);
	        textBox16_package.TabIndex = 43;
	        // 
	        // textBox17_application
	        // 
	        textBox17_application.Location = new Point(293, 372);
	        textBox17_application.Name = "textBox17_application";
	        textBox17_application.Size = new Size(353, 20);
	        textBox17_application.TabIndex = 45;
	        // 
	        // textBox18_comments
	        // 
	        textBox18_comments.Location = new Point(90, 395);
	        textBox18_comments.Name = "textBox18_comments";
	        textBox18_comments.Size = new Size(556, 20);
	        textBox18_comments.TabIndex = 47;
	        // 
	        // radioButton1_education
	        // 
	        radioButton1_education.AutoSize = true;
	        radioButton1_education.Location = new Point(90, 233);
	        radioButton1_education.Name = "radioButton1_education";
	        radioButton1_education.Size = new Size(73, 17);
	        radioButton1_education.TabIndex = 27;
	        radioButton1_education.TabStop = true;
	        radioButton1_education.Text = "Education";
	        radioButton1_education.UseVisualStyleBackColor = true;
	        // 
	        // radioButton2_accounting
	        // 
	        radioButton2_accounting.AutoSize = true;
	        radioButton2_accounting.Location = new Point(90, 256);
	        radioButton2_accounting.Name = "radioButton2_accounting";
	        radioButton2_accounting.Size = new Size(79, 17);
	        radioButton2_accounting.TabIndex = 28;
	        radioButton2_accounting.TabStop = true;
	        radioButton2_accounting.Text = "Accounting";
	        radioButton2_accounting.UseVisualStyleBackColor = true;
	        // 
	        // radioButton3_agricultural
	        // 
	        radioButton3_agricultural.AutoSize = true;
	        radioButton3_agricultural.Location = new Point(90, 279);
	        radioButton3_agricultural.Name = "radioButton3_agricultural";
	        radioButton3_agricultural.Size = new Size(77, 17);
	        radioButton3_agricultural.TabIndex = 29;
	        radioButton3_agricultural.TabStop = true;
	        radioButton3_agricultural.Text = "Agricultural";
	        radioButton3_agricultural.UseVisualStyleBackColor = true;
	        // 
	        // radioButton4_financial
	        // 
	        radioButton4_financial.AutoSize = true;
	        radioButton4_financial.Location = new Point(90, 302);
	        radioButton4_financial.Name = "radioButton4_financial";
	        radioButton4_financial.Size = new Size(67, 17);
	        radioButton4_financial.TabIndex = 30;
	        radioButton4_financial.TabStop = true;
	        radioButton4_financial.Text = "Financial";
	        radioButton4_financial.UseVisualStyleBackColor = true;
	        // 
	        // radioButton5_telecommunications
	        // 
	        radioButton5_telecommunications.AutoSize = true;
	        radioButton5_telecommunications.Location = new Point(90, 325);
	        radioButton5_telecommunications.Name = "radioButton5_telecommunications";
	        radioButton5_telecommunications.Size = new Size(122, 17);
	        radioButton5_telecommunications.TabIndex = 31;
	        radioButton5_telecommunications.TabStop = true;
	        radioButton5_telecommunications.Text = "Telecommunications";
	        radioButton5_telecommunications.UseVisualStyleBackColor = true;
	        // 
	        // radioButton6_consulting
	        // 
	        radioButton6_consulting.AutoSize = true;
	        radioButton6_consulting.Location = new Point(275, 233);
	        radioButton6_consulting.Name = "radioButton6_consulting";
	        radioButton6_consulting.Size = new Size(74, 17);
	        radioButton6_consulting.TabIndex = 32;
	        radioButton6_consulting.TabStop = true;
	        radioButton6_consulting.Text = "Consulting";
	        radioButton6_consulting.UseVisualStyleBackColor = true;
	        // 
	        // radioButton7_government
	        // 
	        radioButton7_government.AutoSize = true;
	        radioButton7_government.Location = new Point(275, 256);
	        radioButton7_government.Name = "radioButton7_government";
	        radioButton7_government.Size = new Size(83, 17);
	        radioButton7_government.TabIndex = 33;
	        radioButton7_government.TabStop = true;
	        radioButton7_government.Text = "Government";
	        radioButton7_government.UseVisualStyleBackColor = true;
	        // 
	        // radioButton8_medical
	        // 
	        radioButton8_medical.AutoSize = true;
	        radioButton8_medical.Location = new Point(275, 279);
	        radioButton8_medical.Name = "radioButton8_medical";
	        radioButton8_medical.Size = new Size(62, 17);
	        radioButton8_medical.TabIndex = 34;
	        radioButton8_medical.TabStop = true;
	        radioButton8_medical.Text = "Medical";
	        radioButton8_medical.UseVisualStyleBackColor = true;
	        // 
	        // radioButton9_marketing
	        // 
	        radioButton9_marketing.AutoSize = true;
	        radioButton9_marketing.Location = new Point(275, 302);
	        radioButton9_marketing.Name = "radioButton9_marketing";
	        radioButton9_marketing.Size = new Size(72, 17);
	        radioButton9_marketing.TabIndex = 35;
	        radioButton9_marketing.TabStop = true;
	        radioButton9_marketing.Text = "Marketing";
	        radioButton9_marketing.UseVisualStyleBackColor = true;
	        // 
	        // radioButton10_insurance
	        // 
	        radioButton10_insurance.AutoSize = true;
	        radioButton10_insurance.Location = new Point(275, 325);
	        radioButton10_insurance.Name = "radioButton10_insurance";
	        radioButton10_insurance.Size = new Size(72, 17);
	        radioButton10_insurance.TabIndex = 36;
	        radioButton10_insurance.TabStop = true;
	        radioButton10_insurance.Text = "Insurance";
	        radioButton10_insurance.UseVisualStyleBackColor = true;
	        // 
	        // radioButton11_manufacturing
	        // 
	        radioButton11_manufacturing.AutoSize = true;
	        radioButton11_manufacturing.Location = new Point(446, 233);
	        radioButton11_manufacturing.Name = "radioButton11_manufacturing";
	        radioButton11_manufacturing.Size = new Size(93, 17);
	        radioButton11_manufacturing.TabIndex = 37;
	        radioButton11_manufacturing.TabStop = true;
	        radioButton11_manufacturing.Text = "Manufacturing";
	        radioButton11_manufacturing.UseVisualStyleBackColor = true;
	        // 
	        // radioButton12_petrochemical
	        // 
	        radioButton12_petrochemical.AutoSize = true;
	        radioButton12_petrochemical.Location = new Point(446, 256);
	        radioButton12_petrochemical.Name = "radioButton12_petrochemical";
	        radioButton12_petrochemical.Size = new Size(92, 17);
	        radioButton12_petrochemical.TabIndex = 38;
	        radioButton12_petrochemical.TabStop = true;
	        radioButton12_petrochemical.Text = "Petrochemical";
	        radioButton12_petrochemical.UseVisualStyleBackColor = true;
	        // 
	        // radioButton13_transportation
	        // 
	        radioButton13_transportation.AutoSize = true;
	        radioButton13_transportation.Location = new Point(446, 279);
	        radioButton13_transportation.Name = "radioButton13_transportation";
	        radioButton13_transportation.Size = new Size(93, 17);
	        radioButton13_transportation.TabIndex = 39;
	        radioButton13_transportation.TabStop = true;
	        radioButton13_transportation.Text = "Transportation";
	        radioButton13_transportation.UseVisualStyleBackColor = true;
	        // 
	        // radioButton14_other
	        // 
	        radioButton14_other.AutoSize = true;
	        radioButton14_other.Location = new Point(446, 302);
	        radioButton14_other.Name = "radioButton14_other";
	        radioButton14_other.Size = new Size(51, 17);
	        radioButton14_other.TabIndex = 40;
	        radioButton14_other.TabStop = true;
	        radioButton14_other.Text = "Other";
	        radioButton14_other.UseVisualStyleBackColor = true;
	        // 
	        // PR_Form
	        // 
	        AutoScaleDimensions = new SizeF(6F, 13F);
	        AutoScaleMode = AutoScaleMode.Font;
	        ClientSize = new Size(654, 496);
	        Controls.Add(radioButton14_other);
	        Controls.Add(radioButton13_transportation);
	        Controls.Add(radioButton12_petrochemical);
	        Controls.Add(radioButton11_manufacturing);
	        Controls.Add(radioButton10_insurance);
	        Controls.Add(radioButton9_marketing);
	        Controls.Add(radioButton8_medical);
	        Controls.Add(radioButton7_government);
	        Controls.Add(radioButton6_consulting);
	        Controls.Add(radioButton5_telecommunications);
	        Controls.Add(radioButton4_financial);
	        Controls.Add(radioButton3_agricultural);
	        Controls.Add(radioButton2_accounting);
	        Controls.Add(radioButton1_education);
	        Controls.Add(textBox18_comments);
	        Controls.Add(textBox17_application);
	        Controls.Add(textBox16_package);
	        Controls.Add(textBox15_other);
	        Controls.Add(textBox14_email);
	        Controls.Add(textBox13_phone);
	        Controls.Add(textBox12_country);
	        Controls.Add(textBox11_zipcode);
	        Controls.Add(textBox10_state);
	        Controls.Add(textBox9_city);
	        Controls.Add(textBox8_address);
	        Controls.Add(textBox7_company);
	        Controls.Add(textBox6_title);
	        Controls.Add(textBox5_name);
	        Controls.Add(textBox4_license2);
	        Controls.Add(textBox3_license1);
	        Controls.Add(textBox2_serialnumber2);
	        Controls.Add(textBox1_serialnumber1);
	        Controls.Add(label17_required);
	        Controls.Add(label16_comments);
	        Controls.Add(label15_application);
	        Controls.Add(label14_package);
	        Controls.Add(label13_business);
	        Controls.Add(label12_email);
	        Controls.Add(label11_phone);
	        Controls.Add(label10_country);
	        Controls.Add(label9_zipcode);
	        Controls.Add(label8_state);
	        Controls.Add(label7_city);
	        Controls.Add(label6_address);
	        Controls.Add(label5_company);
	        Controls.Add(label4_title);
	        Controls.Add(label3_name);
	        Controls.Add(label2_license);
	        Controls.Add(label1_serialnumber);
	        Controls.Add(button3_cancel);
	        Controls.Add(button2_never);
	        Controls.Add(button1_register);
	        Icon = ((Icon)(resources.GetObject("$this.Icon")));
	        MaximizeBox = false;
	        MinimizeBox = false;
	        Name = "PR_Form";
	        Text = "QUARANIA Systems - Product Registration";
	        ResumeLayout(false);
	        PerformLayout();
	    }

	    #endregion

	    #region Events

	    /// <summary>
	    /// Calls Button1FormRegister only when the name, company, country and phone flags are true.
	    /// The button itself is clickable only after the TextChanged handlers have also seen the
	    /// email box filled. Its OK DialogResult closes a modal dialog after this returns, whether
	    /// or not the send ran.
	    /// </summary>
	    private void button1_Click(object sender, EventArgs e)
	    {
	        // BUTTON - REGISTER

	        // Check for required entries
	        if ((blnTB5name == true) && (blnTB7company == true) && (blnTB12country == true) && (blnTB13phone == true))
	        {
	            Button1FormRegister();
	        } // END IF
	    }

	    /// <summary>
	    /// Forwards to Button2FormNever, which only sets a flag.
	    /// </summary>
	    private void button2_Click(object sender, EventArgs e)
	    {
	        // BUTTON - NEVER
	        Button2FormNever();
	    }

	    /// <summary>
	    /// Forwards to Button3FormCancel, which only sets a flag.
	    /// </summary>
	    private void button3_Click(object sender, EventArgs e)
	    {
	        // BUTTON - CANCEL
	        Button3FormCancel();
	    }

	    /// <summary>
	    /// Sets its own flag and label colour from whether the name box is empty, then recomputes
	    /// Register's Enabled state from all five flags. Example: with the other four filled,
	    /// clearing the name turns its label and the required note red and disables Register.
	    /// </summary>
	    private void textBox5_name_TextChanged(object sender, EventArgs e)
	    {
	        blnTB5name = false;

	        if (String.IsNullOrEmpty(textBox5_name.Text))
	        {
	            blnTB5name = false;
	            label3_name.ForeColor = Color.Red;
	        } // END IF
	        else
	        {
	            blnTB5name = true;
	            label3_name.ForeColor = Color.Black;
	        } // END ELSE

	        // Rechecked on every change, because any single field can flip the combined result.
	        if ((blnTB5name == true) && (blnTB7company == true) && (blnTB12country == true) && (blnTB13phone == true) 
	            && (blnTB14email == true))
	        {
	            label17_required.ForeColor = Color.Black;
	            button1_register.Enabled = true;
	        } // END IF
	        else
	        {
	            label17_required.ForeColor = Color.Red;
	            button1_register.Enabled = false;
	        } // END ELSE

	        // Keeps the form reachable until the handler has finished.
	        GC.KeepAlive(this);
	    } // END FUNCTION textBox5_name_TextChanged()

	    /// <summary>
	    /// Same steps as the name handler, for the company box and its label.
	    /// </summary>
	    private void textBox7_company_TextChanged(object sender, EventArgs e)
	    {
	        blnTB7company = false;
	      
	        if (String.IsNullOrEmpty(textBox7_company.Text))
	        {
	            blnTB7company = false;
	            label5_company.ForeColor = Color.Red;
	        } // END IF
	        else
	        {
	            blnTB7company = true;
	            label5_company.ForeColor = Color.Black;
	        } // END ELSE
	      
	        if ((blnTB5name == true) && (blnTB7company == true) && (blnTB12country == true) && (blnTB13phone == true) 
	            && (blnTB14email == true))
	        {
	            label17_required.ForeColor = Color.Black;
	            button1_register.Enabled = true;
	        } // END IF
	        else
	        {
	            label17_required.ForeColor = Color.Red;
	            button1_register.Enabled = false;
	        } // END ELSE

	        GC.KeepAlive(this);
	    } // END FUNCTION textBox7_company_TextChanged()

	    /// <summary>
	    /// Same steps as the name handler, for the country box and its label.
	    /// </summary>
	    private void textBox12_country_TextChanged(object sender, EventArgs e)
	    {
	        blnTB12country = false;

	        if (String.IsNullOrEmpty(textBox12_country.Text))
	        {
	            blnTB12country = false;
	            label10_country.ForeColor = Color.Red;
	        } // END IF
	        else
	        {
	            blnTB12country = true;
	            label10_country.ForeColor = Color.Black;
	        } // END ELSE

	        if ((blnTB5name == true) && (blnTB7company == true) && (blnTB12country == true) && (blnTB13phone == true) && (blnTB14email == true))
	        {
	            label17_required.ForeColor = Color.Black;
	            button1_register.Enabled = true;
	        } // END IF
	        else
	        {
	            label17_required.ForeColor = Color.Red;
	            button1_register.Enabled = false;
	        } // END ELSE

	        GC.KeepAlive(this);
	    } // END FUNCTION textBox12_country_TextChanged()

	    /// <summary>
	    /// Same steps as the name handler, for the phone box and its label.
	    /// </summary>
	    private void textBox13_phone_TextChanged(object sender, EventArgs e)
	    {
	        blnTB13phone = false;

	        if (String.IsNullOrEmpty(textBox13_phone.Text))
	        {
	            blnTB13phone = false;
	            label11_phone.ForeColor = Color.Red;
	        } // END IF
	        else
	        {
	            blnTB13phone = true;
	            label11_phone.ForeColor = Color.Black;
	        } // END ELSE

	        if ((blnTB5name == true) && (blnTB7company == true) && (blnTB12country == true) && (blnTB13phone == true) 
	            && (blnTB14email == true))
	        {
	            label17_required.ForeColor = Color.Black;
	            button1_register.Enabled = true;
	        } // END IF
	        else
	        {
	            label17_required.ForeColor = Color.Red;
	            button1_register.Enabled = false;
	        } // END ELSE

	        GC.KeepAlive(this);
	    } // END FUNCTION textBox13_phone_TextChanged()

	    /// <summary>
	    /// Same steps as the name handler, for the email box. This flag takes part in enabling
	    /// Register, but button1_Click does not test it.
	    /// </summary>
	    private void textBox14_email_TextChanged(object sender, EventArgs e)
	    {
	        blnTB14email = false;
	      
	        if (String.IsNullOrEmpty(textBox14_email.Text))
	        {
	            blnTB14email = false;
	            label12_email.ForeColor = Color.Red;
	        } // END IF
	        else
	        {
	            blnTB14email = true;
	            label12_email.ForeColor = Color.Black;
	        } // END ELSE
	      
	        if ((blnTB5name == true) && (blnTB7company == true) && (blnTB12country == true) && (blnTB13phone == true) 
	            && (blnTB14email == true))
	        {
	            label17_required.ForeColor = Color.Black;
	            button1_register.Enabled = true;
	        } // END IF
	        else
	        {
	            label17_required.ForeColor = Color.Red;
	            button1_register.Enabled = false;
	        } // END ELSE

	        GC.KeepAlive(this);
	    } // END FUNCTION textBox14_email_TextChanged()

	    #endregion
	} // END CLASS
} // END NAMESPACE
