/*
 * Makes, copies, grows and tears down the MHW records and vectors in raw blocks, checking
 * blocksInUse before and after so every allocation made by a constructor, a push or a text
 * assignment must be released. Text fields sit at fixed offsets: 12 in a channel, 36 in a
 * programme, 4 in a theme and 8 in a summary. anw fills them with texts past the inline room. The
 * vector tests also push an element that lives inside the full vector itself, and that element
 * must survive the growth.
 */
using System.Collections.Generic;
using Xunit;
using static Native;

public unsafe class MhwTests
{
    [Fact]
    public void RecordsAreMadeCopiedAndFreed()
    {
        int blocks = Module1.blocksInUse;
        // The block sizes match the layout test: 40 for a channel and a summary, 64 for a
        // programme and 32 for a theme.
        byte* channel = Block(40), programme = Block(64), theme = Block(32), summary = Block(40), copy = Block(40);
        Module1.ConstructChannel((CMhwDecoder.MHWChannel*) channel);
        Module1.ConstructProgram((CMhwDecoder.MHWProgramm*) programme);
        Module1.ConstructTheme((CMhwDecoder.MHWTheme*) theme);
        Module1.ConstructSummary((CMhwDecoder.MHWSummary*) summary);
        Module1.ConstructSummary((CMhwDecoder.MHWSummary*) copy);
        Module1.anw((std.ed*) (channel + 12), C("a channel name past the inline room"));
        Module1.anw((std.ed*) (programme + 36), C("a programme title past the inline room"));
        Module1.anw((std.ed*) (theme + 4), C("a theme past the inline room"));
        Module1.anw((std.ed*) (summary + 8), C("a summary past the inline room"));
        *(long*) summary = 42;

        // AssignSummary carries both the 8-byte value at offset 0 and the text at offset 8 into
        // copy.
        Module1.AssignSummary((CMhwDecoder.MHWSummary*) copy, (CMhwDecoder.MHWSummary*) summary);
        Assert.Equal(42L, *(long*) copy);
        Assert.Equal("a summary past the inline room", S((std.ed*) (copy + 8)));

        Module1.DestroyChannel((CMhwDecoder.MHWChannel*) channel);
        Module1.DestroyProgram((CMhwDecoder.MHWProgramm*) programme);
        Module1.DestroyTheme((CMhwDecoder.MHWTheme*) theme);
        Module1.DestroySummary((CMhwDecoder.MHWSummary*) summary);
        Module1.DestroySummary((CMhwDecoder.MHWSummary*) copy);
        // Destroying a channel leaves its text's size field at 0.
        Assert.Equal(0U, ((std.ed*) (channel + 12))->_Mysize);
        // The destroy calls release only what the records own; the blocks themselves go to delete.
        foreach (byte* block in new[] { channel, programme, theme, summary, copy })
            Module1.delete(block);
        Assert.Equal(blocks, Module1.blocksInUse);
    }

    [Fact]
    public void VectorsGrowAndTakeTheirOwnElements()
    {
        int blocks = Module1.blocksInUse;
        std.nb channels;
        std.nf programmes;
        std.ni themes;
        Module1.ConstructChannelVector(&channels);
        Module1.ConstructProgramVector(&programmes);
        Module1.ConstructThemeVector(&themes);
        byte* channel = Block(40), programme = Block(64), theme = Block(32);
        Module1.ConstructChannel((CMhwDecoder.MHWChannel*) channel);
        Module1.ConstructProgram((CMhwDecoder.MHWProgramm*) programme);
        Module1.ConstructTheme((CMhwDecoder.MHWTheme*) theme);
        for (int i = 0; i < 3; ++i)
        {
            *(int*) channel = *(int*) programme = *(int*) theme = i;
            // Each pass writes the index into the first int and sets a fresh text, and each push
            // copies the record, so one scratch record serves all three pushes.
            string text = "element number " + i + " past the inline room";
            Module1.anw((std.ed*) (channel + 12), C(text));
            Module1.anw((std.ed*) (programme + 36), C(text));
            Module1.anw((std.ed*) (theme + 4), C(text));
            Module1.ChannelVectorPushBack(&channels, (CMhwDecoder.MHWChannel*) channel);
            Module1.ProgramVectorPushBack(&programmes, (CMhwDecoder.MHWProgramm*) programme);
            Module1.ThemeVectorPushBack(&themes, (CMhwDecoder.MHWTheme*) theme);
        }
        // Each vector is full, so the element pushed from inside it moves while it grows.
        Assert.Equal(3U, Module1.ChannelVectorCapacity(&channels));
        std.nc first;
        // These push element 0 of the channels, element 1 of the programmes and element 2 of the
        // themes, each taken from inside a vector that is already full.
        Module1.ChannelVectorPushBack(&channels, Module1.ChannelIteratorValue(Module1.ChannelVectorBegin(&channels, &first)));
        Module1.ProgramVectorPushBack(&programmes, Module1.ProgramVectorAt(&programmes, 1));
        std.nj firstTheme;
        // Adding 2 to the MHWTheme pointer steps 64 bytes, to the third theme.
        Module1.ThemeVectorPushBack(&themes, Module1.ThemeIteratorValue(Module1.ThemeVectorBegin(&themes, &firstTheme)) + 2);

        Assert.Equal(4U, Module1.ChannelVectorSize(&channels));
        Assert.Equal(4U, Module1.ProgramVectorSize(&programmes));
        Assert.Equal(4U, Module1.ThemeVectorSize(&themes));
        var walked = new List<string>();
        std.nc at, end;
        // Iterators are compared by their first int, the element pointer, and the fourth element
        // visited must repeat element 0.
        for (Module1.ChannelVectorBegin(&channels, &at), Module1.ChannelVectorEnd(&channels, &end); *(int*) &at != *(int*) &end; Module1.ChannelIteratorIncrement(&at))
            walked.Add(*(int*) Module1.ChannelIteratorValue(&at) + ":" + S((std.ed*) ((byte*) Module1.ChannelIteratorValue(&at) + 12)));
        Assert.Equal(new[] { "0:element number 0 past the inline room", "1:element number 1 past the inline room", "2:element number 2 past the inline room", "0:element number 0 past the inline room" }, walked);
        byte* lastProgramme = (byte*) Module1.ProgramVectorAt(&programmes, 3);
        Assert.Equal(1, *(int*) lastProgramme);
        Assert.Equal("element number 1 past the inline room", S((std.ed*) (lastProgramme + 36)));
        std.nj themeEnd;
        // ThemeVectorEnd returns the iterator's address, and the iterator's first word is the end
        // pointer. Stepping back 32 bytes from that pointer reaches the last theme, a copy of
        // element 2.
        byte* lastTheme = (byte*) Module1.ThemeVectorEnd(&themes, &themeEnd);
        lastTheme = *(byte**) lastTheme - 32;
        Assert.Equal(2, *(int*) lastTheme);
        Assert.Equal("element number 2 past the inline room", S((std.ed*) (lastTheme + 4)));

        Module1.DestroyChannel((CMhwDecoder.MHWChannel*) channel);
        Module1.DestroyProgram((CMhwDecoder.MHWProgramm*) programme);
        Module1.DestroyTheme((CMhwDecoder.MHWTheme*) theme);
        foreach (byte* block in new[] { channel, programme, theme })
            Module1.delete(block);
        Module1.DestroyChannelVector(&channels);
        // ProgramVectorTidy releases the programmes, and the other two vectors go through their
        // destroy calls, after which the channel count reads 0.
        Module1.ProgramVectorTidy(&programmes);
        Module1.DestroyThemeVector(&themes);
        Assert.Equal(0U, Module1.ChannelVectorSize(&channels));
        Assert.Equal(blocks, Module1.blocksInUse);
    }

    [Fact]
    public void SectionDecoderListGrowsAndTakesItsOwnElement()
    {
        int blocks = Module1.blocksInUse;
        std.lh list;
        Module1.bgj(&list);
        for (int i = 1; i <= 3; ++i)
        {
            // The decoder pointers 16, 32 and 48 are only stored and compared, never followed.
            CSectionDecoder* decoder = (CSectionDecoder*) (i * 16);
            Module1.bgn(&list, &decoder);
        }
        Assert.Equal(3U, Module1.bha(&list));
        // bgm returns the address of element 1, which is pushed while the list is full at capacity
        // 3.
        Module1.bgn(&list, Module1.bgm(&list, 1));
        Assert.Equal(4U, Module1.bgl(&list));
        Assert.True(Module1.bha(&list) >= 4U);
        std.lk first, end;
        // bgp and bgq fill their iterators and return the iterators' addresses. The first word of
        // each iterator is the element pointer, and end lies four pointers after begin.
        CSectionDecoder** at = *(CSectionDecoder***) Module1.bgp(&list, &first);
        Assert.True(*(CSectionDecoder***) Module1.bgq(&list, &end) == at + 4);
        Assert.Equal(new[] { 16, 32, 48, 32 }, new[] { (int) at[0], (int) at[1], (int) at[2], (int) at[3] });
        // bgs is true for the last stored slot and false for the end address.
        Assert.True(Module1.bgs(&list, at + 3));
        Assert.False(Module1.bgs(&list, at + 4));
        // bgk empties the list, and bgu releases what remains, which returns the count to its
        // start.
        Module1.bgk(&list);
        Assert.Equal(0U, Module1.bgl(&list));
        Module1.bgu(&list);
        Assert.Equal(blocks, Module1.blocksInUse);
    }
}
