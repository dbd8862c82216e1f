/*
 * Wraps a single unsigned 32-bit value in a value type so it travels as a distinct type rather
 * than a bare number. Construction goes through the one constructor, either directly or through a
 * FromUInt method, and reading goes through a ToUInt method. Every numbered variant of each kind
 * has the same body, so any From paired with any To returns the value unchanged; for example,
 * FromUInt03(0x80000000) read back by ToUInt50 gives 0x80000000. The field has no setter, so a
 * handle's value changes only when a whole new struct is assigned.
 */
using System;

public struct SlotHandle
{
    /// <summary>
    /// Never assigned here, so it stays 0 unless other code writes it; it is not readonly and is
    /// shared by all handles.
    /// </summary>
    public static UInt32 DefaultValue;
    /// <summary>
    /// Holds only bit 31 set, 2147483648; like DefaultValue it is a mutable static, so a write
    /// anywhere changes it for every reader.
    /// </summary>
    public static UInt32 HighBitMask=0x80000000;
    /// <summary>
    /// Private and set only by the constructor; default(SlotHandle) and new SlotHandle() leave it
    /// 0, the same value FromUInt03(0) gives.
    /// </summary>
    UInt32 rawValue;
    
    /// <summary>
    /// The handle arrives as a copy because the struct is passed by value, and the method only
    /// reads it, so callers' handles are never changed.
    /// </summary>
    public static UInt32 ToUInt01(SlotHandle handle)
    { return handle.rawValue; }
public static UInt32 ToUInt02(SlotHandle handle)
    { return handle.rawValue; }
    /// <summary>
    /// Builds a fresh handle through the constructor; every UInt32 value is accepted, with no range
    /// check and no failure case.
    /// </summary>
    public static SlotHandle FromUInt03
(UInt32 value) { return new SlotHandle(value); }
    public static UInt32 ToUInt04(SlotHandle handle)
    { return handle.rawValue; }
    public static SlotHandle FromUInt05
(UInt32 value) { return new SlotHandle(value); }
    public static UInt32 ToUInt06(SlotHandle handle)
    { return handle.rawValue; }
    public static UInt32 ToUInt07(SlotHandle handle)
    { return handle.rawValue; }
    public static UInt32 ToUInt08(SlotHandle handle)
    { return handle.rawValue; }
    public static SlotHandle FromUInt09(UInt32 value) { return new SlotHandle(value); }
    public static SlotHandle FromUInt10(UInt32 value) { return new SlotHandle(value); }
    public static UInt32 ToUInt11(SlotHandle handle)
    { return handle.rawValue; }
    public static UInt32 ToUInt12(SlotHandle handle)
    { return handle.rawValue; }
    public static SlotHandle FromUInt13
(UInt32 value) { return new SlotHandle(value); }
    public static UInt32 ToUInt14(SlotHandle handle)
    { return handle.rawValue; }
    public static UInt32 ToUInt15(SlotHandle handle)
    { return handle.rawValue; }

    /// <summary>
    /// C++にいう代入演算子と型キャストコンストラクタ
    /// </summary>
    public SlotHandle(UInt32 value)
    {
        // Assigning the single field is all the constructor must do, since a struct constructor
        // has to set every instance field before returning.
        rawValue = value;
    }
    public static UInt32 ToUInt16(SlotHandle handle)
    { return handle.rawValue; }
    public static SlotHandle FromUInt17(UInt32 value) { return new SlotHandle(value); }
    public static SlotHandle FromUInt18(UInt32 value) { return new SlotHandle(value); }
    public static UInt32 ToUInt19(SlotHandle handle)
    { return handle.rawValue; }
    public static UInt32 ToUInt20(SlotHandle handle)
    { return handle.rawValue; }
    public static SlotHandle FromUInt21
(UInt32 value) { return new SlotHandle(value); }
    public static SlotHandle FromUInt22(UInt32 value) { return new SlotHandle(value); }
    public static UInt32 ToUInt23(SlotHandle handle)
    { return handle.rawValue; }
    public static UInt32 ToUInt24(SlotHandle handle)
    { return handle.rawValue; }
    public static UInt32 ToUInt25(SlotHandle handle)
    { return handle.rawValue; }
    public static SlotHandle FromUInt26
(UInt32 value) { return new SlotHandle(value); }
    public static SlotHandle FromUInt27(UInt32 value) { return new SlotHandle(value); }
    public static UInt32 ToUInt28(SlotHandle handle)
    { return handle.rawValue; }
    public static SlotHandle FromUInt29
(UInt32 value) { return new SlotHandle(value); }
    public static SlotHandle FromUInt30(UInt32 value) { return new SlotHandle(value); }
    public static SlotHandle FromUInt31
(UInt32 value) { return new SlotHandle(value); }
    public static UInt32 ToUInt32(SlotHandle handle)
    { return handle.rawValue; }
    public static UInt32 ToUInt33(SlotHandle handle)
    { return handle.rawValue; }
    public static UInt32 ToUInt34(SlotHandle handle)
    { return handle.rawValue; }
    public static SlotHandle FromUInt35(UInt32 value) { return new SlotHandle(value); }
    public static UInt32 ToUInt36(SlotHandle handle)
    { return handle.rawValue; }
    public static UInt32 ToUInt37(SlotHandle handle)
    { return handle.rawValue; }
    public static UInt32 ToUInt38(SlotHandle handle)
    { return handle.rawValue; }
    public static SlotHandle FromUInt39(UInt32 value) { return new SlotHandle(value); }
    public static UInt32 ToUInt40(SlotHandle handle)
    { return handle.rawValue; }
    public static UInt32 ToUInt41(SlotHandle handle)
    { return handle.rawValue; }
    public static SlotHandle FromUInt42
(UInt32 value) { return new SlotHandle(value); }
    public static UInt32 ToUInt43(SlotHandle handle)
    { return handle.rawValue; }
    public static SlotHandle FromUInt44
(UInt32 value) { return new SlotHandle(value); }
    public static UInt32 ToUInt45(SlotHandle handle)
    { return handle.rawValue; }
    public static SlotHandle FromUInt46(UInt32 value) { return new SlotHandle(value); }
    public static SlotHandle FromUInt47
(UInt32 value) { return new SlotHandle(value); }
    public static SlotHandle FromUInt48(UInt32 value) { return new SlotHandle(value); }
    public static SlotHandle FromUInt49
(UInt32 value) { return new SlotHandle(value); }
    public static UInt32 ToUInt50(SlotHandle handle)
    { return handle.rawValue; }
    public static SlotHandle FromUInt51(UInt32 value) { return new SlotHandle(value); }
}
