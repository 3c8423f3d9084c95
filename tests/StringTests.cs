/*
 * Drives the library's narrow and wide string routines through raw struct pointers and reads
 * results back by the inline-versus-pointer rule. Tests that note Module1.blocksInUse first check
 * at the end that every block taken was returned once each string went through anx or aog.
 */
using Xunit;
using static Native;

public unsafe class StringTests
{
    /// <summary>
    /// At 33 chars this exceeds 15, so S reads it through _Bx._Ptr; a _Myres below 16 would select
    /// the inline buffer.
    /// </summary>
    const string Long = "a text of more than fifteen chars";

    [Fact]
    public void NarrowStringsAreMadeAssignedAppendedComparedAndFreed()
    {
        int blocks = Module1.blocksInUse;
        std.ed empty, text, copy, other;
        Module1.anv(&empty);
        Module1.anv(&text, C(Long));
        Module1.anv(&copy, &text);
        Assert.Equal("", S(&empty));
        Assert.Equal(Long, S(&copy));
        Assert.Equal((uint) Long.Length, Module1.aod(&copy));

        Module1.anv(&other, C("short"));
        Module1.cfh(&other, &text);
        Assert.Equal(Long, S(&other));
        Module1.aqn(&other, C("again short"));
        Module1.cfi(&copy, &other);
        Assert.Equal("again short", S(&copy));

        // Appending carries the text past the 15 inline chars.
        Module1.any(&copy, &other);
        Module1.anz(&copy, &empty);
        Assert.Equal("again shortagain short", S(&copy));
        // Zero only on an exact match; final 't' above 'e' gives a positive result, and leading
        // 'a' below 'b' a negative one despite the length.
        Assert.Equal(0, Module1.aoe(&copy, C("again shortagain short")));
        Assert.True(Module1.aoe(&copy, C("again shortagain shore")) > 0);
        Assert.True(Module1.aoe(&copy, C("b")) < 0);

        Module1.anx(&empty);
        Module1.anx(&text);
        Module1.anx(&copy);
        Module1.anx(&other);
        Assert.Equal(blocks, Module1.blocksInUse);
    }

    [Fact]
    public void MovedFromStringStillTakesText()
    {
        int blocks = Module1.blocksInUse;
        std.ed source, target, moved;
        Module1.anv(&source, C(Long));
        Module1.anv(&target, C("x"));
        Module1.anw(&target, &source);
        Assert.Equal(Long, S(&target));
        // The moved-from source reports length 0, yet the following lines show it still takes
        // short and long text.
        Assert.Equal(0U, Module1.aod(&source));
        Module1.anw(&source, C("short"));
        Assert.Equal("short", S(&source));
        Module1.cfg(&moved, &source);
        Assert.Equal("short", S(&moved));
        Module1.anw(&source, C(Long));
        Assert.Equal(Long, S(&source));
        Module1.anx(&source);
        Module1.anx(&target);
        Module1.anx(&moved);
        Assert.Equal(blocks, Module1.blocksInUse);
    }

    [Fact]
    public void StringAppendedToItselfAcrossGrowth()
    {
        std.ed text;
        Module1.anv(&text, C("0123456789"));
        // Each self-append doubles the length: 10 chars become 20, past the 15 inline chars, then
        // 40.
        Module1.any(&text, &text);
        Module1.any(&text, &text);
        Assert.Equal("0123456789012345678901234567890123456789", S(&text));
        Module1.anx(&text);
    }

    [Fact]
    public void StringCompareOrdersByLengthAfterEqualChars()
    {
        std.ed text;
        Module1.anv(&text, C("abc"));
        // With equal leading chars the shorter side is lower: "abc" against "abcd" gives -1,
        // against "ab" or "" gives 1.
        Assert.Equal(-1, Module1.aoe(&text, C("abcd")));
        Assert.Equal(1, Module1.aoe(&text, C("ab")));
        Assert.Equal(1, Module1.aoe(&text, C("")));
    }

    [Fact]
    public void WideStringsAreCopiedMeasuredAndFreed()
    {
        int blocks = Module1.blocksInUse;
        string[] texts = { "short", "a wide text past the inline room" };
        foreach (string value in texts)
        {
            std.en source = default(std.en), copy;
            char* chars = (char*) Module1.@new((uint) (value.Length + 1) * 2U);
            for (int i = 0; i < value.Length; ++i)
                chars[i] = value[i];
            chars[value.Length] = '\0';
            source._Bx._Ptr = chars;
            source._Mysize = (uint) value.Length;
            // Wide strings keep 8 chars inline; a _Myres of at least 8 makes the struct read _Ptr,
            // so even the 5-char text comes from the heap block.
            source._Myres = (uint) value.Length < 8U ? 8U : (uint) value.Length;
            Module1.aof(&copy, &source);
            Assert.Equal((uint) value.Length, Module1.aoh(&copy));
            char* copied = copy._Myres < 8U ? (char*) copy._Bx._Buf : copy._Bx._Ptr;
            // Reads one char past the length and trims it; the next line checks that the
            // terminator was copied.
            Assert.Equal(value, new string(copied, 0, value.Length + 1).TrimEnd('\0'));
            Assert.Equal('\0', copied[value.Length]);
            Module1.aog(&copy);
            Module1.aog(&source);
            Assert.Equal(0U, Module1.aoh(&copy));
        }
        Assert.Equal(blocks, Module1.blocksInUse);
    }
}
