using System;

internal partial class Module1
{
    /// <summary>
    /// Where the chars of a narrow string start: the inline buffer below a capacity of 16, else
    /// the heap buffer.
    /// </summary>
    internal static unsafe sbyte* StringChars(std.ed* t)
    {
        return t->_Myres < 16U ? t->_Bx._Buf : t->_Bx._Ptr;
    }

    /// <summary>
    /// Makes room for _Newsize chars and returns where they start. Up to 15 fit inline, also in a
    /// string left with capacity 0 by a move; more go to a heap buffer of capacity _Newsize | 15
    /// that keeps the current chars.
    /// </summary>
    internal static unsafe sbyte* StringReserve(std.ed* t, uint _Newsize)
    {
        if (t->_Myres < _Newsize && _Newsize >= 16U)
        {
            sbyte* ptr = (sbyte*) @new((_Newsize | 15U) + 1U);
            memmove(ptr, StringChars(t), t->_Mysize);
            if (t->_Myres >= 16U)
                delete(t->_Bx._Ptr);
            t->_Bx._Ptr = ptr;
            t->_Myres = _Newsize | 15U;
        }

        return StringChars(t);
    }

    /// <summary>
    /// Assigns at most _Count chars of _Right from _Roff on; uint.MaxValue takes the rest. An
    /// offset past _Right's size throws. Assigning a part of t to itself moves it to the front.
    /// </summary>
    internal static unsafe std.ed* aqn(std.ed* t, std.ed* _Right, uint _Roff, uint _Count)
    {
        if (_Right->_Mysize < _Roff)
            throw new ArgumentOutOfRangeException(nameof(_Roff));
        uint num = _Right->_Mysize - _Roff;
        if (_Count < num)
            num = _Count;
        return aqn(t, StringChars(_Right) + _Roff, num);
    }

    internal static unsafe std.ed* aqn(std.ed* t, sbyte* _Ptr, uint _Count)
    {
        sbyte* chars = StringReserve(t, _Count);
        memmove(chars, _Ptr, _Count);
        t->_Mysize = _Count;
        chars[_Count] = 0;
        return t;
    }

    /// <summary>
    /// Appends at most _Count chars of _Right from _Roff on. The source is found after any growth,
    /// so a string can be appended to itself.
    /// </summary>
    internal static unsafe std.ed* anz(std.ed* t, std.ed* _Right, uint _Roff, uint _Count)
    {
        if (_Right->_Mysize < _Roff)
            throw new ArgumentOutOfRangeException(nameof(_Roff));
        uint num = _Right->_Mysize - _Roff;
        if (_Count < num)
            num = _Count;
        uint size = t->_Mysize;
        sbyte* chars = StringReserve(t, size + num);
        memmove(chars + size, StringChars(_Right) + _Roff, num);
        t->_Mysize = size + num;
        chars[size + num] = 0;
        return t;
    }

    /// <summary>
    /// Compares chars [_Off, _Off + _N0) of t with _Count chars at _Ptr: alk over the shorter,
    /// then the shorter is less.
    /// </summary>
    internal static unsafe int aoe(std.ed* t, uint _Off, uint _N0, sbyte* _Ptr, uint _Count)
    {
        int result = alk(StringChars(t) + _Off, _Ptr, _N0 < _Count ? _N0 : _Count);
        if (result != 0)
            return result;
        return _N0 < _Count ? -1 : (_N0 == _Count ? 0 : 1);
    }

    /// <summary>
    /// The wide aqn: up to 7 chars inline, more in a heap buffer of capacity _Count | 7.
    /// </summary>
    internal static unsafe std.en* aqy(std.en* t, std.en* _Right, uint _Roff, uint _Count)
    {
        if (_Right->_Mysize < _Roff)
            throw new ArgumentOutOfRangeException(nameof(_Roff));
        uint num = _Right->_Mysize - _Roff;
        if (_Count < num)
            num = _Count;
        if (t->_Myres < num)
        {
            if (t->_Myres >= 8U)
                delete(t->_Bx._Ptr);
            t->_Myres = num | 7U;
            t->_Bx._Ptr = (char*) @new((num | 7U) * 2U + 2U);
        }

        char* chars = t->_Myres < 8U ? (char*) t->_Bx._Buf : t->_Bx._Ptr;
        char* source = _Right->_Myres < 8U ? (char*) _Right->_Bx._Buf : _Right->_Bx._Ptr;
        wmemmove(chars, source + _Roff, num);
        t->_Mysize = num;
        chars[num] = '\0';
        return t;
    }

    /// <summary>
    /// Copy-constructs a language record: both strings start empty, then bdq copies every field.
    /// </summary>
    internal static unsafe void amx(stEPGLanguage* t, stEPGLanguage* _Right)
    {
        anv((std.ed*) ((byte*) t + 4));
        anv((std.ed*) ((byte*) t + 32));
        bdq(t, _Right);
    }

    internal static unsafe void amy(stEPGLanguage* t)
    {
        anx((std.ed*) ((byte*) t + 32));
        anx((std.ed*) ((byte*) t + 4));
    }

    /// <summary>
    /// Makes room for _Count more records. When the spare capacity is short, the records move to
    /// a block grown by half, or to the size needed when that is more, as bhe does.
    /// </summary>
    internal static unsafe void arj(std.fm* t, uint _Count)
    {
        uint size = aon(t);
        uint capacity = are(t);
        // The largest count of 68-byte records whose byte size fits in 32 bits.
        if (63161283U - _Count < size)
            throw new ArgumentOutOfRangeException(nameof(_Count));
        if (size + _Count <= capacity)
            return;
        uint newCapacity = 63161283U - (capacity >> 1) < capacity ? 0U : capacity + (capacity >> 1);
        if (newCapacity < size + _Count)
            newCapacity = size + _Count;
        std.gc al = default(std.gc);
        stEPGLanguage* ptr = (stEPGLanguage*) @new(newCapacity * 68U);
        bcu(t->_Myfirst, t->_Mylast, ptr, &al);
        if (t->_Myfirst != null)
        {
            arh(t, t->_Myfirst, t->_Mylast);
            delete(t->_Myfirst);
        }

        t->_Myend = (stEPGLanguage*) ((byte*) ptr + newCapacity * 68U);
        t->_Mylast = (stEPGLanguage*) ((byte*) ptr + size * 68U);
        t->_Myfirst = ptr;
    }

    /// <summary>
    /// Copy-constructs each record of the range into _Dest on and returns the end written.
    /// </summary>
    internal static unsafe stEPGLanguage* bef(stEPGLanguage* _First, stEPGLanguage* _Last, stEPGLanguage* _Dest, std.gc* _Al, int _Unnamed_0, std._Nonscalar_ptr_iterator_tag _Unnamed_1)
    {
        for (; _First != _Last; _First = (stEPGLanguage*) ((byte*) _First + 68))
        {
            bev(_Al, _Dest, _First);
            _Dest = (stEPGLanguage*) ((byte*) _Dest + 68);
        }

        return _Dest;
    }

    /// <summary>
    /// Vector assignment: the old records are destroyed and copies of _Right's take their place.
    /// Assigning a vector to itself leaves it.
    /// </summary>
    internal static unsafe std.fm* aok(std.fm* t, std.fm* _Right)
    {
        if (t != _Right)
        {
            std.gc al = default(std.gc);
            arh(t, t->_Myfirst, t->_Mylast);
            t->_Mylast = t->_Myfirst;
            arj(t, aon(_Right));
            t->_Mylast = bcu(_Right->_Myfirst, _Right->_Mylast, t->_Myfirst, &al);
        }

        return t;
    }

    /// <summary>
    /// Copy-constructs an event: the strings and the language vector start empty, then amu copies
    /// every field.
    /// </summary>
    internal static unsafe void amn(stEPGEvent* t, stEPGEvent* _Right)
    {
        anv(&t->title);
        anv(&t->description);
        aoi(&t->iso_639_2_lang);
        amu(t, _Right);
    }

    internal static unsafe void amo(stEPGEvent* t)
    {
        aoj(&t->iso_639_2_lang);
        anx(&t->description);
        anx(&t->title);
    }

    /// <summary>
    /// A channel owns nothing, so a copy is its bytes and destroying it does nothing.
    /// </summary>
    internal static unsafe void aml(stEPGChannel* t, stEPGChannel* _Right)
    {
        *t = *_Right;
    }

    internal static unsafe void amm(stEPGChannel* t)
    {
    }

    /// <summary>
    /// Clears the list: the head is linked to itself and every node is freed with its event.
    /// </summary>
    internal static unsafe void apd(std.fq* t)
    {
        std.gv._Node* head = t->_Myhead;
        std.gv._Node* node = *asj(head);
        *asj(head) = head;
        *ask(head) = head;
        t->_Mysize = 0U;
        while (node != head)
        {
            std.gv._Node* next = *asj(node);
            bds(node, 1U);
            node = next;
        }
    }

    /// <summary>
    /// Lower bound: the first node whose key is not below *_Keyval, else the head. The root hangs
    /// at +4 of the head; a node's nil flag sits at +113, after the 100-byte pair at +12 and the
    /// colour byte.
    /// </summary>
    internal static unsafe std.gs._Node* aus(std.fo* t, uint* _Keyval)
    {
        std.dd comparator = default(std.dd);
        std.gs._Node* wherenode = t->_Myhead;
        std.gs._Node* node = *(std.gs._Node**) ((byte*) t->_Myhead + 4);
        while (*((byte*) node + 113) == 0)
        {
            if (ary(&comparator, arw(node), _Keyval))
            {
                node = *(std.gs._Node**) ((byte*) node + 8);
            }
            else
            {
                wherenode = node;
                node = *(std.gs._Node**) node;
            }
        }

        return wherenode;
    }

    /// <summary>
    /// Lower bound over the section map; its nil flag sits at +21, after the 8-byte pair at +12
    /// and the colour byte.
    /// </summary>
    internal static unsafe std.hb._Node* avg(std.fs* t, int* _Keyval)
    {
        std.de comparator = default(std.de);
        std.hb._Node* wherenode = t->_Myhead;
        std.hb._Node* node = *(std.hb._Node**) ((byte*) t->_Myhead + 4);
        while (*((byte*) node + 21) == 0)
        {
            if (asu(&comparator, ass(node), _Keyval))
            {
                node = *(std.hb._Node**) ((byte*) node + 8);
            }
            else
            {
                wherenode = node;
                node = *(std.hb._Node**) node;
            }
        }

        return wherenode;
    }

    internal static unsafe std.hf._Node* avl(std.fu* t, ulong* _Keyval)
    {
        std.hf._Node* wherenode = t->_Myhead;
        std.hf._Node* node = *ata(t);
        while (*((byte*) node + 89) == 0)
        {
            if (*atd(node) < *_Keyval)
            {
                node = *(std.hf._Node**) ((byte*) node + 8);
            }
            else
            {
                wherenode = node;
                node = *(std.hf._Node**) node;
            }
        }

        return wherenode;
    }

    internal static unsafe std.nw._Node* bol(std.nd* t, ulong* _Keyval)
    {
        std.nw._Node* wherenode = (std.nw._Node*) *(int*) ((byte*) t + 4);
        std.nw._Node* node = *SummaryMapRoot(t);
        while (*SummaryNodeIsNil(node) == 0)
        {
            if (*SummaryNodeKey(node) < *_Keyval)
            {
                node = *SummaryNodeRight(node);
            }
            else
            {
                wherenode = node;
                node = *SummaryNodeLeft(node);
            }
        }

        return wherenode;
    }

    internal static unsafe std.od._Node* bpd(std.ng* t, ulong* _Keyval)
    {
        std.od._Node* wherenode = (std.od._Node*) *(int*) ((byte*) t + 4);
        std.od._Node* node = *IdMapRoot(t);
        while (*IdNodeIsNil(node) == 0)
        {
            if (*IdNodeKey(node) < *_Keyval)
            {
                node = *(std.od._Node**) ((byte*) node + 8);
            }
            else
            {
                wherenode = node;
                node = *IdNodeLeft(node);
            }
        }

        return wherenode;
    }

    /// <summary>
    /// Steps to the next node in key order: the leftmost node of the right subtree, else up past
    /// every parent reached from its right side. From the last node the walk ends at the head.
    /// </summary>
    internal static unsafe void awb(std.hk* t)
    {
        std.gs._Node* node = t->_Ptr;
        std.gs._Node* next = *(std.gs._Node**) ((byte*) node + 8);
        if (*((byte*) next + 113) == 0)
        {
            while (*((byte*) *(std.gs._Node**) next + 113) == 0)
                next = *(std.gs._Node**) next;
        }
        else
        {
            while (*((byte*) (next = *(std.gs._Node**) ((byte*) node + 4)) + 113) == 0 && node == *(std.gs._Node**) ((byte*) next + 8))
                node = next;
        }

        t->_Ptr = next;
    }

    internal static unsafe void avv(std.hh* t)
    {
        std.hf._Node* node = t->_Ptr;
        std.hf._Node* next = *(std.hf._Node**) ((byte*) node + 8);
        if (*((byte*) next + 89) == 0)
        {
            while (*((byte*) *(std.hf._Node**) next + 89) == 0)
                next = *(std.hf._Node**) next;
        }
        else
        {
            while (*((byte*) (next = *(std.hf._Node**) ((byte*) node + 4)) + 89) == 0 && node == *(std.hf._Node**) ((byte*) next + 8))
                node = next;
        }

        t->_Ptr = next;
    }

    /// <summary>
    /// Destroys the event map: every node with its event, then the head.
    /// </summary>
    internal static unsafe void aot(std.fo* t)
    {
        EventMapErase(t, *(std.gs._Node**) ((byte*) t->_Myhead + 4));
        arv((std.gt*) t);
    }

    /// <summary>
    /// Frees a subtree as asx does: the right side by recursion, then down the left links.
    /// </summary>
    internal static unsafe void EventMapErase(std.fo* t, std.gs._Node* _Rootnode)
    {
        while (*((byte*) _Rootnode + 113) == 0)
        {
            EventMapErase(t, *(std.gs._Node**) ((byte*) _Rootnode + 8));
            std.gs._Node* next = *(std.gs._Node**) _Rootnode;
            bdf((std.fx*) ((byte*) _Rootnode + 12));
            delete(_Rootnode);
            _Rootnode = next;
        }
    }

    internal static unsafe void api(std.fs* t)
    {
        SectionMapErase(t, *(std.hb._Node**) ((byte*) t->_Myhead + 4));
        asr((std.ha*) t);
    }

    /// <summary>
    /// Frees a subtree of the section map; its int and flag pairs own nothing.
    /// </summary>
    internal static unsafe void SectionMapErase(std.fs* t, std.hb._Node* _Rootnode)
    {
        while (*((byte*) _Rootnode + 21) == 0)
        {
            SectionMapErase(t, *(std.hb._Node**) ((byte*) _Rootnode + 8));
            std.hb._Node* next = *(std.hb._Node**) _Rootnode;
            delete(_Rootnode);
            _Rootnode = next;
        }
    }

    internal static unsafe void apn(std.fu* t)
    {
        asx(t, *ata(t));
        atc((std.hg*) t);
    }

    internal static unsafe void bki(std.nd* t)
    {
        SummaryMapErase(t, *SummaryMapRoot(t));
        FreeSummaryMapHead((std.nx*) t);
    }

    internal static unsafe void bku(std.ng* t)
    {
        IdMapErase(t, *IdMapRoot(t));
        FreeIdMapHead((std.oe*) t);
    }

    /// <summary>
    /// The 12 bytes before the text are copied as they are; the text starts empty, then takes
    /// _Right's.
    /// </summary>
    internal static unsafe void bjj(CMhwDecoder.MHWChannel* t, CMhwDecoder.MHWChannel* _Right)
    {
        memmove(t, _Right, 12u);
        ConstructChannel(t);
        aqn((std.ed*) ((byte*) t + 12), (std.ed*) ((byte*) _Right + 12), 0u, uint.MaxValue);
    }

    internal static unsafe void bjq(CMhwDecoder.MHWProgramm* t, CMhwDecoder.MHWProgramm* _Right)
    {
        memmove(t, _Right, 36u);
        ConstructProgram(t);
        aqn((std.ed*) ((byte*) t + 36), (std.ed*) ((byte*) _Right + 36), 0u, uint.MaxValue);
    }

    internal static unsafe void buu(CMhwDecoder.MHWTheme* t, CMhwDecoder.MHWTheme* _Right)
    {
        *(int*) t = *(int*) _Right;
        ConstructTheme(t);
        aqn((std.ed*) ((byte*) t + 4), (std.ed*) ((byte*) _Right + 4), 0u, uint.MaxValue);
    }

    internal static unsafe void brx(std.np* _Al, CMhwDecoder.MHWTheme* t, CMhwDecoder.MHWTheme* _Right)
    {
        if (t != null)
            buu(t, _Right);
    }

    internal static unsafe void bsl(CMhwDecoder.MHWChannel* _First, CMhwDecoder.MHWChannel* _Last, std.nl* _Al, std._Nonscalar_ptr_iterator_tag _Unnamed_0)
    {
        for (; _First != _Last; _First = (CMhwDecoder.MHWChannel*) ((byte*) _First + 40))
            DestroyChannel(_First);
    }

    internal static unsafe void bsn(CMhwDecoder.MHWProgramm* _First, CMhwDecoder.MHWProgramm* _Last, std.nn* _Al, std._Nonscalar_ptr_iterator_tag _Unnamed_0)
    {
        for (; _First != _Last; _First = (CMhwDecoder.MHWProgramm*) ((byte*) _First + 64))
            DestroyProgram(_First);
    }

    internal static unsafe void bsp(CMhwDecoder.MHWTheme* _First, CMhwDecoder.MHWTheme* _Last, std.np* _Al, std._Nonscalar_ptr_iterator_tag _Unnamed_0)
    {
        for (; _First != _Last; _First = (CMhwDecoder.MHWTheme*) ((byte*) _First + 32))
            DestroyTheme(_First);
    }

    /// <summary>
    /// Makes room for _Count more channels. The channels are copied into the grown block before
    /// the old ones are destroyed and freed.
    /// </summary>
    internal static unsafe void blt(std.nb* t, uint _Count)
    {
        int* fields = (int*) t;
        uint size = ChannelVectorSize(t);
        if (ChannelVectorMaxSize(t) - _Count < size)
            throw new ArgumentOutOfRangeException(nameof(_Count));
        if (size + _Count <= ChannelVectorCapacity(t))
            return;
        uint capacity = ChannelVectorGrowTo(t, size + _Count);
        byte* block = (byte*) @new(capacity * 40u);
        for (uint i = 0; i < size; ++i)
            bjj((CMhwDecoder.MHWChannel*) (block + i * 40u), (CMhwDecoder.MHWChannel*) (fields[0] + (int) (i * 40u)));
        if (fields[0] != 0)
        {
            ChannelVectorDestroyRange(t, (CMhwDecoder.MHWChannel*) fields[0], (CMhwDecoder.MHWChannel*) fields[1]);
            DeallocateChannels((std.nl*) ((byte*) t + 12), (CMhwDecoder.MHWChannel*) fields[0], ChannelVectorCapacity(t));
        }

        fields[2] = (int) (block + capacity * 40u);
        fields[1] = (int) (block + size * 40u);
        fields[0] = (int) block;
    }

    internal static unsafe void bmn(std.nf* t, uint _Count)
    {
        int* fields = (int*) t;
        uint size = ProgramVectorSize(t);
        if (ProgramVectorMaxSize(t) - _Count < size)
            throw new ArgumentOutOfRangeException(nameof(_Count));
        if (size + _Count <= ProgramVectorCapacity(t))
            return;
        uint capacity = ProgramVectorGrowTo(t, size + _Count);
        byte* block = (byte*) @new(capacity * 64u);
        for (uint i = 0; i < size; ++i)
            bjq((CMhwDecoder.MHWProgramm*) (block + i * 64u), (CMhwDecoder.MHWProgramm*) (fields[0] + (int) (i * 64u)));
        if (fields[0] != 0)
        {
            ProgramVectorDestroyRange(t, (CMhwDecoder.MHWProgramm*) fields[0], (CMhwDecoder.MHWProgramm*) fields[1]);
            DeallocatePrograms((std.nn*) ((byte*) t + 12), (CMhwDecoder.MHWProgramm*) fields[0], ProgramVectorCapacity(t));
        }

        fields[2] = (int) (block + capacity * 64u);
        fields[1] = (int) (block + size * 64u);
        fields[0] = (int) block;
    }

    /// <summary>
    /// The theme vector has no capacity or growth helpers, so the same rule is applied here to
    /// 32-byte themes: grow by half, or to the size needed when that is more.
    /// </summary>
    internal static unsafe void bnf(std.ni* t, uint _Count)
    {
        int* fields = (int*) t;
        uint size = ThemeVectorSize(t);
        uint capacity = (uint) (fields[2] - fields[0] >> 5);
        // The largest count of 32-byte themes whose byte size fits in 32 bits.
        if (134217727u - _Count < size)
            throw new ArgumentOutOfRangeException(nameof(_Count));
        if (size + _Count <= capacity)
            return;
        uint newCapacity = 134217727u - (capacity >> 1) < capacity ? 0u : capacity + (capacity >> 1);
        if (newCapacity < size + _Count)
            newCapacity = size + _Count;
        byte* block = (byte*) @new(newCapacity * 32u);
        for (uint i = 0; i < size; ++i)
            buu((CMhwDecoder.MHWTheme*) (block + i * 32u), (CMhwDecoder.MHWTheme*) (fields[0] + (int) (i * 32u)));
        if (fields[0] != 0)
        {
            bsp((CMhwDecoder.MHWTheme*) fields[0], (CMhwDecoder.MHWTheme*) fields[1], (std.np*) ((byte*) t + 12), default(std._Nonscalar_ptr_iterator_tag));
            delete((void*) fields[0]);
        }

        fields[2] = (int) (block + newCapacity * 32u);
        fields[1] = (int) (block + size * 32u);
        fields[0] = (int) block;
    }

    /// <summary>
    /// Makes room for _Count more decoder pointers: a block grown as bhe says, the pointers copied
    /// into it, the old block freed.
    /// </summary>
    internal static unsafe void bgt(std.lh* t, uint _Count)
    {
        uint size = bgl(t);
        if (bhc(t) - _Count < size)
            throw new ArgumentOutOfRangeException(nameof(_Count));
        if (size + _Count <= bha(t))
            return;
        uint capacity = bhe(t, size + _Count);
        std.li al = default(std.li);
        CSectionDecoder** block = bhj(&al, capacity);
        bhs(t, (CSectionDecoder**) *(int*) t, (CSectionDecoder**) *(int*) ((byte*) t + 4), block);
        if (*(int*) t != 0)
            bhg(&al, (CSectionDecoder**) *(int*) t, bha(t));
        *(int*) ((byte*) t + 8) = (int) block + (int) (capacity * 4U);
        *(int*) ((byte*) t + 4) = (int) block + (int) (size * 4U);
        *(int*) t = (int) block;
    }

    internal static unsafe CSectionDecoder** bhu(uint _Count, int _Unnamed_0)
    {
        return (CSectionDecoder**) @new(_Count * 4U);
    }

    /// <summary>
    /// A base that tracks no iterators has none to orphan or swap.
    /// </summary>
    internal static unsafe void ccv(std._Container_base0* t)
    {
    }

    internal static unsafe void ccw(std._Container_base0* t, std._Container_base0* _Right)
    {
    }

    internal static unsafe void cdc(std.exception* t)
    {
    }

    /// <summary>
    /// Takes one more reference to the shared locale implementation; its count sits after the
    /// vtable pointer.
    /// </summary>
    internal static unsafe void ccx(int _Ptr)
    {
        ++*(int*) (_Ptr + 4);
    }
}
