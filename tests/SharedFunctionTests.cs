/*
 * Pins down SharedFunction's validation, path, encryption and reference-number helpers, and the
 * registration check built on them.
 */
using System;
using QuickResizer;
using SharedComponents.SharedObjects;
using Xunit;

public class SharedFunctionTests
{
    [Fact]
    public void IsPositiveIntegerAcceptsOnlyDigitsAboveZero()
    {
        // Leading zeros are allowed as long as the value is above zero; all zeros fail, and so
        // does any non-digit.
        Assert.True(SharedFunction.IsPositiveInteger("007"));
        Assert.False(SharedFunction.IsPositiveInteger("000"));
        Assert.False(SharedFunction.IsPositiveInteger("12a"));
    }

    [Fact]
    public void IsEmailAddressPatternNeedsAnAtAndADomain()
    {
        Assert.True(SharedFunction.IsEmailAddressPattern("first.last@mail.example.com"));
        // A domain without a dot is refused.
        Assert.False(SharedFunction.IsEmailAddressPattern("first.last@example"));
    }

    [Fact]
    public void PathHelpersSplitAtTheLastBackslash()
    {
        // The split is at the last backslash, and no trailing backslash is left on the folder.
        Assert.Equal(@"C:\pics\2024", SharedFunction.GetPathWithoutFileName(@"C:\pics\2024\a.jpg"));
        Assert.Equal("a.jpg", SharedFunction.GetFileNameFromFilePathAndName(@"C:\pics\2024\a.jpg"));
    }

    [Fact]
    public void EncryptionsRoundTrip()
    {
        Assert.NotEqual("White", SharedFunction.EncryptAString("White"));
        Assert.Equal("White", SharedFunction.DecryptAString(SharedFunction.EncryptAString("White")));

        string encrypted = SharedFunction.GetEncryptedString("some text", SharedFunction.MagicKey);
        Assert.NotEqual("some text", encrypted);
        // GetEncryptedString is deterministic: the same text and key give the same result.
        Assert.Equal(encrypted, SharedFunction.GetEncryptedString("some text", SharedFunction.MagicKey));
        Assert.Equal("some text", SharedFunction.GetDecryptedString(encrypted, SharedFunction.MagicKey));
    }

    [Fact]
    public void ReferenceNumberDependsOnComputerUserAndKey()
    {
        string reference = SharedFunction.GetReferenceNumber("pc-1", "Someone@Example.com", "KEY-1");

        // The computer name is compared upper-cased and the user name lower-cased.
        Assert.Equal(reference, SharedFunction.GetReferenceNumber("PC-1", "someone@example.com", "KEY-1"));
        // Changing any one of computer, user or key changes the number.
        Assert.NotEqual(reference, SharedFunction.GetReferenceNumber("PC-2", "someone@example.com", "KEY-1"));
        Assert.NotEqual(reference, SharedFunction.GetReferenceNumber("PC-1", "other@example.com", "KEY-1"));
        Assert.NotEqual(reference, SharedFunction.GetReferenceNumber("PC-1", "someone@example.com", "KEY-2"));
    }

    [Fact]
    public void RegistrationIsRefusedWithoutThisComputersReferenceNumber()
    {
        // RegistrationSettings compares with this computer's name, so a number made for another
        // name is refused. An empty reference number is refused before any comparison.
        string otherComputers = SharedFunction.GetReferenceNumber("OTHER-" + Environment.MachineName, "someone@example.com", "KEY-1");
        Assert.False(new RegistrationSettings("someone@example.com", "KEY-1", otherComputers).IsUserRegistered);
        Assert.False(new RegistrationSettings("", "", "").IsUserRegistered);

        // A subkey that does not exist reads every value as "", so nothing is registered and
        // UserName is empty.
        RegistrationSettings missing = new RegistryManager(RegHelper.softwareSubKey + "NoSuchKey").GetRegistrationSettings();
        Assert.False(missing.IsUserRegistered);
        Assert.Equal("", missing.UserName);
    }
}
