/*
 * Maps the 46-byte request structure the PLC exposes: bit 0 of byte 0 is the recipe request flag,
 * and two 22-byte strings start at offsets 2 and 24 (2 + 22 = 24, 24 + 22 = 46).
 * UpdateFromByteSpan fills the properties from a read. ToByteArray does not serialize them back:
 * it always emits a single zero byte.
 */
using ZallaLor.PLC.Data;
using ZallaLor.PLC.DataTypes;
using ZallaLor.PLC.Serialization;
using System.ComponentModel.DataAnnotations;
using System.Reflection.PortableExecutable;

namespace JCoaterAPIBridge.PLC.Tags
{
    public partial class JCoaterOutput : IPlcSerializable, IComparable
    {
        public int ByteSize => 46;

        #region Properties

        public PlcBit GetRecipeFlag { get; set; }

        public string OrderNo { get; set; }

        public string OperationNo { get; set; }


        #endregion

        #region Constructors

        public JCoaterOutput()
        {
            GetRecipeFlag = new PlcBit();
            OrderNo = string.Empty;
            OperationNo = string.Empty;
        }

        #endregion

        #region Update/Serialize

        public void UpdateFromByteSpan(Span<byte> bytes)
        {
            #region Validate

            if (bytes == null) throw new ArgumentNullException(nameof(bytes));
            // The span must be exactly 46 bytes, matching ByteSize; any other length throws before
            // any property changes.
            if (bytes.Length != ByteSize) throw new ArgumentException("Bytes count doesn't match the defined tag size.", nameof(bytes));

            #endregion

            GetRecipeFlag.Value = PlcBitTag.FromByte(bytes[0], 0);
            // A 22-byte slot fits an S7 string of up to 20 characters plus its two header bytes.
            // Byte 1 is not read.
            OrderNo = PlcStringTag.FromBytesSpan(bytes.Slice(2, 22)); // delka (1 byte), pouzite bajty = 2
            OperationNo = PlcStringTag.FromBytesSpan(bytes.Slice(24, 22));
        }

        public byte[] ToByteArray()
        {
            // Only one byte is produced, so a write from this object covers byte 0 alone. It
            // clears the flag and the other bits of that byte, and leaves both strings untouched.
            var ser = new SerializationArray(1);

            ser.Append((byte)0);

            return ser.GetArray();
        }

        #endregion
    }
}
