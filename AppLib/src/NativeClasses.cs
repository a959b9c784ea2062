/*
 * Declares the entry points of the native AppLibNative library, which Nffmpeg and NAppLib call
 * through raw pointers. Each Construct builds its object in a block the caller has already
 * allocated, and Destruct tears it down before that block is freed. Cffmpeg's other calls take the
 * same pointer to open a file by its NUL-terminated name, fill a MediaInfo and close the context.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: InternalsVisibleTo("Tests")]

/// <summary>
/// The native classes live in libAppLibNative.so (native/AppLibNative.cpp), built in place in the
/// blocks that NAppLib and Nffmpeg allocate.
/// </summary>
internal struct CAppLib
{
	[DllImport("AppLibNative", EntryPoint = "CAppLib_Construct")]
	public unsafe static extern CAppLib* Construct(CAppLib* self);

	[DllImport("AppLibNative", EntryPoint = "CAppLib_Destruct")]
	public unsafe static extern void Destruct(CAppLib* self);
}

internal struct Cffmpeg
{
	[DllImport("AppLibNative", EntryPoint = "Cffmpeg_Construct")]
	public unsafe static extern Cffmpeg* Construct(Cffmpeg* self);

	[DllImport("AppLibNative", EntryPoint = "Cffmpeg_Destruct")]
	public unsafe static extern void Destruct(Cffmpeg* self);

	[DllImport("AppLibNative", EntryPoint = "Cffmpeg_OpenInputFile")]
	public unsafe static extern int OpenInputFile(Cffmpeg* self, sbyte* filename);

	[DllImport("AppLibNative", EntryPoint = "Cffmpeg_GetMediaInfo")]
	public unsafe static extern void GetMediaInfo(Cffmpeg* self, MediaInfo* info);

	[DllImport("AppLibNative", EntryPoint = "Cffmpeg_CloseContext")]
	public unsafe static extern void CloseContext(Cffmpeg* self);

	/// <summary>
	/// The native side fills this through a pointer, so its field order and types must match the
	/// native struct; C# lays struct fields out sequentially by default. hasVideo and hasAudio are
	/// ints, which Nffmpeg turns into bools by testing for nonzero.
	/// </summary>
	internal struct MediaInfo
	{
		public long duration;
		public int bitrate;
		public int hasVideo;
		public int width;
		public int height;
		public float fps;
		public int videoBitrate;
		public int hasAudio;
		public int audioBitrate;
		public int audioSampleRate;
		public int audioChannelCount;
		public int audioSampleFormat;
	}
}

internal static class NativeMethods
{
	/// <summary>
	/// Copies the whole struct bitwise from source to target; both pointers must be valid.
	/// </summary>
	public unsafe static void AssignNativeValue(std.NativeValue* target, std.NativeValue* source)
	{
		*target = *source;
	}

	public unsafe static void AssignNativeHandle(std.NativeHandle* target, std.NativeHandle* source)
	{
		*target = *source;
	}
}
