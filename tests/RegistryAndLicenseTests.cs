/*
 * Checks that settings round-trip through the registry, both plain and encrypted. Also checks that
 * LicenseForm shows its trial state when the stored registration is empty or fails the check.
 * Registry values are saved and restored around each test. Controls are looked up by name, so
 * renaming a control in LicenseForm or AlternateRegistrationForm breaks these tests.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QuickResizer;
using SharedComponents;
using Xunit;

public class RegistryAndLicenseTests
{
    private static readonly string[] registrationValues = { RegHelper.UserNameString, RegHelper.UserKeyString, RegHelper.UserReferenceNumber };

    [Fact]
    public void SettingsAreKeptInTheRegistry()
    {
        using (new RegistryValuesRestored(RegHelper.FileSuffix, RegHelper.FileBackgroundColor))
        {
            RegHelper.SetRegistryValue(RegHelper.FileSuffix, "_small");
            Assert.True(RegHelper.RegistryValueExists(RegHelper.FileSuffix));
            Assert.Equal("_small", RegHelper.GetRegistryValue(RegHelper.FileSuffix));

            RegHelper.EncryptRegistryValue(RegHelper.FileBackgroundColor, "White");
            // The stored text is the encrypted form, so reading it plainly gives something other
            // than the original.
            Assert.NotEqual("White", RegHelper.GetRegistryValue(RegHelper.FileBackgroundColor));
            Assert.Equal("White", RegHelper.DecryptRegistryValue(RegHelper.FileBackgroundColor));
        }
    }

    private static LicenseForm OpenLicenseForm()
    {
        LicenseForm form = new LicenseForm(SystemIcons.Application, SharedFunction.PRODUCT_ID, "QuickResizer",
            "Trial limitation", RegHelper.softwareSubKey);
        // Show, not ShowDialog, lets the test keep running with the form open; the caller's using
        // block disposes it.
        form.Show();
        return form;
    }

    private static Control Find(Form form, string name)
    {
        // Single throws when the name is missing or found more than once.
        return form.Controls.Find(name, true).Single();
    }

    private static void AssertTrialState(LicenseForm form)
    {
        Assert.True(Find(form, "trialGroupBox").Visible);
        Assert.Equal("Trial version of QuickResizer", Find(form, "trialVersionLabel").Text);
        Assert.False(Find(form, "unregisterButton").Visible);
    }

    [Fact]
    public void LicenseFormOpensInTrialStateWhenNothingIsRegistered()
    {
        using (new RegistryValuesRestored(registrationValues))
        {
            foreach (string name in registrationValues)
            {
                RegHelper.SetRegistryValue(name, "");
            }
            using (LicenseForm form = OpenLicenseForm())
            {
                AssertTrialState(form);
            }
        }
    }

    /// <summary>
    /// Runs on Application.Idle, which the dialog's modal loop raises, and fills the fields only
    /// once the dialog is visible. The padded mixed-case name tests the trimming and lower-casing.
    /// The reference number is computed for another computer name, so the check must fail.
    /// </summary>
    private static void FillAlternateRegistration(object sender, EventArgs e)
    {
        Form dialog = Application.OpenForms.OfType<AlternateRegistrationForm>().FirstOrDefault();
        if (dialog != null && dialog.Visible)
        {
            Find(dialog, "userNameTextBox").Text = " Someone@Example.com ";
            Find(dialog, "userKeyTextBox").Text = "KEY-1";
            Find(dialog, "referenceNumberTextBox").Text =
                SharedFunction.GetReferenceNumber("OTHER-" + Environment.MachineName, "someone@example.com", "KEY-1");
            ((Button)Find(dialog, "registerButton")).PerformClick();
        }
    }

    [Fact]
    public void AlternateRegistrationStoresTheValuesAndTheCheckDecides()
    {
        using (new RegistryValuesRestored(registrationValues))
        using (LicenseForm form = OpenLicenseForm())
        {
            Application.Idle += FillAlternateRegistration;
            try
            {
                // The private link handler is called through reflection with a null sender and
                // null arguments; the assertions below read the registry after it returns.
                typeof(LicenseForm).GetMethod("alternateRegistrationLinkLabel_LinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new object[] { null, null });
            }
            finally
            {
                // The handler is unhooked in finally so it cannot fire in later tests.
                Application.Idle -= FillAlternateRegistration;
            }

            Assert.Equal("someone@example.com", RegHelper.GetRegistryValue(RegHelper.UserNameString));
            Assert.Equal("KEY-1", RegHelper.GetRegistryValue(RegHelper.UserKeyString));
            Assert.NotEqual("", RegHelper.GetRegistryValue(RegHelper.UserReferenceNumber));
            // The values are stored, but the reference number belongs to another computer, so the
            // form stays in trial state.
            AssertTrialState(form);
        }
    }
}
