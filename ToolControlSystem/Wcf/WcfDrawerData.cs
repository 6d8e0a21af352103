/*
 * Records one drawer's camera training, signature training and bad-scan state, with a timestamp
 * for each, as a data contract. The constructor that takes a drawer number sets a starting state.
 * CameraTrainingCompleted and FullSignatureTrainingCompleted then move that state forward, and
 * LogInfo prints every field.
 */
namespace ToolControlSystem.Wcf
{
    using System;
    using System.Runtime.Serialization;
    using System.Text;
    using ToolControlSystem.Interfaces;

    [DataContract]
    [Serializable]
    public class WcfDrawerData : ILoggable
    {
        /// <summary>
        /// In a custom format string "/" is replaced by the current culture's date separator, so
        /// the logged dates vary with culture.
        /// </summary>
        private const string DateTimeLogFormatString = "MM/dd/yyyy HH:mm";

        /// <summary>
        /// Leaves every flag false and every timestamp at default(DateTime). This differs from the
        /// numbered constructor, which marks a bad scan and sets fixed start times.
        /// </summary>
        public WcfDrawerData() { }

        public WcfDrawerData(int drawerNumber)
        {
            this.DrawerNumber = drawerNumber;
            ValidCameraTraining = false;
            ValidSignatureTraining = false;
            HasIndividualSignatureTraining = false;
            // A new drawer starts flagged as a bad scan, with no valid training of either kind.
            BadScan = true;
            
            // All four timestamps share one fixed start value, so none of them is left at
            // default(DateTime).
            DateTime startTime = new DateTime(2000, 1, 1, 1, 1, 1);
            CameraTrainingDateTime = startTime;
            FullSignatureTrainingDateTime = startTime;
            IndividualSignatureTrainingDateTime = startTime;
            BadScanDateTime = startTime;
        }

        #region Properties
        [ExcludeFromUpdateTest]
        [DataMember]
        public int DrawerNumber { get; set; }

        [DataMember]
        public bool ValidCameraTraining { get; set; }

        [DataMember]
        public DateTime CameraTrainingDateTime { get; set; }

        [DataMember]
        public bool ValidSignatureTraining { get; set; }

        [DataMember]
        public DateTime FullSignatureTrainingDateTime { get; set; }

        [DataMember]
        public bool HasIndividualSignatureTraining { get; set; }

        [DataMember]
        public DateTime IndividualSignatureTrainingDateTime { get; set; }

        [DataMember]
        public bool BadScan { get; set; }

        [DataMember]
        public DateTime BadScanDateTime { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Clears both signature flags, so signature training done before the latest camera
        /// training no longer counts. The signature timestamps themselves are kept.
        /// </summary>
        public void CameraTrainingCompleted()
        {
            CameraTrainingDateTime = DateTime.UtcNow;
            ValidCameraTraining = true;
            ValidSignatureTraining = false;
            HasIndividualSignatureTraining = false;
        }

        public void FullSignatureTrainingCompleted()
        {
            // Signature training counts only after camera training. When ValidCameraTraining is
            // false this call changes nothing, so CameraTrainingCompleted must run first.
            if (ValidCameraTraining)
            {
                ValidSignatureTraining = true;
                FullSignatureTrainingDateTime = DateTime.UtcNow;
            }
        }

        public string LogInfo()
        {
            var sb = new StringBuilder();
            sb.Append($"{nameof(DrawerNumber)}: {DrawerNumber}; ");
            sb.Append($"{nameof(ValidCameraTraining)}: {ValidCameraTraining}; ");
            // The "UTC" label is appended as plain text, and the value is formatted as stored
            // whatever its DateTime Kind.
            sb.Append($"{nameof(CameraTrainingDateTime)}: {CameraTrainingDateTime.ToString(DateTimeLogFormatString)} UTC; ");

            sb.Append($"{nameof(ValidSignatureTraining)}: {ValidSignatureTraining}; ");
            sb.Append($"{nameof(FullSignatureTrainingDateTime)}: {FullSignatureTrainingDateTime.ToString(DateTimeLogFormatString)} UTC; ");

            sb.Append($"{nameof(HasIndividualSignatureTraining)}: {HasIndividualSignatureTraining}; ");
            sb.Append($"{nameof(IndividualSignatureTrainingDateTime)}: {IndividualSignatureTrainingDateTime.ToString(DateTimeLogFormatString)} UTC; ");

            sb.Append($"{nameof(BadScan)}: {BadScan}; ");
            sb.Append($"{nameof(BadScanDateTime)}: {BadScanDateTime.ToString(DateTimeLogFormatString)} UTC; ");
            return sb.ToString();
        }
        #endregion
    }
}
