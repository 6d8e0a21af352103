/*
 * Holds a verification as a data contract that also raises property-change notifications, but only
 * Name, Description and ImageUpdated notify. Id, CustomText and SoundUpdated are plain
 * auto-properties that change silently. LogInfo always writes Id, Name and Description and adds
 * CustomText and the two timestamps only when they are present. GetImageFileTransferInfo turns the
 * Id and the image timestamp into a transfer request for the verification image.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using ToolControlSystem.Interfaces;
using Common;
using ToolControlSystem.Enums;

namespace ToolControlSystem.Wcf
{
    [Serializable]
    [DataContract]
    public class WcfVerification : NotifyPropertyChangedBase, ILoggable, IScreenObject, IImagePusherInfo
    {
        [DataMember]
        public int Id { get; set; }

        private string mName;
        [DataMember]
        public string Name
        {
            get { return mName; }
            set { mName = value; OnPropertyChanged(nameof(Name)); }
        }

        private string mDescription;
        [DataMember]
        public string Description
        {
            get { return mDescription; }
            set { mDescription = value; OnPropertyChanged(nameof(Description)); }
        }

        [DataMember]
        public WcfCustomText CustomText { get; set; }

        /// <summary>
        /// Null means no image timestamp is recorded, and LogInfo then leaves it out.
        /// </summary>
        private DateTime? mImageUpdated;
        [DataMember]
        public DateTime? ImageUpdated
        {
            get { return mImageUpdated; }
            set
            {
                mImageUpdated = value;
                OnPropertyChanged(nameof(ImageUpdated));
            }
        }

        [DataMember]
        public DateTime? SoundUpdated { get; set; }

        public string DisplayName => Name;

        public string LogInfo()
        {
            var sb = new StringBuilder();

            sb.Append($"{nameof(Id)} = {Id}; ");
            sb.Append("Name = " + Name + "; ");
            sb.Append("Description = " + Description + "; ");

            if (CustomText != null)
            {
                sb.Append("CustomText = " + CustomText.LogInfo() + "; ");
            }

            if (ImageUpdated != null)
            {
                sb.Append("ImageUpdated = " + ImageUpdated.ToString() + "; ");
            }

            if (SoundUpdated != null)
            {
                sb.Append("SoundUpdated = " + SoundUpdated.ToString() + "; ");
            }

            return sb.ToString();
        }

        /// <summary>
        /// ImageUpdated must have a value before this call, since reading .Value on a null
        /// DateTime? throws InvalidOperationException. Its Ticks become the request timestamp and
        /// the Id becomes the TypeIndex.
        /// </summary>
        public WcfFileTransferRequest GetImageFileTransferInfo()
        {
            return new WcfFileTransferRequest { Type = FileTypes.VerificationImage, TypeIndex = Id, TimeStampTicks = ImageUpdated.Value.Ticks };
        }
    }
}
