/*
 * Carries one employee record across the WCF service boundary as a data contract, and also acts as
 * a bindable object whose setters mostly raise PropertyChanged through NotifyPropertyChangedBase.
 * DisplayName is stored rather than computed, so after the name parts change a caller has to run
 * DisplayNameRefresh, which rebuilds it through EmployeeNameFormatter and announces the change.
 * LogInfo flattens the record into one semicolon-separated trace line. GetForensicsHotLink and
 * GetImageFileTransferInfo turn the Id, DisplayName and image timestamp into a history hot link
 * and an image transfer request.
 */
using System;
using System.Runtime.Serialization;
using ToolControlSystem.DisplayClasses;
using ToolControlSystem.Enums;
using ToolControlSystem.Interfaces;
using Common;
using System.Text;

namespace ToolControlSystem.Wcf
{
    /// <summary>
    /// This class cannot inherit from CSSObject because it is not understood by WCF
    /// Do not change the member names without regenerating the web service reference.
    /// </summary>
    [Serializable]
    [DataContract]
    public class WcfEmployee : NotifyPropertyChangedBase, ILoggable, IActiveScreenObject, IHotLinkForensicsProvider, IImagePusherInfo
    {
        /// <summary>
        /// Id and Deactivated are plain auto-properties, so assigning them raises no
        /// PropertyChanged.
        /// </summary>
        [ExcludeFromUpdateTest]
        [DataMember]
        public int        Id         { get; set; }
        [DataMember]
        public bool       Deactivated{ get; set; }
        /// <summary>
        /// This setter, like those of FirstName, MiddleInitial, Title, CustomerId, UserName and
        /// ImageUpdated, raises PropertyChanged only when the value differs. The string comparison
        /// is ordinal and case-sensitive, and null differs from "", so assigning "" over null still
        /// raises the notice.
        /// </summary>
        private string mLastName;
        [DataMember]
        public string     LastName  
        { 
            get => mLastName;
            set
            {
                if( mLastName != value)
                {
                    mLastName = value;
                    OnPropertyChanged( nameof( LastName));
                }
            }
        }
        private string mFirstName;
        [DataMember]
        public string     FirstName 
        { 
            get => mFirstName;
            set
            {
                if( mFirstName != value)
                {
                    mFirstName = value;
                    OnPropertyChanged( nameof( FirstName));
                }
            }
        }

        private string mMiddleInitial;
        [DataMember]
        public string     MiddleInitial
        { 
            get => mMiddleInitial;
            set
            {
                if( mMiddleInitial != value)
                {
                    mMiddleInitial = value;
                    OnPropertyChanged( nameof( MiddleInitial));
                }
            }
        }
        private string mTitle; // position title
        [DataMember]
        public string Title
        {
            get => mTitle;
            set
            {
                if( mTitle != value)
                {
                    mTitle = value;
                    OnPropertyChanged( nameof( Title));
                }
            }
        }
        /// <summary>
        /// Nothing in this class recomputes this value except DisplayNameRefresh, and its auto
        /// setter raises no notice. Changing FirstName, LastName, MiddleInitial or Title therefore
        /// leaves it as it was until that method runs.
        /// </summary>
        [DataMember]
        public string     DisplayName { get; set; }
        private string mCustomerId;   // badge number on card
        [DataMember]
        [IsDbNullable]
        public string     CustomerId
        { 
            get => mCustomerId;
            set
            {
                if( mCustomerId != value)
                {
                    mCustomerId = value;
                    OnPropertyChanged( nameof( CustomerId));
                }
            }
        }
        private string mUserName;        // windows account name for login auth
        [DataMember]
        [IsDbNullable]
        public string UserName
        {
            get => mUserName;
            set
            {
                if( mUserName != value)
                {
                    mUserName = value;
                    OnPropertyChanged( nameof( UserName));
                }
            }
        }
        /// <summary>
        /// Unlike the name setters, this setter and those of Email, CellPhone, Carrier, Badge,
        /// TemporaryBadge and Language raise PropertyChanged on every assignment, even when the
        /// value is unchanged.
        /// </summary>
        private int mHomeLocationId;
        [DataMember]
        public int        HomeLocationId
        { 
            get => mHomeLocationId;
            set
            {
                mHomeLocationId = value;
                OnPropertyChanged( nameof( HomeLocationId));
            }
        }
        /// <summary>
        /// ShiftId is a plain auto-property with no change notice, and LogInfo does not write it.
        /// </summary>
        [DataMember]
        [IsDbNullable]
        public int?       ShiftId      { get; set; }
        /// <summary>
        /// The lifted != on DateTime? treats two nulls as equal and treats null against any value
        /// as different, so clearing an already empty timestamp raises nothing.
        /// </summary>
        private DateTime? mImageUpdated;
        [DataMember]
        [IsDbNullable]
        public DateTime?  ImageUpdated
        { 
            get => mImageUpdated;
            set
            {
                if( mImageUpdated != value)
                {
                    mImageUpdated = value;
                    OnPropertyChanged( nameof( ImageUpdated));
                }
            }
        }
        private string mEmail;
        [DataMember]
        [IsDbNullable]
        public string     Email      
        { 
            get => mEmail;
            set
            {
                mEmail = value;
                OnPropertyChanged( nameof( Email));
            }
        }
        private string mCellPhone;
        [DataMember]
        [IsDbNullable]
        public string     CellPhone
        { 
            get => mCellPhone;
            set
            {
                mCellPhone = value;
                OnPropertyChanged( nameof( CellPhone));
            }
        }
        private int? mCarrier;
        [DataMember]
        [IsDbNullable]
        public int?       Carrier
        {
            get => mCarrier;
            set
            {
                mCarrier = value;
                OnPropertyChanged( nameof( Carrier));
            }
        }
        private string mBadge;       // number printed in barcode (numeric)
        [DataMember]
        [IsDbNullable]
        public string     Badge
        { 
            get => mBadge;
            set
            {
                mBadge = value;
                OnPropertyChanged( nameof( Badge));
            }
        }
        private WcfTemporaryBadge mTemporaryBadge;
        [DataMember]
        [IsDbNullable]
        public WcfTemporaryBadge TemporaryBadge
        {
            get => mTemporaryBadge;
            set
            {
                mTemporaryBadge = value;
                OnPropertyChanged( nameof( TemporaryBadge));
            }
        }

        private Languages? mLanguage;
        [DataMember]
        [IsDbNullable]  // null means no language is assigned
        public Languages? Language
        {
            get => mLanguage;
            set
            {
                mLanguage = value;
                OnPropertyChanged( nameof( Language));
            }
        }


        /// <summary>
        /// Calculates the DisplayName element.
        /// This is the name that is displayed in most of the user interface
        /// </summary>
        public void DisplayNameRefresh()
        {
            // The explicit OnPropertyChanged is needed because DisplayName's auto setter raises
            // nothing; without it, bound views would keep showing the old text.
            DisplayName = EmployeeNameFormatter.FormatEmployeeName(FirstName, MiddleInitial, LastName, Title);
            OnPropertyChanged( nameof( DisplayName));
        }

        public override string ToString()
        {
            // Returns null until DisplayName has been set, either by DisplayNameRefresh or by
            // deserialization.
            return DisplayName;
        }

        public string LogInfo()
        {
            // String concatenation turns a null LastName, Email or Badge into empty text, giving
            // for example "Email = ; ". The nullable Language, ImageUpdated, Carrier and
            // TemporaryBadge are left out entirely when null.
            StringBuilder resultBuilder = new StringBuilder();
            resultBuilder.Append( $"{nameof( Id)} = {Id}; ");
            resultBuilder.Append( $"{nameof( Deactivated)} = {Deactivated}; ");
            resultBuilder.Append( "LastName = " + LastName + "; ");
            resultBuilder.Append( "FirstName = " + FirstName + "; ");
            resultBuilder.Append( "MiddleInitial = " + MiddleInitial + "; ");
            resultBuilder.Append( "Title = " + Title + "; ");
            resultBuilder.Append( $"{nameof( HomeLocationId)} = {HomeLocationId}; ");
            resultBuilder.Append( "CustomerId = " + CustomerId + "; ");
            resultBuilder.Append( "UserName = " + UserName + "; ");
            if( Language != null)
                resultBuilder.Append( $"{nameof( Language)} = {Language.Value}; ");
            if( ImageUpdated != null)
                resultBuilder.Append( "ImageUpdated = " + ImageUpdated.ToString() + "; ");
            resultBuilder.Append( "Email = " + Email + "; ");
            resultBuilder.Append( "CellPhone = " + CellPhone + "; ");
            if( Carrier != null)
                resultBuilder.Append( $"{nameof( Carrier)} = {Carrier.Value}; ");
            resultBuilder.Append( "Badge = " + Badge + "; ");
            if( TemporaryBadge != null) 
                resultBuilder.Append( "TemporaryBadge = " + TemporaryBadge.LogInfo() + "; ");
            return resultBuilder.ToString();
        }

        #region IHotLinkForensicsProvider Members


        public HotLinkMenuItemVM GetForensicsHotLink( int currentEmployeeId, string dbConnectionString)
        {
            // The label is the current DisplayName, so it is empty or outdated if
            // DisplayNameRefresh has not run since the name changed. Id is paired with the
            // Employees event data type.
            return new HotLinkMenuItemVM( DisplayName, HotLinkTargetTypes.HistoryTabForensics, Id, true, EventLogDataTypes.Employees, -1);
        }
        #endregion

        #region IImagePusherInfo Members

        public WcfFileTransferRequest GetImageFileTransferInfo()
        {
            // ImageUpdated must hold a value, because .Value throws InvalidOperationException when
            // it is null. The timestamp is sent as DateTime ticks in 100-nanosecond units, so an
            // image updated one second later sends 10,000,000 more ticks.
            return new WcfFileTransferRequest() 
            { 
                Type = FileTypes.EmployeeImage, 
                TypeIndex = Id, 
                TimeStampTicks = ImageUpdated.Value.Ticks
            };
        }
        #endregion
    }
}
