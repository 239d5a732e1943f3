/*
 * Renders a recipe as readable text and as the fixed byte layout of a Siemens S7 data block.
 * ToByteArray writes every field in one set sequence into a buffer created with ByteSize. Numbers
 * go through the S7.Net type converters, booleans are packed into bits, and strings get the
 * two-byte S7 STRING header. Zero bytes are added where the layout needs padding. ToString lists
 * the same values one per line, though ProgramName and ProgramDescription reach the bytes only as
 * one combined string.
 */
using System;
using System.Text;
using ZallaLor.PLC.Data;
using ZallaLor.PLC.Serialization;

namespace JCoaterAPIBridge.Data
{
    [Serializable]
    public partial class JCoaterAPIRecipe : IPlcSerializable, IComparable
    {
        /// <summary>
        /// Creates the shared Empty instance once, the first time the type is used.
        /// </summary>
        static JCoaterAPIRecipe()
        {
            Empty = new JCoaterAPIRecipe();
        }

        #region Overrides

        public override string ToString()
        {
            // Builds one "Name: value" line per property, each ending in Environment.NewLine, so
            // the text ends with a line break.
            var builder = new StringBuilder();

            builder.Append($"ProgramName: {ProgramName}{Environment.NewLine}");
            builder.Append($"ProgramDescription: {ProgramDescription}{Environment.NewLine}");
            builder.Append($"MaterialWidth: {MaterialWidth}{Environment.NewLine}");
            builder.Append($"Speed: {Speed}{Environment.NewLine}");
            builder.Append($"Coating1: {Coating1}{Environment.NewLine}");
            builder.Append($"Technology: {Technology}{Environment.NewLine}");
            builder.Append($"Squeegee: {Squeegee}{Environment.NewLine}");
            builder.Append($"SqueegeeSpeed: {SqueegeeSpeed}{Environment.NewLine}");
            builder.Append($"ImmersionRollSpeed: {ImmersionRollSpeed}{Environment.NewLine}");
            builder.Append($"ApplicatorRollSpeed: {ApplicatorRollSpeed}{Environment.NewLine}");
            builder.Append($"MeteringRollSpeed: {MeteringRollSpeed}{Environment.NewLine}");
            builder.Append($"WinderTension: {WinderTension}{Environment.NewLine}");
            builder.Append($"CoolingTension: {CoolingTension}{Environment.NewLine}");
            builder.Append($"WinderTaperTension: {WinderTaperTension}{Environment.NewLine}");
            builder.Append($"SWrapTension: {SWrapTension}{Environment.NewLine}");
            builder.Append($"DancerFrontTension: {DancerFrontTension}{Environment.NewLine}");
            builder.Append($"DancerBackTension: {DancerBackTension}{Environment.NewLine}");
            builder.Append($"DryerSuction: {DryerSuction}{Environment.NewLine}");
            builder.Append($"BurnerSuction: {BurnerSuction}{Environment.NewLine}");
            builder.Append($"Burner1Temp: {Burner1Temp}{Environment.NewLine}");
            builder.Append($"Burner2Temp: {Burner2Temp}{Environment.NewLine}");
            builder.Append($"Burner3Temp: {Burner3Temp}{Environment.NewLine}");
            builder.Append($"Burner4Temp: {Burner4Temp}{Environment.NewLine}");
            builder.Append($"Burner5Temp: {Burner5Temp}{Environment.NewLine}");
            builder.Append($"CoolingCylinder: {CoolingCylinder}{Environment.NewLine}");
            builder.Append($"CoolingSWrap: {CoolingSWrap}{Environment.NewLine}");
            builder.Append($"Steaming: {Steaming}{Environment.NewLine}");
            builder.Append($"SteamSuction: {SteamSuction}{Environment.NewLine}");
            builder.Append($"Cropping: {Cropping}{Environment.NewLine}");
            builder.Append($"MiddleCut: {MiddleCut}{Environment.NewLine}");
            builder.Append($"AirKnife: {AirKnife}{Environment.NewLine}");
            builder.Append($"Blower: {Blower}{Environment.NewLine}");
            builder.Append($"Coating1Suction: {Coating1Suction}{Environment.NewLine}");
            builder.Append($"FrontSuction: {FrontSuction}{Environment.NewLine}");
            builder.Append($"BackSuction: {BackSuction}{Environment.NewLine}");
            builder.Append($"Coating2: {Coating2}{Environment.NewLine}");
            builder.Append($"LacquerSqueegee: {LacquerSqueegee}{Environment.NewLine}");
            builder.Append($"LacquerSqueegeeSpeed: {LacquerSqueegeeSpeed}{Environment.NewLine}");
            builder.Append($"LacquerImmersionRollSpeed: {LacquerImmersionRollSpeed}{Environment.NewLine}");
            builder.Append($"MaterialWeight: {MaterialWeight}{Environment.NewLine}");
            builder.Append($"Note: {Note}{Environment.NewLine}");
            builder.Append($"NextOperation: {NextOperation}{Environment.NewLine}");

            return builder.ToString();
        }
        #endregion Overrides

        /// <summary>
        /// The fields written below, without the five burner values, add up to 544 bytes. That
        /// leaves 10 bytes for those five values, so changing any field size means changing this
        /// number.
        /// </summary>
        public int ByteSize => 554;

        public byte[] ToByteArray()
        {
            var sArray = new SerializationArray(ByteSize);

            sArray.Append(S7.Net.Types.Int.ToByteArray(MaterialWidth));
            // The zero after the one-byte Speed keeps the next field on an even offset, as the PLC
            // layout expects for non-byte fields.
            sArray.Append(new byte[] { Speed, 0 });

            byte bit0 = 0;
            // Only bit 0 carries Coating1; the rest of this byte and the following pad byte stay
            // zero.
            bit0.SetBit(0, Coating1);
            sArray.Append(new byte[] { bit0, 0 });

            // Writes the S7 STRING header by hand: first the maximum length of 60, then the
            // current length. The 60 text bytes follow, so the field takes 62 bytes however short
            // the text is.
            sArray.Append(new byte[] { 60, (byte)(Technology.Length) });
            sArray.Append(S7.Net.Types.String.ToByteArray(Technology, 60));

            // Eleven 8-byte LReal values follow in a fixed order. The PLC reads them by position,
            // so the order must not change.
            sArray.Append(S7.Net.Types.LReal.ToByteArray(Squeegee));
            sArray.Append(S7.Net.Types.LReal.ToByteArray(SqueegeeSpeed));
            sArray.Append(S7.Net.Types.LReal.ToByteArray(ImmersionRollSpeed));
            sArray.Append(S7.Net.Types.LReal.ToByteArray(ApplicatorRollSpeed));
            sArray.Append(S7.Net.Types.LReal.ToByteArray(MeteringRollSpeed));
            sArray.Append(S7.Net.Types.LReal.ToByteArray(WinderTension));
            sArray.Append(S7.Net.Types.LReal.ToByteArray(CoolingTension));
            sArray.Append(S7.Net.Types.LReal.ToByteArray(WinderTaperTension));
            sArray.Append(S7.Net.Types.LReal.ToByteArray(SWrapTension));
            sArray.Append(S7.Net.Types.LReal.ToByteArray(DancerFrontTension));
            sArray.Append(S7.Net.Types.LReal.ToByteArray(DancerBackTension));
            sArray.Append(S7.Net.Types.Byte.ToByteArray(DryerSuction));
            sArray.Append(S7.Net.Types.Byte.ToByteArray(BurnerSuction));
            sArray.Append(Burner1Temp.ToByteArray());
            sArray.Append(Burner2Temp.ToByteArray());
            sArray.Append(Burner3Temp.ToByteArray());
            sArray.Append(Burner4Temp.ToByteArray());
            sArray.Append(Burner5Temp.ToByteArray());

            // Packs eight flags into one byte: bit 0 is CoolingCylinder and bit 7 is Blower.
            // Moving a flag to another bit changes what the PLC switches.
            byte capsBits = 0;
            capsBits.SetBit(0, CoolingCylinder);
            capsBits.SetBit(1, CoolingSWrap);
            capsBits.SetBit(2, Steaming);
            capsBits.SetBit(3, SteamSuction);
            capsBits.SetBit(4, Cropping);
            capsBits.SetBit(5, MiddleCut);
            capsBits.SetBit(6, AirKnife);
            capsBits.SetBit(7, Blower);
            sArray.Append(capsBits);

            // Uses bits 0 to 2 for the three suction flags and leaves bits 3 to 7 zero. This byte
            // and the one before it fill a full two-byte word.
            byte suctionBits = 0;
            suctionBits.SetBit(0, Coating1Suction);
            suctionBits.SetBit(1, FrontSuction);
            suctionBits.SetBit(2, BackSuction);
            sArray.Append(suctionBits);

            byte coat2Bit = 0;
            coat2Bit.SetBit(0, Coating2);
            // The trailing zero pads this flag byte to two bytes, so the following LReal values
            // start on an even offset.
            sArray.Append(new byte[] { coat2Bit, 0 });

            sArray.Append(S7.Net.Types.LReal.ToByteArray(LacquerSqueegee));
            sArray.Append(S7.Net.Types.LReal.ToByteArray(LacquerSqueegeeSpeed));
            sArray.Append(S7.Net.Types.LReal.ToByteArray(LacquerImmersionRollSpeed));

            // Strings are written in PLC order: NextOperation, then MaterialWeight, then Note,
            // which differs from the order in ToString.
            sArray.Append(new byte[] { 60, (byte)(NextOperation.Length) });
            sArray.Append(S7.Net.Types.String.ToByteArray(NextOperation, 60));

            sArray.Append(new byte[] { 20, (byte)(MaterialWeight.Length) });
            sArray.Append(S7.Net.Types.String.ToByteArray(MaterialWeight, 20));

            sArray.Append(new byte[] { 250, (byte)(Note.Length) });
            sArray.Append(S7.Net.Types.String.ToByteArray(Note, 250));

            // Name and description share one 20-character field, joined by a single space. For
            // example, "AB" and "C" become "AB C" with length 4.
            var descoutput = $"{ProgramName} {ProgramDescription}";

            // Cuts the joined text to 20 characters when it is 20 or longer, so the header's
            // length byte never exceeds the field's maximum of 20. A 25-character join keeps only
            // its first 20.
            if (!(descoutput.Length < 20)) descoutput = descoutput.Substring(0, 20);

            sArray.Append(new byte[] { 20, (byte)descoutput.Length });
            sArray.Append(S7.Net.Types.String.ToByteArray(descoutput, 20));

            return sArray.GetArray();
        }
    }
}
