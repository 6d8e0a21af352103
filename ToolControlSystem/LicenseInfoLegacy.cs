/*
 * Models a license in two shapes: an older flat form with one expiration date and an instance cap,
 * and a current form with a list of product entries. LicenseInfo treats a non-null ExpirationDate
 * as the older form and answers entitlement questions from that date alone. Otherwise it
 * aggregates over Products, giving false or zero when the list is null. Dates go through the
 * product class's yyyy-MM-dd parser, which throws on malformed strings.
 * GetOverridesForSerialization picks XML overrides so serialization leaves out members the older
 * layouts lack.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Schema;
using System.Xml.Serialization;
using ToolControlSystem.Wcf;

namespace ToolControlSystem
{
    [Serializable]
    public class LicenseInfoLegacy
    {
        public string CompanyName { get; set; }

        public string CompanyLocation { get; set; }

        public string InstallationId { get; set; }

        public string ExpirationDate { get; set; }

        public int ToolCribInstancesMaximum { get; set; }

        public bool AdvancedFeaturesAllowed { get; set; }

        public string Signature { get; set; }

        /// <summary>
        /// Never writes the signature itself, only that one is present. LicenseInfo overrides this
        /// to add its own fields around it.
        /// </summary>
        public virtual string LogInfo()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("CompanyName = " + CompanyName + "; ");
            sb.AppendLine("CompanyLocation = " + CompanyLocation + "; ");
            sb.AppendLine("InstallationId = " + InstallationId + "; ");
            sb.AppendLine("ExpirationDate = " + ExpirationDate + "; ");
            sb.AppendLine(string.Format("{0} = {1}; ", nameof(ToolCribInstancesMaximum), ToolCribInstancesMaximum));
            sb.AppendLine(string.Format("{0} = {1}; ", nameof(AdvancedFeaturesAllowed), AdvancedFeaturesAllowed));
            if (!string.IsNullOrEmpty(Signature))
            {
                sb.AppendLine("Signature present");
            }
            return sb.ToString();
        }
    }

    [Serializable]
    [XmlInclude(typeof(LicenseInfoLegacy))]
    public class LicenseInfo : LicenseInfoLegacy
    {


        [XmlIgnore]
        public const int CurrentLicenseSignatureVersion = 1;

        public int LicenseSignatureVersion { get; set; }


        /// <summary>
        /// ExpirationDate being set marks a license as legacy, whatever Products holds.
        /// </summary>
        [XmlIgnore]
        public bool IsLegacy
        {
            get
            {
                return this.ExpirationDate != null;
            }
        }

        /// <summary>
        /// Compares against today's local date. With expiry day D, the license still works on D and
        /// D+1 and counts as expired from D+2.
        /// </summary>
        [XmlIgnore]
        public bool IsLegacyExpired
        {
            get
            {
                return this.IsLegacy && LicenseProductInfo.ExpirationDateParse(this.ExpirationDate).AddDays(1) < DateTime.Now.Date;
            }
        }

        /// <summary>
        /// Reads only Products, not the inherited AdvancedFeaturesAllowed flag, so a legacy license
        /// with no products gives false.
        /// </summary>
        [XmlIgnore]
        public bool AdvancedFeaturesEnabled
        {
            get 
            {
                return this.Products != null && this.Products.Any(p => p.AllowAdvancedFeatures && !p.IsExpired);
            }
        }

        [XmlArray]
        public List<LicenseProductInfo> Products { get; set; }


        /// <summary>
        /// Earliest of the legacy date and every product's support date. A product with a blank
        /// date stores and contributes one year from now, and a fixed fallback is returned when
        /// there are no dates.
        /// </summary>
        [XmlIgnore]
        public DateTime ExpirationDateTime
        {
            get
            {
                var dates = new List<DateTime>();
                if (this.IsLegacy)
                {
                    dates.Add(LicenseProductInfo.ExpirationDateParse(ExpirationDate));
                }

                if ( Products != null )
                {
                    dates.AddRange(Products.Select(p => LicenseProductInfo.ExpirationDateParse(p.SupportExpirationDate)));
                }

                if ( dates.Count > 0 )
                {
                    return dates.Min();
                }
                else
                    return new DateTime(2000, 1, 1);
            }
        }

        /// <summary>
        /// A legacy license allows installation until it expires. Otherwise any product granting
        /// installation that is not an expired demo suffices.
        /// </summary>
        [XmlIgnore]
        public bool AllowServiceInstallation
        {
            get 
            {
                if(this.IsLegacy)
                {
                    return !IsLegacyExpired;
                }
                else if(Products != null)
                {
                    return Products.Any(p => (p.AllowServiceInstallation && !p.IsDemoExpired));
                }
                else
                    return false;

            }
        }

        /// <summary>
        /// For products, true when some product granting installation is an expired demo. For a
        /// legacy license it returns the same value as AllowServiceInstallation.
        /// </summary>
        [XmlIgnore]
        public bool IsServiceDemoExpired
        {
            get
            {
                if (this.IsLegacy)
                {
                    return !IsLegacyExpired;
                }
                else if (Products != null)
                {
                    return Products.Any(p => (p.AllowServiceInstallation && p.IsDemoExpired));
                }
                else
                    return false;

            }
        }

        /// <summary>
        /// For products, any product with at least one instance that is not an expired demo is
        /// enough.
        /// </summary>
        [XmlIgnore]
        public bool AllowToolCribInstance
        {
            get 
            {
                if (this.IsLegacy)
                {
                    return !IsLegacyExpired;
                }
                else if (Products != null)
                {
                    return Products.Any(p => (!p.IsDemoExpired && p.NumberOfToolCribInstances > 0));
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// For products, true when some product with instances is an expired demo. A legacy license
        /// returns the same value as AllowToolCribInstance.
        /// </summary>
        [XmlIgnore]
        public bool IsToolCribInstanceDemoExpired
        {
            get
            {
                if (this.IsLegacy)
                {
                    return !IsLegacyExpired;
                }
                else if (Products != null)
                {
                    return Products.Any(p => (p.IsDemoExpired && p.NumberOfToolCribInstances > 0));
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Legacy: the stored maximum, or 0 once expired. Products: the sum over products that are
        /// not expired demos, so live 2 and 3 plus an expired-demo 4 gives 5.
        /// </summary>
        [XmlIgnore]
        public int NumberOfToolCribInstances
        {
            get 
            {
                if (this.IsLegacy)
                {
                    return IsLegacyExpired ? 0 : ToolCribInstancesMaximum;
                }
                else if (Products != null)
                {
                    return Products.Where(p => !p.IsDemoExpired).Sum(p => p.NumberOfToolCribInstances);
                }
                else
                    return 0;
            }
        }

        /// <summary>
        /// Seats filter on IsExpired, while instances filter on IsDemoExpired. A non-demo product
        /// past its date therefore drops out of seats but still subtracts its instances. Seats 10
        /// and 5 with 2 instances gives 13. A legacy license or a null list gives 0, and the result
        /// can be negative.
        /// </summary>
        [XmlIgnore]
        public int NumberOfToolCribSeats
        {
            get
            {

                if (!this.IsLegacy && Products != null)
                {
                    return Products.Where(p => !p.IsExpired).Sum(p => p.NumberOfToolCribSeats) - NumberOfToolCribInstances;
                }
                else
                    return 0;
            }
        }



        /// <summary>
        /// Legacy and version 0 licenses get overrides that hide newer members. The current version
        /// uses default attributes (null), and any other version is logged and also gets null.
        /// </summary>
        public XmlAttributeOverrides GetOverridesForSerialization()
        {
            if (this.IsLegacy)
            {
                return GetOverridesForLegacySerialization();
            }
            else if (this.LicenseSignatureVersion == 0)
            {
                return GetOverridesForVersion0Serialization();
            }
            else if (this.LicenseSignatureVersion == CurrentLicenseSignatureVersion)
            {
                return null;
            }
            else
            {
                Common.Log.Write($"{nameof(LicenseSignatureVersion)}: {this.LicenseSignatureVersion}; {nameof(CurrentLicenseSignatureVersion)}: {CurrentLicenseSignatureVersion}");
            }

            return null;
        }

        /// <summary>
        /// Hides Products, then layers the version 0 overrides onto the same object.
        /// </summary>
        private XmlAttributeOverrides GetOverridesForLegacySerialization()
        {
            var overrides = new XmlAttributeOverrides();

            var attMainPN = new XmlAttributes();
            attMainPN.XmlIgnore = true;
            attMainPN.XmlElements.Add(new XmlElementAttribute("Products"));
            overrides.Add(typeof(LicenseInfo), "Products", attMainPN);

            return GetOverridesForVersion0Serialization(overrides);
        }

        /// <summary>
        /// Hides IsNotDemo on products and LicenseSignatureVersion on the license, creating a new
        /// overrides object when none is passed.
        /// </summary>
        private XmlAttributeOverrides GetOverridesForVersion0Serialization(XmlAttributeOverrides overrides = null)
        {

            if (overrides == null)
            {
                overrides = new XmlAttributeOverrides();
            }

            var attIsNotDemo = new XmlAttributes();
            attIsNotDemo.XmlIgnore = true;
            attIsNotDemo.XmlElements.Add(new XmlElementAttribute("IsNotDemo"));
            overrides.Add(typeof(LicenseProductInfo), "IsNotDemo", attIsNotDemo);

            var attLicenseSignatureVersion = new XmlAttributes();
            attLicenseSignatureVersion.XmlIgnore = true;
            attLicenseSignatureVersion.XmlElements.Add(new XmlElementAttribute("LicenseSignatureVersion"));
            overrides.Add(typeof(LicenseInfo), "LicenseSignatureVersion", attLicenseSignatureVersion);

            return overrides;
        }

        /// <summary>
        /// Writes the header and signature version, then the inherited fields, then each product
        /// separated by a "-" line.
        /// </summary>
        public override string LogInfo()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("LicenseInfo");
            sb.AppendLine(string.Format("{0} = {1}; ", nameof(LicenseSignatureVersion), LicenseSignatureVersion));
            sb.AppendLine(base.LogInfo());

            if (Products != null)
            {
                foreach (var product in Products)
                {
                    sb.AppendLine("-");
                    sb.AppendLine(product.LogInfo());
                }
            }
            return sb.ToString();
            
        }

    }
}
