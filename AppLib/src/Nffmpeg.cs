using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace msclr.interop
{
	internal partial class marshal_context
	{
		public partial class MarshalHelper
		{
			public unsafe static sbyte* marshal_as(string* _from, LinkedList<object> _clean_up_list)
			{
				// A NUL-terminated copy in UTF-8, the file system's encoding here and the one
				// FFmpeg takes file names in.
				byte[] bytes = Encoding.UTF8.GetBytes(*_from);
				sbyte* ptr = (sbyte*)Marshal.AllocHGlobal(bytes.Length + 1);
				Marshal.Copy(bytes, 0, (System.IntPtr)ptr, bytes.Length);
				ptr[bytes.Length] = 0;
				_clean_up_list.AddLast(new NativeBuffer(ptr));
				return ptr;
			}
		}
	}
}
namespace AppLib
{
	using msclr.interop;

	public partial class Nffmpeg
	{
		/// <summary>
		/// Returns FFmpeg's result: negative when the file is missing or is not media.
		/// </summary>
		public unsafe int OpenInputFile(string filename)
		{
			using (marshal_context context = new marshal_context())
			{
				return Cffmpeg.OpenInputFile(m_pffmpeg, context.MarshalToNative(&filename));
			}
		}

		public unsafe NMediaInfo GetMediaInfo()
		{
			Cffmpeg.MediaInfo info;
			Cffmpeg.GetMediaInfo(m_pffmpeg, &info);

			NMediaInfo mediaInfo = new NMediaInfo();
			mediaInfo.duration = info.duration;
			mediaInfo.bitrate = info.bitrate;
			mediaInfo.hasVideo = info.hasVideo != 0;
			mediaInfo.width = info.width;
			mediaInfo.height = info.height;
			mediaInfo.fps = info.fps;
			mediaInfo.videoBitrate = info.videoBitrate;
			mediaInfo.hasAudio = info.hasAudio != 0;
			mediaInfo.audioBitrate = info.audioBitrate;
			mediaInfo.audioSampleRate = info.audioSampleRate;
			mediaInfo.audioChannelCount = info.audioChannelCount;
			mediaInfo.audioSampleFormat = info.audioSampleFormat;
			return mediaInfo;
		}

		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// As NAppLib: destruct before the block is freed, and only once.
			Cffmpeg* pffmpeg = m_pffmpeg;
			if (pffmpeg != null)
			{
				Cffmpeg.Destruct(pffmpeg);
				msvcr120.OperatorDelete(pffmpeg);
				m_pffmpeg = null;
			}
		}
	}
}
