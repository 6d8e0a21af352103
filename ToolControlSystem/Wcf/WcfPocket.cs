/*
 * Describes one pocket by its location, drawer, ROI id and master tool, with an optional tolerance
 * and foam part details, as a WCF data contract. LogInfo lists every field in declaration order on
 * one line.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using ToolControlSystem.Interfaces;

namespace ToolControlSystem.Wcf
{
    /// <summary>
    /// A WCF data contract class.  Do not change the member names without regenerating the web service reference.
    /// </summary>
    [Serializable]
    [DataContract]
    public class WcfPocket : ILoggable
    {
        [ExcludeFromUpdateTest]
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public int LocationID { get; set; }

        [DataMember]
        public int Drawer { get; set; }

        [IsDbNullable]
        [DataMember]
        public int? Tolerance { get; set; }

        [DataMember]
        public int ROIID { get; set; }

        [DataMember]
        public int MasterToolID { get; set; }

        /// <summary>
        /// Does not reference a file
        /// </summary>
        [DataMember]
        public string FoamFilePartNumber { get; set; }

        /// <summary>
        /// Does not reference a file
        /// </summary>
        [IsDbNullable]
        [DataMember]
        public int? FoamFileSNumber { get; set; }

        public string LogInfo()
        {
            StringBuilder resultBuilder = new StringBuilder();
            resultBuilder.Append( $"{nameof( ID)} = {ID}; ");
            resultBuilder.Append( $"{nameof( LocationID)} = {LocationID}; ");
            resultBuilder.Append( $"{nameof( Drawer)} = {Drawer}; ");
            // Tolerance is dropped when null, but FoamFileSNumber is always written. Interpolating
            // a null int? yields empty text, giving "FoamFileSNumber = ; ", and a null
            // FoamFilePartNumber likewise gives "FoamFilePartNumber = ; ".
            if( Tolerance != null)
                resultBuilder.Append( $"{nameof( Tolerance)} = {Tolerance.Value}; ");
            resultBuilder.Append( $"{nameof( ROIID)} = {ROIID}; ");
            resultBuilder.Append( $"{nameof( MasterToolID)} = {MasterToolID}; ");
            resultBuilder.Append( "FoamFilePartNumber = " + FoamFilePartNumber + "; ");
            resultBuilder.Append( $"{nameof( FoamFileSNumber)} = {FoamFileSNumber}; ");
            return resultBuilder.ToString();
        }
    }
}
