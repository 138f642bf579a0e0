/*
 * Shows a product license dialog that reads registration state from the registry, lets the user
 * activate or deactivate the product through a web service, and writes the outcome back to the
 * registry. The constructor builds the controls, shrinks the form to hide the proxy panel, and
 * calls refreshRegistrationStatus to choose between the trial view and the registered view. The
 * Register and Unregister buttons both go through callWebService, which checks the input, attaches
 * a proxy through setProxyServerSettingsIfNeeded when the panel is shown, and branches on the
 * selector string it was given. A failed call enlarges the form to show the proxy panel, so the
 * next attempt uses the proxy the user enters.
 */
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Net;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using CaldarixServices = QuickResizer.CaldarixServices;
using CommonFunction = QuickResizer.SharedFunction;
using SharedComponents.SharedObjects;

namespace SharedComponents
{
	/// <summary>
	/// DialogResult becomes OK only after a service call succeeds; the Close button leaves it as
	/// Cancel.
	/// </summary>
	public class LicenseForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// The two heights the form switches between: the long one is the designer height that
        /// includes the proxy panel, and the short one hides it.
        /// </summary>
        private int formHeightShort;
        private int formHeightLong;

        /// <summary>
        /// This instance is also passed to AlternateRegistrationForm, so both forms read and write
        /// the same registry subkey.
        /// </summary>
        private RegistryManager registryManager;
        /// <summary>
        /// A snapshot that refreshRegistrationStatus reads again; the registry writes in
        /// callWebService do not update it.
        /// </summary>
        private RegistrationSettings registrationSettings;

        private string productName = "";
        private string trialLimitation = "";
        /// <summary>
        /// Sent with every activation and inactivation request.
        /// </summary>
        private int productID;

        private System.ComponentModel.IContainer components = null;
        private TextBox errorMessageTextBox;
        private Label label2;
        private TextBox proxyPasswordTextBox;
        private TextBox proxyUserNameTextBox;
        private Label proxyPasswordLabel;
        private Label proxyUserNameLabel;
        private Button unregisterButton;
        private GroupBox proxyGroupBox;
        private TextBox proxyServerPortNumberTextBox;
        private Label proxyServerPortNumberLabel;
        private TextBox proxyServerNameTextBox;
        private Label proxyServerLabel;
        private Label websiteLabel2;
        private Button registerButton;
        private TextBox userKeyTextBox;
        private TextBox userNameTextBox;
        private GroupBox groupBox1;
        private Label label3;
        private Label label1;
        private Label tiralLimitationLabel;
        private Label trialVersionLabel;
        private Button closeButton;
        private LinkLabel websiteLinkLabel;
        private Label websiteLabel;
        private GroupBox trialGroupBox;
        private LinkLabel alternateRegistrationLinkLabel;
        private LinkLabel licenseResetRequestLinkLabel;

        public LicenseForm(Icon productIcon, int productID, string productName, string trialLimitation, string softwareSubKey)
        {
            InitializeComponent();

            this.Text = productName + " Product License";

            this.productID = productID;

            // The proxy panel is 197 pixels tall and docked to the bottom, so the short height is
            // 197 + 15 = 212 pixels less than the long one, and cutting Height alone pushes the
            // panel out of view.
            this.formHeightLong = this.Height;
            this.formHeightShort = this.formHeightLong - this.proxyGroupBox.Height - 15;
            this.Height = this.formHeightShort;

            this.Icon = productIcon;
            this.productName = productName;
            this.trialLimitation = trialLimitation;

            this.registryManager = new RegistryManager(softwareSubKey);

            // Must run after registryManager is created, because it reads the settings through
            // that manager.
            this.refreshRegistrationStatus();
        }

        /// <summary>
        /// Reads the registry again and switches the form between the trial view and the registered
        /// view.
        /// </summary>
        private void refreshRegistrationStatus()
        {
            this.registrationSettings = this.registryManager.GetRegistrationSettings();

            if (!this.registrationSettings.IsUserRegistered)
            {
                this.displayTrialGroupBox();
            }
            else
            {
                // The stored name and key are shown in the same boxes the user types into, so
                // Unregister sends exactly these values.
                this.userNameTextBox.Text = this.registrationSettings.UserName;
                this.userKeyTextBox.Text = this.registrationSettings.UserKey;

                this.trialGroupBox.Visible = false;
                // Register is disabled and the Unregister button, hidden in the designer, is
                // shown, which makes inactivation the service action on offer.
                this.registerButton.Enabled = false;
                this.unregisterButton.Visible = true;
            }
        }

        /// <summary>
        /// Replaces the designer's placeholder texts with the product name and the limitation text
        /// passed to the constructor.
        /// </summary>
        private void displayTrialGroupBox()
        {
            this.trialGroupBox.Visible = true;
            this.trialVersionLabel.Text = "Trial version of " + this.productName;
            this.tiralLimitationLabel.Text = trialLimitation;
        }

        private void websiteLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the product website through shell execution, which uses the default browser.
            Process.Start("http://www.caldarix.example/quickResizer/default.aspx");
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            this.Close();
            this.DialogResult = DialogResult.Cancel;
        }

        private void unregisterButton_Click(object sender, EventArgs e)
        {
            // The decrypted string only selects a branch: callWebService compares it with the
            // register selector and treats any other value as inactivation.
            this.callWebService(CommonFunction.GetDecryptedString("2KC+XaaAZa38jKXsGvRuLg==", CommonFunction.MagicKey));
        } 

        private void registerButton_Click(object sender, EventArgs e)
        {
            // The register selector; callWebService decrypts the same value again to recognise it.
            this.callWebService(CommonFunction.GetDecryptedString("z0wjGVYxjuCYt5TDt036Cw==", CommonFunction.MagicKey));
        }

        private void callWebService(string processName)
        {
            // Both fields must be non-blank after trimming; a field that holds only spaces counts
            // as empty.
            if (this.userNameTextBox.Text.Trim() == "" || this.userKeyTextBox.Text.Trim() == "")
            {
                MessageBox.Show(CommonFunction.GetDecryptedString("U3Bc9HzPR+I98qZXq7isN1PqEyxFkQb8N5Vi0ti6UUHm7Mf8GbW2b1aU2QVen4f6gtg7Hv6YFQ2TJKqujGJrmA=="
                    , CommonFunction.MagicKey)); 
                return;
            }

            // The trimmed user name must match an email pattern before any network call is made.
            if (!(CommonFunction.IsEmailAddressPattern(this.userNameTextBox.Text.Trim())))
            {
                MessageBox.Show(CommonFunction.GetDecryptedString("U3Bc9HzPR+KxgrJ9W8Xw1DOvI3eohoCWq2QZ+D5OYeUVCtmNzLpXY+Eu5P/ZiaLy9MKH/ePgn2pdhKADbqlepN9RuLdMqkqnD5yQwfsCEMTC1f1RXF44TA=="
                    , CommonFunction.MagicKey)); 
                return;
            }

            // The proxy fields are checked only while the panel is visible, which happens after an
            // earlier call has failed.
            if (this.proxyGroupBox.Visible)
            {
                if (this.proxyServerNameTextBox.Text.Length == 0)
                {
                    MessageBox.Show(CommonFunction.GetDecryptedString("lOZ5zcftNR6k3O0CJccyCdAWW+XtN6hTQL6ZZ8J6i5W05hMqFF9hVQ=="
                        , CommonFunction.MagicKey)); 

                    return;
                }

                // The port text must pass IsPositiveInteger; it is later joined to the server name
                // to form the proxy address.
                if (!(CommonFunction.IsPositiveInteger(this.proxyServerPortNumberTextBox.Text)))
                {
                    MessageBox.Show(CommonFunction.GetDecryptedString("lOZ5zcftNR7Hl2VgjEfsjW3JA9pJVQGwOKOyqL4Tno82uW8VR3Mi7A=="
                        , CommonFunction.MagicKey)); 
                    return;
                }
            }

            // The name sent to the service and stored in the registry is lower case, while the key
            // keeps its case.
            string userName = this.userNameTextBox.Text.Trim().ToLower();
            string userKey = this.userKeyTextBox.Text.Trim();


            try
            {
                // Shows the wait cursor and disables Register before the network call; the finally
                // block restores both, even after an exception.
                this.resetCursorAndButton(true);


                CaldarixServices.CaldarixServices caldarixServices = new QuickResizer.CaldarixServices.CaldarixServices();

                // Must happen before any service method is called so that the request goes through
                // the proxy.
                this.setProxyServerSettingsIfNeeded(caldarixServices);


                if (processName == CommonFunction.GetDecryptedString("z0wjGVYxjuCYt5TDt036Cw==", CommonFunction.MagicKey))
                {
                    // The machine name is trimmed and upper-cased before it is sent.
                    string callResult = caldarixServices.ActivateProduct(this.productID, userName, userKey, Environment.MachineName.Trim().ToUpper());

                    // A reply that starts with this decrypted prefix is treated as a refusal: the
                    // rest of the reply is shown and nothing is written to the registry.
                    if (callResult.StartsWith(CommonFunction.GetDecryptedString("XBrC667zK39lxlpaDRHslQ==", CommonFunction.MagicKey)))
                    {
                        MessageBox.Show(callResult.Replace(CommonFunction.GetDecryptedString("XBrC667zK39lxlpaDRHslQ==", CommonFunction.MagicKey), "")
                            , CommonFunction.GetDecryptedString("z0wjGVYxjuBHyG36LXYlvSBhP+f1er+l", CommonFunction.MagicKey));
                    }
                    else
                    {
                        // On success the user name, the key and the service reply are stored under
                        // three decrypted value names, the same three that inactivation clears.
                        this.registryManager.SetRegistryValue(CommonFunction.GetDecryptedString("ktShbta3TCCaBs7CMWpsHg==", CommonFunction.MagicKey), userName);
                        this.registryManager.SetRegistryValue(CommonFunction.GetDecryptedString("pfNmPjZSLoM=", CommonFunction.MagicKey), userKey);
                        this.registryManager.SetRegistryValue(CommonFunction.GetDecryptedString("uaViIwHN59kAe31pQ0qpTA==", CommonFunction.MagicKey), callResult);

                        MessageBox.Show(this, CommonFunction.GetDecryptedString("gHhUP5i2n5PuddFCeWsXki52pa74HRzZmA/ApYfqe3jFD35uU0JyC/UCjolRE4Ue"
                            , CommonFunction.MagicKey)
                            , CommonFunction.GetDecryptedString("z0wjGVYxjuDvSmsFz7hmbrz1uY4i3PCT", CommonFunction.MagicKey)
                            , MessageBoxButtons.OK, MessageBoxIcon.Information);

                        // Tells the caller that the license state changed; this form does not read
                        // registrationSettings again here.
                        this.DialogResult = DialogResult.OK;
                    }
                }
                else
                {
                    // Here the machine name is trimmed but not upper-cased.
                    string callResult = caldarixServices.InactivateProduct(this.productID, userName, userKey, Environment.MachineName.Trim());

                    if (callResult.StartsWith(CommonFunction.GetDecryptedString("XBrC667zK39lxlpaDRHslQ==", CommonFunction.MagicKey)))
                    {
                        MessageBox.Show(callResult.Replace(CommonFunction.GetDecryptedString("XBrC667zK39lxlpaDRHslQ==", CommonFunction.MagicKey), "")
                            , CommonFunction.GetDecryptedString("2KC+XaaAZa3PBaKKZBa3acgo5//AKze3", CommonFunction.MagicKey));
                    }
                    else
                    {
                        // Clears the license by writing empty strings rather than deleting the
                        // values.
                        this.registryManager.SetRegistryValue(CommonFunction.GetDecryptedString("ktShbta3TCCaBs7CMWpsHg==", CommonFunction.MagicKey), "");
                        this.registryManager.SetRegistryValue(CommonFunction.GetDecryptedString("pfNmPjZSLoM=", CommonFunction.MagicKey), "");
                        this.registryManager.SetRegistryValue(CommonFunction.GetDecryptedString("uaViIwHN59kAe31pQ0qpTA==", CommonFunction.MagicKey), "");

                        MessageBox.Show(this, CommonFunction.GetDecryptedString("gHhUP5i2n5PuddFCeWsXkscoqLD9/uTfoL4w0YEfy4TWGqqA8j+6tWzH5aLdmY1qO8teK6F10pU="
                            , CommonFunction.MagicKey));

                        this.DialogResult = DialogResult.OK;
                    }
                }
            }
            catch (Exception ex)
            {
                // The error title is chosen with the same selector comparison as the try block.
                string messageTitle = "";
                if (processName == CommonFunction.GetDecryptedString("z0wjGVYxjuCYt5TDt036Cw==", CommonFunction.MagicKey))
                {
                    messageTitle = CommonFunction.GetDecryptedString("qfR+QjS2sdGCyeCgF5gMx7JCJ2GPr6B8a1AklTsoOj71uKiwIyaTr8+iFqqi9msOGKMJgXJu89rFMg6w+hk1DCQUeyI11zxbhOP913G2POZJnP5YepBJVeCNCp/uBYQtzD9LYj307hDypSKnFlufeKXsGg3sd0NgKLOi4IAOYc4kAaabOoZqZ/NluHMIqCOyV9Rk420g++iSScA7ZRMwBRSEN3WDOTmdaXhgdxjWKEKQFdLr5miYfacoP+qKuE2YXuDG24tPL2HcX82MGVHKgfuvilluFbtlyCuAKdRCK4NFpybKZJ2TpE9GdRmdjRIvkkLrQ9unkW79vWr+saCDSt8pcEHyGUsYtEVg3d2e6SAXckZm3Jo0t2rUF1wPxAuGa4Hv4x1T153zaXToS4N2kmyV+LcjlTGlMo/N+wXPyNrYpwE5oxrQOQxyu20haRGdY6Jc6R4SEqX+2PJT1OPH7tX9adwPiCAeSPtfuPpoREesFIVAGkNGR5tm9+mlHbNrEQZJJOkfJ0NMbQ3sOAb9s7vT440ZxmxFiXZpAskpfKCKnKqg88jgVmoU80CW1HS4WlXHY6HM7ZgLDybuTseLbFmWtASA6bEa9zSi5z3kdXSbCjnDyEZXvA=="
                    , CommonFunction.MagicKey);
                }
                else
                {
                    messageTitle = CommonFunction.GetDecryptedString("/j2C8y2XE0c4WRJjmG4gviYLFXUadJosO4qtBddEWrGup0XBq1JBnJTm81JkojdrsdY8XjAFId+AFtXh3DiSw5A31gSqNfJ3bLDnaNorgYi4nIn5K6X2qsRq+aFHrQc9RRkKUXCDZXF0b1g+EJqlldMHHHWUFmpzDDOdgy32eDI1G4lA15BF7/ZrRr9nz8152/pOg60H0NkFFFYjpfDKsODXFjOXGata8tRuu5rjMjzxcmg2O3RATLKNRMm91wnwjSvuZ2KIqzccuNHvQQt3kR5sRYUgMOYRSBsniH3p7wWEogv5MS2MnCoaRMqvUltZ1SS7JBni5DwZtthhgVZcC8xaMXp/j3urfaKh4jZ5knAbnecp71LOGLNTsiMHkHfWccacXtlj4pF60Uw1bQqamx6NSJobvQc/AtKfQ8wyIOI4vwfwsv2QRlq8r7dO1jnYYglTFmige8pMEVXpbn9K5e7GOIiNLnE8VmHzKQnuz1uTwzz7KlyCrDz2bfbPx9cTQo5uT0m/n+oD2vRMonGuYE0qr97ebPM/kB2RMtkIHpisN9lXSm+Sp4AyvxYnTvDLC679Dl3pBTq/bXO3TXSsYLbI3YzDpMKoNPeKqDkI9VJzCSXVWwsADM/xj+LisOPD"
                        , CommonFunction.MagicKey);
                }

                string errorMessage = messageTitle + Environment.NewLine + ex.Message;
                MessageBox.Show(this, errorMessage);

                // Each failure appends a new line, so the text box keeps the messages from every
                // attempt made while the form is open.
                this.errorMessageTextBox.Text +=  Environment.NewLine + ex.Message;

                // Shows the proxy panel after any exception, including ones unrelated to the
                // network, so the next attempt asks for proxy settings.
                this.Height = this.formHeightLong;
                this.proxyGroupBox.Visible = true;
            }
            finally
            {
                // Runs after success, refusal or exception alike.
                this.resetCursorAndButton(false);
            }
        }

        /// <summary>
        /// Does nothing while the panel is hidden, which leaves the service client's default proxy
        /// in place.
        /// </summary>
        private void setProxyServerSettingsIfNeeded(CaldarixServices.CaldarixServices caldarixServices)
        {
            if (this.proxyGroupBox.Visible)
            {
                WebProxy webProxyObject = new WebProxy(this.proxyServerNameTextBox.Text + ":" + this.proxyServerPortNumberTextBox.Text, true);


                // Credentials are attached only when both the user name and the password are
                // non-blank; if either is missing, the proxy is used without credentials.
                if (this.proxyUserNameTextBox.Text.Trim().Length > 0 && this.proxyPasswordTextBox.Text.Trim().Length > 0)
                {
                    webProxyObject.Credentials = new NetworkCredential(this.proxyUserNameTextBox.Text.Trim(), this.proxyPasswordTextBox.Text.Trim());
                }

                caldarixServices.Proxy = webProxyObject;
            }
        }

        /// <summary>
        /// true marks the start of a service call and false its end; Register is re-enabled at the
        /// end whatever the registration state is.
        /// </summary>
        private void resetCursorAndButton(bool beginningOfCall)
        {
            if (beginningOfCall)
            {
                this.Cursor = Cursors.WaitCursor;

                this.registerButton.Enabled = false;
            }
            else
            {
                this.Cursor = Cursors.Default;

                this.registerButton.Enabled = true;
            }
        }

        private void licenseResetRequestLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Adds the current machine name as a query parameter and opens the page in the default
            // browser.
            Process.Start("http://www.caldarix.example/licenseResetRequest.aspx?ComputerName=" + System.Environment.MachineName);
        }

        private void alternateRegistrationLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Shares this form's registryManager, so values the other form writes are seen by the
            // refresh below.
            AlternateRegistrationForm alternateRegistrationForm = new AlternateRegistrationForm(this.registryManager); 

            // The registry is read again only when the alternate form returns OK.
            if (alternateRegistrationForm.ShowDialog(this) == DialogResult.OK)
            {
                this.refreshRegistrationStatus();
            }
        }


        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// The components container is released only on explicit disposal, not during
			// finalization.
			if( disposing )
			{
				if (components != null) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.errorMessageTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.proxyPasswordTextBox = new System.Windows.Forms.TextBox();
            this.proxyUserNameTextBox = new System.Windows.Forms.TextBox();
            this.proxyPasswordLabel = new System.Windows.Forms.Label();
            this.proxyUserNameLabel = new System.Windows.Forms.Label();
            this.unregisterButton = new System.Windows.Forms.Button();
            this.proxyGroupBox = new System.Windows.Forms.GroupBox();
            this.proxyServerPortNumberTextBox = new System.Windows.Forms.TextBox();
            this.proxyServerPortNumberLabel = new System.Windows.Forms.Label();
            this.proxyServerNameTextBox = new System.Windows.Forms.TextBox();
            this.proxyServerLabel = new System.Windows.Forms.Label();
            this.websiteLabel2 = new System.Windows.Forms.Label();
            this.registerButton = new System.Windows.Forms.Button();
            this.userKeyTextBox = new System.Windows.Forms.TextBox();
            this.userNameTextBox = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.alternateRegistrationLinkLabel = new System.Windows.Forms.LinkLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.licenseResetRequestLinkLabel = new System.Windows.Forms.LinkLabel();
            this.tiralLimitationLabel = new System.Windows.Forms.Label();
            this.trialVersionLabel = new System.Windows.Forms.Label();
            this.closeButton = new System.Windows.Forms.Button();
            this.websiteLinkLabel = new System.Windows.Forms.LinkLabel();
            this.websiteLabel = new System.Windows.Forms.Label();
            this.trialGroupBox = new System.Windows.Forms.GroupBox();
            this.proxyGroupBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.trialGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorMessageTextBox
            // 
            this.errorMessageTextBox.Location = new System.Drawing.Point(12, 130);
            this.errorMessageTextBox.Multiline = true;
            this.errorMessageTextBox.Name = "errorMessageTextBox";
            this.errorMessageTextBox.ReadOnly = true;
            this.errorMessageTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.errorMessageTextBox.Size = new System.Drawing.Size(401, 58);
            this.errorMessageTextBox.TabIndex = 45;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(12, 114);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(91, 16);
            this.label2.TabIndex = 44;
            this.label2.Text = "Error Message:";
            // 
            // proxyPasswordTextBox
            // 
            this.proxyPasswordTextBox.Location = new System.Drawing.Point(175, 92);
            this.proxyPasswordTextBox.Name = "proxyPasswordTextBox";
            this.proxyPasswordTextBox.Size = new System.Drawing.Size(152, 20);
            this.proxyPasswordTextBox.TabIndex = 43;
            // 
            // proxyUserNameTextBox
            // 
            this.proxyUserNameTextBox.Location = new System.Drawing.Point(175, 66);
            this.proxyUserNameTextBox.Name = "proxyUserNameTextBox";
            this.proxyUserNameTextBox.Size = new System.Drawing.Size(152, 20);
            this.proxyUserNameTextBox.TabIndex = 42;
            // 
            // proxyPasswordLabel
            // 
            this.proxyPasswordLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.proxyPasswordLabel.Location = new System.Drawing.Point(12, 96);
            this.proxyPasswordLabel.Name = "proxyPasswordLabel";
            this.proxyPasswordLabel.Size = new System.Drawing.Size(160, 16);
            this.proxyPasswordLabel.TabIndex = 41;
            this.proxyPasswordLabel.Text = "Proxy Password (if applicable):";
            // 
            // proxyUserNameLabel
            // 
            this.proxyUserNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.proxyUserNameLabel.Location = new System.Drawing.Point(12, 70);
            this.proxyUserNameLabel.Name = "proxyUserNameLabel";
            this.proxyUserNameLabel.Size = new System.Drawing.Size(168, 16);
            this.proxyUserNameLabel.TabIndex = 40;
            this.proxyUserNameLabel.Text = "Proxy User Name (if applicable):";
            // 
            // unregisterButton
            // 
            this.unregisterButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unregisterButton.Location = new System.Drawing.Point(328, 134);
            this.unregisterButton.Name = "unregisterButton";
            this.unregisterButton.Size = new System.Drawing.Size(104, 24);
            this.unregisterButton.TabIndex = 47;
            this.unregisterButton.Text = "&Unregister";
            this.unregisterButton.Visible = false;
            this.unregisterButton.Click += new System.EventHandler(this.unregisterButton_Click);
            // 
            // proxyGroupBox
            // 
            this.proxyGroupBox.Controls.Add(this.errorMessageTextBox);
            this.proxyGroupBox.Controls.Add(this.label2);
            this.proxyGroupBox.Controls.Add(this.proxyPasswordTextBox);
            this.proxyGroupBox.Controls.Add(this.proxyUserNameTextBox);
            this.proxyGroupBox.Controls.Add(this.proxyPasswordLabel);
            this.proxyGroupBox.Controls.Add(this.proxyUserNameLabel);
            this.proxyGroupBox.Controls.Add(this.proxyServerPortNumberTextBox);
            this.proxyGroupBox.Controls.Add(this.proxyServerPortNumberLabel);
            this.proxyGroupBox.Controls.Add(this.proxyServerNameTextBox);
            this.proxyGroupBox.Controls.Add(this.proxyServerLabel);
            this.proxyGroupBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.proxyGroupBox.Location = new System.Drawing.Point(0, 208);
            this.proxyGroupBox.Name = "proxyGroupBox";
            this.proxyGroupBox.Size = new System.Drawing.Size(440, 197);
            this.proxyGroupBox.TabIndex = 46;
            this.proxyGroupBox.TabStop = false;
            this.proxyGroupBox.Text = "Proxy Server Settings";
            this.proxyGroupBox.Visible = false;
            // 
            // proxyServerPortNumberTextBox
            // 
            this.proxyServerPortNumberTextBox.Location = new System.Drawing.Point(175, 40);
            this.proxyServerPortNumberTextBox.Name = "proxyServerPortNumberTextBox";
            this.proxyServerPortNumberTextBox.Size = new System.Drawing.Size(40, 20);
            this.proxyServerPortNumberTextBox.TabIndex = 38;
            // 
            // proxyServerPortNumberLabel
            // 
            this.proxyServerPortNumberLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.proxyServerPortNumberLabel.Location = new System.Drawing.Point(12, 44);
            this.proxyServerPortNumberLabel.Name = "proxyServerPortNumberLabel";
            this.proxyServerPortNumberLabel.Size = new System.Drawing.Size(144, 16);
            this.proxyServerPortNumberLabel.TabIndex = 39;
            this.proxyServerPortNumberLabel.Text = "Proxy Server Port Number:";
            // 
            // proxyServerNameTextBox
            // 
            this.proxyServerNameTextBox.Location = new System.Drawing.Point(175, 14);
            this.proxyServerNameTextBox.Name = "proxyServerNameTextBox";
            this.proxyServerNameTextBox.Size = new System.Drawing.Size(234, 20);
            this.proxyServerNameTextBox.TabIndex = 36;
            this.proxyServerNameTextBox.Text = "http://";
            // 
            // proxyServerLabel
            // 
            this.proxyServerLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.proxyServerLabel.Location = new System.Drawing.Point(12, 18);
            this.proxyServerLabel.Name = "proxyServerLabel";
            this.proxyServerLabel.Size = new System.Drawing.Size(112, 16);
            this.proxyServerLabel.TabIndex = 37;
            this.proxyServerLabel.Text = "Proxy Server Name:";
            // 
            // websiteLabel2
            // 
            this.websiteLabel2.Location = new System.Drawing.Point(177, 52);
            this.websiteLabel2.Name = "websiteLabel2";
            this.websiteLabel2.Size = new System.Drawing.Size(120, 16);
            this.websiteLabel2.TabIndex = 45;
            this.websiteLabel2.Text = "to purchase a license.";
            // 
            // registerButton
            // 
            this.registerButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.registerButton.Location = new System.Drawing.Point(320, 77);
            this.registerButton.Name = "registerButton";
            this.registerButton.Size = new System.Drawing.Size(88, 24);
            this.registerButton.TabIndex = 2;
            this.registerButton.Text = "&Register";
            this.registerButton.Click += new System.EventHandler(this.registerButton_Click);
            // 
            // userKeyTextBox
            // 
            this.userKeyTextBox.Location = new System.Drawing.Point(80, 46);
            this.userKeyTextBox.Name = "userKeyTextBox";
            this.userKeyTextBox.Size = new System.Drawing.Size(328, 20);
            this.userKeyTextBox.TabIndex = 1;
            // 
            // userNameTextBox
            // 
            this.userNameTextBox.Location = new System.Drawing.Point(80, 22);
            this.userNameTextBox.Name = "userNameTextBox";
            this.userNameTextBox.Size = new System.Drawing.Size(328, 20);
            this.userNameTextBox.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.alternateRegistrationLinkLabel);
            this.groupBox1.Controls.Add(this.registerButton);
            this.groupBox1.Controls.Add(this.userKeyTextBox);
            this.groupBox1.Controls.Add(this.userNameTextBox);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.licenseResetRequestLinkLabel);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(424, 106);
            this.groupBox1.TabIndex = 39;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "This Product Is Licensed To:";
            // 
            // alternateRegistrationLinkLabel
            // 
            this.alternateRegistrationLinkLabel.Location = new System.Drawing.Point(77, 83);
            this.alternateRegistrationLinkLabel.Name = "alternateRegistrationLinkLabel";
            this.alternateRegistrationLinkLabel.Size = new System.Drawing.Size(116, 16);
            this.alternateRegistrationLinkLabel.TabIndex = 50;
            this.alternateRegistrationLinkLabel.TabStop = true;
            this.alternateRegistrationLinkLabel.Text = "Alternate Registration";
            this.alternateRegistrationLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.alternateRegistrationLinkLabel_LinkClicked);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(8, 50);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 16);
            this.label3.TabIndex = 26;
            this.label3.Text = "User Key:";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(8, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 16);
            this.label1.TabIndex = 24;
            this.label1.Text = "User Name:";
            // 
            // licenseResetRequestLinkLabel
            // 
            this.licenseResetRequestLinkLabel.Location = new System.Drawing.Point(194, 83);
            this.licenseResetRequestLinkLabel.Name = "licenseResetRequestLinkLabel";
            this.licenseResetRequestLinkLabel.Size = new System.Drawing.Size(125, 16);
            this.licenseResetRequestLinkLabel.TabIndex = 51;
            this.licenseResetRequestLinkLabel.TabStop = true;
            this.licenseResetRequestLinkLabel.Text = "License Reset Request";
            this.licenseResetRequestLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.licenseResetRequestLinkLabel_LinkClicked);
            // 
            // tiralLimitationLabel
            // 
            this.tiralLimitationLabel.Location = new System.Drawing.Point(8, 34);
            this.tiralLimitationLabel.Name = "tiralLimitationLabel";
            this.tiralLimitationLabel.Size = new System.Drawing.Size(296, 16);
            this.tiralLimitationLabel.TabIndex = 43;
            this.tiralLimitationLabel.Text = "Processed Images will be watermarked with \'Trial Version\'";
            // 
            // trialVersionLabel
            // 
            this.trialVersionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.trialVersionLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.trialVersionLabel.Location = new System.Drawing.Point(8, 16);
            this.trialVersionLabel.Name = "trialVersionLabel";
            this.trialVersionLabel.Size = new System.Drawing.Size(304, 14);
            this.trialVersionLabel.TabIndex = 42;
            this.trialVersionLabel.Text = "Trial version of XXXXX";
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(328, 162);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(104, 24);
            this.closeButton.TabIndex = 41;
            this.closeButton.Text = "&Close";
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // websiteLinkLabel
            // 
            this.websiteLinkLabel.Location = new System.Drawing.Point(77, 52);
            this.websiteLinkLabel.Name = "websiteLinkLabel";
            this.websiteLinkLabel.Size = new System.Drawing.Size(103, 16);
            this.websiteLinkLabel.TabIndex = 40;
            this.websiteLinkLabel.TabStop = true;
            this.websiteLinkLabel.Text = "www.caldarix.example";
            this.websiteLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.websiteLinkLabel_LinkClicked);
            // 
            // websiteLabel
            // 
            this.websiteLabel.Location = new System.Drawing.Point(8, 52);
            this.websiteLabel.Name = "websiteLabel";
            this.websiteLabel.Size = new System.Drawing.Size(66, 16);
            this.websiteLabel.TabIndex = 44;
            this.websiteLabel.Text = "Please visit:";
            // 
            // trialGroupBox
            // 
            this.trialGroupBox.Controls.Add(this.websiteLinkLabel);
            this.trialGroupBox.Controls.Add(this.websiteLabel2);
            this.trialGroupBox.Controls.Add(this.trialVersionLabel);
            this.trialGroupBox.Controls.Add(this.tiralLimitationLabel);
            this.trialGroupBox.Controls.Add(this.websiteLabel);
            this.trialGroupBox.Location = new System.Drawing.Point(8, 115);
            this.trialGroupBox.Name = "trialGroupBox";
            this.trialGroupBox.Size = new System.Drawing.Size(314, 71);
            this.trialGroupBox.TabIndex = 48;
            this.trialGroupBox.TabStop = false;
            this.trialGroupBox.Visible = false;
            // 
            // LicenseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(440, 405);
            this.Controls.Add(this.unregisterButton);
            this.Controls.Add(this.proxyGroupBox);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.trialGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "LicenseForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Product License";
            this.TopMost = true;
            this.proxyGroupBox.ResumeLayout(false);
            this.proxyGroupBox.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.trialGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
