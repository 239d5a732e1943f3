/*
 * Holds one coating recipe as plain settable properties, and each text field starts as an empty
 * string rather than null. The tests show ToByteArray packing these values into a fixed buffer of
 * ByteSize bytes in the controller's layout. UpdateFromByteSpan refuses every call, so data only
 * flows from this object into the buffer.
 */
using System;

namespace JCoaterAPIBridge.Data
{
    /// <summary>
    /// The recipe's settings. WebAPIClient fills them from the service's JSON, whose names are
    /// these property names.
    /// </summary>
    public partial class JCoaterAPIRecipe
    {
        public static JCoaterAPIRecipe Empty { get; }

        #region Properties

        /// <summary>
        /// In the buffer this is joined to ProgramDescription by one space and cut to 20
        /// characters, so "Program12345" and "Popis receptury dlouhy" become "Program12345 Popis
        /// r".
        /// </summary>
        public string ProgramName { get; set; } = string.Empty;
        public string ProgramDescription { get; set; } = string.Empty;
        /// <summary>
        /// Goes out big-endian in the buffer's first two bytes: 1250 is 0x04E2, so it is written as
        /// 0x04, 0xE2.
        /// </summary>
        public short MaterialWidth { get; set; }
        public byte Speed { get; set; }
        public bool Coating1 { get; set; }
        /// <summary>
        /// Packed as an S7 string whose header holds the maximum, 60, and then the current length,
        /// so "Lak" gives 60, 3 followed by its three letters.
        /// </summary>
        public string Technology { get; set; } = string.Empty;
        /// <summary>
        /// Double settings take 8 big-endian bytes each; the tests read Squeegee 1.5 back from
        /// offset 68.
        /// </summary>
        public double Squeegee { get; set; }
        public double SqueegeeSpeed { get; set; }
        public double ImmersionRollSpeed { get; set; }
        public double ApplicatorRollSpeed { get; set; }
        public double MeteringRollSpeed { get; set; }
        public double WinderTension { get; set; }
        public double CoolingTension { get; set; }
        public double WinderTaperTension { get; set; }
        public double SWrapTension { get; set; }
        public double DancerFrontTension { get; set; }
        public double DancerBackTension { get; set; }
        public byte DryerSuction { get; set; }
        public byte BurnerSuction { get; set; }
        public ushort Burner1Temp { get; set; }
        public ushort Burner2Temp { get; set; }
        public ushort Burner3Temp { get; set; }
        public ushort Burner4Temp { get; set; }
        public ushort Burner5Temp { get; set; }
        public bool CoolingCylinder { get; set; }
        public bool CoolingSWrap { get; set; }
        public bool Steaming { get; set; }
        public bool SteamSuction { get; set; }
        public bool Cropping { get; set; }
        public bool MiddleCut { get; set; }
        public bool AirKnife { get; set; }
        public bool Blower { get; set; }
        public bool Coating1Suction { get; set; }
        public bool FrontSuction { get; set; }
        public bool BackSuction { get; set; }
        public bool Coating2 { get; set; }
        public double LacquerSqueegee { get; set; }
        public double LacquerSqueegeeSpeed { get; set; }
        public double LacquerImmersionRollSpeed { get; set; }
        public string MaterialWeight { get; set; } = string.Empty;
        public string Note { get; set; } = string.Empty;
        public string NextOperation { get; set; } = string.Empty;

        #endregion

        /// <summary>
        /// The recipe is only ever written to the PLC, never read back from it.
        /// </summary>
        public void UpdateFromByteSpan(Span<byte> bytes)
        {
            throw new NotSupportedException();
        }
    }
}
