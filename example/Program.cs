// The library's example: what a caller does with a guide section's title. It decodes the
// broadcast text, keeps it as an event's language, copies the event as the guide's map does,
// and checks the PIDs it came on.
using System;
using System.Runtime.InteropServices;
using System.Text;

internal static unsafe class Program
{
    private static string Text(std.ed* s)
    {
        sbyte* chars = s->_Myres < 16U ? s->_Bx._Buf : s->_Bx._Ptr;
        return new string(chars, 0, (int) s->_Mysize, Encoding.UTF8);
    }

    private static void Main()
    {
        Console.WriteLine($"process: {IntPtr.Size * 8}-bit");

        // A title as broadcast: 17 marks two-byte characters, 0xE08A a line break.
        byte[] broadcast = { 17, 0x00, 0x4E, 0x00, 0x65, 0x00, 0x77, 0x00, 0x73, 0xE0, 0x8A, 0x00, 0x43, 0x00, 0x61, 0x00, 0x66, 0x00, 0xE9 };
        sbyte* title = stackalloc sbyte[64];
        fixed (byte* buf = broadcast)
            Module1.akv(null, buf, broadcast.Length, title, 64);

        // The event and its language record: a code, the title and a description.
        stEPGEvent ev = default(stEPGEvent);
        Module1.anv(&ev.title, title + 1);
        Module1.anv(&ev.description);
        Module1.aoi(&ev.iso_639_2_lang);
        ev.network_id = 1;
        ev.transport_stream_id = 1;
        ev.event_id = 4711;
        byte* language = stackalloc byte[68];
        *(int*) language = 0x676E65; // "eng"
        Module1.anv((std.ed*) (language + 4), title + 1);
        Module1.anv((std.ed*) (language + 32), (sbyte*) Marshal.StringToHGlobalAnsi("The day's news, then the weather."));
        Module1.aop(&ev.iso_639_2_lang, (stEPGLanguage*) language);

        // The guide keeps events in a map under their id: a key and event pair copies the event.
        std.gh pair;
        uint key = (uint) ev.event_id;
        Module1.cfm(&pair, &key, &ev);
        stEPGEvent* copy = &pair._Myval;
        stEPGLanguage* first = Module1.aoo(&copy->iso_639_2_lang, 0U);
        Console.WriteLine($"event {*(uint*) &pair}: \"{Text(&copy->title).Replace("\r", " / ")}\"");
        Console.WriteLine($"languages: {Module1.aon(&copy->iso_639_2_lang)}, first: {Encoding.ASCII.GetString(BitConverter.GetBytes(*(int*) first), 0, 3)} \"{Text((std.ed*) ((byte*) first + 32))}\"");

        foreach (int pid in new[] { 18, 210, 3002, 100 })
            Console.WriteLine($"pid {pid}: guide {Module1.IsEpgPid(null, pid)}, decoder takes it on network 1: {Module1.anl(null, ev.network_id, pid)}, table 0x4E wanted: {Module1.bgg(null, pid, 0x4E)}");

        Module1.aql(&pair);
        Module1.amo(&ev);
        Module1.amy((stEPGLanguage*) language);
    }
}
