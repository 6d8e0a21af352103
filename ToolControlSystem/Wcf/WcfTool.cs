using System;
using System.Runtime.Serialization;
using System.Text;
using Common;
using ToolControlSystem.Interfaces;

namespace ToolControlSystem.Wcf {
    /// <summary>
    /// A <see cref="Tool"/> that has been adapted for use with a web service
    /// </summary>
    [Serializable]
    [DataContract]
    public class WcfTool : NotifyPropertyChangedBase, ILoggable {
        /// <summary>
        /// These backing fields serve the properties that raise change notifications; the other
        /// properties are plain auto-properties.
        /// </summary>
        private int mHomeLocationID;
        private string mCustomerID;
        private string mSerialNumber;
        private string mUser01;
        private string mUser02;
        private decimal mQuantity;
        private decimal? mQuantityThreshold;
        private int? mColorTag;
        private string mTag;
        /// <summary>
        /// A private parameterless constructor, so outside code must choose one of the public
        /// constructors.
        /// </summary>
        private WcfTool() { }

        /// <summary>
        /// Initialize a <see cref="WcfTool"/> with the given values
        /// </summary>
        public WcfTool(int id, bool deactivated, int masterToolId, int defaultToolId, int homeLocationId, int deviceLocationId, 
                       int? pocketId, int? parentToolId, string customerId, string serialNumber, string user01, string user02, decimal quantity, 
                       decimal? quantityThreshold, int? colorTag, string tag, string homeLocationName) {
            // Properties with change notification raise PropertyChanged from inside the
            // constructor, but only when the value differs from the default.
            ID = id;
            Deactivated = deactivated;
            MasterToolID = masterToolId;
            DefaultToolID = defaultToolId;
            HomeLocationID = homeLocationId;
            DeviceLocationID = deviceLocationId;
            PocketID = pocketId;
            ParentToolID = parentToolId;
            CustomerID = customerId;
            SerialNumber = serialNumber;
            User01 = user01;
            User02 = user02;
            Quantity = quantity;
            QuantityThreshold = quantityThreshold;
            ColorTag = colorTag;
            Tag = tag;
            HomeLocationName = homeLocationName;
        }
        /// <summary>
        /// Initialize a <see cref="WcfTool"/> with the given values, all quantity will default to 1
        /// </summary>
        /// <param name="masterToolId">The <see cref="MasterTool"/> from which this tool was created</param>
        /// <param name="defaultToolId">The default values by which this tool was created</param>
        /// <param name="deviceLocationId">The location of the device if inside a device, or on which the device resides</param>
        /// <param name="homeLocationId">Defaults to the owning device, location for which the tool should return</param>
        /// <param name="pocketId">The pocket on the Device which holds the tool, or null if not applicable or known</param>
        /// <param name="id">Defaults to -1 if this is a new tool</param>
        public WcfTool(int masterToolId, int defaultToolId, int deviceLocationId, int? homeLocationId = null, int? pocketId = null, int id = -1) {
            // Quantity starts at 1 here, while the other constructors leave it at 0.
            // HomeLocationID falls back to the device location when it is not given.
            ID = id;
            Quantity = 1m;
            HomeLocationID = homeLocationId ?? deviceLocationId;
            MasterToolID = masterToolId;
            DefaultToolID = defaultToolId;
            DeviceLocationID = deviceLocationId;
            PocketID = pocketId;
        }

        /// <summary>
        /// Only ID is set; every other field keeps its default, such as 0, null or false.
        /// </summary>
        public WcfTool(int id) {
            ID = id;
        }

        /// <summary>
        /// Copies field by field through the full constructor. Strings are shared, which is
        /// harmless because they are immutable, and no listeners are copied across.
        /// </summary>
        public WcfTool(WcfTool toolToCopy) : this(toolToCopy.ID, toolToCopy.Deactivated, toolToCopy.MasterToolID, toolToCopy.DefaultToolID, toolToCopy.HomeLocationID, 
                                                  toolToCopy.DeviceLocationID, toolToCopy.PocketID, toolToCopy.ParentToolID, toolToCopy.CustomerID, toolToCopy.SerialNumber, 
                                                  toolToCopy.User01, toolToCopy.User02, toolToCopy.Quantity, toolToCopy.QuantityThreshold, toolToCopy.ColorTag, 
                                                  toolToCopy.Tag, toolToCopy.HomeLocationName) {
        }

        /// <summary>
        /// The unique integer identifier for the <see cref="WcfTool"/>, or -1 if it does not exist
        /// </summary>
        [DataMember, ExcludeFromUpdateTest]
        public int ID { get; set; }
        /// <summary>
        /// Whether or not the tool has been deactivated
        /// </summary>
        [DataMember]
        public bool Deactivated { get; set; }
        /// <summary>
        /// The id of the <see cref="MasterTool"/> that was copied to create this <see cref="Tool"/>
        /// </summary>
        [DataMember]
        public int MasterToolID { get; set; }
        /// <summary>
        /// The id of the <see cref="DefaultTool"/> that was copied/used to create this <see cref="Tool"/>
        /// </summary>
        [DataMember]
        public int DefaultToolID { get; set; }
        /// <summary>
        /// The id of the <see cref="Location"/> for which this <see cref="Tool"/> should return
        /// </summary>
        [DataMember]
        public int HomeLocationID {
            get { return mHomeLocationID; }
            set {
                // The event fires only on a real change, so assigning the same value again does
                // not notify listeners.
                if (value != mHomeLocationID) {
                    mHomeLocationID = value;
                    OnPropertyChanged(nameof(HomeLocationID));
                }
            }
        }
        /// <summary>
        /// The id of the <see cref="Device"/> that the tool is in or on
        /// </summary>
        [DataMember]
        public int DeviceLocationID { get; set; }
        /// <summary>
        /// The id of the <see cref="Device"/>'s pocket which holds the tool
        /// </summary>
        [DataMember, IsDbNullable]
        public int? PocketID { get; set; }
        /// <summary>
        /// The id of the <see cref="WcfTool"/> that physically holds this tool, or null if not applicable
        /// </summary>
        [DataMember, ExcludeFromUpdateTest]
        public int? ParentToolID { get; set; }
        /// <summary>
        /// The customer-specific id of the tool, or null if unknown
        /// </summary>
        [DataMember, IsDbNullable]
        public string CustomerID {
            get { return mCustomerID; }
            set {
                // String != compares by value, so an equal string with a different reference does
                // not raise the event.
                if (mCustomerID != value) {
                    mCustomerID = value;
                    OnPropertyChanged(nameof(CustomerID));
                }
            }
        }
        /// <summary>
        /// The serial number of the tool, or null if unknown
        /// </summary>
        [DataMember, IsDbNullable]
        public string SerialNumber {
            get { return mSerialNumber; }
            set {
                if (mSerialNumber != value) {
                    mSerialNumber = value;
                    OnPropertyChanged(nameof(SerialNumber));
                }
            }
        }
        /// <summary>
        /// The first user-defined field of the tool, or null if not applicable
        /// </summary>
        [DataMember, IsDbNullable]
        public string User01 {
            get { return mUser01; }
            set {
                if (mUser01 != value) {
                    mUser01 = value;
                    OnPropertyChanged(nameof(User01));
                }
            }
        }
        /// <summary>
        /// The second user-defined field of the tool, or null if not applicable
        /// </summary>
        [DataMember, IsDbNullable]
        public string User02 {
            get { return mUser02; }
            set {
                if (mUser02 != value) {
                    mUser02 = value;
                    OnPropertyChanged(nameof(User02));
                }
            }
        }
        /// <summary>
        /// The current amount/quantity of the tool
        /// </summary>
        [DataMember]
        public decimal Quantity {
            get { return mQuantity; }
            set {
                // Decimal comparison is by value, so 1.0m and 1m count as equal and raise no
                // event.
                if (mQuantity != value) {
                    mQuantity = value;
                    OnPropertyChanged(nameof(Quantity));
                }
            }
        }
        /// <summary>
        /// The low-quantity/ low-amount threshold for the tool, or null if not applicable 
        /// </summary>
        [DataMember, IsDbNullable]
        public decimal? QuantityThreshold {
            get { return mQuantityThreshold; }
            set {
                // Lifted comparison: moving between null and a value counts as a change; null to
                // null does not.
                if (mQuantityThreshold != value) {
                    mQuantityThreshold = value;
                    OnPropertyChanged(nameof(QuantityThreshold));
                }
            }
        }
        /// <summary>
        /// The color to display the tool as, or null if not applicable
        /// </summary>
        [DataMember, IsDbNullable]
        public int? ColorTag {
            get { return mColorTag; }
            set {
                if (mColorTag != value) {
                    mColorTag = value;
                    OnPropertyChanged(nameof(ColorTag));
                }
            }
        }
        /// <summary>
        /// The tag identifying the tool
        /// </summary>
        [DataMember, IsDbNullable]
        public string Tag {
            get { return mTag; }
            set {
                if (mTag != value) {
                    mTag = value;
                    OnPropertyChanged(nameof(Tag));
                }
            }
        }

        /// <summary>
        /// Get the free/user-controlled display name of this tool's home location
        /// </summary>
        [ExcludeFromUpdateTest]
        public string HomeLocationName { get; set; }

        /// <summary>
        /// Nullable ids and the threshold are left out when unset, while null strings are logged as
        /// empty values.
        /// </summary>
        public string LogInfo() {
            StringBuilder info = new StringBuilder();
            info.Append($"{nameof(ID)} = {ID}; ");
            info.Append($"{nameof(Deactivated)} = {Deactivated}; ");
            info.Append($"{nameof(MasterToolID)} = {MasterToolID}; ");
            info.Append($"{nameof(DefaultToolID)} = {DefaultToolID}; ");
            info.Append($"{nameof(HomeLocationID)} = {HomeLocationID}; ");
            info.Append($"{nameof(DeviceLocationID)} = {DeviceLocationID}; ");
            if (ParentToolID.HasValue) info.Append($"{nameof(ParentToolID)} = {ParentToolID.Value}; ");
            if (PocketID.HasValue) info.Append($"{nameof(PocketID)} = {PocketID.Value}; ");
            info.Append("CustomerID = " + CustomerID + "; ");
            info.Append("SerialNumber = " + SerialNumber + "; ");
            info.Append("User01 = " + User01 + "; ");
            info.Append("User02 = " + User02 + "; ");
            info.Append($"{nameof(Quantity)} = {Quantity}; ");
            if (QuantityThreshold.HasValue) info.Append($"{nameof(QuantityThreshold)} = {QuantityThreshold.Value}; ");
            // ColorTag is logged in hexadecimal, so 255 appears as "FF".
            if (ColorTag.HasValue) info.Append($"{nameof(ColorTag)} = {ColorTag.Value:X}; ");
            info.Append("Tag = " + Tag + "; ");
            return info.ToString();
        }
    }
}
