/*
 * Stores class references in a fixed pool whose size is a power of two, and hands out handles that
 * carry the slot index in the low bits, a counter above them, and HighBitMask while the slot is
 * occupied. InitializePow2 must run before Allocate. Allocate takes slots from the head of a free
 * list, and ReleaseHandle2 bumps the slot's counter and appends the slot at the tail. A handle
 * lookup succeeds only while the slot's state equals the handle, so handles from an earlier use of
 * the slot read as empty.
 */
using UnityEngine;

public class SlotMap<T> where T : class
{
    private Slot[] slots;

    public uint Capacity { get; private set; }

    public uint Count { get; private set; }

    public int FreeHead { get; private set; }

    public int ActiveHead { get; private set; }

    public int FreeTail { get; private set; }

    public void InitializePow2(uint capacity)
    {
        this.Clear();
        // Counts the halvings of capacity / 2. For 8 the value goes 4, 2, 1, 0, giving shift 3,
        // and 1 << 3 == 8 passes; for 6 the shift is 2, and 4 != 6 fails.
        uint remaining = capacity >> 1;
        int shift = 0;
        while (remaining > 0u)
        {
            remaining >>= 1;
            shift++;
        }
        // Only powers of two pass, since GetIndex masks with Capacity - 1; any other capacity
        // leaves the map cleared and Allocate returns the DefaultValue handle.
        if (1 << shift != (int)capacity)
        {
            return;
        }
        this.slots = new Slot[capacity];
        for (uint i = 0u; i < capacity; i++)
        {
            this.slots[i] = new Slot();
            // Each slot starts with a state equal to its index, so the first handle for slot i is
            // i with HighBitMask set.
            this.slots[i].State = SlotHandle.FromUInt03(i);
            this.slots[i].Next = (int)i + 1;
        }
        // Ends the free list, which starts out as 0, 1, ..., capacity - 1.
        this.slots[capacity - 1u].Next = -1;
        this.Capacity = capacity;
        this.Count = 0u;
        this.FreeHead = 0;
        this.ActiveHead = 0;
        this.FreeTail = (int)this.Capacity - 1;
    }

    public void Clear()
    {
        this.slots = null;
        this.Capacity = 0u;
        this.Count = 0u;
        this.FreeHead = -1;
        this.ActiveHead = -1;
        this.FreeTail = -1;
    }

    public SlotHandle Allocate(T value)
    {
        if (value == null)
        {
            return SlotHandle.FromUInt03(SlotHandle.DefaultValue);
        }
        if (this.Count >= this.Capacity)
        {
            return SlotHandle.FromUInt03(SlotHandle.DefaultValue);
        }
        this.Count++;
        Slot slot = this.slots[this.FreeHead];
        this.FreeHead = slot.Next;
        if (this.FreeHead == -1)
        {
            this.FreeTail = -1;
        }
        // Setting HighBitMask marks the slot occupied, and the returned handle equals this new
        // state, which later lookups compare against.
        slot.State = SlotHandle.FromUInt03(SlotHandle.ToUInt01(slot.State) | SlotHandle.HighBitMask);
        slot.Value = value;
        return slot.State;
    }

    public void ReleaseHandle2(SlotHandle handle)
    {
        if (SlotHandle.ToUInt01(handle) == SlotHandle.DefaultValue)
        {
            return;
        }
        int index = this.GetIndex(handle);
        Slot slot = this.slots[index];
        // A free slot or a state that no longer matches, such as a stale handle or a second
        // release, is ignored, and Count stays unchanged.
        if ((SlotHandle.ToUInt01(slot.State) & SlotHandle.HighBitMask) == 0u || SlotHandle.ToUInt01(slot.State) != SlotHandle.ToUInt01(handle))
        {
            return;
        }
        if (this.ActiveHead == index)
        {
            this.ActiveHead = slot.Next;
        }
        slot.State = SlotHandle.FromUInt03(SlotHandle.ToUInt01(slot.State) & ~SlotHandle.HighBitMask);
        // Adding Capacity leaves the index bits intact because Capacity is a power of two. With
        // Capacity 8, slot 3 goes from state 3 to 11, and the old handle 3 with HighBitMask no
        // longer matches.
        slot.State = SlotHandle.FromUInt03(SlotHandle.ToUInt01(slot.State) + this.Capacity);
        // The addition can carry into the HighBitMask bit, so it is cleared again to keep the slot
        // marked free.
        if ((SlotHandle.ToUInt01(slot.State) & SlotHandle.HighBitMask) != 0u)
        {
            slot.State = SlotHandle.FromUInt03(SlotHandle.ToUInt01(slot.State) & ~SlotHandle.HighBitMask);
        }
        slot.Next = -1;
        // Freed slots join the tail, so a just-released slot is handed out only after every slot
        // already on the free list.
        if (this.FreeTail == -1)
        {
            this.FreeHead = index;
            this.FreeTail = index;
        }
        else
        {
            this.slots[this.FreeTail].Next = index;
            this.FreeTail = index;
        }
        this.Count--;
    }

    public T GetValueByHandle(SlotHandle handle)
    {
        int index = this.GetIndex(handle);
        Slot slot = this.slots[index];
        // Needs both the occupied bit and an exact state match, so a handle to a released or
        // reused slot yields null.
        if ((SlotHandle.ToUInt01(slot.State) & SlotHandle.HighBitMask) != 0u && SlotHandle.ToUInt01(slot.State) == SlotHandle.ToUInt01(handle))
        {
            return slot.Value;
        }
        return null;
    }

    public T GetValue(int index)
    {
        if (index < 0 || index >= (long)(ulong)this.Capacity)
        {
            return null;
        }
        Slot slot = this.slots[index];
        // Checks only the occupied bit, with no state comparison.
        if ((SlotHandle.ToUInt01(slot.State) & SlotHandle.HighBitMask) != 0u)
        {
            return slot.Value;
        }
        return null;
    }

    public SlotHandle GetStateAt(int index)
    {
        if (index < 0 || index >= (long)(ulong)this.Capacity)
        {
            return SlotHandle.FromUInt03(SlotHandle.DefaultValue);
        }
        Slot slot = this.slots[index];
        return slot.State;
    }

    public int GetNext4(int index)
    {
        if (index < 0 || index >= (long)(ulong)this.Capacity)
        {
            return -1;
        }
        Slot slot = this.slots[index];
        if ((SlotHandle.ToUInt01(slot.State) & SlotHandle.HighBitMask) != 0u)
        {
            return slot.Next;
        }
        return -1;
    }

    private int GetIndex(SlotHandle handle)
    {
        // With Capacity 8, state 11 with HighBitMask masks to index 3.
        uint mask = this.Capacity - 1u;
        return (int)(SlotHandle.ToUInt01(handle) & mask);
    }

    /// <summary>
    /// Slot is a class, so the slot locals in Allocate and ReleaseHandle2 refer to the array
    /// element, and writes through them update the map.
    /// </summary>
    private class Slot
    {
        public SlotHandle State { get; set; }

        public int Next { get; set; }

        public T Value { get; set; }
    }
}
