/*
 * Defines a PLC service: initialization, connection and data-update events, and typed tag reads
 * and writes, with bit writes kept separate from value writes.
 */
using ZallaLor.PLC.Configuration;
using ZallaLor.PLC.Data;
using ZallaLor.PLC.DataTypes;

using System;

namespace ZallaLor.PLC.Service {
    public interface IPlcService {
        public void Initialize();
        public event EventHandler ConnectionChanged;
        public event EventHandler DataUpdated;

        public void ReadTag<T>(PlcTag2<T> tag) where T : IPlcSerializable, new();
        public T ReadTagValue<T>(PlcTag<T> tag) where T : IComparable;
        /// <summary>
        /// PlcBitTag routes its writes here, so only its single bit is written.
        /// </summary>
        public void WriteBitTagValue(PlcBitTag tag, bool value);
        public void WriteTagValue<T>(PlcTag<T> tag, T value) where T : IComparable;
    }
}
