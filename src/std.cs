using System.Runtime.InteropServices;

// The C++ library types the module was built with, in their 32-bit layouts: pointers are 4
// bytes. A type holds only the members the code names; a type whose parts are reached by raw
// offsets gets its size alone.
namespace std
{
    /// <summary>
    /// Narrow string: up to 15 chars and the NUL inline while _Myres is below 16, else a heap
    /// buffer of _Myres + 1 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 28)]
    internal struct ed
    {
        [FieldOffset(0)] public _Bxty _Bx;
        [FieldOffset(16)] public uint _Mysize;
        [FieldOffset(20)] public uint _Myres;

        [StructLayout(LayoutKind.Explicit, Size = 16)]
        internal unsafe struct _Bxty
        {
            [FieldOffset(0)] public fixed sbyte _Buf[16];
            [FieldOffset(0)] public sbyte* _Ptr;
        }
    }

    /// <summary>
    /// Wide string: up to 7 chars and the NUL inline while _Myres is below 8.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 28)]
    internal struct en
    {
        [FieldOffset(0)] public _Bxty _Bx;
        [FieldOffset(16)] public uint _Mysize;
        [FieldOffset(20)] public uint _Myres;

        [StructLayout(LayoutKind.Explicit, Size = 16)]
        internal unsafe struct _Bxty
        {
            [FieldOffset(0)] public fixed short _Buf[8];
            [FieldOffset(0)] public char* _Ptr;
        }
    }

    // Vector of 68-byte language records, and its iterators.
    internal unsafe struct fm { public stEPGLanguage* _Myfirst; public stEPGLanguage* _Mylast; public stEPGLanguage* _Myend; }
    internal unsafe struct go { public stEPGLanguage* _Myfirst; public stEPGLanguage* _Mylast; public stEPGLanguage* _Myend; }
    internal unsafe struct fn { public stEPGLanguage* _Ptr; }
    internal unsafe struct cy { public stEPGLanguage* _Ptr; }

    // List of events: next at +0, previous at +4, the event at +8.
    internal unsafe struct fq { public gv._Node* _Myhead; public uint _Mysize; }
    internal unsafe struct gu { public gv._Node* _Myhead; }
    internal unsafe struct fr { public gv._Node* _Ptr; }
    internal unsafe struct da { public gv._Node* _Ptr; }
    internal struct gv { [StructLayout(LayoutKind.Sequential, Size = 104)] internal struct _Node { } }

    // Tree nodes hold left at +0, parent at +4 and right at +8, the value after them, then a
    // colour byte and the nil-flag byte that marks the head.

    // Map uint -> event: value (fx) at +12, colour at +112, nil flag at +113.
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct fo { public gs._Node* _Myhead; }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct eq { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct gt { public gs._Node* _Myhead; }
    internal unsafe struct fp { public gs._Node* _Ptr; }
    internal unsafe struct hk { public gs._Node* _Ptr; }
    internal struct gs { [StructLayout(LayoutKind.Sequential, Size = 116)] internal struct _Node { } }
    [StructLayout(LayoutKind.Explicit)] internal struct fx { [FieldOffset(4)] public stEPGEvent _Myval; }
    [StructLayout(LayoutKind.Explicit)] internal struct gh { [FieldOffset(4)] public stEPGEvent _Myval; }

    // Map int -> received flag: value (hi) at +12, colour at +20, nil flag at +21.
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct fs { public hb._Node* _Myhead; }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ep { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct ha { public hb._Node* _Myhead; }
    internal unsafe struct ft { public hb._Node* _Ptr; }
    internal struct hb { [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct _Node { } }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct hi { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct hp { }

    // Map ulong -> channel: value (fw) at +16, colour at +88, nil flag at +89.
    internal unsafe struct fu { public hf._Node* _Myhead; public uint _Mysize; }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct eo { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct hg { public hf._Node* _Myhead; }
    internal unsafe struct fv { public hf._Node* _Ptr; }
    internal unsafe struct hh { public hf._Node* _Ptr; }
    internal struct hf { [StructLayout(LayoutKind.Sequential, Size = 96)] internal struct _Node { } }
    [StructLayout(LayoutKind.Explicit)] internal struct fw { [FieldOffset(8)] public stEPGChannel _Myval; }
    [StructLayout(LayoutKind.Explicit)] internal struct gi { [FieldOffset(8)] public stEPGChannel _Myval; }

    internal unsafe struct db { public void* _Ptr; }
    internal unsafe struct dc { public void* _Ptr; }
    internal unsafe struct cz { public void* _Ptr; }

    internal unsafe struct _Container_base12 { public void* _Myproxy; }
    internal unsafe struct _Iterator_base12 { public void* _Mycont; }
    internal struct locale { public int _Ptr; }

    internal struct exception { }
    internal struct runtime_error { }
    internal struct system_error { }
    internal struct ios_base { internal struct failure { } }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct _Exception_ptr { }
    internal struct eb { }

    // Allocators, comparators and tags.
    internal struct _Container_base0 { }
    internal struct _Iterator_base0 { }
    internal struct bidirectional_iterator_tag { }
    internal struct _Nonscalar_ptr_iterator_tag { }
    internal struct _Scalar_ptr_iterator_tag { }
    internal struct dd { }
    internal struct de { }
    internal struct fy { }
    internal struct ga { }
    internal struct gc { }
    internal struct ge { }
    internal struct gk { }
    internal struct gl { }
    internal struct gp { }
    internal struct gw { }
    internal struct gx { }
    internal struct hc { }
    internal struct li { }
    internal struct nl { }
    internal struct nn { }
    internal struct np { }
    internal struct nt { }
    internal struct oa { }
    internal struct oj { }

    // List of CSectionDecoder*: first, used end, capacity end; its iterators are one word.
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct lh { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ll { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct lk { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct lg { }

    // MHW vectors: three words, then the allocator at +12; their iterators are one word.
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct nb { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct nf { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct ni { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ns { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct nz { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct of { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct nc { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ny { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct nj { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct mt { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct mx { }

    // MHW summary map and id map (ulong keys): a word at 0, the head node at +4, the size after.
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct nd { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct my { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ng { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct mz { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct nx { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct oe { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ne { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct nh { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct mu { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct mw { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct og { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct oi { }
    // Summary node: value (nk) at +16, colour at +64, nil flag at +65.
    internal struct nw { [StructLayout(LayoutKind.Sequential, Size = 72)] internal struct _Node { } }
    // Id node: value (oh) at +16, colour at +32, nil flag at +33.
    internal struct od { [StructLayout(LayoutKind.Sequential, Size = 40)] internal struct _Node { } }
    // ulong key, then an MHWSummary (nk, nr) or an int (oh) at +8.
    [StructLayout(LayoutKind.Sequential, Size = 48)] internal struct nk { }
    [StructLayout(LayoutKind.Sequential, Size = 48)] internal struct nr { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct oh { }
}
