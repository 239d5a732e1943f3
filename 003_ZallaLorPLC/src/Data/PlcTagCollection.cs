/*
 * Groups tags under one name prefix, creates them by reflection and tracks how many bytes they
 * span. Each registered tag is named "collection.tag" and keeps its local offset. Its address is
 * that offset plus the collection's Offset. Size grows to the furthest tag end. Bit tags need the
 * overload that takes a bit number. Lookups use the full prefixed name, and enumeration walks the
 * underlying named list.
 */
using ZallaLor.Common.DataTypes;
using ZallaLor.PLC.DataTypes;
using System;
using System.Collections;
using System.Collections.Generic;

namespace ZallaLor.PLC.Data {
    public class PlcTagCollection : INamed, IEnumerable {
        public string Name { get; init; }
        public int Size { get; protected set; }
        protected NamedList<PlcTag> Data { get; init; }
        protected PlcDataStore Store { get; init; }

        public int Offset { get ; set; }

        public PlcTagCollection(string name, PlcDataStore store, int offset) {
            Data = new();
            Name = name;
            Store = store;
            Offset = offset;
        }

        public T RegisterTag<T>(string name, int offset) where T : PlcTag {
            // The full name is built before the checks, so duplicates are detected on the prefixed
            // name. For example, collection Pump and tag Speed give Pump.Speed.
            var finalName = Name + "." + name;

            if (string.IsNullOrEmpty(name)) {
                throw new ArgumentException("Tag name is empty.");
            }
            if (Data.Get(finalName) != null) {
                throw new ArgumentException("Tag with name " + finalName + " allready exists.");
            }
            // The check compares type names, so only PlcBitTag itself is refused here, even though
            // the constraint would admit it.
            if (typeof(T).Name == nameof(PlcBitTag)) {
                throw new ArgumentException("Bit number hasn't been specified.");
            }

            // T must have a constructor taking (name, store, offset, address) in that order. For
            // example, a collection Offset of 100 and a tag offset of 4 give address 104.
            T tag = (T)Activator.CreateInstance(typeof(T), finalName, Store, offset, offset + Offset);
            if (tag == null) {
                throw new InvalidOperationException("Tag " + finalName + " of type " + typeof(T).Name + " couldn't be created.");
            }
            Data.Add(tag);
            // Size is the end of the furthest tag, not a sum. Tags at 0 (size 4) and at 2 (size 2)
            // leave Size at 4.
            if (tag.Offset + tag.Size > Size) {
                Size = tag.Offset + tag.Size;
            }
            return tag;
        }

        public T RegisterTag<T>(string name, int offset, int bitNumber) where T : PlcBitTag {
            var finalName = Name + "." + name;

            if (string.IsNullOrEmpty(name)) {
                throw new ArgumentException("Tag name is empty.");
            }
            if (Data.Get(finalName) != null) {
                throw new ArgumentException("Tag with name " + finalName + " allready exists.");
            }

            // Always builds a PlcBitTag whatever T is; the result is cast to T on return.
            PlcBitTag tag = (PlcBitTag)Activator.CreateInstance(typeof(PlcBitTag), finalName, Store, offset, offset + Offset, bitNumber);
            if (tag == null) {
                throw new InvalidOperationException("Tag " + finalName + " of type " + typeof(T).Name + " couldn't be created.");
            }

            Data.Add(tag);
            if (tag.Offset + tag.Size > Size) {
                Size = tag.Offset + tag.Size;
            }
            return (T)tag;
        }
        
        public T GetTag<T>(string tagName) where T : PlcTag {
            // Expects the full prefixed name, such as Pump.Speed, not the short name given to
            // RegisterTag.
            return (T)Data[tagName];
        }

        public IEnumerator<PlcTag> GetEnumerator() {
            return Data.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }
    }
}
