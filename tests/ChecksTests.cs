using System;
using System.Threading;
using Mediaportal;
using Xunit;

public unsafe class ChecksTests
{
    /// <summary>
    /// Runs akv over input into a fresh textLen-byte buffer pre-filled with 0xEE. Any byte akv
    /// leaves untouched shows as 0xEE, so the asserts can tell where writing stopped and whether a
    /// terminating zero was placed.
    /// </summary>
    static byte[] Akv(byte[] input, int textLen)
    {
        byte[] text = new byte[textLen];
        for (int i = 0; i < textLen; ++i)
            text[i] = 0xEE;
        fixed (byte* buf = input)
        fixed (byte* t = text)
            Module1.akv(null, buf, input.Length, (sbyte*) t, textLen);
        return text;
    }

    [Fact]
    public void LayoutsMeetTheRawOffsets()
    {
        std.ed text;
        std.fx eventPair;
        std.fw channelPair;
        // A pointer size of 4 holds only in a 32-bit process, and both the int casts of pointers
        // in these tests and the raw offsets below depend on it.
        Assert.Equal(4, sizeof(void*));
        Assert.Equal(new[] { 28, 16, 20 }, new[] { sizeof(std.ed), (int) ((byte*) &text._Mysize - (byte*) &text), (int) ((byte*) &text._Myres - (byte*) &text) });
        // 68 is the stEPGLanguage stride that the event tests step by when they reach records with
        // byte arithmetic.
        Assert.Equal(new[] { 68, 64, 96, 100, 72 }, new[] { sizeof(stEPGLanguage), sizeof(stEPGChannel), sizeof(stEPGEvent), sizeof(std.fx), sizeof(std.fw) });
        Assert.Equal(new[] { 4, 8 }, new[] { (int) ((byte*) &eventPair._Myval - (byte*) &eventPair), (int) ((byte*) &channelPair._Myval - (byte*) &channelPair) });
        Assert.Equal(new[] { 40, 40, 64, 32, 48, 16 }, new[] { sizeof(CMhwDecoder.MHWChannel), sizeof(CMhwDecoder.MHWSummary), sizeof(CMhwDecoder.MHWProgramm), sizeof(CMhwDecoder.MHWTheme), sizeof(std.nk), sizeof(std.oh) });
        // These node sizes are the Block sizes the map and list tests allocate by hand: 116, 24,
        // 96, 104, 72 and 40.
        Assert.Equal(new[] { 116, 24, 96, 104, 72, 40 }, new[] { sizeof(std.gs._Node), sizeof(std.hb._Node), sizeof(std.hf._Node), sizeof(std.gv._Node), sizeof(std.nw._Node), sizeof(std.od._Node) });
    }

    [Fact]
    public void BroadcastTextBecomesUtf8()
    {
        // Input opens with 17 and then the big-endian two-byte units 0x0041, 0x00E9 and 0x20AC.
        // The expected output has 21 in place of 17, writes the units as one, two and three UTF-8
        // bytes, then a zero, using 8 of the 9 bytes so the last stays 0xEE.
        byte[] text = Akv(new byte[] { 17, 0x00, 0x41, 0x00, 0xE9, 0x20, 0xAC }, 9);
        Assert.Equal(new byte[] { 21, 0x41, 0xC3, 0xA9, 0xE2, 0x82, 0xAC, 0, 0xEE }, text);
    }

    [Fact]
    public void BroadcastTextDropsControlBytesAndKeepsLineBreaks()
    {
        // Single-byte input: 0x06, 0x1F, 0x80, 0x9E and 0x00 are expected to vanish, 0x05 and 0x9F
        // to pass through, and 0x8A to become 13.
        Assert.Equal(new byte[] { 0x41, 0x05, 0x9F, 13, 0x42, 0, 0xEE },
            Akv(new byte[] { 0x41, 0x06, 0x1F, 0x80, 0x9E, 0x00, 0x05, 0x9F, 0x8A, 0x42 }, 7));
        // After the 17 header the same rule holds per two-byte unit: 0x0007, 0xE080 and 0x0000 are
        // dropped and 0xE08A becomes 13.
        Assert.Equal(new byte[] { 21, 13, 0x42, 0, 0xEE },
            Akv(new byte[] { 17, 0x00, 0x07, 0xE0, 0x80, 0xE0, 0x8A, 0x00, 0x00, 0x00, 0x42 }, 5));
    }

    [Fact]
    public void BroadcastTextKeepsTheTableHeader()
    {
        // The table byte is not read again as text, though 1 to 5 would pass as text.
        Assert.Equal(new byte[] { 16, 2, 0x41, 0, 0xEE }, Akv(new byte[] { 16, 0, 2, 0x41 }, 5));
        // With the two header bytes and no text after them, nothing is written at all, not even
        // the terminating zero.
        Assert.Equal(new byte[] { 0xEE, 0xEE, 0xEE, 0xEE }, Akv(new byte[] { 16, 0 }, 4));
    }

    [Fact]
    public void BroadcastTextStopsWhereTheBufferEnds()
    {
        // Four text bytes into four bytes of room: three are copied, the zero takes the last byte
        // and 0x44 is lost.
        Assert.Equal(new byte[] { 0x41, 0x42, 0x43, 0 }, Akv(new byte[] { 0x41, 0x42, 0x43, 0x44 }, 4));
        // A three-byte character that would not fit whole is left out.
        Assert.Equal(new byte[] { 21, 0x41, 0, 0xEE, 0xEE }, Akv(new byte[] { 17, 0x00, 0x41, 0x20, 0xAC }, 5));
    }

    [Fact]
    public void BroadcastTextWritesNothingWithoutInputOrRoom()
    {
        // An empty input leaves the buffer untouched.
        Assert.Equal(new byte[] { 0xEE, 0xEE }, Akv(new byte[0], 2));
        // One byte of room cannot hold a character plus the zero, so nothing is written.
        Assert.Equal(new byte[] { 0xEE }, Akv(new byte[] { 0x41 }, 1));
        byte[] text = { 0xEE, 0xEE };
        // A null input with a nonzero length also writes nothing.
        fixed (byte* t = text)
            Module1.akv(null, null, 3, (sbyte*) t, 2);
        Assert.Equal(new byte[] { 0xEE, 0xEE }, text);
    }

    [Fact]
    public void CriticalSectionIsEnteredAndLeftOncePerGuard()
    {
        CCriticalSection* section = stackalloc CCriticalSection[1];
        *section = default(CCriticalSection);
        CEnterCriticalSection guard = new CEnterCriticalSection { critSection = section };
        // Both ala calls on the same guard report success, akz is true while the guard holds the
        // section, and akz is false after the two alb calls.
        Assert.True(Module1.ala(&guard));
        Assert.True(Module1.ala(&guard));
        Assert.True(Module1.akz(&guard));
        // akr gives the address of the section's critSection field.
        Assert.True(Module1.akr(section) == &section->critSection);
        Module1.alb(&guard);
        Module1.alb(&guard);
        Assert.False(Module1.akz(&guard));
        // Entered once and left once, the section is free for another thread.
        Thread other = new Thread(() =>
        {
            // Each thread needs its own guard; this one lives in the lambda and points at the
            // shared section.
            CEnterCriticalSection second = new CEnterCriticalSection { critSection = section };
            Module1.ala(&second);
            Module1.alb(&second);
        });
        other.Start();
        // If the section were still owned, this thread would spin in the CompareExchange and
        // Thread.Yield loop of EnterCriticalSection, and the Join would time out after five
        // seconds.
        Assert.True(other.Join(5000));
    }

    [Fact]
    public void CriticalSectionMakesAnotherThreadWait()
    {
        CCriticalSection* section = stackalloc CCriticalSection[1];
        *section = default(CCriticalSection);
        CEnterCriticalSection guard = new CEnterCriticalSection { critSection = section };
        Module1.ala(&guard);
        int entered = 0;
        Thread other = new Thread(() =>
        {
            CEnterCriticalSection second = new CEnterCriticalSection { critSection = section };
            Module1.ala(&second);
            entered = 1;
            Module1.alb(&second);
        });
        other.Start();
        // While this thread holds the section the other one spins, so a 300 ms Join must fail and
        // entered must still read 0.
        Assert.False(other.Join(300));
        Assert.Equal(0, Volatile.Read(ref entered));
        // Leaving sets OwningThread back to 0, which lets the waiting CompareExchange succeed.
        Module1.alb(&guard);
        Assert.True(other.Join(5000));
        Assert.Equal(1, entered);
    }

    [Fact]
    public void CharacterHelpersMoveCompareAndMeasure()
    {
        char* wide = stackalloc char[6];
        for (int i = 0; i < 6; ++i)
            wide[i] = (char) ('a' + i);
        // This is an overlapping move of 4 chars one place to the right: "abcdef" becomes
        // "aabcdf". A plain forward copy would instead spread 'a' and give "aaaaaf".
        Module1.wmemmove(wide + 1, wide, 4);
        Assert.Equal("aabcdf", new string(wide, 0, 6));
        // ali copies 3 chars from wide+2 to wide, giving "bcdcdf". alj then copies the single char
        // at wide into wide+5, giving "bcdcdb".
        Module1.ali(wide, wide + 2, 3);
        Module1.alj(wide + 5, wide);
        Assert.Equal("bcdcdb", new string(wide, 0, 6));

        // -0x17 is the byte 0xE9, so the string is a, b, c, 0xE9 and a zero.
        sbyte* text = stackalloc sbyte[] { 0x61, 0x62, 0x63, -0x17, 0 };
        sbyte* copy = stackalloc sbyte[5];
        Module1.aln(copy, text, 5);
        // The asserts below hold when alo stores the one byte text[1], 'b', into copy[0], so copy
        // reads b, b, c, 0xE9 and measures 4 long.
        Module1.alo(copy, text + 1);
        Assert.Equal(4U, Module1.all(copy));
        Assert.Equal(0U, Module1.all(copy + 4));
        // alk yields 1 or -1 rather than a byte difference: 'b' against 'a' gives 1, the swap
        // gives -1, and the shared tail b, c, 0xE9 gives 0.
        Assert.Equal(1, Module1.alk(copy, text, 4));
        Assert.Equal(-1, Module1.alk(text, copy, 4));
        Assert.Equal(0, Module1.alk(copy + 1, text + 1, 3));
        // Bytes compare unsigned: 0xE9 is above 'a'.
        Assert.Equal(1, Module1.alk(text + 3, text, 1));
        // A zero count compares equal whatever the bytes are.
        Assert.Equal(0, Module1.alk(text, copy, 0));

        CAutoString auto = new CAutoString { data = (byte*) text };
        Assert.True(Module1.akn(&auto) == text);
    }

    [Fact]
    public void DishBitsAreReadMostSignificantFirst()
    {
        byte* bytes = stackalloc byte[] { 0xAB, 0xCD, 0x03, 0x04, 0x05 };
        // 0xAB is 10101011 and 0xCD is 11001101. Bit 0 is the top bit of the first byte, so bits
        // 0, 1, 10 and 12 read 1, 0, 0 and 1.
        Assert.Equal(1, Module1.amf(null, 0, bytes));
        Assert.Equal(0, Module1.amf(null, 1, bytes));
        Assert.Equal(0, Module1.amf(null, 10, bytes));
        Assert.Equal(1, Module1.amf(null, 12, bytes));
        // Eight bits from bit 4 take the low nibble B of 0xAB and the high nibble C of 0xCD,
        // giving 0xBC; a count of zero gives 0.
        Assert.Equal(0xBCU, Module1.amg(null, 4, 8, bytes));
        Assert.Equal(0U, Module1.amg(null, 4, 0, bytes));
        // Past 32 bits the earliest bits are shifted out.
        Assert.Equal(0xCD030405U, Module1.amg(null, 0, 40, bytes));
    }

    [Fact]
    public void DecoderFlagsAndNetworkTest()
    {
        CEpgDecoder decoder = new CEpgDecoder { isGracenote = 1, bGracenote = 0 };
        // ank is true with isGracenote set to 1. anm is false while bGracenote is 0 and true once
        // it is 2.
        Assert.True(Module1.ank(&decoder));
        Assert.False(Module1.anm(&decoder));
        decoder.bGracenote = 2;
        Assert.True(Module1.anm(&decoder));
        // anl is expected true for a first argument of 59 or 9018 with 1 second, and for a second
        // argument of 3002 or 3003 with 1 first. A second argument of 3004 and the pair 60, 18
        // come out false.
        Assert.True(Module1.anl(null, 59, 1));
        Assert.True(Module1.anl(null, 9018, 1));
        Assert.True(Module1.anl(null, 1, 3002));
        Assert.True(Module1.anl(null, 1, 3003));
        Assert.False(Module1.anl(null, 1, 3004));
        Assert.False(Module1.anl(null, 60, 18));
    }

    [Fact]
    public void ParserTakesTablesInTheRangesOfTheirPid()
    {
        // Each refused pair sits just past a taken one, such as 2834 with 159 and 161 around 160,
        // 18 with 77 and 112 around 78 to 111, 768 with 127 and 1089 with 255, so every range is
        // checked at its edges. The assert message names the pid and table of a failing case.
        int[,] taken = { { 2833, 160 }, { 2834, 160 }, { 18, 78 }, { 18, 111 }, { 3002, 78 }, { 3003, 111 }, { 768, 128 }, { 1089, 254 } };
        int[,] refused = { { 2833, 161 }, { 2834, 159 }, { 2834, 161 }, { 18, 77 }, { 18, 112 }, { 3001, 80 }, { 3004, 80 }, { 768, 127 }, { 1089, 255 }, { 1089, -1 }, { 18, -1 }, { 19, 80 } };
        for (int i = 0; i < taken.GetLength(0); ++i)
            Assert.True(Module1.bgg(null, taken[i, 0], taken[i, 1]), $"{taken[i, 0]}/{taken[i, 1]}");
        for (int i = 0; i < refused.GetLength(0); ++i)
            Assert.False(Module1.bgg(null, refused[i, 0], refused[i, 1]), $"{refused[i, 0]}/{refused[i, 1]}");
    }

    [Fact]
    public void ScannerKnowsTheGuidePids()
    {
        int[] eit = { 18, 768, 1089, 2833, 2834, 3002, 3003 };
        int[] mhw = { 210, 211 };
        // Every pid from 0 to 3999 is checked, so pids outside the two lists must be refused, and
        // IsEpgPid must equal the union of the other two.
        for (int pid = 0; pid < 4000; ++pid)
        {
            Assert.Equal(Array.IndexOf(eit, pid) >= 0, Module1.IsEitPid(null, pid));
            Assert.Equal(Array.IndexOf(mhw, pid) >= 0, Module1.IsMhwPid(null, pid));
            Assert.Equal(Module1.IsEitPid(null, pid) || Module1.IsMhwPid(null, pid), Module1.IsEpgPid(null, pid));
        }
        Assert.Equal(3U, Module1.GetConstantThree());
    }

    [Fact]
    public void RuntimeHelpersCopyAndCount()
    {
        std._Exception_ptr source, copy;
        *(long*) &source = 0x1122334455667788L;
        // alg must return its destination and carry all 8 bytes of the pattern across.
        Assert.True(Module1.alg(&copy, &source) == &copy);
        Assert.Equal(0x1122334455667788L, *(long*) &copy);
        Module1.alv(null);
        Module1.alz(null);
        Module1.amb(null);

        // The locale holds its implementation pointer as an int. alx must copy that pointer and
        // raise the implementation's second int from 1 to 2.
        int* implementation = stackalloc int[] { 0, 1 };
        std.locale locale = new std.locale { _Ptr = (int) implementation }, other;
        Module1.alx(&other, &locale);
        Assert.Equal(locale._Ptr, other._Ptr);
        Assert.Equal(2, implementation[1]);

        long stored;
        long now = Module1.alc(&stored);
        Assert.Equal(now, stored);
        Assert.InRange(now - DateTimeOffset.UtcNow.ToUnixTimeSeconds(), -5, 5);
    }
}
