/*
 * Holds low-level helpers that work directly on raw memory at fixed byte offsets, so every routine
 * relies on the exact record layouts and a 32-bit pointer size. The helpers fall into four groups:
 * construct, copy and destroy helpers for 68-byte stEPGLanguage records and for pairs holding an
 * stEPGEvent or stEPGChannel; a filter that accepts or rejects a (pid, table_id) pair; and a
 * growable array of CSectionDecoder pointers. That array keeps three 32-bit words: begin at offset
 * 0, end at offset 4 and capacity end at offset 8. The size, capacity, append, clear and bulk-move
 * helpers all read and update those three words, so they must stay consistent with each other.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Copy-constructs an stEPGLanguage into the slot _Ptr by handing it and _Val to amx, and does
    /// nothing for a null slot. need_delete becomes false only after amx returns. If amx throws,
    /// the finally block calls delete on the slot before the exception propagates.
    /// </summary>
    internal static unsafe void bch(std.gc* t, stEPGLanguage* _Ptr, stEPGLanguage* _Val)
    {
        bool need_delete = true;
        try
        {
            if (_Ptr != null)
            {
                amx(_Ptr, _Val);
            }

            need_delete = false;
        }
        finally
        {
            if (need_delete)
            {
                delete(_Ptr, _Ptr);
            }
        }
    }

    /// <summary>
    /// Returns its argument unchanged. The many one-line methods of this shape in this file do the
    /// same for their own pointer types.
    /// </summary>
    internal static unsafe stEPGLanguage* bci(stEPGLanguage* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.fx* bcj(std.fx* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.bidirectional_iterator_tag* bcl(std.bidirectional_iterator_tag* t, std.da* _Unnamed_0)
    {
        return t;
    }

    internal static unsafe std.hi* bcn(std.hi* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.fw* bcp(std.fw* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Reports true for every pair of arguments, without reading either one.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool bcr(std.fy* t, std.fy* other)
    {
        return true;
    }

    /// <summary>
    /// Calls amy on each stEPGLanguage in [_First, _Last), stepping 68 bytes, which is the record
    /// size used throughout this file. _Last must lie a whole number of records past _First, or the
    /// loop never meets it; an empty range does nothing.
    /// </summary>
    internal static unsafe void azk(stEPGLanguage* _First, stEPGLanguage* _Last, std.gc* _Al, std._Nonscalar_ptr_iterator_tag _Unnamed_0)
    {
        if (_First != _Last)
        {
            do
            {
                amy(_First);
                // Advances by one 68-byte record, for example from 1000 to 1068.
                _First = (stEPGLanguage*)((byte*)_First + 68);
            }
            while (_First != _Last);
        }
    }

    internal static unsafe std.gv._Node** bcs(std.gv._Node** _Arg)
    {
        return _Arg;
    }

    internal static unsafe uint* bct(uint* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Forwards to bef, adding a zero argument and a default iterator tag.
    /// </summary>
    internal static unsafe stEPGLanguage* bcu(stEPGLanguage* _First, stEPGLanguage* _Last, stEPGLanguage* _Dest, std.gc* _Al)
    {
        return bef(_First, _Last, _Dest, _Al, 0, default(std._Nonscalar_ptr_iterator_tag));
    }

    /// <summary>
    /// Copy-assigns the stEPGLanguage records in [_First, _Last) onto those at _Dest, one field at
    /// a time, and returns the first destination record it did not write. For an empty range it
    /// returns _Dest untouched.
    /// </summary>
    internal static unsafe stEPGLanguage* azx(stEPGLanguage* _First, stEPGLanguage* _Last, stEPGLanguage* _Dest, std._Nonscalar_ptr_iterator_tag _Unnamed_0)
    {
        if (_First != _Last)
        {
            // _Next points 32 bytes into the current source record, so _Next - 32 is the record
            // start, _Next - 28 its first aqn field, and _Next + 28 and _Next + 32 its int at 60
            // and its byte at 64.
            byte* _Next = (byte*)_First + 32;
            do
            {
                *(int*)_Dest = *(int*)(_Next - 32);
                // Copies the aqn fields at offsets 4 and 32 with position 0 and count
                // uint.MaxValue, which passes the entire source to aqn each time.
                aqn((std.ed*)((byte*)_Dest + 4), (std.ed*)(_Next - 28), 0U, uint.MaxValue);
                aqn((std.ed*)((byte*)_Dest + 32), (std.ed*)_Next, 0U, uint.MaxValue);
                *(int*)((byte*)_Dest + 60) = *(int*)(_Next + 28);
                *((byte*)_Dest + 64) = *(_Next + 32);
                _Dest = (stEPGLanguage*)((byte*)_Dest + 68);
                // Both cursors move one 68-byte record. The loop then tests whether the start of
                // the next source record has reached _Last.
                _Next = _Next + 68;
            }
            while ((stEPGLanguage*)(_Next - 32) != _Last);
        }

        // After copying two records, this returns _Dest + 136.
        return _Dest;
    }

    internal static unsafe stEPGEvent* bcv(stEPGEvent* _Arg)
    {
        return _Arg;
    }

    internal static unsafe stEPGEvent* bcx(stEPGEvent* _Arg)
    {
        return _Arg;
    }

    internal static unsafe sbyte* bcy(sbyte* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.fx* bcz(std.fx* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Constructs a pair in the slot _Pdest: it copies the int at offset 0 and then passes the
    /// stEPGEvent at offset 4 to amn. A null slot is skipped, and the slot is deleted only if amn
    /// throws.
    /// </summary>
    internal static unsafe void bda(std.gp* _Alval, std.fx* _Pdest, std.fx* _Src)
    {
        bool need_delete = true;
        try
        {
            if (_Pdest != null)
            {
                *(int*)_Pdest = *(int*)_Src;
                amn((stEPGEvent*)((byte*)_Pdest + 4), (stEPGEvent*)((byte*)_Src + 4));
            }

            need_delete = false;
        }
        finally
        {
            if (need_delete)
            {
                delete(_Pdest, _Pdest);
            }
        }
    }

    internal static unsafe std.hi* bdc(std.hi* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies a 5-byte pair, the int at 0 and the byte at 4, into a non-null slot. Plain stores
    /// cannot throw, so the delete in finally is reached only if the stores themselves fault.
    /// </summary>
    internal static unsafe void bdd(std.gx* _Alval, std.hi* _Pdest, std.hi* _Src)
    {
        bool need_delete = true;
        try
        {
            if (_Pdest != null)
            {
                *(int*)_Pdest = *(int*)_Src;
                *((byte*)_Pdest + 4) = *((byte*)_Src + 4);
            }

            need_delete = false;
        }
        finally
        {
            if (need_delete)
            {
                delete(_Pdest, _Pdest);
            }
        }
    }

    /// <summary>
    /// Does the same as bch, but without the unused first parameter.
    /// </summary>
    internal static unsafe void bde(stEPGLanguage* _Ptr, stEPGLanguage* _Val)
    {
        bool need_delete = true;
        try
        {
            if (_Ptr != null)
            {
                amx(_Ptr, _Val);
            }

            need_delete = false;
        }
        finally
        {
            if (need_delete)
            {
                delete(_Ptr, _Ptr);
            }
        }
    }

    /// <summary>
    /// Passes the stEPGEvent at offset 4 of the pair to amo.
    /// </summary>
    internal static unsafe void bdf(std.fx* _Ptr)
    {
        amo((stEPGEvent*)((byte*)_Ptr + 4));
    }

    internal static unsafe void bdg(stEPGEvent* _Ptr, stEPGEvent* _Val)
    {
        bool need_delete = true;
        try
        {
            if (_Ptr != null)
            {
                amn(_Ptr, _Val);
            }

            need_delete = false;
        }
        finally
        {
            if (need_delete)
            {
                delete(_Ptr, _Ptr);
            }
        }
    }

    /// <summary>
    /// In this node the stEPGEvent starts at offset 8, not 4, so the offset must match the node
    /// layout.
    /// </summary>
    internal static unsafe void bdh(std.gv._Node* _Ptr)
    {
        amo((stEPGEvent*)((byte*)_Ptr + 8));
    }

    /// <summary>
    /// This pair holds only an int and a byte, so there is nothing to release.
    /// </summary>
    internal static unsafe void bdi(std.hi* _Ptr)
    {
    }

    /// <summary>
    /// Passes the stEPGChannel at offset 8, which follows the 8-byte key, to amm.
    /// </summary>
    internal static unsafe void bdj(std.fw* _Ptr)
    {
        amm((stEPGChannel*)((byte*)_Ptr + 8));
    }

    internal static unsafe std.fp* bdn(std.fp* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ft* bdo(std.ft* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.fv* bdp(std.fv* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Assigns one 68-byte stEPGLanguage field by field, in the same order and with the same aqn
    /// arguments as azx, and returns t so calls can be chained.
    /// </summary>
    internal static unsafe stEPGLanguage* bdq(stEPGLanguage* t, stEPGLanguage* _Right)
    {
        *(int*)t = *(int*)_Right;
        aqn((std.ed*)((byte*)t + 4), (std.ed*)((byte*)_Right + 4), 0U, uint.MaxValue);
        aqn((std.ed*)((byte*)t + 32), (std.ed*)((byte*)_Right + 32), 0U, uint.MaxValue);
        *(int*)((byte*)t + 60) = *(int*)((byte*)_Right + 60);
        *((byte*)t + 64) = *((byte*)_Right + 64);
        return t;
    }

    /// <summary>
    /// Runs amo on the event member. It then frees the whole object only when bit 0 of _Flags is
    /// set, so a flag of 0 tears down the members and leaves the memory in place.
    /// </summary>
    internal static unsafe void* bdr(std.fx* t, uint _Flags)
    {
        amo((stEPGEvent*)((byte*)t + 4));
        if ((_Flags & 1) != 0)
        {
            delete(t);
        }

        // Returns t in both cases. After a delete, the caller must not dereference it.
        return t;
    }

    /// <summary>
    /// Does the same as bdr for a node whose stEPGEvent is at offset 8.
    /// </summary>
    internal static unsafe void* bds(std.gv._Node* t, uint _Flags)
    {
        amo((stEPGEvent*)((byte*)t + 8));
        if ((_Flags & 1) != 0)
        {
            delete(t);
        }

        return t;
    }

    /// <summary>
    /// Does the same as bdr for the pair whose stEPGChannel is at offset 8; amm is the member
    /// teardown here.
    /// </summary>
    internal static unsafe void* bdt(std.fw* t, uint _Flags)
    {
        amm((stEPGChannel*)((byte*)t + 8));
        if ((_Flags & 1) != 0)
        {
            delete(t);
        }

        return t;
    }

    internal static unsafe void bdu(std.gv._Node* t)
    {
        amo((stEPGEvent*)((byte*)t + 8));
    }

    /// <summary>
    /// Returns a default tag that marks stEPGLanguage pointers as needing element-wise handling; it
    /// reads neither argument.
    /// </summary>
    internal static unsafe std._Nonscalar_ptr_iterator_tag bdx(std.cy* t, stEPGLanguage** _Unnamed_0)
    {
        return default;
    }

    /// <summary>
    /// Matches bda: copies the int and then copies the event through amn, deleting the slot if amn
    /// throws.
    /// </summary>
    internal static unsafe void bea(std.gp* _Alval, std.fx* _Pdest, std.fx* _Src)
    {
        bool need_delete = true;
        try
        {
            if (_Pdest != null)
            {
                *(int*)_Pdest = *(int*)_Src;
                amn((stEPGEvent*)((byte*)_Pdest + 4), (stEPGEvent*)((byte*)_Src + 4));
            }

            need_delete = false;
        }
        finally
        {
            if (need_delete)
            {
                delete(_Pdest, _Pdest);
            }
        }
    }

    internal static unsafe void beb(std.gx* _Alval, std.hi* _Pdest, std.hi* _Src)
    {
        bool need_delete = true;
        try
        {
            if (_Pdest != null)
            {
                *(int*)_Pdest = *(int*)_Src;
                *((byte*)_Pdest + 4) = *((byte*)_Src + 4);
            }

            need_delete = false;
        }
        finally
        {
            if (need_delete)
            {
                delete(_Pdest, _Pdest);
            }
        }
    }

    /// <summary>
    /// Constructs a channel pair: it copies the 8-byte key at offset 0 and then passes the
    /// stEPGChannel at offset 8 to aml. A null slot is skipped.
    /// </summary>
    internal static unsafe void bec(std.hc* _Alval, std.fw* _Pdest, std.fw* _Src)
    {
        bool need_delete = true;
        try
        {
            if (_Pdest != null)
            {
                *(long*)_Pdest = *(long*)_Src;
                aml((stEPGChannel*)((byte*)_Pdest + 8), (stEPGChannel*)((byte*)_Src + 8));
            }

            need_delete = false;
        }
        finally
        {
            if (need_delete)
            {
                delete(_Pdest, _Pdest);
            }
        }
    }

    /// <summary>
    /// Ignores the allocator argument and passes the record to amy.
    /// </summary>
    internal static unsafe void bed(std.gc* _Alval, stEPGLanguage* _Pdest)
    {
        amy(_Pdest);
    }

    /// <summary>
    /// Returns null whatever t holds.
    /// </summary>
    internal static unsafe stEPGLanguage* bee(stEPGLanguage* t)
    {
        return null;
    }

    internal static unsafe stEPGLanguage* beg(stEPGLanguage* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Does the same as bda, with different parameter names.
    /// </summary>
    internal static unsafe void bei(std.gp* t, std.fx* _Ptr, std.fx* _Val)
    {
        bool need_delete = true;
        try
        {
            if (_Ptr != null)
            {
                *(int*)_Ptr = *(int*)_Val;
                amn((stEPGEvent*)((byte*)_Ptr + 4), (stEPGEvent*)((byte*)_Val + 4));
            }

            need_delete = false;
        }
        finally
        {
            if (need_delete)
            {
                delete(_Ptr, _Ptr);
            }
        }
    }

    internal static unsafe void bej(std.gx* t, std.hi* _Ptr, std.hi* _Val)
    {
        bool need_delete = true;
        try
        {
            if (_Ptr != null)
            {
                *(int*)_Ptr = *(int*)_Val;
                *((byte*)_Ptr + 4) = *((byte*)_Val + 4);
            }

            need_delete = false;
        }
        finally
        {
            if (need_delete)
            {
                delete(_Ptr, _Ptr);
            }
        }
    }

    internal static unsafe std.fp* bek(std.fp* _Arg)
    {
        return _Arg;
    }

    internal static unsafe bool* bel(bool* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ft* ben(std.ft* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.fv* bep(std.fv* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Passes _Ptr to amy; t is unused.
    /// </summary>
    internal static unsafe void ber(std.gc* t, stEPGLanguage* _Ptr)
    {
        amy(_Ptr);
    }

    internal static unsafe void bes(std.gp* t, std.fx* _Ptr, std.fx* _Val)
    {
        bool need_delete = true;
        try
        {
            if (_Ptr != null)
            {
                *(int*)_Ptr = *(int*)_Val;
                amn((stEPGEvent*)((byte*)_Ptr + 4), (stEPGEvent*)((byte*)_Val + 4));
            }

            need_delete = false;
        }
        finally
        {
            if (need_delete)
            {
                delete(_Ptr, _Ptr);
            }
        }
    }

    internal static unsafe void bet(std.gx* t, std.hi* _Ptr, std.hi* _Val)
    {
        bool need_delete = true;
        try
        {
            if (_Ptr != null)
            {
                *(int*)_Ptr = *(int*)_Val;
                *((byte*)_Ptr + 4) = *((byte*)_Val + 4);
            }

            need_delete = false;
        }
        finally
        {
            if (need_delete)
            {
                delete(_Ptr, _Ptr);
            }
        }
    }

    /// <summary>
    /// Does the same as bec: an 8-byte key, then aml on the channel at offset 8, with the slot
    /// deleted if aml throws.
    /// </summary>
    internal static unsafe void beu(std.hc* t, std.fw* _Ptr, std.fw* _Val)
    {
        bool need_delete = true;
        try
        {
            if (_Ptr != null)
            {
                *(long*)_Ptr = *(long*)_Val;
                aml((stEPGChannel*)((byte*)_Ptr + 8), (stEPGChannel*)((byte*)_Val + 8));
            }

            need_delete = false;
        }
        finally
        {
            if (need_delete)
            {
                delete(_Ptr, _Ptr);
            }
        }
    }

    internal static unsafe void bev(std.gc* _Alval, stEPGLanguage* _Pdest, stEPGLanguage* _Src)
    {
        bool need_delete = true;
        try
        {
            if (_Pdest != null)
            {
                amx(_Pdest, _Src);
            }

            need_delete = false;
        }
        finally
        {
            if (need_delete)
            {
                delete(_Pdest, _Pdest);
            }
        }
    }

    /// <summary>
    /// Assigns an event pair in place by copying the int and then the event through amn, and
    /// returns t.
    /// </summary>
    internal static unsafe std.fx* bex(std.fx* t, std.fx* _Right)
    {
        *(int*)t = *(int*)_Right;
        amn((stEPGEvent*)((byte*)t + 4), (stEPGEvent*)((byte*)_Right + 4));
        return t;
    }

    internal static unsafe std.hi* bey(std.hi* t, std.hi* _Right)
    {
        *(int*)t = *(int*)_Right;
        *((byte*)t + 4) = *((byte*)_Right + 4);
        return t;
    }

    internal static unsafe void bez(stEPGLanguage* _Ptr)
    {
        amy(_Ptr);
    }

    internal static unsafe std.fx* cfq(std.fx* t, std.fx* _Right)
    {
        *(int*)t = *(int*)_Right;
        amn((stEPGEvent*)((byte*)t + 4), (stEPGEvent*)((byte*)_Right + 4));
        return t;
    }

    internal static unsafe std.hi* cfr(std.hi* t, std.hi* _Right)
    {
        *(int*)t = *(int*)_Right;
        *((byte*)t + 4) = *((byte*)_Right + 4);
        return t;
    }

    /// <summary>
    /// Assigns a channel pair: copies the 8-byte key and then the channel through aml.
    /// </summary>
    internal static unsafe std.fw* bfa(std.fw* t, std.fw* _Right)
    {
        *(long*)t = *(long*)_Right;
        aml((stEPGChannel*)((byte*)t + 8), (stEPGChannel*)((byte*)_Right + 8));
        return t;
    }

    /// <summary>
    /// Runs amy on the record and frees it when bit 0 of _Flags is set. t is returned either way.
    /// </summary>
    internal static unsafe void* bfb(stEPGLanguage* t, uint _Flags)
    {
        amy(t);
        if ((_Flags & 1) != 0)
        {
            delete(t);
        }

        return t;
    }

    internal static unsafe void cfo(std.gc* t, stEPGLanguage* _Ptr, stEPGLanguage* _Val)
    {
        bool need_delete = true;
        try
        {
            if (_Ptr != null)
            {
                amx(_Ptr, _Val);
            }

            need_delete = false;
        }
        finally
        {
            if (need_delete)
            {
                delete(_Ptr, _Ptr);
            }
        }
    }

    /// <summary>
    /// Builds a channel pair from separate parts: the 8-byte value behind _Val1 goes to offset 0,
    /// and _Val2 is copied into offset 8 by aml.
    /// </summary>
    internal static unsafe std.gi* cfl(std.gi* t, ulong* _Val1, stEPGChannel* _Val2)
    {
        *(long*)t = *(long*)_Val1;
        aml((stEPGChannel*)((byte*)t + 8), _Val2);
        return t;
    }

    /// <summary>
    /// Builds an event pair from a uint key and an stEPGEvent that amn copies to offset 4.
    /// </summary>
    internal static unsafe std.gh* cfm(std.gh* t, uint* _Val1, stEPGEvent* _Val2)
    {
        *(int*)t = *(int*)_Val1;
        amn((stEPGEvent*)((byte*)t + 4), _Val2);
        return t;
    }

    /// <summary>
    /// Builds a 5-byte pair from an int and a bool. The bool is stored as its raw byte at offset 4.
    /// </summary>
    internal static unsafe std.hp* cfn(std.hp* t, int* _Val1, bool* _Val2)
    {
        *(int*)t = *_Val1;
        *((byte*)t + 4) = *(byte*)_Val2;
        return t;
    }

    internal static unsafe stEPGLanguage* bfc(stEPGLanguage* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copy-constructs an stEPGEvent into a non-null slot through amn, and deletes the slot if amn
    /// throws.
    /// </summary>
    internal static unsafe void bfd(std.ge* _Alval, stEPGEvent* _Pdest, stEPGEvent* _Src)
    {
        bool need_delete = true;
        try
        {
            if (_Pdest != null)
            {
                amn(_Pdest, _Src);
            }

            need_delete = false;
        }
        finally
        {
            if (need_delete)
            {
                delete(_Pdest, _Pdest);
            }
        }
    }

    internal static unsafe std.gh* bfe(std.gh* t, uint* _Val1, stEPGEvent* _Val2)
    {
        *(int*)t = *(int*)_Val1;
        amn((stEPGEvent*)((byte*)t + 4), _Val2);
        return t;
    }

    internal static unsafe std.hp* bff(std.hp* t, int* _Val1, bool* _Val2)
    {
        *(int*)t = *_Val1;
        *((byte*)t + 4) = *(byte*)_Val2;
        return t;
    }

    internal static unsafe uint* bfg(uint* _Arg)
    {
        return _Arg;
    }

    internal static unsafe int* bfh(int* _Arg)
    {
        return _Arg;
    }

    internal static unsafe ulong* bfi(ulong* _Arg)
    {
        return _Arg;
    }

    internal static unsafe stEPGChannel* bfj(stEPGChannel* _Arg)
    {
        return _Arg;
    }

    internal static unsafe ulong* bfk(ulong* _Arg)
    {
        return _Arg;
    }

    internal static unsafe uint* bfl(uint* _Arg)
    {
        return _Arg;
    }

    internal static unsafe int* bfm(int* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Does the same as bfd; t is unused.
    /// </summary>
    internal static unsafe void cfp(std.ge* t, stEPGEvent* _Ptr, stEPGEvent* _Val)
    {
        bool need_delete = true;
        try
        {
            if (_Ptr != null)
            {
                amn(_Ptr, _Val);
            }

            need_delete = false;
        }
        finally
        {
            if (need_delete)
            {
                delete(_Ptr, _Ptr);
            }
        }
    }

    internal static unsafe uint* bfn(uint* _Arg)
    {
        return _Arg;
    }

    internal static unsafe stEPGEvent* bfo(stEPGEvent* _Arg)
    {
        return _Arg;
    }

    internal static unsafe int* bfp(int* _Arg)
    {
        return _Arg;
    }

    internal static unsafe bool* bfq(bool* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Decides whether a section with this table_id is accepted on this pid. Only pids 18, 768,
    /// 1089, 2833, 2834, 3002 and 3003 can return true. For example, pid 3002 with table 80 returns
    /// true, and pid 3001 returns false because the range test is strict.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool bgg(CEpgParser* t, int pid, int table_id)
    {
        // Pids up to 2833 are tested here; pid 2834 and the 3002–3003 range are handled in the
        // else branches.
        if (pid <= 2833)
        {
            if (pid == 2833)
            {
                return table_id == 160;
            }
            else if (pid == 18)
            {
                // This range is inclusive at both ends: tables 78 and 111 pass, 77 and 112 fail.
                return 78 <= table_id && table_id <= 111;
            }
            else if (pid == 768 || pid == 1089)
            {
                // The unsigned casts turn a negative table_id into a large value, so it fails the
                // upper bound of 254.
                return 128U <= (uint)table_id && (uint)table_id <= 254U;
            }
        }
        else if (pid == 2834)
        {
            return table_id == 160;
        }
        else if (3001 < pid && pid <= 3003)
        {
            return 78 <= table_id && table_id <= 111;
        }

        // Every pid and table pair not matched above ends here, including pids 3001 and 3004.
        return false;
    }

    /// <summary>
    /// Sets begin, end and capacity end to zero, which leaves an empty array with no storage.
    /// </summary>
    internal static unsafe std.lh* bgj(std.lh* t)
    {
        *(int*)t = 0;
        *(int*)((byte*)t + 4) = 0;
        *(int*)((byte*)t + 8) = 0;
        return t;
    }

    /// <summary>
    /// Releases the storage, if any, after ccv, and zeroes all three words. The array is then empty
    /// and can be reused, and a second call does nothing further.
    /// </summary>
    internal static unsafe void bgk(std.lh* t)
    {
        if (*(int*)t != 0)
        {
            ccv((std._Container_base0*)t);
            delete((void*)*(int*)t);
        }

        *(int*)t = 0;
        *(int*)((byte*)t + 4) = 0;
        *(int*)((byte*)t + 8) = 0;
    }

    /// <summary>
    /// Gives the element count as the byte distance from begin to end divided by 4. For example,
    /// begin 4096 and end 4108 give 3.
    /// </summary>
    internal static unsafe uint bgl(std.lh* t)
    {
        return (uint)(*(int*)((byte*)t + 4) - *(int*)t >> 2);
    }

    /// <summary>
    /// Returns the address of element _Pos as begin + _Pos * 4, with no bounds check, so callers
    /// need _Pos &lt; bgl(t).
    /// </summary>
    internal static unsafe CSectionDecoder** bgm(std.lh* t, uint _Pos)
    {
        return (CSectionDecoder**)((int)(_Pos * 4U) + *(int*)t);
    }

    /// <summary>
    /// Appends *_Val at the end, growing the storage first through bgt when end has reached
    /// capacity end.
    /// </summary>
    internal static unsafe void bgn(std.lh* t, CSectionDecoder** _Val)
    {
        CSectionDecoder** _Ptr;
        uint _Last = (uint)(*(int*)((byte*)t + 4));
        // The value may live inside this array. Growing could move the storage and leave _Val
        // dangling, so its index is saved before growing.
        if ((uint)_Val < _Last && (uint)*(int*)t <= (uint)_Val)
        {
            // Converts the byte offset into an index. For example, _Val at begin + 8 gives index
            // 2.
            nint _Idx = (nint)_Val - *(int*)t >> 2;

            if ((int)_Last == *(int*)((byte*)t + 8))
            {
                bgt(t, 1U);
            }

            // Recomputes the source from the possibly new begin, using the index saved before
            // growing.
            CSectionDecoder** _Src = (CSectionDecoder**)(_Idx * 4 + *(int*)t);
            _Ptr = (CSectionDecoder**)*(int*)((byte*)t + 4);
            bool need_delete_2 = true;
            try
            {
                if (_Ptr != null)
                {
                    *(int*)_Ptr = *(int*)_Src;
                }

                need_delete_2 = false;
            }
            finally
            {
                if (need_delete_2)
                {
                    delete(_Ptr, _Ptr);
                }
            }

            *(int*)((byte*)t + 4) = *(int*)((byte*)t + 4) + 4;
            return;
        }

        // In this branch _Val lies outside the array, so it stays valid across growth.
        if ((int)_Last == *(int*)((byte*)t + 8))
        {
            bgt(t, 1U);
        }

        // The new element is written at the old end; the end word then advances by 4 bytes.
        _Ptr = (CSectionDecoder**)*(int*)((byte*)t + 4);
        bool need_delete_3 = true;
        try
        {
            if (_Ptr != null)
            {
                *(int*)_Ptr = *(int*)_Val;
            }

            need_delete_3 = false;
        }
        finally
        {
            if (need_delete_3)
            {
                delete(_Ptr, _Ptr);
            }
        }

        *(int*)((byte*)t + 4) = *(int*)((byte*)t + 4) + 4;
    }

    /// <summary>
    /// Stores the begin pointer into the iterator.
    /// </summary>
    internal static unsafe std.lk* bgp(std.lh* t, std.lk* _Pfirst1)
    {
        *(int*)_Pfirst1 = *(int*)t;
        return _Pfirst1;
    }

    /// <summary>
    /// Stores the end pointer into the iterator.
    /// </summary>
    internal static unsafe std.lk* bgq(std.lh* t, std.lk* _Pfirst1)
    {
        *(int*)_Pfirst1 = *(int*)((byte*)t + 4);
        return _Pfirst1;
    }

    /// <summary>
    /// Reports whether _Ptr lies within [begin, end). end itself and addresses in unused capacity
    /// are not inside.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool bgs(std.lh* t, CSectionDecoder** _Ptr)
    {
        return (uint)_Ptr < (uint)*(int*)((byte*)t + 4) && (uint)*(int*)t <= (uint)_Ptr;
    }

    /// <summary>
    /// Does the same as bgk: calls ccv, frees any storage, then zeroes begin, end and capacity end.
    /// </summary>
    internal static unsafe void bgu(std.lh* t)
    {
        if (*(int*)t != 0)
        {
            ccv((std._Container_base0*)t);
            delete((void*)*(int*)t);
        }

        *(int*)t = 0;
        *(int*)((byte*)t + 4) = 0;
        *(int*)((byte*)t + 8) = 0;
    }

    internal static unsafe void bgv(std.lh* t, CSectionDecoder** _Off, CSectionDecoder** _Newsize)
    {
    }

    /// <summary>
    /// Starts an array with all three words zero; the allocator argument is not read.
    /// </summary>
    internal static unsafe std.ll* bgw(std.ll* t, std.li* _Al)
    {
        *(int*)t = 0;
        *(int*)((byte*)t + 4) = 0;
        *(int*)((byte*)t + 8) = 0;
        return t;
    }

    internal static unsafe void bgx(std.ll* t)
    {
    }

    internal static unsafe std.li* bgy(std.li* t)
    {
        return t;
    }

    [SpecialName]
    internal static unsafe std.li* bgy(std.li* t, std.li* other)
    {
        return t;
    }

    /// <summary>
    /// Gives capacity as (capacity end − begin) / 4. The growth rule in bhe starts from this value.
    /// </summary>
    internal static unsafe uint bha(std.lh* t)
    {
        return (uint)(*(int*)((byte*)t + 8) - *(int*)t >> 2);
    }

    /// <summary>
    /// Returns a fixed upper bound on the element count. bhe checks growth against the same number.
    /// </summary>
    internal static unsafe uint bhc(std.lh* t)
    {
        return 1073741823U;
    }

    internal static unsafe void bhd(std.lh* t, CSectionDecoder** _First, CSectionDecoder** _Last)
    {
    }

    /// <summary>
    /// Computes the next capacity. It grows by half (capacity + capacity / 2) and, if that falls
    /// short, uses _Count instead. For example, capacity 10 gives 15, and a request of 16 raises it
    /// to 16. Capacity 0 gives 0, so _Count is used.
    /// </summary>
    internal static unsafe uint bhe(std.lh* t, uint _Count)
    {
        uint _Newlen;
        uint oldlen = bha(t);
        uint half = oldlen >> 1;
        // If adding half would pass the fixed limit, the result is set to 0 so that _Count wins
        // the comparison that follows.
        if (1073741823U - half < oldlen)
        {
            _Newlen = 0U;
        }
        else
        {
            _Newlen = half + oldlen;
        }

        if (_Newlen < _Count)
        {
            _Newlen = _Count;
        }

        return _Newlen;
    }

    /// <summary>
    /// Frees the storage block; _Count is not used.
    /// </summary>
    internal static unsafe void bhg(std.li* t, CSectionDecoder** _Ptr, uint _Count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Stores the raw pointer as a 32-bit value; the container argument is ignored.
    /// </summary>
    internal static unsafe std.lk* bhh(std.lk* t, CSectionDecoder** _Parg, std._Container_base0* _Pvector)
    {
        *(int*)t = (int)_Parg;
        return t;
    }

    /// <summary>
    /// Iterators are unequal when their stored addresses differ. bhm is the matching equality test.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool bhi(std.lg* t, std.lg* _Right)
    {
        return *(int*)t != *(int*)_Right;
    }

    /// <summary>
    /// Passes _Count and a zero to bhu and returns the pointer bhu gives back.
    /// </summary>
    internal static unsafe CSectionDecoder** bhj(std.li* t, uint _Count)
    {
        return bhu(_Count, 0);
    }

    internal static unsafe uint bhk(std.li* t)
    {
        return 1073741823U;
    }

    internal static unsafe std.lg* bhl(std.lg* t, CSectionDecoder** _Parg, std._Container_base0* _Pvector)
    {
        *(int*)t = (int)_Parg;
        return t;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool bhm(std.lg* t, std.lg* _Right)
    {
        return *(int*)t == *(int*)_Right;
    }

    internal static unsafe void bhn(std.lg* t, std.lg* _Other)
    {
    }

    internal static unsafe CSectionDecoder** bho(CSectionDecoder** _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Stores one CSectionDecoder pointer into a non-null slot; bhq, bhv, bhx and bib do the same.
    /// </summary>
    internal static unsafe void bhp(std.li* _Alval, CSectionDecoder** _Pdest, CSectionDecoder** _Src)
    {
        bool need_delete = true;
        try
        {
            if (_Pdest != null)
            {
                *(int*)_Pdest = *(int*)_Src;
            }

            need_delete = false;
        }
        finally
        {
            if (need_delete)
            {
                delete(_Pdest, _Pdest);
            }
        }
    }

    internal static unsafe void bhq(std.li* _Alval, CSectionDecoder** _Pdest, CSectionDecoder** _Src)
    {
        bool need_delete = true;
        try
        {
            if (_Pdest != null)
            {
                *(int*)_Pdest = *(int*)_Src;
            }

            need_delete = false;
        }
        finally
        {
            if (need_delete)
            {
                delete(_Pdest, _Pdest);
            }
        }
    }

    /// <summary>
    /// Moves [_First, _Last) to _Dest as raw bytes and returns the address just after the last byte
    /// written. memmove keeps this correct when the ranges overlap, as they do when elements shift
    /// inside one array.
    /// </summary>
    internal static unsafe CSectionDecoder** bhr(CSectionDecoder** _First, CSectionDecoder** _Last, CSectionDecoder** _Dest)
    {
        // The element count is scaled to bytes: 3 pointers give 12 bytes, so the return value is
        // _Dest + 12.
        uint _Count = (uint)(_Last - _First) * 4U;
        memmove(_Dest, _First, _Count);
        return (CSectionDecoder**)((byte*)_Dest + _Count);
    }

    /// <summary>
    /// Does the same as bhr, with _Ptr as the destination; the array argument t is not read.
    /// </summary>
    internal static unsafe CSectionDecoder** bhs(std.lh* t, CSectionDecoder** _First, CSectionDecoder** _Last, CSectionDecoder** _Ptr)
    {
        uint _Count = (uint)(_Last - _First) * 4U;
        return (CSectionDecoder**)((byte*)memmove(_Ptr, _First, _Count) + _Count);
    }

    internal static unsafe void bht(CSectionDecoder** _First, CSectionDecoder** _Last, std.li* _Al)
    {
    }

    internal static unsafe void bhv(std.li* t, CSectionDecoder** _Ptr, CSectionDecoder** _Val)
    {
        bool need_delete = true;
        try
        {
            if (_Ptr != null)
            {
                *(int*)_Ptr = *(int*)_Val;
            }

            need_delete = false;
        }
        finally
        {
            if (need_delete)
            {
                delete(_Ptr, _Ptr);
            }
        }
    }

    internal static unsafe CSectionDecoder** bhw(CSectionDecoder** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void bhx(std.li* t, CSectionDecoder** _Ptr, CSectionDecoder** _Val)
    {
        bool need_delete = true;
        try
        {
            if (_Ptr != null)
            {
                *(int*)_Ptr = *(int*)_Val;
            }

            need_delete = false;
        }
        finally
        {
            if (need_delete)
            {
                delete(_Ptr, _Ptr);
            }
        }
    }

    internal static unsafe CSectionDecoder** bhy(CSectionDecoder** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns a default tag that marks pointer elements as movable as raw bytes.
    /// </summary>
    internal static unsafe std._Scalar_ptr_iterator_tag bhz(CSectionDecoder** t, CSectionDecoder** _Unnamed_0)
    {
        return default;
    }

    /// <summary>
    /// This overload takes a tag argument and otherwise does the same as the three-argument bhr.
    /// </summary>
    internal static unsafe CSectionDecoder** bhr(CSectionDecoder** _First, CSectionDecoder** _Last, CSectionDecoder** _Dest, std._Scalar_ptr_iterator_tag _Unnamed_0)
    {
        uint _Count = (uint)(_Last - _First) * 4U;
        memmove(_Dest, _First, _Count);
        return (CSectionDecoder**)((byte*)_Dest + _Count);
    }

    /// <summary>
    /// Does the same byte move as bhr; the allocator is unused.
    /// </summary>
    internal static unsafe CSectionDecoder** bia(CSectionDecoder** _First, CSectionDecoder** _Last, CSectionDecoder** _Dest, std.li* _Al)
    {
        uint _Count = (uint)(_Last - _First) * 4U;
        return (CSectionDecoder**)((byte*)memmove(_Dest, _First, _Count) + _Count);
    }

    internal static unsafe void bht(CSectionDecoder** _First, CSectionDecoder** _Last, std.li* _Al, std._Scalar_ptr_iterator_tag _Unnamed_0)
    {
    }

    internal static unsafe void bib(CSectionDecoder** _Ptr, CSectionDecoder** _Val)
    {
        bool need_delete = true;
        try
        {
            if (_Ptr != null)
            {
                *(int*)_Ptr = *(int*)_Val;
            }

            need_delete = false;
        }
        finally
        {
            if (need_delete)
            {
                delete(_Ptr, _Ptr);
            }
        }
    }

    /// <summary>
    /// Returns null whatever t holds.
    /// </summary>
    internal static unsafe CSectionDecoder** bic(CSectionDecoder** t)
    {
        return null;
    }

    /// <summary>
    /// Does the same byte move again. The extra pointer and tag arguments only pick this overload,
    /// and none of them is read.
    /// </summary>
    internal static unsafe CSectionDecoder** bid(CSectionDecoder** _First, CSectionDecoder** _Last, CSectionDecoder** _Dest, std.li* _Al, CSectionDecoder** _Unnamed_0, std._Scalar_ptr_iterator_tag _Unnamed_1)
    {
        uint _Count = (uint)(_Last - _First) * 4U;
        return (CSectionDecoder**)((byte*)memmove(_Dest, _First, _Count) + _Count);
    }
}
