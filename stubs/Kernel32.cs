// Stand-in for the operating system's critical sections: a recursive lock that holds across
// threads, kept in the section itself. A zeroed section is free.
using System.Runtime.InteropServices;
using System.Threading;

[StructLayout(LayoutKind.Explicit, Size = 24)]
internal struct _RTL_CRITICAL_SECTION
{
    [FieldOffset(8)] public int RecursionCount;
    /// <summary>The managed id of the owning thread, 0 while the section is free.</summary>
    [FieldOffset(12)] public int OwningThread;
}

internal partial class Module1
{
    internal static unsafe void EnterCriticalSection(_RTL_CRITICAL_SECTION* cs)
    {
        int self = Thread.CurrentThread.ManagedThreadId;
        if (Volatile.Read(ref cs->OwningThread) != self)
        {
            while (Interlocked.CompareExchange(ref cs->OwningThread, self, 0) != 0)
                Thread.Yield();
        }
        ++cs->RecursionCount;
    }

    internal static unsafe void LeaveCriticalSection(_RTL_CRITICAL_SECTION* cs)
    {
        if (--cs->RecursionCount == 0)
            Volatile.Write(ref cs->OwningThread, 0);
    }
}
