/*
 * Builds licences from small helpers and checks four things: installation-id validation, refusal
 * of missing or wrongly signed licences, the messages Validate returns, and the XML each signature
 * version writes. It also checks the entitlements a licence derives from its products. Product
 * sets dates as day offsets from today in yyyy-MM-dd form, so expiry cases stay relative to the
 * run date. License adds company details, a valid id and signature version 1.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ToolControlOperations;
using ToolControlOperations.FileTransfer;
using ToolControlSystem;
using ToolControlSystem.Enums;
using ToolControlSystem.LocalizedText;
using Xunit;

namespace Tests
{
    public class LicensingTests
    {
        /// <summary>
        /// Eight groups of five upper-case hex digits joined by dashes, the shape the validator
        /// accepts.
        /// </summary>
        private const string ValidId = "ABCDE-01234-56789-ABCDE-F0123-45678-9ABCD-EF012";

        private static string Day(int daysFromToday) => DateTime.Now.AddDays(daysFromToday).ToString("yyyy-MM-dd");

        private static LicenseProductInfo Product(int expiresInDays, bool notDemo = true, bool service = false, bool advanced = false, int instances = 0, int seats = 0) =>
            new LicenseProductInfo
            {
                PartNumber = "PN-1", Description = "Product", IsNotDemo = notDemo, SupportExpirationDate = Day(expiresInDays),
                AllowServiceInstallation = service, AllowAdvancedFeatures = advanced,
                NumberOfToolCribInstances = instances, NumberOfToolCribSeats = seats
            };

        private static LicenseInfo License(params LicenseProductInfo[] products) =>
            new LicenseInfo
            {
                CompanyName = "Acme", CompanyLocation = "Springfield", InstallationId = ValidId,
                LicenseSignatureVersion = 1, Products = products.ToList()
            };

        [Theory]
        [InlineData("")]
        [InlineData("ABCDE-01234-56789-ABCDE-F0123-45678-9ABCD-EF01")]   // too short
        [InlineData("ABCDE-01234-56789-ABCDE-F0123-45678-9ABCDEF0123")]  // seven groups
        [InlineData("ABCDE-01234-56789-ABCDE-F0123-45678-9ABCD--F012")]  // a group of the wrong size
        [InlineData("abcde-01234-56789-ABCDE-F0123-45678-9ABCD-EF012")]  // lower case, not hex
        public void InstallationIdValidatorRejects(string id)
        {
            // Each malformed id yields at least one message, while the well-formed id yields none.
            Assert.NotEmpty(LicensingHelper.ValidateInstallationId(id));
            Assert.Empty(LicensingHelper.ValidateInstallationId(ValidId));
        }

        [Fact]
        public void InstalledLicenceIsRefusedWhenMissingOrNotSignedByTheVendor()
        {
            using (var dir = new TempDir())
            {
                FileTypesLocator.Config(new ServicePreferences());
                // No licence file exists in the configured location yet, so nothing is loaded.
                Assert.Null(LicensingHelper.GetCurrent());
                Assert.Equal(ConditionCodes.LicenseNotInstalled, LicensingHelper.LicenseValidationCheck(null, ValidId));

                var forged = License(Product(100, service: true));
                // A well-formed base64 signature of 256 bytes counting up from 0, which the vendor
                // key did not make.
                forged.Signature = Convert.ToBase64String(Enumerable.Range(0, 256).Select(i => (byte)i).ToArray());
                var location = new FileTypesLocator(FileTypes.LicenseFile);
                location.CreateDirectoryIfDoesNotExist();
                // Writes the forged licence where the installed licence is read from, so
                // GetCurrent has a file to load and has to refuse it on its signature.
                File.WriteAllText(location.FullPath, forged.ToXmlString());

                Assert.False(LicensingHelper.VerifyLicenseSignature(forged));
                Assert.Null(LicensingHelper.GetCurrent());
                Assert.Equal(ConditionCodes.LicenseSignatureInvalid, LicensingHelper.LicenseValidationCheck(forged, ValidId));
                forged.Signature = null;
                // A missing signature gives the same code as a wrong one.
                Assert.Equal(ConditionCodes.LicenseSignatureInvalid, LicensingHelper.LicenseValidationCheck(forged, ValidId));
            }
        }

        [Fact]
        public void LicenceContentValidationNamesEachFault()
        {
            // A licence with company details, a valid id and one sound product passes.
            Assert.Empty(License(Product(10)).Validate());

            // Name and location are blank, the id is malformed, and ToolCribInstancesMaximum and
            // ExpirationDate are both flagged. Messages come back in this fixed order, each as
            // field name, colon and reason.
            var bad = new LicenseInfo { InstallationId = "x", ToolCribInstancesMaximum = 2, ExpirationDate = Day(1), Products = new List<LicenseProductInfo>() };
            Assert.Equal(new[]
            {
                GUIStrings.Company + " (" + GUIStrings.Name + "): " + GUIStrings.CannotBeBlank,
                GUIStrings.Company + " (" + GUIStrings.Location + "): " + GUIStrings.CannotBeBlank,
                GUIStrings.InstallationId + ": " + GUIStrings.InvalidParameter,
                GUIStrings.ToolCribInstancesMaximum + ": " + GUIStrings.InvalidParameter,
                GUIStrings.ExpirationDate + ": " + GUIStrings.InvalidParameter,
            }, bad.Validate());

            // A day-first dotted date is not yyyy-MM-dd, and both counts are negative.
            var product = new LicenseProductInfo { SupportExpirationDate = "31.12.2030", NumberOfToolCribInstances = -1, NumberOfToolCribSeats = -1 };
            Assert.Equal(new[]
            {
                GUIStrings.PartNumber + ": " + GUIStrings.CannotBeBlank,
                GUIStrings.Description + ": " + GUIStrings.CannotBeBlank,
                GUIStrings.ExpirationDate + ": " + GUIStrings.InvalidParameter,
                GUIStrings.ToolCrib + " (*Instances): " + GUIStrings.InvalidParameter,
                GUIStrings.ToolCribSeat + ": " + GUIStrings.InvalidParameter,
            }, product.Validate());
            // The licence passes its products' messages on.
            Assert.Contains(GUIStrings.ToolCribSeat + ": " + GUIStrings.InvalidParameter, new LicenseInfo { CompanyName = "a", CompanyLocation = "b", InstallationId = ValidId, Products = new List<LicenseProductInfo> { product } }.Validate());
        }

        [Fact]
        public void LicenceXmlKeepsTheLayoutItWasSignedIn()
        {
            var legacy = License(Product(10));
            // Setting ExpirationDate gives the legacy layout, with no Products element and no
            // version element, yet the date survives a round trip.
            legacy.ExpirationDate = Day(10);
            string legacyXml = legacy.ToXmlString();
            Assert.DoesNotContain("<Products>", legacyXml);
            Assert.DoesNotContain("IsNotDemo", legacyXml);
            Assert.DoesNotContain("LicenseSignatureVersion", legacyXml);
            Assert.Equal(Day(10), legacyXml.FromXmlString().ExpirationDate);

            var version0 = License(Product(10));
            // Version 0 writes products but not IsNotDemo, so reading back leaves IsNotDemo false
            // even though the product was made non-demo.
            version0.LicenseSignatureVersion = 0;
            string version0Xml = version0.ToXmlString();
            Assert.Contains("<PartNumber>PN-1</PartNumber>", version0Xml);
            Assert.DoesNotContain("IsNotDemo", version0Xml);
            Assert.DoesNotContain("LicenseSignatureVersion", version0Xml);
            Assert.False(version0Xml.FromXmlString().Products.Single().IsNotDemo);

            string version1Xml = License(Product(10)).ToXmlString();
            Assert.Contains("<IsNotDemo>true</IsNotDemo>", version1Xml);
            Assert.Contains("<LicenseSignatureVersion>1</LicenseSignatureVersion>", version1Xml);
            var read = version1Xml.FromXmlString();
            Assert.Equal(1, read.LicenseSignatureVersion);
            Assert.True(read.Products.Single().IsNotDemo);
            Assert.Equal("Acme", read.CompanyName);
        }

        [Fact]
        public void EntitlementsFollowTheProducts()
        {
            // Three products: a live service product with 2 instances and 5 seats, a demo that
            // expired five days ago with advanced features, 3 instances and 4 seats, and a live
            // advanced product with 1 seat.
            var license = License(
                Product(30, service: true, instances: 2, seats: 5),
                Product(-5, notDemo: false, advanced: true, instances: 3, seats: 4),
                Product(60, advanced: true, seats: 1));
            Assert.True(license.AllowServiceInstallation);
            Assert.False(license.IsServiceDemoExpired);
            Assert.Equal(2, license.NumberOfToolCribInstances);      // the expired demo adds none
            // The expected 4 is written as the live products' seats, 5 and 1, less 2.
            Assert.Equal(5 + 1 - 2, license.NumberOfToolCribSeats);
            Assert.True(license.AdvancedFeaturesEnabled);
            Assert.True(license.IsToolCribInstanceDemoExpired);
            // The licence's expiry equals the expired demo's date, the earliest of the three.
            Assert.Equal(DateTime.Now.Date.AddDays(-5), license.ExpirationDateTime);
            // Five days past expiry counts as -4, and an expiry today, asked at noon, gives 0.
            Assert.Equal(-4, license.DaysUntilExpiration(DateTime.Now.Date));
            Assert.Equal(0, License(Product(0)).DaysUntilExpiration(DateTime.Now.Date.AddHours(12)));

            var demoService = License(Product(-3, notDemo: false, service: true));
            // A service product that is an expired demo grants no service installation and flags
            // the service demo as expired.
            Assert.False(demoService.AllowServiceInstallation);
            Assert.True(demoService.IsServiceDemoExpired);

            // A legacy licence has no products, only ExpirationDate and ToolCribInstancesMaximum;
            // two days past expiry it grants nothing.
            var legacy = new LicenseInfo { ExpirationDate = Day(-2), ToolCribInstancesMaximum = 4 };
            Assert.True(legacy.IsLegacyExpired);
            Assert.False(legacy.AllowServiceInstallation);
            Assert.Equal(0, legacy.NumberOfToolCribInstances);
            // An expiry of today still counts as live, so the four instances come back, with no
            // seats.
            legacy.ExpirationDate = Day(0);
            Assert.True(legacy.AllowToolCribInstance);
            Assert.Equal(4, legacy.NumberOfToolCribInstances);
            Assert.Equal(0, legacy.NumberOfToolCribSeats);
        }
    }
}
