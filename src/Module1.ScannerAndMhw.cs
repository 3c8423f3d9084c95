/*
 * Tests PID values against two fixed sets and supplies the low-level storage routines behind
 * CMhwDecoder. These routines set up and tear down channel, summary, programme and theme records
 * in place, run three growable arrays of those records, and run two ordered trees keyed by 64-bit
 * values. Each record embeds one text field at a fixed offset: its first byte, the word at +16 and
 * the word at +20 are always reset together, and a heap block is freed only when the +20 word is
 * 16 or more. Each array holds begin, end and capacity-end words and is grown before an append
 * writes at end. Each tree is reached through a head node pointer at +4, and a flag byte in each
 * node marks the sentinel where erasure stops. Iterators carry a single pointer word, so comparing
 * or advancing them is plain pointer arithmetic.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Returns true only for the seven listed PID values; every other value, negatives included,
    /// yields false. The scanner pointer is accepted, but the result depends on pid alone.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEitPid(CEpgScanner* t, int pid)
    {
        switch (pid)
        {
        case 18:
        case 768:
        case 1089:
        case 2833:
        case 2834:
        case 3002:
        case 3003:
            return true;
        default:
            return false;
        }
    }

    /// <summary>
    /// True only for 210 and 211. These are the same two values that IsEpgPid accepts in its second
    /// group.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsMhwPid(CEpgScanner* t, int pid)
    {
        switch (pid)
        {
        case 210:
        case 211:
            return true;
        default:
            return false;
        }
    }

    /// <summary>
    /// Accepts exactly the union of the IsEitPid and IsMhwPid sets, so for every p the result
    /// equals IsEitPid(t, p) || IsMhwPid(t, p). When either of those lists changes, these groups
    /// have to be changed with it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEpgPid(CEpgScanner* t, int pid)
    {
        switch (pid)
        {
        case 18:
        case 768:
        case 1089:
        case 2833:
        case 2834:
        case 3002:
        case 3003:
            return true;
        case 210:
        case 211:
            return true;
        default:
            return false;
        }
    }

    internal static uint GetConstantThree()
    {
        return 3u;
    }

    internal static unsafe void DestroySummaryMap(std.my* t)
    {
        bki((std.nd*)t);
    }

    internal static unsafe void DestroyIdMap(std.mz* t)
    {
        bku((std.ng*)t);
    }

    /// <summary>
    /// Puts the text field at +12 in its empty state: first byte 0, word at +16 set to 0, word at
    /// +20 set to 15. Only the text is written; the 12 leading bytes and the rest of the 40-byte
    /// record keep whatever they held.
    /// </summary>
    internal static unsafe CMhwDecoder.MHWChannel* ConstructChannel(CMhwDecoder.MHWChannel* t)
    {
        std.ed* text = (std.ed*)((byte*)t + 12);
        *(int*)((byte*)text + 20) = 15;
        *(int*)((byte*)text + 16) = 0;
        *(sbyte*)text = 0;
        return t;
    }

    /// <summary>
    /// Frees the text's heap block only when the word at +20 is 16 or more; at 15 or below the
    /// first word is not treated as a pointer. It then writes the same empty state that
    /// ConstructChannel produces, so a second call finds 15 and frees nothing.
    /// </summary>
    internal static unsafe void DestroyChannel(CMhwDecoder.MHWChannel* t)
    {
        std.ed* text = (std.ed*)((byte*)t + 12);
        if (16u <= (uint)*(int*)((byte*)text + 20))
        {
            delete((void*)*(int*)text);
        }
        *(int*)((byte*)text + 20) = 15;
        *(int*)((byte*)text + 16) = 0;
        *(sbyte*)text = 0;
    }

    /// <summary>
    /// Uses the same empty-text setup as ConstructChannel, but the text sits at +8. The first 8
    /// bytes hold a 64-bit value that AssignSummary and ConstructSummaryPair copy separately.
    /// </summary>
    internal static unsafe CMhwDecoder.MHWSummary* ConstructSummary(CMhwDecoder.MHWSummary* t)
    {
        std.ed* text = (std.ed*)((byte*)t + 8);
        *(int*)((byte*)text + 20) = 15;
        *(int*)((byte*)text + 16) = 0;
        *(sbyte*)text = 0;
        return t;
    }

    /// <summary>
    /// Same free-then-reset sequence as DestroyChannel, applied to the text at +8.
    /// </summary>
    internal static unsafe void DestroySummary(CMhwDecoder.MHWSummary* t)
    {
        std.ed* text = (std.ed*)((byte*)t + 8);
        if (16u <= (uint)*(int*)((byte*)text + 20))
        {
            delete((void*)*(int*)text);
        }
        *(int*)((byte*)text + 20) = 15;
        *(int*)((byte*)text + 16) = 0;
        *(sbyte*)text = 0;
    }

    /// <summary>
    /// Copies the leading 8 bytes as one long. It then hands both texts at +8 to aqn with start 0
    /// and count uint.MaxValue. ConstructSummaryPair puts the target text in its empty state before
    /// making the same call.
    /// </summary>
    internal static unsafe CMhwDecoder.MHWSummary* AssignSummary(CMhwDecoder.MHWSummary* t, CMhwDecoder.MHWSummary* source)
    {
        *(long*)t = *(long*)source;
        aqn((std.ed*)((byte*)t + 8), (std.ed*)((byte*)source + 8), 0u, uint.MaxValue);
        return t;
    }

    /// <summary>
    /// Programme records keep their text at +36, after 36 bytes of other fields; only the text is
    /// set up here.
    /// </summary>
    internal static unsafe CMhwDecoder.MHWProgramm* ConstructProgram(CMhwDecoder.MHWProgramm* t)
    {
        std.ed* text = (std.ed*)((byte*)t + 36);
        *(int*)((byte*)text + 20) = 15;
        *(int*)((byte*)text + 16) = 0;
        *(sbyte*)text = 0;
        return t;
    }

    /// <summary>
    /// Same free-then-reset sequence as DestroyChannel, applied to the text at +36.
    /// </summary>
    internal static unsafe void DestroyProgram(CMhwDecoder.MHWProgramm* t)
    {
        std.ed* text = (std.ed*)((byte*)t + 36);
        if (16u <= (uint)*(int*)((byte*)text + 20))
        {
            delete((void*)*(int*)text);
        }
        *(int*)((byte*)text + 20) = 15;
        *(int*)((byte*)text + 16) = 0;
        *(sbyte*)text = 0;
    }

    /// <summary>
    /// Theme records keep their text at +4, right after a single leading word.
    /// </summary>
    internal static unsafe CMhwDecoder.MHWTheme* ConstructTheme(CMhwDecoder.MHWTheme* t)
    {
        std.ed* text = (std.ed*)((byte*)t + 4);
        *(int*)((byte*)text + 20) = 15;
        *(int*)((byte*)text + 16) = 0;
        *(sbyte*)text = 0;
        return t;
    }

    /// <summary>
    /// Same free-then-reset sequence as DestroyChannel, applied to the text at +4.
    /// </summary>
    internal static unsafe void DestroyTheme(CMhwDecoder.MHWTheme* t)
    {
        std.ed* text = (std.ed*)((byte*)t + 4);
        if (16u <= (uint)*(int*)((byte*)text + 20))
        {
            delete((void*)*(int*)text);
        }
        *(int*)((byte*)text + 20) = 15;
        *(int*)((byte*)text + 16) = 0;
        *(sbyte*)text = 0;
    }

    /// <summary>
    /// Zeroes the begin, end and capacity-end words, giving an empty vector with no storage.
    /// ChannelVectorSize and ChannelVectorCapacity then both report 0.
    /// </summary>
    internal static unsafe std.nb* ConstructChannelVector(std.nb* t)
    {
        int* fields = (int*)t;
        fields[0] = 0;
        fields[1] = 0;
        fields[2] = 0;
        return t;
    }

    /// <summary>
    /// The teardown runs only when storage exists. It calls ccv on the container base, then bsl
    /// over [begin, end) with the allocator at +12, then deletes the block at begin. The three
    /// words are zeroed in both cases, so a later push-back starts from an empty vector and never
    /// reads the freed block.
    /// </summary>
    internal static unsafe void DestroyChannelVector(std.nb* t)
    {
        int* fields = (int*)t;
        if (fields[0] != 0)
        {
            ccv((std._Container_base0*)t);
            std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
            bsl((CMhwDecoder.MHWChannel*)fields[0], (CMhwDecoder.MHWChannel*)fields[1], (std.nl*)((byte*)t + 12), tag);
            delete((void*)fields[0]);
        }
        fields[0] = 0;
        fields[1] = 0;
        fields[2] = 0;
    }

    /// <summary>
    /// The iterator is just the begin word copied into result, and the caller's buffer is returned
    /// for chaining.
    /// </summary>
    internal static unsafe std.nc* ChannelVectorBegin(std.nb* t, std.nc* result)
    {
        *(int*)result = *(int*)t;
        return result;
    }

    /// <summary>
    /// Divides the byte span between begin and end by the 40-byte channel stride; for example,
    /// begin 1000 and end 1120 give 3.
    /// </summary>
    internal static unsafe uint ChannelVectorSize(std.nb* t)
    {
        int* fields = (int*)t;
        return (uint)((fields[1] - fields[0]) / 40);
    }

    /// <summary>
    /// Appends *_Val at the end slot. Growth through blt happens only when end equals capacity-end.
    /// When _Val points into this vector's own live range, its index is captured first, because
    /// growth may move the elements and leave _Val pointing at freed storage.
    /// </summary>
    internal static unsafe void ChannelVectorPushBack(std.nb* t, CMhwDecoder.MHWChannel* _Val)
    {
        int* fields = (int*)t;
        uint last = (uint)fields[1];
        // Same test as ChannelVectorContains: begin <= _Val < end, compared as unsigned addresses.
        bool inside = (uint)_Val < last && (uint)fields[0] <= (uint)_Val;
        if (inside)
        {
            // For example, begin 2000 and _Val 2080 give index 2. The index stays meaningful after
            // the storage moves, and the source is rebuilt from it below.
            int index = ((int)_Val - fields[0]) / 40;
            if ((int)last == fields[2])
            {
                blt(t, 1u);
            }
            // Recomputed from the possibly new begin word, so this points at the same element even
            // after blt has reallocated.
            CMhwDecoder.MHWChannel* source = (CMhwDecoder.MHWChannel*)(index * 40 + fields[0]);
            CMhwDecoder.MHWChannel* target = (CMhwDecoder.MHWChannel*)fields[1];
            bool constructed = false;
            // End is advanced only after bjj returns, so a throwing element build leaves the size
            // unchanged. On that path the finally block calls delete on the target slot before the
            // exception continues.
            try
            {
                // A null end slot skips bjj but is still counted as constructed, and end still
                // moves by one stride.
                if (target != null)
                {
                    bjj(target, source);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(target, target);
                }
            }
            // Moves the end word forward by one 40-byte record.
            fields[1] += 40;
        }
        else
        {
            // _Val lies outside the vector's storage, so growth cannot move it and it is used
            // unchanged.
            if ((int)last == fields[2])
            {
                blt(t, 1u);
            }
            CMhwDecoder.MHWChannel* target = (CMhwDecoder.MHWChannel*)fields[1];
            bool constructed = false;
            try
            {
                if (target != null)
                {
                    bjj(target, _Val);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(target, target);
                }
            }
            fields[1] += 40;
        }
    }

    /// <summary>
    /// The end iterator is the head node pointer stored at +4. Comparing an iterator with this
    /// value tells whether it is past the last element.
    /// </summary>
    internal static unsafe std.ne* SummaryMapEnd(std.nd* t, std.ne* result)
    {
        *(int*)result = *(int*)((byte*)t + 4);
        return result;
    }

    /// <summary>
    /// Zeroes the three words, giving an empty programme vector with no storage.
    /// </summary>
    internal static unsafe std.nf* ConstructProgramVector(std.nf* t)
    {
        int* fields = (int*)t;
        fields[0] = 0;
        fields[1] = 0;
        fields[2] = 0;
        return t;
    }

    /// <summary>
    /// Same guarded release as DestroyChannelVector, using bsn and the allocator at +12. It
    /// finishes with all three words zero.
    /// </summary>
    internal static unsafe void DestroyProgramVector(std.nf* t)
    {
        int* fields = (int*)t;
        if (fields[0] != 0)
        {
            ccv((std._Container_base0*)t);
            std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
            bsn((CMhwDecoder.MHWProgramm*)fields[0], (CMhwDecoder.MHWProgramm*)fields[1], (std.nn*)((byte*)t + 12), tag);
            delete((void*)fields[0]);
        }
        fields[0] = 0;
        fields[1] = 0;
        fields[2] = 0;
    }

    /// <summary>
    /// Programme records are 64 bytes, so the byte span is shifted right by 6; a 192-byte span
    /// gives 3.
    /// </summary>
    internal static unsafe uint ProgramVectorSize(std.nf* t)
    {
        int* fields = (int*)t;
        return (uint)(fields[1] - fields[0] >> 6);
    }

    /// <summary>
    /// Computes begin + _Pos * 64 with no range test, so callers keep _Pos below ProgramVectorSize.
    /// </summary>
    internal static unsafe CMhwDecoder.MHWProgramm* ProgramVectorAt(std.nf* t, uint _Pos)
    {
        return (CMhwDecoder.MHWProgramm*)((int)(_Pos * 64u) + *(int*)t);
    }

    /// <summary>
    /// Same append as ChannelVectorPushBack, using a 64-byte stride, growth through bmn and the
    /// element build through bjq.
    /// </summary>
    internal static unsafe void ProgramVectorPushBack(std.nf* t, CMhwDecoder.MHWProgramm* _Val)
    {
        int* fields = (int*)t;
        uint last = (uint)fields[1];
        bool inside = (uint)_Val < last && (uint)fields[0] <= (uint)_Val;
        if (inside)
        {
            // For example, begin 5000 and _Val 5128 give index 2, which is rebuilt against the new
            // begin after bmn.
            int index = (int)_Val - fields[0] >> 6;
            if ((int)last == fields[2])
            {
                bmn(t, 1u);
            }
            CMhwDecoder.MHWProgramm* source = (CMhwDecoder.MHWProgramm*)(index * 64 + fields[0]);
            CMhwDecoder.MHWProgramm* target = (CMhwDecoder.MHWProgramm*)fields[1];
            bool constructed = false;
            try
            {
                if (target != null)
                {
                    bjq(target, source);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(target, target);
                }
            }
            fields[1] += 64;
        }
        else
        {
            if ((int)last == fields[2])
            {
                bmn(t, 1u);
            }
            CMhwDecoder.MHWProgramm* target = (CMhwDecoder.MHWProgramm*)fields[1];
            bool constructed = false;
            try
            {
                if (target != null)
                {
                    bjq(target, _Val);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(target, target);
                }
            }
            fields[1] += 64;
        }
    }

    /// <summary>
    /// As with SummaryMapEnd, the end iterator is the head node pointer at +4.
    /// </summary>
    internal static unsafe std.nh* IdMapEnd(std.ng* t, std.nh* result)
    {
        *(int*)result = *(int*)((byte*)t + 4);
        return result;
    }

    /// <summary>
    /// Zeroes the three words, giving an empty theme vector with no storage.
    /// </summary>
    internal static unsafe std.ni* ConstructThemeVector(std.ni* t)
    {
        int* fields = (int*)t;
        fields[0] = 0;
        fields[1] = 0;
        fields[2] = 0;
        return t;
    }

    /// <summary>
    /// Same guarded release as the other vectors, using bsp and the allocator at +12.
    /// </summary>
    internal static unsafe void DestroyThemeVector(std.ni* t)
    {
        int* fields = (int*)t;
        if (fields[0] != 0)
        {
            ccv((std._Container_base0*)t);
            std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
            bsp((CMhwDecoder.MHWTheme*)fields[0], (CMhwDecoder.MHWTheme*)fields[1], (std.np*)((byte*)t + 12), tag);
            delete((void*)fields[0]);
        }
        fields[0] = 0;
        fields[1] = 0;
        fields[2] = 0;
    }

    internal static unsafe std.nj* ThemeVectorBegin(std.ni* t, std.nj* result)
    {
        *(int*)result = *(int*)t;
        return result;
    }

    internal static unsafe std.nj* ThemeVectorEnd(std.ni* t, std.nj* result)
    {
        *(int*)result = *(int*)((byte*)t + 4);
        return result;
    }

    /// <summary>
    /// Theme records are 32 bytes, so the span is shifted right by 5; 96 bytes gives 3.
    /// </summary>
    internal static unsafe uint ThemeVectorSize(std.ni* t)
    {
        int* fields = (int*)t;
        return (uint)(fields[1] - fields[0] >> 5);
    }

    /// <summary>
    /// Uses the same index capture as the other push-backs. When _Val is inside, the element is
    /// built by brx with the allocator at +12; otherwise buu builds it. Neither path wraps the
    /// build in a try block, and end moves by 32 afterwards.
    /// </summary>
    internal static unsafe void ThemeVectorPushBack(std.ni* t, CMhwDecoder.MHWTheme* _Val)
    {
        int* fields = (int*)t;
        uint last = (uint)fields[1];
        bool inside = (uint)_Val < last && (uint)fields[0] <= (uint)_Val;
        if (inside)
        {
            // The index is taken before bnf may move the storage. For example, begin 4000 and _Val
            // 4064 give 2, and the source is recomputed as begin + 64.
            uint index = (uint)((int)_Val - fields[0] >> 5);
            if ((int)last == fields[2])
            {
                bnf(t, 1u);
            }
            brx((std.np*)((byte*)t + 12), (CMhwDecoder.MHWTheme*)fields[1], (CMhwDecoder.MHWTheme*)((int)(index * 32u) + fields[0]));
            fields[1] += 32;
        }
        else
        {
            if ((int)last == fields[2])
            {
                bnf(t, 1u);
            }
            buu((CMhwDecoder.MHWTheme*)fields[1], _Val);
            fields[1] += 32;
        }
    }

    /// <summary>
    /// The key/value pair lives 16 bytes into a tree node, past the link words.
    /// </summary>
    internal static unsafe std.nk* SummaryIteratorValue(std.ne* t)
    {
        return (std.nk*)(*(int*)t + 16);
    }

    /// <summary>
    /// Iterators of this kind compare only their single pointer word.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorEquals(std.mu* t, std.mu* _Right)
    {
        return *(int*)t == *(int*)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEquals(std.mu* t, std.mu* _Right)
    {
        return *(int*)t != *(int*)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEquals(std.mw* t, std.mw* _Right)
    {
        return *(int*)t != *(int*)_Right;
    }

    /// <summary>
    /// Dereferencing returns the stored pointer itself.
    /// </summary>
    internal static unsafe CMhwDecoder.MHWChannel* ChannelIteratorValue(std.nc* t)
    {
        return (CMhwDecoder.MHWChannel*)*(int*)t;
    }

    /// <summary>
    /// Steps forward by one 40-byte channel record, with no end check.
    /// </summary>
    internal static unsafe std.nc* ChannelIteratorIncrement(std.nc* t)
    {
        *(int*)t = *(int*)t + 40;
        return t;
    }

    /// <summary>
    /// Dereferencing returns the stored theme pointer itself.
    /// </summary>
    internal static unsafe CMhwDecoder.MHWTheme* ThemeIteratorValue(std.nj* t)
    {
        return (CMhwDecoder.MHWTheme*)*(int*)t;
    }

    /// <summary>
    /// Steps forward by one 32-byte theme record, with no end check.
    /// </summary>
    internal static unsafe std.nj* ThemeIteratorIncrement(std.nj* t)
    {
        *(int*)t = *(int*)t + 32;
        return t;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEquals(std.mx* t, std.mx* _Right)
    {
        return *(int*)t != *(int*)_Right;
    }

    /// <summary>
    /// Tears down only the text inside a pair's summary. The key is at +0, the summary at +8 and
    /// its text at +8 within that, so the text is at pair +16. Neither the key nor the summary's
    /// leading 8 bytes need releasing.
    /// </summary>
    internal static unsafe void DestroySummaryPair(std.nk* t)
    {
        CMhwDecoder.MHWSummary* summary = (CMhwDecoder.MHWSummary*)((byte*)t + 8);
        std.ed* text = (std.ed*)((byte*)summary + 8);
        if (16u <= (uint)*(int*)((byte*)text + 20))
        {
            delete((void*)*(int*)text);
        }
        *(int*)((byte*)text + 20) = 15;
        *(int*)((byte*)text + 16) = 0;
        *(sbyte*)text = 0;
    }

    /// <summary>
    /// Same teardown and same offsets as the other DestroySummaryPair overload.
    /// </summary>
    internal static unsafe void DestroySummaryPair(std.nr* t)
    {
        CMhwDecoder.MHWSummary* summary = (CMhwDecoder.MHWSummary*)((byte*)t + 8);
        std.ed* text = (std.ed*)((byte*)summary + 8);
        if (16u <= (uint)*(int*)((byte*)text + 20))
        {
            delete((void*)*(int*)text);
        }
        *(int*)((byte*)text + 20) = 15;
        *(int*)((byte*)text + 16) = 0;
        *(sbyte*)text = 0;
    }

    internal static unsafe std.nc* ChannelVectorEnd(std.nb* t, std.nc* result)
    {
        *(int*)result = *(int*)((byte*)t + 4);
        return result;
    }

    /// <summary>
    /// True when _Ptr falls in [begin, end). The push-back code uses the same test to detect
    /// appending one of the vector's own elements.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ChannelVectorContains(std.nb* t, CMhwDecoder.MHWChannel* _Ptr)
    {
        int* fields = (int*)t;
        return (uint)_Ptr < (uint)fields[1] && (uint)fields[0] <= (uint)_Ptr;
    }

    /// <summary>
    /// Same body as DestroyChannelVector: it releases elements and storage, then leaves all three
    /// words zero.
    /// </summary>
    internal static unsafe void ChannelVectorTidy(std.nb* t)
    {
        int* fields = (int*)t;
        if (fields[0] != 0)
        {
            ccv((std._Container_base0*)t);
            std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
            bsl((CMhwDecoder.MHWChannel*)fields[0], (CMhwDecoder.MHWChannel*)fields[1], (std.nl*)((byte*)t + 12), tag);
            delete((void*)fields[0]);
        }
        fields[0] = 0;
        fields[1] = 0;
        fields[2] = 0;
    }

    /// <summary>
    /// Empty body, so calls have no effect on the vector.
    /// </summary>
    internal static unsafe void ChannelVectorOrphanRange(std.nb* t, CMhwDecoder.MHWChannel* first, CMhwDecoder.MHWChannel* last)
    {
    }

    /// <summary>
    /// Zeroes the three words; the allocator argument is not stored.
    /// </summary>
    internal static unsafe std.ns* ConstructChannelVectorValue(std.ns* t, std.nl* _Al)
    {
        int* fields = (int*)t;
        fields[0] = 0;
        fields[1] = 0;
        fields[2] = 0;
        return t;
    }

    internal static unsafe void DestroyChannelVectorValue(std.ns* t)
    {
    }

    /// <summary>
    /// Returns t without writing to it.
    /// </summary>
    internal static unsafe std.nl* ConstructChannelAllocator(std.nl* t)
    {
        return t;
    }

    [SpecialName]
    internal static unsafe std.nl* ConstructChannelAllocator(std.nl* t, std.nl* other)
    {
        return t;
    }

    /// <summary>
    /// Stores bol's result, cut to 32 bits, as the iterator's single word.
    /// </summary>
    internal static unsafe std.ne* SummaryMapLookup(std.nd* t, std.ne* result, ulong* _Keyval)
    {
        *(int*)result = (int)bol(t, _Keyval);
        return result;
    }

    /// <summary>
    /// Frees a subtree, recursing only down right links. Each pass recurses into the right child at
    /// +8, reads the left child at +0, releases the pair's text and deletes the visited node. It
    /// stops at a node whose byte at +65 is nonzero, so passing the head itself frees nothing.
    /// </summary>
    internal static unsafe void SummaryMapErase(std.nd* t, std.nw._Node* _Rootnode)
    {
        std.nw._Node* node = _Rootnode;
        if (*(sbyte*)((byte*)_Rootnode + 65) == 0)
        {
            do
            {
                SummaryMapErase(t, (std.nw._Node*)*(int*)((byte*)node + 8));
                // The left link is read here because the node is deleted further down.
                node = (std.nw._Node*)*(int*)node;
                // This text sits at node +32 (pair +16), the same place DestroySummaryPair
                // releases.
                std.nk* pair = (std.nk*)((byte*)_Rootnode + 16);
                CMhwDecoder.MHWSummary* summary = (CMhwDecoder.MHWSummary*)((byte*)pair + 8);
                std.ed* text = (std.ed*)((byte*)summary + 8);
                if (16u <= (uint)*(int*)((byte*)text + 20))
                {
                    delete((void*)*(int*)text);
                }
                *(int*)((byte*)text + 20) = 15;
                *(int*)((byte*)text + 16) = 0;
                *(sbyte*)text = 0;
                // The key and the fixed summary bytes need no teardown, so only the text and the
                // node block are freed.
                delete(_Rootnode);
                _Rootnode = node;
            }
            while (*(sbyte*)((byte*)node + 65) == 0);
        }
    }

    /// <summary>
    /// Returns the address of the head node's first link word. Rightmost and Root use the head's +8
    /// and +4 words.
    /// </summary>
    internal static unsafe std.nw._Node** SummaryMapLeftmost(std.nd* t)
    {
        return (std.nw._Node**)*(int*)((byte*)t + 4);
    }

    internal static unsafe std.nw._Node** SummaryMapRightmost(std.nd* t)
    {
        return (std.nw._Node**)(*(int*)((byte*)t + 4) + 8);
    }

    internal static unsafe std.nw._Node** SummaryMapRoot(std.nd* t)
    {
        return (std.nw._Node**)(*(int*)((byte*)t + 4) + 4);
    }

    /// <summary>
    /// Deletes only the head block referenced at +4; the tree nodes have to be erased beforehand.
    /// </summary>
    internal static unsafe void FreeSummaryMapHead(std.nx* t)
    {
        delete((void*)*(int*)((byte*)t + 4));
    }

    /// <summary>
    /// The key is the first 8 bytes of the pair at node +16.
    /// </summary>
    internal static unsafe ulong* SummaryNodeKey(std.nw._Node* _Pnode)
    {
        return (ulong*)((byte*)_Pnode + 16);
    }

    internal static unsafe std.nt* ConstructSummaryNodeAllocator(std.nt* t)
    {
        return t;
    }

    /// <summary>
    /// The iterator takes the begin word.
    /// </summary>
    internal static unsafe std.ny* ProgramVectorBegin(std.nf* t, std.ny* result)
    {
        *(int*)result = *(int*)t;
        return result;
    }

    /// <summary>
    /// The iterator takes the end word at +4.
    /// </summary>
    internal static unsafe std.ny* ProgramVectorEnd(std.nf* t, std.ny* result)
    {
        *(int*)result = *(int*)((byte*)t + 4);
        return result;
    }

    /// <summary>
    /// True when _Ptr lies in [begin, end) of the programme storage.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ProgramVectorContains(std.nf* t, CMhwDecoder.MHWProgramm* _Ptr)
    {
        int* fields = (int*)t;
        return (uint)_Ptr < (uint)fields[1] && (uint)fields[0] <= (uint)_Ptr;
    }

    /// <summary>
    /// Same release sequence as DestroyProgramVector, leaving the vector empty.
    /// </summary>
    internal static unsafe void ProgramVectorTidy(std.nf* t)
    {
        int* fields = (int*)t;
        if (fields[0] != 0)
        {
            ccv((std._Container_base0*)t);
            std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
            bsn((CMhwDecoder.MHWProgramm*)fields[0], (CMhwDecoder.MHWProgramm*)fields[1], (std.nn*)((byte*)t + 12), tag);
            delete((void*)fields[0]);
        }
        fields[0] = 0;
        fields[1] = 0;
        fields[2] = 0;
    }

    /// <summary>
    /// Empty body, so calls have no effect.
    /// </summary>
    internal static unsafe void ProgramVectorOrphanRange(std.nf* t, CMhwDecoder.MHWProgramm* first, CMhwDecoder.MHWProgramm* last)
    {
    }

    /// <summary>
    /// Zeroes the three words; the allocator argument is not stored.
    /// </summary>
    internal static unsafe std.nz* ConstructProgramVectorValue(std.nz* t, std.nn* _Al)
    {
        int* fields = (int*)t;
        fields[0] = 0;
        fields[1] = 0;
        fields[2] = 0;
        return t;
    }

    internal static unsafe void DestroyProgramVectorValue(std.nz* t)
    {
    }

    internal static unsafe std.nn* ConstructProgramAllocator(std.nn* t)
    {
        return t;
    }

    [SpecialName]
    internal static unsafe std.nn* ConstructProgramAllocator(std.nn* t, std.nn* other)
    {
        return t;
    }

    /// <summary>
    /// Stores bpd's result, cut to 32 bits, as the iterator word.
    /// </summary>
    internal static unsafe std.nh* IdMapLookup(std.ng* t, std.nh* result, ulong* _Keyval)
    {
        *(int*)result = (int)bpd(t, _Keyval);
        return result;
    }

    /// <summary>
    /// Same right-recursive, left-iterative erase as SummaryMapErase. Id nodes hold no text, so
    /// each node is deleted directly, and the sentinel flag byte sits at +33.
    /// </summary>
    internal static unsafe void IdMapErase(std.ng* t, std.od._Node* _Rootnode)
    {
        std.od._Node* node = _Rootnode;
        if (*(sbyte*)((byte*)_Rootnode + 33) == 0)
        {
            do
            {
                IdMapErase(t, (std.od._Node*)*(int*)((byte*)node + 8));
                // The left link is read before the node is deleted.
                node = (std.od._Node*)*(int*)node;
                delete(_Rootnode);
                _Rootnode = node;
            }
            while (*(sbyte*)((byte*)node + 33) == 0);
        }
    }

    internal static unsafe std.od._Node** IdMapLeftmost(std.ng* t)
    {
        return (std.od._Node**)*(int*)((byte*)t + 4);
    }

    internal static unsafe std.od._Node** IdMapRightmost(std.ng* t)
    {
        return (std.od._Node**)(*(int*)((byte*)t + 4) + 8);
    }

    internal static unsafe std.od._Node** IdMapRoot(std.ng* t)
    {
        return (std.od._Node**)(*(int*)((byte*)t + 4) + 4);
    }

    /// <summary>
    /// Deletes only the head block referenced at +4, after the nodes are gone.
    /// </summary>
    internal static unsafe void FreeIdMapHead(std.oe* t)
    {
        delete((void*)*(int*)((byte*)t + 4));
    }

    /// <summary>
    /// The key is the first 8 bytes of the id pair at node +16.
    /// </summary>
    internal static unsafe ulong* IdNodeKey(std.od._Node* _Pnode)
    {
        return (ulong*)((byte*)_Pnode + 16);
    }

    internal static unsafe std.oa* ConstructIdNodeAllocator(std.oa* t)
    {
        return t;
    }

    /// <summary>
    /// True when _Ptr lies in [begin, end) of the theme storage.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ThemeVectorContains(std.ni* t, CMhwDecoder.MHWTheme* _Ptr)
    {
        int* fields = (int*)t;
        return (uint)_Ptr < (uint)fields[1] && (uint)fields[0] <= (uint)_Ptr;
    }

    /// <summary>
    /// Same release sequence as DestroyThemeVector, leaving all three words zero.
    /// </summary>
    internal static unsafe void ThemeVectorTidy(std.ni* t)
    {
        int* fields = (int*)t;
        if (fields[0] != 0)
        {
            ccv((std._Container_base0*)t);
            std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
            bsp((CMhwDecoder.MHWTheme*)fields[0], (CMhwDecoder.MHWTheme*)fields[1], (std.np*)((byte*)t + 12), tag);
            delete((void*)fields[0]);
        }
        fields[0] = 0;
        fields[1] = 0;
        fields[2] = 0;
    }

    internal static unsafe void ThemeVectorOrphanRange(std.ni* t, CMhwDecoder.MHWTheme* first, CMhwDecoder.MHWTheme* last)
    {
    }

    /// <summary>
    /// Zeroes the three words; the allocator argument is not stored.
    /// </summary>
    internal static unsafe std.of* ConstructThemeVectorValue(std.of* t, std.np* _Al)
    {
        int* fields = (int*)t;
        fields[0] = 0;
        fields[1] = 0;
        fields[2] = 0;
        return t;
    }

    internal static unsafe void DestroyThemeVectorValue(std.of* t)
    {
    }

    internal static unsafe std.np* ConstructThemeAllocator(std.np* t)
    {
        return t;
    }

    [SpecialName]
    internal static unsafe std.np* ConstructThemeAllocator(std.np* t, std.np* other)
    {
        return t;
    }

    /// <summary>
    /// Only the node pointer is kept; the container argument is not recorded.
    /// </summary>
    internal static unsafe std.ne* ConstructSummaryIterator(std.ne* t, std.nw._Node* _Pnode, std.nx* _Plist)
    {
        *(int*)t = (int)_Pnode;
        return t;
    }

    /// <summary>
    /// Returns the pair at node +16, the same address SummaryIteratorValue gives.
    /// </summary>
    internal static unsafe std.nk* SummaryIteratorPointer(std.ne* t)
    {
        return (std.nk*)(*(int*)t + 16);
    }

    internal static unsafe std.nw._Node* SummaryIteratorNode(std.og* t)
    {
        return (std.nw._Node*)*(int*)t;
    }

    internal static unsafe std.nh* ConstructIdIterator(std.nh* t, std.od._Node* _Pnode, std.oe* _Plist)
    {
        *(int*)t = (int)_Pnode;
        return t;
    }

    /// <summary>
    /// The id pair starts at node +16, laid out as ConstructIdPair writes it.
    /// </summary>
    internal static unsafe std.oh* IdIteratorPointer(std.nh* t)
    {
        return (std.oh*)(*(int*)t + 16);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorEquals(std.mw* t, std.mw* _Right)
    {
        return *(int*)t == *(int*)_Right;
    }

    internal static unsafe std.od._Node* IdIteratorNode(std.oi* t)
    {
        return (std.od._Node*)*(int*)t;
    }

    /// <summary>
    /// Only the element pointer is kept; the container argument is not recorded.
    /// </summary>
    internal static unsafe std.nc* ConstructChannelIterator(std.nc* t, CMhwDecoder.MHWChannel* _Parg, std._Container_base0* _Pvector)
    {
        *(int*)t = (int)_Parg;
        return t;
    }

    internal static unsafe CMhwDecoder.MHWChannel* ChannelIteratorPointer(std.nc* t)
    {
        return (CMhwDecoder.MHWChannel*)*(int*)t;
    }

    /// <summary>
    /// Adds one 40-byte channel stride to the stored pointer.
    /// </summary>
    internal static unsafe std.mt* ChannelIteratorIncrement(std.mt* t)
    {
        *(int*)t = *(int*)t + 40;
        return t;
    }

    /// <summary>
    /// Copies the 8-byte key and the summary's first 8 bytes, then puts the embedded text in its
    /// empty state. The source text is then passed to aqn with range 0 to uint.MaxValue, so the
    /// call always writes into an initialised empty text.
    /// </summary>
    internal static unsafe std.nk* ConstructSummaryPair(std.nk* t, ulong* _Val1, CMhwDecoder.MHWSummary* _Val2)
    {
        *(long*)t = *(long*)_Val1;
        CMhwDecoder.MHWSummary* summary = (CMhwDecoder.MHWSummary*)((byte*)t + 8);
        *(long*)summary = *(long*)_Val2;
        std.ed* text = (std.ed*)((byte*)summary + 8);
        *(int*)((byte*)text + 20) = 15;
        *(int*)((byte*)text + 16) = 0;
        *(sbyte*)text = 0;
        aqn(text, (std.ed*)((byte*)_Val2 + 8), 0u, uint.MaxValue);
        return t;
    }

    internal static unsafe std.nj* ConstructThemeIterator(std.nj* t, CMhwDecoder.MHWTheme* _Parg, std._Container_base0* _Pvector)
    {
        *(int*)t = (int)_Parg;
        return t;
    }

    internal static unsafe CMhwDecoder.MHWTheme* ThemeIteratorPointer(std.nj* t)
    {
        return (CMhwDecoder.MHWTheme*)*(int*)t;
    }

    /// <summary>
    /// Adds one 32-byte theme stride to the stored pointer.
    /// </summary>
    internal static unsafe std.mx* ThemeIteratorIncrement(std.mx* t)
    {
        *(int*)t = *(int*)t + 32;
        return t;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorEquals(std.mx* t, std.mx* _Right)
    {
        return *(int*)t == *(int*)_Right;
    }

    /// <summary>
    /// Lays out an 8-byte key at +0 followed by a 4-byte int at +8.
    /// </summary>
    internal static unsafe std.oh* ConstructIdPair(std.oh* t, ulong* _Val1, int* _Val2)
    {
        *(long*)t = *(long*)_Val1;
        *(int*)((byte*)t + 8) = *_Val2;
        return t;
    }

    /// <summary>
    /// Divides capacity-end minus begin by 40; for example, 2000 to 2400 gives 10.
    /// </summary>
    internal static unsafe uint ChannelVectorCapacity(std.nb* t)
    {
        int* fields = (int*)t;
        return (uint)((fields[2] - fields[0]) / 40);
    }

    /// <summary>
    /// Fixed upper bound on the element count, also used as the limit in ChannelVectorGrowTo.
    /// </summary>
    internal static unsafe uint ChannelVectorMaxSize(std.nb* t)
    {
        return 107374182u;
    }

    /// <summary>
    /// Hands [_First, _Last) and the allocator at +12 to bsl; the storage block itself is not freed
    /// here.
    /// </summary>
    internal static unsafe void ChannelVectorDestroyRange(std.nb* t, CMhwDecoder.MHWChannel* _First, CMhwDecoder.MHWChannel* _Last)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        bsl(_First, _Last, (std.nl*)((byte*)t + 12), tag);
    }

    /// <summary>
    /// Proposes capacity + capacity/2, so 10 grows to 15. A larger _Count wins: 10 with _Count 20
    /// gives 20. If adding half would exceed the limit, the proposal drops to 0 and _Count is
    /// returned instead.
    /// </summary>
    internal static unsafe uint ChannelVectorGrowTo(std.nb* t, uint _Count)
    {
        int* fields = (int*)t;
        uint newCapacity;
        uint capacity = (uint)((fields[2] - fields[0]) / 40);
        uint half = capacity >> 1;
        // Written as limit - half < capacity, so the sum is never formed and cannot wrap around.
        if (107374182u - half < capacity)
        {
            newCapacity = 0u;
        }
        else
        {
            newCapacity = half + capacity;
        }
        if (newCapacity < _Count)
        {
            newCapacity = _Count;
        }
        return newCapacity;
    }

    /// <summary>
    /// Frees the block; count plays no part in the release.
    /// </summary>
    internal static unsafe void DeallocateChannels(std.nl* t, CMhwDecoder.MHWChannel* _Ptr, uint count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Nonzero at +65 marks the sentinel node where SummaryMapErase stops.
    /// </summary>
    internal static unsafe sbyte* SummaryNodeIsNil(std.nw._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 65);
    }

    internal static unsafe std.nw._Node** SummaryNodeLeft(std.nw._Node* _Pnode)
    {
        return (std.nw._Node**)_Pnode;
    }

    /// <summary>
    /// The parent link is the node's word at +4.
    /// </summary>
    internal static unsafe std.nw._Node** SummaryNodeParent(std.nw._Node* _Pnode)
    {
        return (std.nw._Node**)((byte*)_Pnode + 4);
    }

    internal static unsafe std.nw._Node** SummaryNodeRight(std.nw._Node* _Pnode)
    {
        // The right link is the node's word at +8, the one SummaryMapErase recurses into.
        return (std.nw._Node**)((byte*)_Pnode + 8);
    }

    internal static unsafe std.nk* SummaryNodeValue(std.nw._Node* _Pnode)
    {
        return (std.nk*)((byte*)_Pnode + 16);
    }

    [SpecialName]
    internal static unsafe std.nt* ConstructSummaryNodeAllocator(std.nt* t, std.nt* other)
    {
        return t;
    }

    internal static unsafe void DeallocateSummaryNode(std.oj* t, std.nw._Node* _Ptr, uint count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Capacity in 64-byte records; 640 bytes of storage gives 10.
    /// </summary>
    internal static unsafe uint ProgramVectorCapacity(std.nf* t)
    {
        int* fields = (int*)t;
        return (uint)(fields[2] - fields[0] >> 6);
    }

    internal static unsafe uint ProgramVectorMaxSize(std.nf* t)
    {
        // Fixed upper bound on programme count, used as the limit in ProgramVectorGrowTo.
        return 67108863u;
    }

    internal static unsafe void ProgramVectorDestroyRange(std.nf* t, CMhwDecoder.MHWProgramm* _First, CMhwDecoder.MHWProgramm* _Last)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        bsn(_First, _Last, (std.nn*)((byte*)t + 12), tag);
    }

    /// <summary>
    /// Same 1.5x rule and wrap-free guard as ChannelVectorGrowTo, applied with the programme limit.
    /// </summary>
    internal static unsafe uint ProgramVectorGrowTo(std.nf* t, uint _Count)
    {
        int* fields = (int*)t;
        uint newCapacity;
        uint capacity = (uint)(fields[2] - fields[0] >> 6);
        uint half = capacity >> 1;
        if (67108863u - half < capacity)
        {
            newCapacity = 0u;
        }
        else
        {
            newCapacity = half + capacity;
        }
        if (newCapacity < _Count)
        {
            newCapacity = _Count;
        }
        return newCapacity;
    }

    internal static unsafe void DeallocatePrograms(std.nn* t, CMhwDecoder.MHWProgramm* _Ptr, uint count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Id nodes keep their sentinel flag at +33, the offset IdMapErase tests.
    /// </summary>
    internal static unsafe sbyte* IdNodeIsNil(std.od._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 33);
    }

    /// <summary>
    /// The left link is the node's first word, the one IdMapErase follows iteratively.
    /// </summary>
    internal static unsafe std.od._Node** IdNodeLeft(std.od._Node* _Pnode)
    {
        return (std.od._Node**)_Pnode;
    }

    internal static unsafe std.od._Node** IdNodeParent(std.od._Node* _Pnode)
    {
        return (std.od._Node**)((byte*)_Pnode + 4);
    }
}
