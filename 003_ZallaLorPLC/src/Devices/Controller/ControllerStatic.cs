/*
 * Groups the controller's nine static sub-structs. Each one is registered on the data store's
 * top-level tags, not on this struct's own Tags. Its offset is absolute: byteOffset plus the sizes
 * of all parts registered before it. Its name is the given name with "Static." and the part's name
 * appended.
 */
using ZallaLor.PLC.Data;
using ZallaLor.PLC.DataTypes;

namespace ZallaLor.PLC.Devices.Controller;
public class ControllerStatic : PlcStruct
{
    public ControllerStaticOutput Output { get; private set; }
    public ControllerStaticGain Gain { get; private set; }
    public ControllerStaticD_Delta D_Delta { get; private set; }
    public ControllerStaticI I { get; private set; }
    public ControllerStaticMan Man { get; private set; }
    public ControllerStaticSt_Delta St_Delta { get; private set; }
    public ControllerStaticSt_Gain St_Gain { get; private set; }
    public ControllerStaticSt_D_Delta St_D_Delta { get; private set; }
    public ControllerStaticStI StI { get; private set; }

    /// <summary>
    /// The nine parts add up to 400 bytes of the 408 declared here.
    /// </summary>
    public override int Size => 408;

    public ControllerStatic(string name, PlcDataStore dataBlock, int byteOffset, int address) : base(name, dataBlock, byteOffset, address)
    {
        Output = dataBlock.Tags.RegisterTag<ControllerStaticOutput>($"{name}Static.Output", byteOffset);
        Gain = dataBlock.Tags.RegisterTag<ControllerStaticGain>($"{name}Static.Gain", byteOffset + Output.Size);
        I = dataBlock.Tags.RegisterTag<ControllerStaticI>($"{name}Static.I", byteOffset + Output.Size + Gain.Size);
        D_Delta = dataBlock.Tags.RegisterTag<ControllerStaticD_Delta>($"{name}Static.D_Delta", byteOffset + Output.Size + Gain.Size + I.Size);
        Man = dataBlock.Tags.RegisterTag<ControllerStaticMan>($"{name}Static.Man", byteOffset + Output.Size + Gain.Size + I.Size + D_Delta.Size);
        St_Delta = dataBlock.Tags.RegisterTag<ControllerStaticSt_Delta>($"{name}Static.St_Delta", byteOffset + Output.Size + Gain.Size + I.Size + D_Delta.Size + Man.Size);
        St_Gain = dataBlock.Tags.RegisterTag<ControllerStaticSt_Gain>($"{name}Static.St_Gain", byteOffset + Output.Size + Gain.Size + I.Size + D_Delta.Size + Man.Size + St_Delta.Size);
        St_D_Delta = dataBlock.Tags.RegisterTag<ControllerStaticSt_D_Delta>($"{name}Static.St_D_Delta", byteOffset + Output.Size + Gain.Size + I.Size + D_Delta.Size + Man.Size + St_Delta.Size + St_Gain.Size);
        StI = dataBlock.Tags.RegisterTag<ControllerStaticStI>($"{name}Static.StI", byteOffset + Output.Size + Gain.Size + I.Size + D_Delta.Size + Man.Size + St_Delta.Size + St_Gain.Size + St_D_Delta.Size);
    }
}
