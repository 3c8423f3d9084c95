/*
 * Provides low-level helpers over native structures. These cover a converter that turns a tagged
 * byte string into a zero-terminated single-byte or UTF-8 buffer, a per-object flag around a Win32
 * critical section, byte-string and memory routines, MSB-first bit readers, EPG event copying and
 * ordering, and the construction, assignment, sizing and teardown of strings, a vector of 68-byte
 * stEPGLanguage records and tree nodes. Most methods take the object as a pointer t and return t,
 * so calls can be chained. The string helpers share one layout rule: _Myres of 16 or more (8 or
 * more for std.en) means _Bx._Ptr holds a heap block that must be freed, while smaller values mean
 * the inline buffer. Teardown methods reset objects to the empty state, so a second teardown frees
 * nothing.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Returns t-&gt;data cast to a signed byte pointer; the pointer is only usable while t is.
    /// </summary>
    internal static unsafe sbyte* akn(CAutoString* t)
    {
        return (sbyte*) t->data;
    }

    /// <summary>
    /// Returns the address of the embedded critical section, so callers lock the object inside t
    /// itself.
    /// </summary>
    internal static unsafe _RTL_CRITICAL_SECTION* akr(Mediaportal.CCriticalSection* t)
    {
        return &t->critSection;
    }

    /// <summary>
    /// Converts buf (bufLen bytes) into the zero-terminated buffer text (textLen bytes). The first
    /// byte picks the mode: 17 means the rest is read as big-endian 16-bit values, written as UTF-8
    /// behind a marker byte 21. Any other value means bytes are copied one by one, with some ranges
    /// dropped. When an argument check fails, nothing is written, not even a terminator.
    /// </summary>
    internal static unsafe void akv(CDvbUtil* t, byte* buf, int bufLen, sbyte* text, int textLen)
    {
        int length = 0;
        // textLen must be at least 2, so at least one output byte plus the terminator fits.
        if (buf != null && bufLen >= 1 && text != null && textLen >= 2)
        {
            // One slot is held back for the final zero, so every length check below compares
            // against textLen less one.
            textLen = textLen - 1;
            byte first = *buf;
            if (first != 17)
            {
                int index = 0;
                // A leading 16 takes a two-byte header: byte 16, then buf[2]. The text follows
                // from buf[3]. Both buffers must hold at least 3 bytes, or the call returns with
                // nothing terminated.
                if (first == 16)
                {
                    if (textLen < 3 || bufLen < 3)
                        return;
                    *text = 16;
                    *(text + 1) = (sbyte) *(buf + 2);
                    length = 2;
                    *(text + 2) = 0;
                    // buf[1] is never copied; reading resumes after the header at buf[3].
                    index = 3;
                }
                // When the first byte is neither 16 nor 17, index starts at 0, so that first byte
                // itself goes through the filter below.
                while (index < bufLen)
                {
                    if (length >= textLen)
                        break;
                    // Bytes 0, 6 to 31 and 128 to 158 are skipped. The cast (byte)(c + 128) wraps,
                    // so c = 130 gives 2, which is at most 30 and dropped, while c = 159 gives 31
                    // and is kept. Bytes 1 to 5 pass through unchanged.
                    byte c = *(buf + index);
                    ++index;
                    if (c == 138)
                    {
                        // Byte 138 is written out as 13 instead of being dropped.
                        c = 13;
                    }
                    else if ((c > 5 && c <= 31) || (byte) (c + 128) <= 30 || c == 0)
                    {
                        continue;
                    }
                    *(text + length) = (sbyte) c;
                    // length counts only bytes written, so dropped bytes leave no gaps in text.
                    ++length;
                }
            }
            else
            {
                *text = 21;
                // With bufLen 2 or less no pairs are read, and text ends up as marker 21 followed
                // by the terminator.
                length = 1;
                *(text + 1) = 0;
                if (2 < bufLen)
                {
                    // position runs two ahead of the pair start: reading begins at buf[1] with
                    // position 2, and each pair adds 2. For bufLen 5 the pairs buf[1..2] and
                    // buf[3..4] are read; for bufLen 4 only buf[1..2] is read.
                    int position = 2;
                    byte* ptr = buf + 1;
                    do
                    {
                        // The first byte of each pair is the high half, so bytes 0x20 and 0xAC
                        // give 0x20AC.
                        ushort ch = (ushort) (*ptr << 8);
                        ++ptr;
                        ++position;
                        ch = (ushort) (*ptr | ch);
                        ++ptr;
                        ++position;
                        // 57482 is mapped to 13. Values 0, 6 to 31 and 57472 to 57502 are skipped;
                        // the last range comes from the wrapping add of 8064 in the test below
                        // (57472 + 8064 wraps to 0, 57502 to 30).
                        if (ch == 57482)
                        {
                            ch = 13;
                        }
                        else if ((ch > 5 && ch <= 31) || (ushort) (ch + 8064) <= 30 || ch == 0)
                        {
                            // continue in a do-while jumps to the while test, so a skipped pair
                            // still advances position and the loop still ends.
                            continue;
                        }
                        // needed is the UTF-8 byte count: 1 below 128, 2 below 2048, else 3.
                        // Checking before writing stops the output before any partial sequence, so
                        // text never ends mid-character.
                        int needed = ch < 128 ? 1 : (ch < 2048 ? 2 : 3);
                        if (needed + length >= textLen)
                            break;
                        // For example, 233 becomes 0xC3 0xA9 (233 >> 6 = 3 ORed with 0xC0, and 233
                        // & 63 = 41 ORed with 0x80), and 0x20AC becomes 0xE2 0x82 0xAC. The
                        // constants -64, -128 and -32 are the sign-extended forms of 0xC0, 0x80
                        // and 0xE0.
                        if (ch < 128)
                        {
                            *(text + length) = (sbyte) ch;
                            ++length;
                        }
                        else if (ch < 2048)
                        {
                            *(text + length) = (sbyte) ((sbyte) (ch >> 6) | -64);
                            ++length;
                            *(text + length) = (sbyte) (ch & 63 | -128);
                            ++length;
                        }
                        else
                        {
                            *(text + length) = (sbyte) ((sbyte) (ch >> 12) | -32);
                            ++length;
                            *(text + length) = (sbyte) ((sbyte) (ch >> 6) & 63 | -128);
                            ++length;
                            *(text + length) = (sbyte) (ch & 63 | -128);
                            ++length;
                        }
                    } while (position < bufLen);
                }
            }
            *(text + length) = 0;
        }
    }

    /// <summary>
    /// Reports whether this object holds the lock, using the flag kept by ala and alb rather than
    /// asking the critical section.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool akz(Mediaportal.CEnterCriticalSection* t)
    {
        return t->isHeldByCurrentThread != 0;
    }

    /// <summary>
    /// Enters the critical section at most once per object: when the flag is already 1 it returns
    /// at once, so a second ala without alb does not enter again. It blocks until the lock is
    /// obtained, and the result is always true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ala(Mediaportal.CEnterCriticalSection* t)
    {
        if (t->isHeldByCurrentThread == 1)
        {
            return true;
        }
        else
        {
            EnterCriticalSection(akr(t->critSection));
            t->isHeldByCurrentThread = 1;
            return true;
        }
    }

    /// <summary>
    /// Leaves the critical section only when ala set the flag, so calling alb twice, or without
    /// ala, does not unbalance the lock. Clearing the flag lets a later ala enter again.
    /// </summary>
    internal static unsafe void alb(Mediaportal.CEnterCriticalSection* t)
    {
        if (t->isHeldByCurrentThread == 0)
            return;
        LeaveCriticalSection(akr(t->critSection));
        t->isHeldByCurrentThread = 0;
    }

    /// <summary>
    /// Forwards to the C runtime _time64, which returns seconds since the Unix epoch and also
    /// stores them through _Time when _Time is not null.
    /// </summary>
    internal static unsafe long alc(long* _Time)
    {
        return _time64(_Time);
    }

    /// <summary>
    /// Makes t share the exception held by _Rhs through __ExceptionPtrCopy, then returns t for
    /// chaining.
    /// </summary>
    [SpecialName]
    internal static unsafe std._Exception_ptr* alg(
        std._Exception_ptr* t,
        std._Exception_ptr* _Rhs)
    {
        __ExceptionPtrCopy(t, _Rhs);
        return t;
    }

    /// <summary>
    /// Placement form of new: nothing is allocated and _Size is ignored; the object is built at
    /// _Where, which is returned unchanged.
    /// </summary>
    internal static unsafe void* @new(uint _Size, void* _Where)
    {
        return _Where;
    }

    internal static unsafe void delete(void* _Ptr, void* _Where)
    {
    }

    /// <summary>
    /// _N counts 2-byte chars, so it is doubled into a byte count for memmove, which handles
    /// overlapping ranges.
    /// </summary>
    internal static unsafe char* wmemmove(char* _S1, char* _S2, uint _N)
    {
        return (char*) memmove(_S1, _S2, _N * 2U);
    }

    /// <summary>
    /// Same as wmemmove: _Count chars are moved as _Count * 2 bytes.
    /// </summary>
    internal static unsafe char* ali(char* _First1, char* _First2, uint _Count)
    {
        return (char*) memmove(_First1, _First2, _Count * 2U);
    }

    internal static unsafe void alj(char* _Left, char* _Right)
    {
        *_Left = *_Right;
    }

    /// <summary>
    /// Compares _Count bytes as unsigned values and returns -1, 0 or 1; a zero count yields 0.
    /// Tracing "ab" against "ac" with count 2: 'a' equals 'a', remaining drops to 1, and the next
    /// pair is 'b' and 'c'. Since left &lt; right, the loop ends with the preset -1.
    /// </summary>
    internal static unsafe int alk(sbyte* _First1, sbyte* _First2, uint _Count)
    {
        uint remaining = _Count;
        sbyte* ptr = _First2;
        int result = 0;
        if (_Count != 0U)
        {
            byte left = (byte) *_First1;
            byte right = (byte) *_First2;
            result = -1;
            if (left >= right)
            {
                // offset lets one pointer walk both strings: the left byte is read at ptr +
                // offset.
                int offset = (int) (_First1 - _First2);
                do
                {
                    if (left > right)
                    {
                        result = 1;
                        break;
                    }
                    // This test follows the greater-than test, so the last pair is still compared
                    // before 0 is returned.
                    if (remaining == 1U)
                    {
                        result = 0;
                        break;
                    }
                    --remaining;
                    ++ptr;
                    left = (byte) *(ptr + offset);
                    right = (byte) *ptr;
                } while (left >= right);
            }
        }

        return result;
    }

    /// <summary>
    /// Returns the number of bytes before the first zero; an empty string gives 0. _First must not
    /// be null.
    /// </summary>
    internal static unsafe uint all(sbyte* _First)
    {
        sbyte* end = _First;
        if (*_First != 0)
        {
            do
            {
                end += 1;
            }
            while (*end != 0);
        }

        return (uint) (end - _First);
    }

    /// <summary>
    /// Byte version of the move helpers: copies _Count bytes and returns _First1.
    /// </summary>
    internal static unsafe sbyte* aln(sbyte* _First1, sbyte* _First2, uint _Count)
    {
        return (sbyte*) memmove(_First1, _First2, _Count);
    }

    internal static unsafe void alo(sbyte* _Left, sbyte* _Right)
    {
        *_Left = *_Right;
    }

    internal static unsafe void alp(std._Iterator_base0* t, void* parent)
    {
    }

    /// <summary>
    /// Attaches the iterator to the container's proxy; with a null parent, _Mycont keeps its old
    /// value.
    /// </summary>
    internal static unsafe void als(std._Iterator_base12* t, std._Container_base12* _Parent)
    {
        if (_Parent == null)
            return;
        t->_Mycont = _Parent->_Myproxy;
    }

    /// <summary>
    /// Returns t without taking anything from other.
    /// </summary>
    [SpecialName]
    internal static unsafe std.eb* alt(std.eb* t, std.eb* other)
    {
        return t;
    }

    /// <summary>
    /// Passes t to cdc viewed as its base exception; alz and amb do the same for their types.
    /// </summary>
    internal static unsafe void alv(std.runtime_error* t)
    {
        cdc((std.exception*) t);
    }

    /// <summary>
    /// Copies the shared _Ptr value into t and passes it to ccx before returning t.
    /// </summary>
    [SpecialName]
    internal static unsafe std.locale* alx(std.locale* t, std.locale* _Right)
    {
        int ptr = _Right->_Ptr;
        t->_Ptr = ptr;
        ccx(ptr);
        return t;
    }

    internal static unsafe void alz(std.system_error* t)
    {
        cdc((std.exception*) t);
    }

    internal static unsafe void amb(std.ios_base.failure* t)
    {
        cdc((std.exception*) t);
    }

    /// <summary>
    /// Orders events by network_id, then by transport_stream_id, both compared as unsigned, so
    /// negative values sort after positive ones. No other field is compared, so two events on the
    /// same network and stream count as equal.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ame(stEPGEvent* t, stEPGEvent* rhs)
    {
        uint left = (uint) t->network_id;
        uint right = (uint) rhs->network_id;
        if (left != right)
            return left < right;

        return (uint) t->transport_stream_id < (uint) rhs->transport_stream_id;
    }

    /// <summary>
    /// Reads one bit, counting from the most significant bit of byteptr[0]. For bit_index 10,
    /// byteIndex is 1 and the shift is 8 - 10 + 7 = 5, so mask 0x20 tests the third bit from the
    /// top of byteptr[1]. t is not used.
    /// </summary>
    internal static unsafe int amf(DishDecode* t, int bit_index, byte* byteptr)
    {
        int byteIndex = bit_index / 8;
        return (byteptr[byteIndex] & 1 << byteIndex * 8 - bit_index + 7) != 0 ? 1 : 0;
    }

    /// <summary>
    /// Reads bit_count bits from bit_index onward and packs them most significant first. Over byte
    /// 0xAB with bit_index 4 and bit_count 4, the bits are 1, 0, 1, 1, giving 0xB. A zero or
    /// negative count returns 0; beyond 32 bits, the earliest bits are shifted out.
    /// </summary>
    internal static unsafe uint amg(DishDecode* t, int bit_index, int bit_count, byte* byteptr)
    {
        uint result = 0;
        if (0 < bit_count)
        {
            int index = bit_index;
            int remaining = bit_count;
            do
            {
                int byteIndex = index / 8;
                result = result << 1 | ((byteptr[byteIndex] & 1 << byteIndex * 8 - index + 7) != 0 ? 1U : 0U);
                ++index;
                --remaining;
            } while (0 < remaining);
        }
        return result;
    }

    /// <summary>
    /// Forwards to apn on the same pointer viewed as std.fu; amp and amq forward the same way to
    /// api and aot.
    /// </summary>
    internal static unsafe void amk(std.eo* t)
    {
        apn((std.fu*) t);
    }

    internal static unsafe void amp(std.ep* t)
    {
        api((std.fs*) t);
    }

    internal static unsafe void amq(std.eq* t)
    {
        aot((std.fo*) t);
    }

    /// <summary>
    /// Copies each field of other into t and returns t. Both strings go through aqn with offset 0
    /// and count uint.MaxValue, which takes the whole source; the language field goes through aok.
    /// </summary>
    internal static unsafe stEPGEvent* amu(stEPGEvent* t, stEPGEvent* other)
    {
        t->program_id = other->program_id;
        t->network_id = other->network_id;
        t->transport_stream_id = other->transport_stream_id;
        t->event_id = other->event_id;
        t->start_time = other->start_time;
        t->duration = other->duration;
        aqn(&t->title, &other->title, 0U, uint.MaxValue);
        aqn(&t->description, &other->description, 0U, uint.MaxValue);
        t->bcoding = other->bcoding;
        aok(&t->iso_639_2_lang, &other->iso_639_2_lang);
        return t;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ank(CEpgDecoder* t)
    {
        return t->isGracenote != 0;
    }

    /// <summary>
    /// Returns true for NetworkID 59 or 9018 whatever the PID; otherwise true only when PID is 3002
    /// or 3003. t is not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool anl(CEpgDecoder* t, int NetworkID, int PID)
    {
        switch (NetworkID)
        {
            case 59:
            case 9018:
                return true;
            default:
                switch (PID)
                {
                    case 3002:
                    case 3003:
                        return true;
                    default:
                        return false;
                }
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool anm(CEpgDecoder* t)
    {
        return t->bGracenote != 0;
    }

    /// <summary>
    /// Sets t to the empty inline state (_Myres 15, size 0, zero in the buffer) before copying, so
    /// aqn works on a valid target; the copy then takes all of _Right.
    /// </summary>
    [SpecialName]
    internal static unsafe std.ed* anv(std.ed* t, std.ed* _Right)
    {
        t->_Myres = 15U;
        t->_Mysize = 0U;
        t->_Bx._Buf[0] = 0;
        aqn(t, _Right, 0U, uint.MaxValue);
        return t;
    }

    internal static unsafe std.ed* anv(std.ed* t)
    {
        t->_Myres = 15U;
        t->_Mysize = 0U;
        t->_Bx._Buf[0] = 0;
        return t;
    }

    /// <summary>
    /// Measures _Ptr up to its zero byte and copies that many bytes; the zero itself is not
    /// counted. _Ptr must not be null.
    /// </summary>
    internal static unsafe std.ed* anv(std.ed* t, sbyte* _Ptr)
    {
        t->_Myres = 15U;
        t->_Mysize = 0U;
        t->_Bx._Buf[0] = 0;
        sbyte* end = _Ptr;
        if (*_Ptr != 0)
        {
            do
            {
                end += 1;
            }
            while (*end != 0);
        }

        aqn(t, _Ptr, (uint) (end - _Ptr));
        return t;
    }

    /// <summary>
    /// Builds t empty, then hands _Right to the two-argument aqn, which moves its contents out and
    /// leaves _Right empty.
    /// </summary>
    internal static unsafe std.ed* cfg(std.ed* t, std.ed* _Right)
    {
        t->_Myres = 15U;
        t->_Mysize = 0U;
        t->_Bx._Buf[0] = 0;
        aqn(t, _Right);
        return t;
    }

    /// <summary>
    /// Move-assigns through aqn, which frees t's old heap block first.
    /// </summary>
    internal static unsafe std.ed* anw(std.ed* t, std.ed* _Right)
    {
        aqn(t, _Right);
        return t;
    }

    /// <summary>
    /// Frees the heap block only when _Myres shows one (16 or more), then returns to the empty
    /// inline state, so a repeated call is harmless.
    /// </summary>
    internal static unsafe void anx(std.ed* t)
    {
        if (t->_Myres >= 16U)
            delete(t->_Bx._Ptr);
        t->_Myres = 15U;
        t->_Mysize = 0U;
        t->_Bx._Buf[0] = 0;
    }

    /// <summary>
    /// Copy-assigns all of _Right and returns whatever aqn returns.
    /// </summary>
    internal static unsafe std.ed* cfh(std.ed* t, std.ed* _Right)
    {
        return aqn(t, _Right, 0U, uint.MaxValue);
    }

    internal static unsafe std.ed* anw(std.ed* t, sbyte* _Ptr)
    {
        sbyte* end = _Ptr;
        if (*_Ptr != 0)
        {
            do
            {
                end += 1;
            }
            while (*end != 0);
        }

        aqn(t, _Ptr, (uint) (end - _Ptr));
        return t;
    }

    /// <summary>
    /// Forwards to anz, which copies the whole of _Right into t.
    /// </summary>
    internal static unsafe std.ed* any(std.ed* t, std.ed* _Right)
    {
        anz(t, _Right);
        return t;
    }

    internal static unsafe uint aod(std.ed* t)
    {
        return t->_Mysize;
    }

    /// <summary>
    /// Compares all of t with the zero-terminated _Ptr and returns the result of the five-argument
    /// aoe.
    /// </summary>
    internal static unsafe int aoe(std.ed* t, sbyte* _Ptr)
    {
        sbyte* end = _Ptr;
        if (*_Ptr != 0)
        {
            do
            {
                end += 1;
            }
            while (*end != 0);
        }

        return aoe(t, 0U, t->_Mysize, _Ptr, (uint) (end - _Ptr));
    }

    /// <summary>
    /// Same pattern as anv for the narrower string: _Myres 7 marks the inline state, and 8 or more
    /// a heap block.
    /// </summary>
    [SpecialName]
    internal static unsafe std.en* aof(std.en* t, std.en* _Right)
    {
        t->_Myres = 7U;
        t->_Mysize = 0U;
        t->_Bx._Buf[0] = 0;
        aqy(t, _Right, 0U, uint.MaxValue);
        return t;
    }

    internal static unsafe void aog(std.en* t)
    {
        if (t->_Myres >= 8U)
            delete(t->_Bx._Ptr);
        t->_Myres = 7U;
        t->_Mysize = 0U;
        t->_Bx._Buf[0] = 0;
    }

    internal static unsafe uint aoh(std.en* t)
    {
        return t->_Mysize;
    }

    /// <summary>
    /// Sets all three pointers to null, the empty state that ark and the size methods expect.
    /// </summary>
    internal static unsafe std.fm* aoi(std.fm* t)
    {
        t->_Myfirst = null;
        t->_Mylast = null;
        t->_Myend = null;
        return t;
    }

    internal static unsafe void aoj(std.fm* t)
    {
        ark(t);
    }

    internal static unsafe std.fn* aol(std.fm* t, std.fn* result)
    {
        result->_Ptr = t->_Myfirst;
        return result;
    }

    internal static unsafe std.fn* aom(std.fm* t, std.fn* result)
    {
        result->_Ptr = t->_Mylast;
        return result;
    }

    /// <summary>
    /// Each stEPGLanguage takes 68 bytes, so size is the byte span divided by 68: a span of 204
    /// bytes gives 3.
    /// </summary>
    internal static unsafe uint aon(std.fm* t)
    {
        return (uint) ((int) ((byte*) t->_Mylast - (byte*) t->_Myfirst) / 68);
    }

    /// <summary>
    /// No range check is made; _Pos must be below aon, or the pointer lands past the live elements.
    /// </summary>
    internal static unsafe stEPGLanguage* aoo(std.fm* t, uint _Pos)
    {
        return (stEPGLanguage*) ((byte*) t->_Myfirst + (int) (_Pos * 68U));
    }

    /// <summary>
    /// Appends a copy of *_Val. When _Val points into this vector, its index is saved first, so the
    /// element can be found again from _Myfirst after arj, which can change _Myfirst.
    /// </summary>
    internal static unsafe void aop(std.fm* t, stEPGLanguage* _Val)
    {
        stEPGLanguage* last = t->_Mylast;
        bool inside = _Val < last && t->_Myfirst <= _Val;

        if (inside)
        {
            long index = ((byte*) _Val - (byte*) t->_Myfirst) / 68;

            // arj is called only when the vector is full, that is, when _Mylast equals _Myend.
            if (last == t->_Myend)
                arj(t, 1U);
            stEPGLanguage* source = (stEPGLanguage*) ((byte*) t->_Myfirst + index * 68);
            stEPGLanguage* dest = t->_Mylast;

            bool constructed = false;
            try
            {
                // A null destination constructs nothing but still counts as done, so _Mylast
                // advances anyway.
                if (dest == null)
                {
                    constructed = true;
                }
                else
                {
                    amx(dest, source);
                    constructed = true;
                }
            }
            finally
            {
                // If amx throws, constructed stays false and the slot goes to placement delete,
                // which frees nothing; the exception then continues, and _Mylast is not advanced.
                if (!constructed)
                    delete(dest, dest);
            }

            t->_Mylast = (stEPGLanguage*) ((byte*) t->_Mylast + 68);
        }
        else
        {
            if (last == t->_Myend)
                arj(t, 1U);
            stEPGLanguage* dest = t->_Mylast;

            bool constructed = false;
            try
            {
                if (dest == null)
                {
                    constructed = true;
                }
                else
                {
                    amx(dest, _Val);
                    constructed = true;
                }
            }
            finally
            {
                if (!constructed)
                    delete(dest, dest);
            }

            t->_Mylast = (stEPGLanguage*) ((byte*) t->_Mylast + 68);
        }
    }

    /// <summary>
    /// Like the other begin and end helpers here, it stores a container pointer in the caller's
    /// result struct and returns that same result.
    /// </summary>
    internal static unsafe std.fp* aov(std.fo* t, std.fp* result)
    {
        result->_Ptr = t->_Myhead;
        return result;
    }

    internal static unsafe uint apb(std.fq* t)
    {
        return t->_Mysize;
    }

    internal static unsafe std.ft* apj(std.fs* t, std.ft* result)
    {
        result->_Ptr = t->_Myhead;
        return result;
    }

    internal static unsafe std.fv* app(std.fu* t, std.fv* result)
    {
        result->_Ptr = t->_Myhead;
        return result;
    }

    internal static unsafe uint apq(std.fu* t)
    {
        return t->_Mysize;
    }

    /// <summary>
    /// The node's value starts 16 bytes into the node.
    /// </summary>
    internal static unsafe std.fw* apt(std.fv* t)
    {
        return (std.fw*) ((byte*) t->_Ptr + 16);
    }

    internal static unsafe std.fv* apu(std.fv* t)
    {
        // avv moves the iterator in place, and apu then returns the moved iterator.
        avv((std.hh*) t);
        return t;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool apv(std.dc* t, std.dc* _Right)
    {
        return t->_Ptr == _Right->_Ptr;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool apw(std.dc* t, std.dc* _Right)
    {
        return t->_Ptr != _Right->_Ptr;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool apx(std.db* t, std.db* _Right)
    {
        return t->_Ptr != _Right->_Ptr;
    }

    internal static unsafe std.fp* apy(std.fp* t)
    {
        t->_Ptr = null;
        return t;
    }

    /// <summary>
    /// In this node type the value sits 12 bytes in.
    /// </summary>
    internal static unsafe std.fx* apz(std.fp* t)
    {
        return (std.fx*) ((byte*) t->_Ptr + 12);
    }

    internal static unsafe std.fp* aqa(std.fp* t)
    {
        awb((std.hk*) t);
        return t;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aqb(std.cz* t, std.cz* _Right)
    {
        return t->_Ptr == _Right->_Ptr;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aqc(std.cz* t, std.cz* _Right)
    {
        return t->_Ptr != _Right->_Ptr;
    }

    internal static unsafe std.fn* aqd(std.fn* t)
    {
        t->_Ptr = null;
        return t;
    }

    internal static unsafe stEPGLanguage* aqe(std.fn* t)
    {
        return t->_Ptr;
    }

    /// <summary>
    /// Steps to the next stEPGLanguage by adding 68 bytes.
    /// </summary>
    internal static unsafe std.fn* aqf(std.fn* t)
    {
        t->_Ptr = (stEPGLanguage*) ((byte*) t->_Ptr + 68);

        return t;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aqg(std.cy* t, std.cy* _Right)
    {
        return t->_Ptr != _Right->_Ptr;
    }

    /// <summary>
    /// Event data sits 8 bytes into the node.
    /// </summary>
    internal static unsafe stEPGEvent* aqh(std.fr* t)
    {
        return (stEPGEvent*) ((byte*) t->_Ptr + 8);
    }

    internal static unsafe void aqj(std.fx* t)
    {
        amo((stEPGEvent*) &t->_Myval);
    }

    internal static unsafe void aqk(std.fw* t)
    {
        amm((stEPGChannel*) &t->_Myval);
    }

    internal static unsafe void aql(std.gh* t)
    {
        amo((stEPGEvent*) &t->_Myval);
    }

    internal static unsafe void aqm(std.gi* t)
    {
        amm((stEPGChannel*) &t->_Myval);
    }

    /// <summary>
    /// Moves _Right into t; a self-move is skipped. t's heap block is freed first. Then either the
    /// inline bytes are copied, including the terminator (size + 1), or the heap pointer is taken
    /// over and cleared in _Right.
    /// </summary>
    internal static unsafe std.ed* aqn(std.ed* t, std.ed* _Right)
    {
        if (t != _Right)
        {
            if (t->_Myres >= 16U)
                delete(t->_Bx._Ptr);
            t->_Myres = 15U;
            t->_Mysize = 0U;
            t->_Bx._Buf[0] = 0;
            if (_Right->_Myres < 16U)
            {
                memmove(t, _Right, _Right->_Mysize + 1);
            }
            else
            {
                t->_Bx._Ptr = _Right->_Bx._Ptr;
                _Right->_Bx._Ptr = null;
            }

            t->_Mysize = _Right->_Mysize;
            t->_Myres = _Right->_Myres;
            // Zeroing _Right's size and _Myres means a later anx on it frees nothing, since anx
            // frees only at 16 or more; the heap block now belongs to t alone.
            _Right->_Mysize = 0;
            _Right->_Myres = 0;
        }

        return t;
    }

    internal static unsafe std.ed* anz(std.ed* t, std.ed* _Right)
    {
        anz(t, _Right, 0U, uint.MaxValue);
        return t;
    }

    internal static unsafe std.ed* cfi(std.ed* t, std.ed* _Right)
    {
        aqn(t, _Right, 0U, uint.MaxValue);
        return t;
    }

    /// <summary>
    /// Assigns from a zero-terminated string by measuring it and passing the length to the
    /// three-argument aqn.
    /// </summary>
    internal static unsafe std.ed* aqn(std.ed* t, sbyte* _Ptr)
    {
        sbyte* end = _Ptr;
        if (*_Ptr != 0)
        {
            do
            {
                end += 1;
            }
            while (*end != 0);
        }

        aqn(t, _Ptr, (uint) (end - _Ptr));
        return t;
    }

    /// <summary>
    /// Like the other one-line allocator helpers here, it keeps no state and returns t.
    /// </summary>
    internal static unsafe std.gk* aqv(std.gk* t, std.fy* _Al)
    {
        return t;
    }

    internal static unsafe void aqw(std.gk* t)
    {
    }

    internal static unsafe std.fy* aqx(std.fy* t)
    {
        return t;
    }

    [SpecialName]
    internal static unsafe std.fy* aqx(std.fy* t, std.fy* other)
    {
        return t;
    }

    internal static unsafe std.gl* arb(std.gl* t, std.ga* _Al)
    {
        return t;
    }

    internal static unsafe void arc(std.gl* t)
    {
    }

    [SpecialName]
    internal static unsafe std.ga* ard(std.ga* t, std.ga* other)
    {
        return t;
    }

    /// <summary>
    /// Capacity in elements is (_Myend - _Myfirst) / 68.
    /// </summary>
    internal static unsafe uint are(std.fm* t)
    {
        return (uint) ((int) ((byte*) t->_Myend - (byte*) t->_Myfirst) / 68);
    }

    internal static unsafe std.cy* aol(std.fm* t, std.cy* result)
    {
        result->_Ptr = t->_Myfirst;
        return result;
    }

    internal static unsafe std.cy* aom(std.fm* t, std.cy* result)
    {
        result->_Ptr = t->_Mylast;
        return result;
    }

    /// <summary>
    /// Runs amy on each element in [_First, _Last); the storage itself is not freed.
    /// </summary>
    internal static unsafe void arh(std.fm* t, stEPGLanguage* _First, stEPGLanguage* _Last)
    {
        for (stEPGLanguage* ptr = _First; ptr != _Last; ptr = (stEPGLanguage*) ((byte*) ptr + 68))
            amy(ptr);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ari(std.fm* t, stEPGLanguage* _Ptr)
    {
        return _Ptr < t->_Mylast && t->_Myfirst <= _Ptr;
    }

    /// <summary>
    /// Calls ccv, runs amy on each element, then frees the block. Nulling the pointers afterwards
    /// makes the size 0 and turns a repeat call into a no-op.
    /// </summary>
    internal static unsafe void ark(std.fm* t)
    {
        if (t->_Myfirst != null)
        {
            ccv((std._Container_base0*) t);
            stEPGLanguage* last = t->_Mylast;
            stEPGLanguage* ptr = t->_Myfirst;
            if (ptr != last)
            {
                do
                {
                    amy(ptr);
                    ptr = (stEPGLanguage*) ((byte*) ptr + 68);
                }
                while (ptr != last);
            }

            delete(t->_Myfirst);
        }

        t->_Myfirst = null;
        t->_Mylast = null;
        t->_Myend = null;
    }

    internal static unsafe void arl(std.fm* t, stEPGLanguage* first, stEPGLanguage* last)
    {
    }

    internal static unsafe std.go* arm(std.go* t, std.gc* _Al)
    {
        t->_Myfirst = null;
        t->_Mylast = null;
        t->_Myend = null;
        return t;
    }

    internal static unsafe void arn(std.go* t)
    {
    }

    internal static unsafe std.gc* aro(std.gc* t)
    {
        return t;
    }

    [SpecialName]
    internal static unsafe std.gc* aro(std.gc* t, std.gc* other)
    {
        return t;
    }

    /// <summary>
    /// _Count is ignored; the whole block is freed at once.
    /// </summary>
    internal static unsafe void arp(std.gc* t, stEPGLanguage* _Ptr, uint _Count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Looks up _Keyval through aus and stores the node it finds in result.
    /// </summary>
    internal static unsafe std.fp* ars(std.fo* t, std.fp* result, uint* _Keyval)
    {
        result->_Ptr = aus(t, _Keyval);
        return result;
    }

    internal static unsafe std.gs._Node** art(std.fo* t)
    {
        return (std.gs._Node**) t->_Myhead;
    }

    internal static unsafe void arv(std.gt* t)
    {
        delete(t->_Myhead);
    }

    /// <summary>
    /// The key lies 12 bytes into each node.
    /// </summary>
    internal static unsafe uint* arw(std.gs._Node* _Pnode)
    {
        return (uint*) ((byte*) _Pnode + 12);
    }

    internal static unsafe std.gp* arx(std.gp* t)
    {
        return t;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ary(std.dd* t, uint* _Left, uint* _Right)
    {
        return *_Left < *_Right;
    }

    internal static unsafe std.fr* arz(std.fq* t, std.fr* result)
    {
        result->_Ptr = t->_Myhead;
        return result;
    }

    internal static unsafe std.da* arz(std.fq* t, std.da* result)
    {
        result->_Ptr = t->_Myhead;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool asa(std.fq* t)
    {
        return t->_Mysize == 0U;
    }

    /// <summary>
    /// Swaps heads and sizes; swapping with itself returns before ccw is called.
    /// </summary>
    internal static unsafe void asc(std.fq* t, std.fq* _Right)
    {
        if (t == _Right)
            return;
        ccw((std._Container_base0*) t, (std._Container_base0*) _Right);
        std.gv._Node* head = t->_Myhead;
        t->_Myhead = _Right->_Myhead;
        _Right->_Myhead = head;
        uint size = t->_Mysize;
        t->_Mysize = _Right->_Mysize;
        _Right->_Mysize = size;
    }

    internal static unsafe void asg(std.fq* t)
    {
        apd(t);
    }

    internal static unsafe void asi(std.gu* t)
    {
        delete(t->_Myhead);
    }

    internal static unsafe std.gv._Node** asj(std.gv._Node* _Pnode)
    {
        return (std.gv._Node**) _Pnode;
    }

    /// <summary>
    /// Returns the link at offset 4, while asj returns the one at offset 0.
    /// </summary>
    internal static unsafe std.gv._Node** ask(std.gv._Node* _Pnode)
    {
        return (std.gv._Node**) ((byte*) _Pnode + 4);
    }

    internal static unsafe std.ge* asl(std.ge* t)
    {
        return t;
    }

    [SpecialName]
    internal static unsafe std.ge* asl(std.ge* t, std.ge* other)
    {
        return t;
    }

    internal static unsafe void asm(std.gw* t, std.gv._Node* _Ptr, uint _Count)
    {
        delete(_Ptr);
    }

    internal static unsafe std.ft* asp(std.fs* t, std.ft* result, int* _Keyval)
    {
        result->_Ptr = avg(t, _Keyval);
        return result;
    }

    internal static unsafe void asr(std.ha* t)
    {
        delete(t->_Myhead);
    }

    internal static unsafe int* ass(std.hb._Node* _Pnode)
    {
        return (int*) ((byte*) _Pnode + 12);
    }

    internal static unsafe std.gx* ast(std.gx* t)
    {
        return t;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool asu(std.de* t, int* _Left, int* _Right)
    {
        return *_Left < *_Right;
    }

    internal static unsafe std.fv* asw(std.fu* t, std.fv* result, ulong* _Keyval)
    {
        result->_Ptr = avl(t, _Keyval);
        return result;
    }

    /// <summary>
    /// Destroys a subtree. A node whose byte at offset 89 is nonzero ends the walk, so a call on
    /// such a node does nothing. For each other node, the subtree linked at offset 8 is cleared by
    /// recursion, and the link at offset 0 is followed by the loop. The stEPGChannel at offset 24
    /// is destroyed by amm before the node is freed, so recursion depth follows only the offset-8
    /// links.
    /// </summary>
    internal static unsafe void asx(std.fu* t, std.hf._Node* _Rootnode)
    {
        std.hf._Node* next = _Rootnode;
        if (*((sbyte*) _Rootnode + 89) != 0)
            return;
        do
        {
            asx(t, *(std.hf._Node**) ((byte*) next + 8));
            // next is read before the node is freed, because the node cannot be read after delete.
            next = *(std.hf._Node**) next;
            std.fw* value = (std.fw*) ((byte*) _Rootnode + 16);
            amm((stEPGChannel*) ((byte*) value + 8));
            delete(_Rootnode);
            _Rootnode = next;
        }
        while (*((sbyte*) next + 89) == 0);
    }

    /// <summary>
    /// asy, asz and ata return the head node's links at offsets 0, 8 and 4, the same offsets that
    /// asx follows.
    /// </summary>
    internal static unsafe std.hf._Node** asy(std.fu* t)
    {
        return (std.hf._Node**) t->_Myhead;
    }

    internal static unsafe std.hf._Node** asz(std.fu* t)
    {
        return (std.hf._Node**) ((byte*) t->_Myhead + 8);
    }

    internal static unsafe std.hf._Node** ata(std.fu* t)
    {
        return (std.hf._Node**) ((byte*) t->_Myhead + 4);
    }

    internal static unsafe void atc(std.hg* t)
    {
        delete(t->_Myhead);
    }

    /// <summary>
    /// The 64-bit key lies 16 bytes into the node, ahead of the channel data that asx reaches at
    /// offset 24.
    /// </summary>
    internal static unsafe ulong* atd(std.hf._Node* _Pnode)
    {
        return (ulong*) ((byte*) _Pnode + 16);
    }
}
