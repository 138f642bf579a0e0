/*
 * A dialog that takes a user name, user key and reference number and, on Register, writes them
 * through the supplied RegistryManager and closes with OK. Cancel closes with Cancel and writes
 * nothing. No value is checked here, so anything typed is stored.
 */
using System;
using System.Windows.Forms;
using QuickResizer;
using SharedComponents.SharedObjects;

namespace SharedComponents
{
	/// <summary>
	/// Registers without the online service: stores the user name, user key and reference number
	/// entered by hand. The licence check decides afterwards whether they are valid.
	/// </summary>
	public class AlternateRegistrationForm : System.Windows.Forms.Form
	{
        private RegistryManager registryManager;

        private Label userNameLabel;
        private Label userKeyLabel;
        private Label referenceNumberLabel;
        private TextBox userNameTextBox;
        private TextBox userKeyTextBox;
        private TextBox referenceNumberTextBox;
        private Button registerButton;
        private Button cancelButton;

        public AlternateRegistrationForm(RegistryManager registryManager)
        {
            InitializeComponent();

            this.registryManager = registryManager;
        }

        private void registerButton_Click(object sender, EventArgs e)
        {
            // The user name is stored trimmed and lower-cased, as LicenseForm stores it.
            this.registryManager.SetRegistryValue(RegHelper.UserNameString, this.userNameTextBox.Text.Trim().ToLower());
            // The key and reference number are only trimmed and keep their case: " KEY-1 " is
            // stored as "KEY-1".
            this.registryManager.SetRegistryValue(RegHelper.UserKeyString, this.userKeyTextBox.Text.Trim());
            this.registryManager.SetRegistryValue(RegHelper.UserReferenceNumber, this.referenceNumberTextBox.Text.Trim());

            // Setting DialogResult closes the form when it was shown with ShowDialog, returning OK
            // to the caller.
            this.DialogResult = DialogResult.OK;
        }

        #region Windows Form Designer generated code
		/// <summary>
		/// AcceptButton makes Enter run registerButton_Click, and CancelButton makes Escape close
		/// the form with Cancel.
		/// </summary>
		private void InitializeComponent()
		{
            this.userNameLabel = new System.Windows.Forms.Label();
            this.userKeyLabel = new System.Windows.Forms.Label();
            this.referenceNumberLabel = new System.Windows.Forms.Label();
            this.userNameTextBox = new System.Windows.Forms.TextBox();
            this.userKeyTextBox = new System.Windows.Forms.TextBox();
            this.referenceNumberTextBox = new System.Windows.Forms.TextBox();
            this.registerButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // userNameLabel
            // 
            this.userNameLabel.Location = new System.Drawing.Point(8, 14);
            this.userNameLabel.Name = "userNameLabel";
            this.userNameLabel.Size = new System.Drawing.Size(104, 16);
            this.userNameLabel.Text = "User Name:";
            // 
            // userKeyLabel
            // 
            this.userKeyLabel.Location = new System.Drawing.Point(8, 40);
            this.userKeyLabel.Name = "userKeyLabel";
            this.userKeyLabel.Size = new System.Drawing.Size(104, 16);
            this.userKeyLabel.Text = "User Key:";
            // 
            // referenceNumberLabel
            // 
            this.referenceNumberLabel.Location = new System.Drawing.Point(8, 66);
            this.referenceNumberLabel.Name = "referenceNumberLabel";
            this.referenceNumberLabel.Size = new System.Drawing.Size(104, 16);
            this.referenceNumberLabel.Text = "Reference Number:";
            // 
            // userNameTextBox
            // 
            this.userNameTextBox.Location = new System.Drawing.Point(112, 10);
            this.userNameTextBox.Name = "userNameTextBox";
            this.userNameTextBox.Size = new System.Drawing.Size(312, 20);
            this.userNameTextBox.TabIndex = 0;
            // 
            // userKeyTextBox
            // 
            this.userKeyTextBox.Location = new System.Drawing.Point(112, 36);
            this.userKeyTextBox.Name = "userKeyTextBox";
            this.userKeyTextBox.Size = new System.Drawing.Size(312, 20);
            this.userKeyTextBox.TabIndex = 1;
            // 
            // referenceNumberTextBox
            // 
            this.referenceNumberTextBox.Location = new System.Drawing.Point(112, 62);
            this.referenceNumberTextBox.Name = "referenceNumberTextBox";
            this.referenceNumberTextBox.Size = new System.Drawing.Size(312, 20);
            this.referenceNumberTextBox.TabIndex = 2;
            // 
            // registerButton
            // 
            this.registerButton.Location = new System.Drawing.Point(240, 92);
            this.registerButton.Name = "registerButton";
            this.registerButton.Size = new System.Drawing.Size(88, 24);
            this.registerButton.TabIndex = 3;
            this.registerButton.Text = "&Register";
            this.registerButton.Click += new System.EventHandler(this.registerButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(336, 92);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(88, 24);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "&Cancel";
            // 
            // AlternateRegistrationForm
            // 
            this.AcceptButton = this.registerButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(432, 124);
            this.Controls.Add(this.userNameLabel);
            this.Controls.Add(this.userKeyLabel);
            this.Controls.Add(this.referenceNumberLabel);
            this.Controls.Add(this.userNameTextBox);
            this.Controls.Add(this.userKeyTextBox);
            this.Controls.Add(this.referenceNumberTextBox);
            this.Controls.Add(this.registerButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "AlternateRegistrationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Alternate Registration";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
