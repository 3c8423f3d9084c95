// Stand-in for the C and C++ runtime functions the module imports: operator new and the
// one-argument operator delete (on the process heap), memmove, _time64 and
// __ExceptionPtrCopy. Each does the real work on this machine.
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Blocks that operator new gave and delete has not freed yet.
    /// </summary>
    internal static int blocksInUse;

    internal static unsafe void* @new(uint _Size)
    {
        void* block = (void*) Marshal.AllocHGlobal((IntPtr) _Size);
        ++blocksInUse;
        return block;
    }

    internal static unsafe void delete(void* _Ptr)
    {
        if (_Ptr == null)
            return;
        Marshal.FreeHGlobal((IntPtr) _Ptr);
        --blocksInUse;
    }

    /// <summary>
    /// Copies forwards when the target lies before the source, else backwards, so overlapping
    /// ranges copy as if through a buffer.
    /// </summary>
    internal static unsafe void* memmove(void* _Dst, void* _Src, uint _Size)
    {
        byte* dst = (byte*) _Dst;
        byte* src = (byte*) _Src;
        if (dst < src)
        {
            for (uint i = 0; i < _Size; ++i)
                dst[i] = src[i];
        }
        else
        {
            for (uint i = _Size; i > 0; --i)
                dst[i - 1] = src[i - 1];
        }
        return _Dst;
    }

    internal static unsafe long _time64(long* _Time)
    {
        long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        if (_Time != null)
            *_Time = now;
        return now;
    }

    /// <summary>
    /// An exception pointer is two words: the exception object and its shared record.
    /// </summary>
    internal static unsafe void __ExceptionPtrCopy(void* _Dest, void* _Src)
    {
        *(long*) _Dest = *(long*) _Src;
    }
}
