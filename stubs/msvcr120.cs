// Stand-in for the Microsoft C runtime (msvcr120.dll) that AppLib's native half was linked with:
// only operator new, operator delete and free, which AppLib calls. They allocate and release
// unmanaged memory on the C heap through Marshal's HGlobal calls (malloc and free under Mono).
using System;
using System.Runtime.InteropServices;

internal static class msvcr120
{
	public unsafe static void* OperatorNew(uint size)
	{
		return (void*)Marshal.AllocHGlobal((int)size);
	}

	public unsafe static void OperatorDelete(void* ptr)
	{
		Marshal.FreeHGlobal((IntPtr)ptr);
	}

	public unsafe static void free(void* ptr)
	{
		Marshal.FreeHGlobal((IntPtr)ptr);
	}
}
