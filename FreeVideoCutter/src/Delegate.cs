/*
 * Declares callback signatures that carry a string, a long value or duration, or a current and
 * total count pair.
 */
namespace FreeVideoCutter
{
    public delegate void DelegateString(string value);
    public delegate void DelegateValueChange(long value);

    public delegate void DelegateDurationChange(long duration);
    
}

namespace Common
{
    internal delegate void LongDelegate(long value);
    internal delegate void HttpReceiveDelegate(long current, long total);
}
