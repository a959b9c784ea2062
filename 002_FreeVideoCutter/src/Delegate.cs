namespace FreeVideoCutter
{
    public delegate void DelegateString(string value);
    public delegate void DelegateValueChange(long value);

    /// <summary>
    /// Durations are in the same microsecond units as ProjectCommon.
    /// </summary>
    public delegate void DelegateDurationChange(long duration);
    
}

namespace Common
{
    internal delegate void LongDelegate(long value);
    internal delegate void HttpReceiveDelegate(long current, long total);
}
