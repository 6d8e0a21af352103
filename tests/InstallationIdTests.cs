/*
 * Plants a MachineGuid in the registry, asks LicensingHelper for the installation id and rebuilds
 * the expected id by hand from the same value.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;
using ToolControlOperations;
using Xunit;

namespace Tests
{
    public class InstallationIdTests
    {
        [Fact]
        public void InstallationIdIsTheFormattedHashOfTheMachineParts()
        {
            const string machineGuid = "3f2504e0-4f89-11d3-9a0c-0305e82c3301";
            using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Cryptography"))
            {
                key.SetValue("MachineGuid", machineGuid);
            }

            string id = LicensingHelper.GetInstallationId(false);

            // WMI does not exist under Mono, so only the MachineGuid is hashed.
            byte[] hash;
            using (var sha1 = SHA1.Create()) hash = sha1.ComputeHash(Encoding.Unicode.GetBytes(machineGuid));
            string hex = BitConverter.ToString(hash).Replace("-", "");
            // SHA-1 gives 20 bytes, which is 40 hex digits, and these split into exactly eight
            // groups of five joined by dashes.
            string expected = string.Join("-", Enumerable.Range(0, 8).Select(i => hex.Substring(i * 5, 5)));
            Assert.Equal(expected, id);
            // The computed id must also pass the format validator.
            Assert.Empty(LicensingHelper.ValidateInstallationId(id));
        }
    }
}
