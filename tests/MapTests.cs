/*
 * Drives the module's ordered-map lookups, walks and teardown over trees built by hand. Each node
 * is a raw Block of the size the layout test asserts, with its pair constructed in place at offset
 * 12 or 16, and Tree links the nodes under a head. The lookup cases show each finder returning the
 * first node whose key is not below the one asked for, and the end position when every key is
 * smaller. The destroy calls must free the nodes and the head, since blocksInUse has to return to
 * its starting value.
 */
using System.Collections.Generic;
using Xunit;
using static Native;

/// <summary>
/// Each map is filled as the program fills it: nodes made from the pair constructors, linked
/// under a head, then looked up below, at, between and past its keys, walked and freed.
/// </summary>
public unsafe class MapTests
{
    [Fact]
    public void EventMapFindsWalksAndFrees()
    {
        int blocks = Module1.blocksInUse;
        stEPGEvent ev = Event(1, 1, "an event title of some length");
        byte*[] nodes = new byte*[4];
        for (uint i = 0; i < 4; ++i)
        {
            // The keys are 10, 20, 30 and 40. Lookups at 5, 15 and 25 land on the next key up, and
            // 41 falls past all of them.
            uint key = 10 * (i + 1);
            nodes[i] = Block(116);
            // cfm writes the pair 12 bytes into the node.
            Module1.cfm((std.gh*) (nodes[i] + 12), &key, &ev);
        }
        byte* head = Tree(116, 113, nodes);
        std.fo map = new std.fo { _Myhead = (std.gs._Node*) head };

        uint[] keys = { 5, 10, 15, 20, 25, 40, 41 };
        byte*[] found = { nodes[0], nodes[0], nodes[1], nodes[1], nodes[2], nodes[3], head };
        for (int i = 0; i < keys.Length; ++i)
        {
            std.fp it;
            uint key = keys[i];
            Module1.ars(&map, &it, &key);
            Assert.True(it._Ptr == (std.gs._Node*) found[i], "key " + key);
        }

        var walked = new List<uint>();
        // The walk starts at the node art reads from the map and steps with aqa until it meets
        // aov's end, visiting the keys in ascending order.
        std.fp at = new std.fp { _Ptr = *Module1.art(&map) }, end;
        for (Module1.aov(&map, &end); at._Ptr != end._Ptr; Module1.aqa(&at))
            walked.Add(*Module1.arw(at._Ptr));
        Assert.Equal(new uint[] { 10, 20, 30, 40 }, walked);
        uint twenty = 20;
        Module1.ars(&map, &at, &twenty);
        Assert.Equal("an event title of some length", S(&Module1.apz(&at)->_Myval.title));

        Module1.amo(&ev);
        // amq frees every node and the head. Each pair holds its own copy of the event, so ev is
        // destroyed separately.
        Module1.amq((std.eq*) &map);
        Assert.Equal(blocks, Module1.blocksInUse);
    }

    [Fact]
    public void SectionMapFindsAndFrees()
    {
        int blocks = Module1.blocksInUse;
        byte*[] nodes = new byte*[4];
        for (int i = 0; i < 4; ++i)
        {
            // The keys are -10, 0, 10 and 20, with the received flag false only for 0. The lookup
            // at -11 checks signed ordering below the smallest key.
            int key = 10 * i - 10;
            bool received = i != 1;
            nodes[i] = Block(24);
            Module1.cfn((std.hp*) (nodes[i] + 12), &key, &received);
        }
        byte* head = Tree(24, 21, nodes);
        std.fs map = new std.fs { _Myhead = (std.hb._Node*) head };

        int[] keys = { -11, -10, -5, 0, 5, 20, 21 };
        byte*[] found = { nodes[0], nodes[0], nodes[1], nodes[1], nodes[2], nodes[3], head };
        for (int i = 0; i < keys.Length; ++i)
        {
            std.ft it;
            int key = keys[i];
            Module1.asp(&map, &it, &key);
            Assert.True(it._Ptr == (std.hb._Node*) found[i], "key " + key);
        }
        std.ft end;
        Assert.True(Module1.apj(&map, &end)->_Ptr == (std.hb._Node*) head);
        // ass reads the key of a node, which is 10 for nodes[2].
        Assert.Equal(10, *Module1.ass((std.hb._Node*) nodes[2]));

        std.hi copy;
        // Copying the pair in nodes[1] gives key 0 and a false flag byte at offset 4.
        Module1.cfr(&copy, (std.hi*) (nodes[1] + 12));
        Assert.Equal(0, *(int*) &copy);
        Assert.Equal(0, *((byte*) &copy + 4));
        Module1.bdd(null, null, &copy);

        Module1.amp((std.ep*) &map);
        Assert.Equal(blocks, Module1.blocksInUse);
    }

    [Fact]
    public void ChannelMapFindsWalksAndFrees()
    {
        int blocks = Module1.blocksInUse;
        stEPGChannel channel;
        // Filling the channel's 16 ints with 0 to 15 lets the walk check that the last int, 15,
        // survived the copy into each node.
        for (int i = 0; i < 16; ++i)
            ((int*) &channel)[i] = i;
        byte*[] nodes = new byte*[4];
        for (int i = 0; i < 4; ++i)
        {
            // Keys 1<<40 to 4<<40 have all-zero low 32 bits, so the lookups only come out right if
            // the whole 64-bit key is compared. Key 1 lies below every node and finds nodes[0].
            ulong key = (ulong) (i + 1) << 40;
            nodes[i] = Block(96);
            // In these nodes the pair goes 16 bytes in.
            Module1.cfl((std.gi*) (nodes[i] + 16), &key, &channel);
        }
        byte* head = Tree(96, 89, nodes);
        std.fu map = new std.fu { _Myhead = (std.hf._Node*) head, _Mysize = 4 };
        Assert.Equal(4U, Module1.apq(&map));
        Assert.True(*Module1.ata(&map) == (std.hf._Node*) nodes[1]);
        Assert.True(*Module1.asz(&map) == (std.hf._Node*) nodes[3]);

        ulong[] keys = { 1, 1UL << 40, (1UL << 40) + 1, (2UL << 40) + 1, 4UL << 40, (4UL << 40) + 1 };
        byte*[] found = { nodes[0], nodes[0], nodes[1], nodes[2], nodes[3], head };
        for (int i = 0; i < keys.Length; ++i)
        {
            std.fv it;
            ulong key = keys[i];
            Module1.asw(&map, &it, &key);
            Assert.True(it._Ptr == (std.hf._Node*) found[i], "key " + key);
        }

        var walked = new List<ulong>();
        std.fv at = new std.fv { _Ptr = *Module1.asy(&map) }, end;
        for (Module1.app(&map, &end); at._Ptr != end._Ptr; Module1.apu(&at))
        {
            walked.Add(*(ulong*) Module1.apt(&at));
            Assert.Equal(15, ((int*) &Module1.apt(&at)->_Myval)[15]);
        }
        Assert.Equal(new[] { 1UL << 40, 2UL << 40, 3UL << 40, 4UL << 40 }, walked);

        std.fw copy;
        Module1.bfa(&copy, Module1.apt(&at));
        Module1.aqk(&copy);

        Module1.amk((std.eo*) &map);
        Assert.Equal(blocks, Module1.blocksInUse);
    }

    [Fact]
    public void SummaryAndIdMapsFindAndFree()
    {
        int blocks = Module1.blocksInUse;
        // The summary's first 8 bytes and its text at offset 8 are copied into each pair, and the
        // loop reads them back at pair offsets 8 and 16.
        CMhwDecoder.MHWSummary* summary = (CMhwDecoder.MHWSummary*) Block(40);
        Module1.ConstructSummary(summary);
        *(long*) summary = 0x0102030405060708L;
        Module1.anw((std.ed*) ((byte*) summary + 8), C("a summary of the programme"));
        byte*[] summaries = new byte*[4], ids = new byte*[4];
        for (int i = 0; i < 4; ++i)
        {
            ulong key = (ulong) (i + 1) * 100;
            int value = i;
            summaries[i] = Block(72);
            Module1.ConstructSummaryPair((std.nk*) (summaries[i] + 16), &key, summary);
            ids[i] = Block(40);
            Module1.ConstructIdPair((std.oh*) (ids[i] + 16), &key, &value);
        }
        // Each map is three ints: a first word left 0, the head Tree returns, and the count 4.
        // Holding a pointer in an int relies on the 32-bit layout.
        int* summaryMap = stackalloc int[] { 0, (int) Tree(72, 65, summaries), 4 };
        int* idMap = stackalloc int[] { 0, (int) Tree(40, 33, ids), 4 };

        ulong[] keys = { 100, 150, 250, 401 };
        // found gives the index of the node each key should land on, or -1 for none. 150 and 250
        // round up to 200 and 300, and 401 lies past the end.
        int[] found = { 0, 1, 2, -1 };
        for (int i = 0; i < keys.Length; ++i)
        {
            std.ne at, summaryEnd;
            std.nh id, idEnd;
            ulong key = keys[i];
            Module1.SummaryMapLookup((std.nd*) summaryMap, &at, &key);
            Module1.IdMapLookup((std.ng*) idMap, &id, &key);
            Module1.SummaryMapEnd((std.nd*) summaryMap, &summaryEnd);
            Module1.IdMapEnd((std.ng*) idMap, &idEnd);
            if (found[i] < 0)
            {
                Assert.Equal(*(int*) &summaryEnd, *(int*) &at);
                Assert.Equal(*(int*) &idEnd, *(int*) &id);
                continue;
            }
            Assert.Equal((int) summaries[found[i]], *(int*) &at);
            std.nk* pair = Module1.SummaryIteratorValue(&at);
            Assert.Equal((ulong) (found[i] + 1) * 100, *(ulong*) pair);
            Assert.Equal(0x0102030405060708L, *(long*) ((byte*) pair + 8));
            Assert.Equal("a summary of the programme", S((std.ed*) ((byte*) pair + 16)));
            // The id pair's value, at offset 8 after its 8-byte key, holds the index of its node.
            Assert.Equal(found[i], *(int*) ((byte*) Module1.IdIteratorPointer(&id) + 8));
        }

        // The template summary is destroyed and freed here, while the maps' own copies go with
        // DestroySummaryMap.
        Module1.DestroySummary(summary);
        Module1.delete(summary);
        Module1.DestroySummaryMap((std.my*) summaryMap);
        Module1.DestroyIdMap((std.mz*) idMap);
        Assert.Equal(blocks, Module1.blocksInUse);
    }
}
