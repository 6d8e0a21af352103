/*
 * Represents a master tool definition as a data contract whose editable fields raise
 * PropertyChanged only when their value actually changes, so bound views refresh on real edits;
 * Deactivated is the one plain property without notification. LogInfo turns the fields into a
 * semicolon-separated line and skips those left empty. GetImageFileTransferInfo builds the request
 * for the tool's inventory image, keyed by Id and stamped with the image's update time.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using Common;
using ToolControlSystem.Enums;
using ToolControlSystem.Interfaces;

namespace ToolControlSystem.Wcf
{
    [Serializable]
    [DataContract]
    public class WcfMasterTool : NotifyPropertyChangedBase, ILoggable, IActiveScreenObject, IScreenObject, IImagePusherInfo
    {
        /// <summary>
        /// Unlike the other records here, Id raises PropertyChanged too, so a change of key reaches
        /// bound views.
        /// </summary>
        int mId;
        [ExcludeFromUpdateTest, DataMember]
        public int Id
        {
            get { return mId; }
            set
            {
                if (mId != value)
                {
                    mId = value;
                    OnPropertyChanged(nameof(Id));
                }
            }
        }
        /// <summary>
        /// Plain auto-property: toggling it raises no PropertyChanged, so views bound to it do not
        /// refresh on their own.
        /// </summary>
        [DataMember]
        public bool Deactivated { get; set; }
        string mPartNumber;
        [DataMember]
        public string PartNumber
        {
            get { return mPartNumber; }
            set
            {
                if (mPartNumber != value)
                {
                    mPartNumber = value;
                    OnPropertyChanged(nameof(PartNumber));
                }
            }
        }
        string mDescription;
        [DataMember]
        public string Description
        {
            get { return mDescription; }
            set
            {
                if (mDescription != value)
                {
                    mDescription = value;
                    OnPropertyChanged(nameof(Description));
                }
            }
        }
        IssueBehavior mIssueBehavior;
        [ExcludeFromUpdateTest, DataMember]
        public IssueBehavior IssueBehavior
        {
            get { return mIssueBehavior; }
            set
            {
                if (mIssueBehavior != value)
                {
                    mIssueBehavior = value;
                    OnPropertyChanged(nameof(IssueBehavior));
                }
            }
        }
        /// <summary>
        /// DateTime? comparison treats null and any time as different, and two times are equal only
        /// when their ticks match, so re-assigning the same timestamp does not notify.
        /// </summary>
        DateTime? mImageUpdated;
        [DataMember]
        public DateTime? ImageUpdated
        {
            get { return mImageUpdated; }
            set
            {
                if (mImageUpdated != value)
                {
                    mImageUpdated = value;
                    OnPropertyChanged(nameof(ImageUpdated));
                }
            }
        }

        /// <summary>
        /// IssueUnit, ReturnVerify and IssueVerify use the same compare-then-notify setter; when
        /// null they are left out of LogInfo.
        /// </summary>
        int? mIssueUnit;
        [DataMember]
        public int? IssueUnit
        {
            get => mIssueUnit;
            set
            {
                if (mIssueUnit != value)
                {
                    mIssueUnit = value;
                    OnPropertyChanged(nameof(IssueUnit));
                }
            }
        }
        int? mReturnVerify;
        [DataMember]
        public int? ReturnVerify
        {
            get => mReturnVerify;
            set
            {
                if (mReturnVerify != value)
                {
                    mReturnVerify = value;
                    OnPropertyChanged(nameof(ReturnVerify));
                }
            }
        }
        int? mIssueVerify;
        [DataMember]
        public int? IssueVerify
        {
            get => mIssueVerify;
            set
            {
                if (mIssueVerify != value)
                {
                    mIssueVerify = value;
                    OnPropertyChanged(nameof(IssueVerify));
                }
            }
        }
        string mTag;
        [DataMember, IsDbNullable]
        public string Tag
        {
            get { return mTag; }
            set
            {
                // Plain string inequality, so switching between null and empty text counts as a
                // change and notifies.
                if (mTag != value)
                {
                    mTag = value;
                    OnPropertyChanged(nameof(Tag));
                }
            }
        }
        int? mDefaultTolerance;
        [DataMember, IsDbNullable]
        public int? DefaultTolerance
        {
            get { return mDefaultTolerance; }
            set
            {
                if (mDefaultTolerance != value)
                {
                    mDefaultTolerance = value;
                    OnPropertyChanged(nameof(DefaultTolerance));
                }
            }
        }

        /// <summary>
        /// Uses PartNumber as the on-screen name.
        /// </summary>
        public string DisplayName
        {
            get { return PartNumber; }
        }

        /// <summary>
        /// Null PartNumber and Description log as empty text, while a null Tag and each nullable
        /// number without a value are left out entirely. ImageUpdated is formatted with the current
        /// culture's date settings.
        /// </summary>
        public string LogInfo()
        {
            StringBuilder log = new StringBuilder();
            log.Append(string.Format("{0} = {1}; ", nameof(Id), Id));
            log.Append(string.Format("{0} = {1}; ", nameof(Deactivated), Deactivated));
            log.Append("PartNumber = " + PartNumber + "; ");
            log.Append("Description = " + Description + "; ");
            log.Append(string.Format("{0} = {1}; ", nameof(IssueBehavior), IssueBehavior));
            if (ImageUpdated.HasValue)
            {
                log.Append(string.Format("{0} = {1}; ", nameof(ImageUpdated), ImageUpdated.Value));
            }
            if (IssueUnit.HasValue)
            {
                log.Append(string.Format("{0} = {1}; ", nameof(IssueUnit), IssueUnit.Value));
            }
            if (ReturnVerify.HasValue)
            {
                log.Append(string.Format("{0} = {1}; ", nameof(ReturnVerify), ReturnVerify.Value));
            }
            if (IssueVerify.HasValue)
            {
                log.Append(string.Format("{0} = {1}; ", nameof(IssueVerify), IssueVerify.Value));
            }
            if (Tag != null)
            {
                log.Append("Tag = " + Tag + "; ");
            }
            if (DefaultTolerance.HasValue)
            {
                log.Append(string.Format("{0} = {1}; ", nameof(DefaultTolerance), DefaultTolerance.Value));
            }
            return log.ToString();
        }

        /// <summary>
        /// Requires ImageUpdated to have a value, because reading Value on an empty DateTime?
        /// throws InvalidOperationException. The request names the inventory image file type, uses
        /// the tool Id as the type index and passes the timestamp as raw ticks, so the exact stored
        /// time travels in 100-nanosecond units without string formatting.
        /// </summary>
        public WcfFileTransferRequest GetImageFileTransferInfo()
        {
            return new WcfFileTransferRequest
            {
                Type = FileTypes.InventoryImage,
                TypeIndex = Id,
                TimeStampTicks = ImageUpdated.Value.Ticks
            };
        }
    }
}
