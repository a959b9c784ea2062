// AppLib's native classes, built in place in the blocks that NAppLib and Nffmpeg allocate, with
// C entry points for the DllImport declarations in src/NativeClasses.cs.
extern "C"
{
#include <libavformat/avformat.h>
}
#include <new>

// Filled by Cffmpeg::GetMediaInfo; the same layout as Cffmpeg.MediaInfo on the managed side.
struct MediaInfo
{
	int64_t duration;
	int32_t bitrate;
	int32_t hasVideo;
	int32_t width;
	int32_t height;
	float fps;
	int32_t videoBitrate;
	int32_t hasAudio;
	int32_t audioBitrate;
	int32_t audioSampleRate;
	int32_t audioChannelCount;
	int32_t audioSampleFormat;
};

class CAppLib
{
public:
	CAppLib() {}
	~CAppLib() {}
};

static_assert(sizeof(CAppLib) <= 56, "CAppLib must fit the 56-byte block NAppLib allocates");

class Cffmpeg
{
public:
	Cffmpeg() : m_context(nullptr) {}

	~Cffmpeg()
	{
		CloseContext();
	}

	// Returns FFmpeg's result: negative when the file is missing or is not media.
	int OpenInputFile(const char* filename)
	{
		CloseContext();
		int ret = avformat_open_input(&m_context, filename, nullptr, nullptr);
		if (ret < 0)
		{
			return ret;
		}
		ret = avformat_find_stream_info(m_context, nullptr);
		if (ret < 0)
		{
			CloseContext();
		}
		return ret;
	}

	// Durations are in microseconds (AV_TIME_BASE); the first video and audio streams are read.
	void GetMediaInfo(MediaInfo* info) const
	{
		*info = MediaInfo();
		info->duration = m_context->duration;
		info->bitrate = (int32_t)m_context->bit_rate;
		for (unsigned int i = 0; i < m_context->nb_streams; i++)
		{
			const AVStream* stream = m_context->streams[i];
			const AVCodecParameters* codec = stream->codecpar;
			if (codec->codec_type == AVMEDIA_TYPE_VIDEO && !info->hasVideo)
			{
				info->hasVideo = 1;
				info->width = codec->width;
				info->height = codec->height;
				info->fps = stream->avg_frame_rate.den ? (float)av_q2d(stream->avg_frame_rate) : 0;
				info->videoBitrate = (int32_t)codec->bit_rate;
			}
			else if (codec->codec_type == AVMEDIA_TYPE_AUDIO && !info->hasAudio)
			{
				info->hasAudio = 1;
				info->audioBitrate = (int32_t)codec->bit_rate;
				info->audioSampleRate = codec->sample_rate;
				info->audioChannelCount = codec->ch_layout.nb_channels;
				info->audioSampleFormat = codec->format;
			}
		}
	}

	// Harmless when nothing is open.
	void CloseContext()
	{
		avformat_close_input(&m_context);
	}

private:
	AVFormatContext* m_context;
};

static_assert(sizeof(Cffmpeg) <= 72, "Cffmpeg must fit the 72-byte block Nffmpeg allocates");

extern "C"
{
	CAppLib* CAppLib_Construct(CAppLib* self) { return new (self) CAppLib(); }
	void CAppLib_Destruct(CAppLib* self) { self->~CAppLib(); }

	Cffmpeg* Cffmpeg_Construct(Cffmpeg* self) { return new (self) Cffmpeg(); }
	void Cffmpeg_Destruct(Cffmpeg* self) { self->~Cffmpeg(); }
	int Cffmpeg_OpenInputFile(Cffmpeg* self, const char* filename) { return self->OpenInputFile(filename); }
	void Cffmpeg_GetMediaInfo(const Cffmpeg* self, MediaInfo* info) { self->GetMediaInfo(info); }
	void Cffmpeg_CloseContext(Cffmpeg* self) { self->CloseContext(); }
}
