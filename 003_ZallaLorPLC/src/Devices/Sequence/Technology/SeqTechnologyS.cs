/*
 * Status structure for a technology sequence, 326 bytes long. Mode and state bits sit in bytes 0
 * and 1, the current step number at byte 4, and one bit per step from byte 6, followed by five
 * arrays of timer values. The constructor derives the step-bit area and all timer offsets from
 * _stepsNo, so changing the step count moves every timer tag.
 */
using ZallaLor.Common.DataTypes;
using ZallaLor.PLC.DataTypes;
using ZallaLor.PLC.Data;

namespace ZallaLor.PLC.Devices.Sequence.Technology
{
    public class SeqTechnologyS : PlcStruct
    {
        /// <summary>
        /// Every array holds _stepsNo + 1 entries, so indices run from 0 to 9 and step 0 is
        /// included.
        /// </summary>
        private const int _stepsNo = 9;

        public PlcBitTag Auto { get; init; }
        public PlcBitTag InlockStart { get; init; }
        public PlcBitTag InlockRun { get; init; }
        public PlcBitTag Run { get; init; }
        public PlcBitTag SummaryError { get; init; }
        public PlcBitTag Freeze { get; init; }
        public PlcBitTag RunNotEnding  { get; init; }
        public PlcBitTag AutoMode { get; init; }
        public PlcBitTag SemiAutoMode { get; init; }
        public PlcIntTag StepNo { get; init; }
        public PlcBitTag[] Step { get; init; }
        public PlcIntTag[] Tim { get; init; }
        public PlcIntTag[] TimA { get; init; }
        public PlcIntTag[] TimB { get; init; }
        public PlcIntTag[] TimC { get; init; }
        public PlcIntTag[] TimD { get; init; }

        public override int Size => 326;

        public SeqTechnologyS(string name, PlcDataStore dataBlock, int byteOffset, int address)
            : base(name, dataBlock, byteOffset, address)
        {
            Auto = Tags.RegisterTag<PlcBitTag>(nameof(Auto), 0, 0);
            InlockStart = Tags.RegisterTag<PlcBitTag>(nameof(InlockStart), 0, 1);
            InlockRun = Tags.RegisterTag<PlcBitTag>(nameof(InlockRun), 0, 2);
            Run = Tags.RegisterTag<PlcBitTag>(nameof(Run), 0, 3);
            SummaryError = Tags.RegisterTag<PlcBitTag>(nameof(SummaryError), 0, 4);
            Freeze = Tags.RegisterTag<PlcBitTag>(nameof(Freeze), 0, 5);
            RunNotEnding = Tags.RegisterTag<PlcBitTag>(nameof(RunNotEnding), 0, 6);
            AutoMode = Tags.RegisterTag<PlcBitTag>(nameof(AutoMode), 1, 0);
            SemiAutoMode = Tags.RegisterTag<PlcBitTag>(nameof(SemiAutoMode), 1, 1);
            StepNo = Tags.RegisterTag<PlcIntTag>(nameof(StepNo), 4);

            Step = new PlcBitTag[_stepsNo + 1];
            // baseByteOffset is the byte holding the current step bit. basebitNumber counts how
            // many bytes the step bits have used so far, starting at 1.
            var baseByteOffset = 6;
            var basebitNumber = 1;
            for (var i = 0; i <= _stepsNo; i++)
            {
                // Every eighth step moves to the next byte and counts one more byte used. With 10
                // steps, Step[0] to Step[7] use byte 6 bits 0 to 7, and Step[8] and Step[9] use
                // byte 7 bits 0 and 1, leaving basebitNumber at 2.
                if (i % 8 == 0 && i != 0) { baseByteOffset++; basebitNumber++; }
                var bitNumber = i % 8;
                Step[i] = Tags.RegisterTag<PlcBitTag>($"{nameof(Step)}[{i}]", baseByteOffset, bitNumber);
            }

            //Word Alignment
            if (basebitNumber % 2 != 0) basebitNumber++;

            const int _timeTagsStructArrayQuantity = 6;
            const int _timeTagArraySize = 20;

            // With 10 steps the result is 6 + 2 + 6 * 20 = 128, so Tim[0] lands at byte 128. The
            // six 20-byte blocks in between are skipped and get no tags here.
            int structOffset = 6 + basebitNumber + (_timeTagsStructArrayQuantity * _timeTagArraySize);



            // Each array has 10 entries spaced 4 bytes apart, so it spans 40 bytes: Tim 128 to
            // 164, TimA 168 to 204, TimB from 208, TimC from 248 and TimD 288 to 324. The last
            // entry sits two bytes below Size.
            const int timBlock = 40;

            Tim = new PlcIntTag[_stepsNo + 1];
            for (var i = 0; i <= _stepsNo; i++)
            {
                Tim[i] = Tags.RegisterTag<PlcIntTag>($"{nameof(Tim)}[{i}]", structOffset + (i * 4));
            }

            structOffset += timBlock;
            TimA = new PlcIntTag[_stepsNo + 1];
            for (var i = 0; i <= _stepsNo; i++)
            {
                TimA[i] = Tags.RegisterTag<PlcIntTag>($"{nameof(TimA)}[{i}]", structOffset + (i * 4));
            }

            structOffset += timBlock;
            TimB = new PlcIntTag[_stepsNo + 1];
            for (var i = 0; i <= _stepsNo; i++)
            {
                TimB[i] = Tags.RegisterTag<PlcIntTag>($"{nameof(TimB)}[{i}]", structOffset + (i * 4));
            }

            structOffset += timBlock;
            TimC = new PlcIntTag[_stepsNo + 1];
            for (var i = 0; i <= _stepsNo; i++)
            {
                TimC[i] = Tags.RegisterTag<PlcIntTag>($"{nameof(TimC)}[{i}]", structOffset + (i * 4));
            }

            structOffset += timBlock;
            TimD = new PlcIntTag[_stepsNo + 1];
            for (var i = 0; i <= _stepsNo; i++)
            {
                TimD[i] = Tags.RegisterTag<PlcIntTag>($"{nameof(TimD)}[{i}]", structOffset + (i * 4));
            }
        }
    }
}
