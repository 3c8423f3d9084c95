using System.Runtime.InteropServices;
using Xunit;

// The tests count the blocks the operator new stand-in has out, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What a caller of the library does by hand: C text, zeroed blocks from operator new, and tree
/// nodes linked as the program's own insert links them.
/// </summary>
internal static unsafe class Native
{
    internal static sbyte* C(string text)
    {
        return (sbyte*) Marshal.StringToHGlobalAnsi(text);
    }

    internal static string S(std.ed* s)
    {
        return new string(s->_Myres < 16U ? s->_Bx._Buf : s->_Bx._Ptr, 0, (int) s->_Mysize);
    }

    internal static byte* Block(int size)
    {
        byte* block = (byte*) Module1.@new((uint) size);
        for (int i = 0; i < size; ++i)
            block[i] = 0;
        return block;
    }

    internal static stEPGEvent Event(int network, int stream, string title)
    {
        stEPGEvent e = default(stEPGEvent);
        Module1.anv(&e.title, C(title));
        Module1.anv(&e.description, C("a description of more than fifteen chars"));
        Module1.aoi(&e.iso_639_2_lang);
        e.network_id = network;
        e.transport_stream_id = stream;
        return e;
    }

    internal static void Language(stEPGLanguage* l, int code, string first, string second)
    {
        *(int*) l = code;
        Module1.anv((std.ed*) ((byte*) l + 4), C(first));
        Module1.anv((std.ed*) ((byte*) l + 32), C(second));
        *(int*) ((byte*) l + 60) = code + 1;
        *((byte*) l + 64) = 1;
    }

    internal static void Link(byte* node, byte* left, byte* parent, byte* right)
    {
        *(byte**) node = left;
        *(byte**) (node + 4) = parent;
        *(byte**) (node + 8) = right;
    }

    /// <summary>
    /// Links four nodes, given in key order, under a new head: n1 at the root with n0 on its
    /// left and n3 on its right, n2 on the left of n3, every empty link on the head. Returns the
    /// head.
    /// </summary>
    internal static byte* Tree(int nodeSize, int nilOffset, byte*[] n)
    {
        byte* head = Block(nodeSize);
        head[nilOffset] = 1;
        Link(head, n[0], n[1], n[3]);
        Link(n[1], n[0], head, n[3]);
        Link(n[0], head, n[1], head);
        Link(n[3], n[2], n[1], head);
        Link(n[2], head, n[3], head);
        return head;
    }
}
