using Xunit;
using static Native;

public unsafe class EventTests
{
    /// <summary>
    /// Reads the record field at a byte offset. The tests use 4, where the title given to Language
    /// lands, and 32, where its text lands.
    /// </summary>
    static string Text(stEPGLanguage* l, int offset)
    {
        return S((std.ed*) ((byte*) l + offset));
    }

    [Fact]
    public void EventsAreCopiedOrderedAndPairedWithKeys()
    {
        int blocks = Module1.blocksInUse;
        stEPGEvent ev = Event(2, 5, "an event title of some length");
        ev.event_id = 77;
        ev.duration = 3600;
        ev.bcoding = 1;
        stEPGLanguage lang;
        Language(&lang, 0x656E67, "english title, long", "english text");
        // aop copies lang into the event's language list, and lang itself is still freed with amy
        // at the end.
        Module1.aop(&ev.iso_639_2_lang, &lang);

        std.gh pair;
        uint key = 7;
        // cfm builds a pair of key 7 and the event in place, and bex copies it. The key reads back
        // as the first 4 bytes, matching the _Myval offset of 4 in the layout test.
        Module1.cfm(&pair, &key, &ev);
        std.fx copy;
        Module1.bex(&copy, (std.fx*) &pair);
        Assert.Equal(7U, *(uint*) &copy);
        stEPGEvent* copied = &copy._Myval;
        Assert.Equal(77, copied->event_id);
        Assert.Equal(3600, copied->duration);
        Assert.Equal(1, copied->bcoding);
        Assert.Equal("an event title of some length", S(&copied->title));
        Assert.Equal(1U, Module1.aon(&copied->iso_639_2_lang));
        Assert.Equal("english title, long", Text(Module1.aoo(&copied->iso_639_2_lang, 0U), 4));

        // Assigning over an event replaces its strings and languages.
        stEPGEvent other = Event(2, 4, "x");
        // After assigning ev, other holds a copy of ev's language list. Assigning other to itself
        // must then leave both its title and its text readable.
        Module1.amu(&other, &ev);
        Assert.Equal("english text", Text(Module1.aoo(&other.iso_639_2_lang, 0U), 32));
        Module1.amu(&other, &other);
        Assert.Equal("english title, long", Text(Module1.aoo(&other.iso_639_2_lang, 0U), 4));
        other.transport_stream_id = 4;
        // ame orders by network_id before transport_stream_id. A lower transport_stream_id gives
        // true in one direction only, a higher network_id outweighs it, and equal ids give false
        // both ways.
        Assert.True(Module1.ame(&other, &ev));
        Assert.False(Module1.ame(&ev, &other));
        other.network_id = 3;
        Assert.False(Module1.ame(&other, &ev));
        other.network_id = 2;
        other.transport_stream_id = 5;
        Assert.False(Module1.ame(&other, &ev));
        Assert.False(Module1.ame(&ev, &other));

        Module1.bdg(null, &ev);
        Module1.aql(&pair);
        Module1.bdr(&copy, 0U);
        Module1.amo(&other);
        Module1.amo(&ev);
        Module1.amy(&lang);
        // Each event, pair copy and language record is destroyed once, which brings the count back
        // to the snapshot.
        Assert.Equal(blocks, Module1.blocksInUse);
    }

    [Fact]
    public void LanguageListGrowsCopiesWalksAndFrees()
    {
        int blocks = Module1.blocksInUse;
        std.fm list;
        Module1.aoi(&list);
        stEPGLanguage lang;
        for (int i = 0; i < 3; ++i)
        {
            Language(&lang, i, "language number " + i, "text " + i);
            // The list must hold its own copy, because the local record is destroyed straight
            // after each push.
            Module1.aop(&list, &lang);
            Module1.amy(&lang);
        }
        Assert.Equal(3U, Module1.aon(&list));
        // Three pushes leave capacity at exactly 3, so the next push has to grow the storage.
        Assert.Equal(3U, Module1.are(&list));
        // The full list grows while the record pushed is one of its own.
        Module1.aop(&list, Module1.aoo(&list, 1U));
        // The pushed source lies in the old storage, so it has to be copied out before growing
        // releases that storage; the new fourth record reads back as record 1's title.
        Assert.Equal(4U, Module1.aon(&list));
        Assert.True(Module1.are(&list) >= 4U);
        Assert.Equal("language number 1", Text(Module1.aoo(&list, 3U), 4));
        Assert.Equal(2, *((int*) Module1.aoo(&list, 3U) + 15));

        var codes = new System.Collections.Generic.List<int>();
        std.cy it, end;
        // aol and aom give begin and end, aqg tests them for inequality, aqf steps forward and aqe
        // yields the record, whose first int is the code passed to Language.
        for (Module1.aol(&list, &it), Module1.aom(&list, &end); Module1.aqg(&it, &end); Module1.aqf((std.fn*) &it))
            codes.Add(*(int*) Module1.aqe((std.fn*) &it));
        Assert.Equal(new[] { 0, 1, 2, 1 }, codes);

        // A range copied into new records, then assigned over existing ones.
        stEPGLanguage* copies = (stEPGLanguage*) Block(4 * 68);
        // bcu copy-constructs the four records into raw room and returns the byte just past the
        // last one written.
        Assert.True(Module1.bcu(list._Myfirst, list._Mylast, copies, null) == (byte*) copies + 4 * 68);
        Assert.Equal("text 2", Text((stEPGLanguage*) ((byte*) copies + 2 * 68), 32));
        // azx assigns the one record at _Myfirst over copies[1], so copies[1] now holds record 0
        // in place of record 1.
        Module1.azx(list._Myfirst, (stEPGLanguage*) ((byte*) list._Myfirst + 68), (stEPGLanguage*) ((byte*) copies + 68), default(std._Nonscalar_ptr_iterator_tag));
        Assert.Equal("language number 0", Text((stEPGLanguage*) ((byte*) copies + 68), 4));
        // azk destroys the four copies in place; the raw block itself is freed by delete.
        Module1.azk(copies, (stEPGLanguage*) ((byte*) copies + 4 * 68), null, default(std._Nonscalar_ptr_iterator_tag));
        Module1.delete(copies);

        // aoj releases the records and their storage and leaves _Myfirst null.
        Module1.aoj(&list);
        Assert.True(list._Myfirst == null);
        Assert.Equal(blocks, Module1.blocksInUse);
    }

    [Fact]
    public void EventListIsSwappedAndCleared()
    {
        int blocks = Module1.blocksInUse;
        stEPGEvent ev = Event(1, 1, "a title past fifteen chars");
        // Each 104-byte block matches the node size in the layout test, and each event copy sits
        // at offset 8. Link sets each block's following and preceding node, so head, first and
        // second form a ring and empty forms a ring of one.
        byte* head = Block(104), first = Block(104), second = Block(104), empty = Block(104);
        Link(head, first, second, null);
        Link(first, second, head, null);
        Link(second, head, first, null);
        Link(empty, empty, empty, null);
        Module1.bdg((stEPGEvent*) (first + 8), &ev);
        Module1.bdg((stEPGEvent*) (second + 8), &ev);
        // _Mysize is set by hand to match the two linked nodes.
        std.fq list = new std.fq { _Myhead = (std.gv._Node*) head, _Mysize = 2 };
        std.fq other = new std.fq { _Myhead = (std.gv._Node*) empty };

        // asc swaps the two lists: list ends up empty, and other holds both nodes together with
        // the head block.
        Module1.asc(&list, &other);
        Assert.True(Module1.asa(&list));
        Assert.Equal(2U, Module1.apb(&other));
        std.fr it;
        Module1.arz(&other, &it);
        // asj reads a node's next link and ask reads its previous one, so stepping forward from
        // the first node and back must return to it.
        std.fr next = new std.fr { _Ptr = *Module1.asj(it._Ptr) };
        Assert.True(*Module1.ask(next._Ptr) == it._Ptr);
        Assert.Equal("a title past fifteen chars", S(&Module1.aqh(&next)->title));

        // asg frees both event nodes, as the balanced count shows, and points the head block's
        // links back at itself. The two head blocks are then freed by hand.
        Module1.asg(&other);
        Assert.True(Module1.asa(&other));
        Assert.True(*Module1.asj((std.gv._Node*) head) == (std.gv._Node*) head);
        Assert.True(*Module1.ask((std.gv._Node*) head) == (std.gv._Node*) head);
        Module1.delete(head);
        Module1.delete(empty);
        Module1.amo(&ev);
        Assert.Equal(blocks, Module1.blocksInUse);
    }
}
