using System.Runtime.InteropServices;

// The module's own types, in their 32-bit layouts. Only the members the code names are held;
// the rest is reached by the raw offsets the code uses.

internal unsafe struct CAutoString
{
    public byte* data;
}

internal struct CEpgDecoder
{
    public byte isGracenote;
    public byte bGracenote;
}

internal struct CDvbUtil { }
internal struct DishDecode { }
internal struct CEpgScanner { }
internal struct CEpgParser { }
internal struct CSectionDecoder { }

/// <summary>
/// A guide event. Its fields are 4-byte aligned at most, so it sits right after the 4-byte key
/// of a map pair.
/// </summary>
internal struct stEPGEvent
{
    public int program_id;
    public int network_id;
    public int transport_stream_id;
    public int event_id;
    public int start_time;
    public int duration;
    public std.ed title;
    public std.ed description;
    public byte bcoding;
    public std.fm iso_639_2_lang;
}

/// <summary>
/// A language of an event: an int at 0, strings at 4 and 32, an int at 60 and a byte at 64.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 68)]
internal struct stEPGLanguage { }

[StructLayout(LayoutKind.Sequential, Size = 64)]
internal struct stEPGChannel { }

internal struct CMhwDecoder
{
    /// <summary>Text at 12.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    internal struct MHWChannel { }

    /// <summary>An 8-byte head copied whole, then the text at 8.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    internal struct MHWSummary { }

    /// <summary>Text at 36.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 64)]
    internal struct MHWProgramm { }

    /// <summary>Text at 4.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct MHWTheme { }
}

namespace Mediaportal
{
    internal struct CCriticalSection
    {
        public _RTL_CRITICAL_SECTION critSection;
    }

    internal unsafe struct CEnterCriticalSection
    {
        public CCriticalSection* critSection;
        public byte isHeldByCurrentThread;
    }
}
