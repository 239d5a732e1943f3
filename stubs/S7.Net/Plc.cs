// Stand-in for S7.Net.Plc of the S7netplus package, which the registry here does not serve.
// The PLC is a device and is not rebuilt: this Plc keeps each data block's bytes in memory, so
// reads and writes of the project's services run against it. Bytes never written read as zero.
namespace S7.Net
{
    public class Plc
    {
        private readonly Dictionary<(DataType, int), byte[]> _blocks = new();

        public bool IsConnected { get; private set; }

        /// <summary>
        /// The address, rack and slot name the real device; the memory here needs none of them.
        /// </summary>
        public Plc(CpuType cpu, string ip, short rack, short slot)
        {
        }

        public Task OpenAsync(CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            IsConnected = true;
            return Task.CompletedTask;
        }

        public void Close()
        {
            IsConnected = false;
        }

        public byte[] ReadBytes(DataType dataType, int db, int startByteAdr, int count)
        {
            lock (_blocks)
            {
                var result = new byte[count];
                var block = Block(dataType, db, 0);
                Array.Copy(block, Math.Min(startByteAdr, block.Length), result, 0, Math.Clamp(block.Length - startByteAdr, 0, count));
                return result;
            }
        }

        public void WriteBytes(DataType dataType, int db, int startByteAdr, byte[] value)
        {
            lock (_blocks)
            {
                value.CopyTo(Block(dataType, db, startByteAdr + value.Length), startByteAdr);
            }
        }

        public void WriteBit(DataType dataType, int db, int startByteAdr, int bitAdr, bool value)
        {
            lock (_blocks)
            {
                var block = Block(dataType, db, startByteAdr + 1);
                if (value) block[startByteAdr] |= (byte)(1 << bitAdr);
                else block[startByteAdr] &= (byte)~(1 << bitAdr);
            }
        }

        /// <summary>
        /// Only VarType.Bit is known here: gives the bit at bitAdr of the byte at startByteAdr.
        /// </summary>
        public object? Read(DataType dataType, int db, int startByteAdr, VarType varType, int varCount, byte bitAdr = 0)
        {
            if (varType != VarType.Bit || varCount != 1) throw new NotSupportedException();
            return Types.Conversion.SelectBit(ReadBytes(dataType, db, startByteAdr, 1)[0], bitAdr);
        }

        /// <summary>
        /// The block's bytes, grown with zeros to at least minLength.
        /// </summary>
        private byte[] Block(DataType dataType, int db, int minLength)
        {
            _blocks.TryGetValue((dataType, db), out var block);
            block ??= Array.Empty<byte>();
            if (block.Length < minLength)
            {
                Array.Resize(ref block, minLength);
            }
            _blocks[(dataType, db)] = block;
            return block;
        }
    }
}
