/*
 * Cuts a range out of a video file by running ffmpeg.exe on a background thread with stream copy,
 * and reports progress and completion through events. Start stores the settings and launches
 * ThreadConvert. ThreadConvert builds the command line, starts the process and parses each stderr
 * line for the total duration and the current time. It then blocks until exit, signals
 * m_processExitEvent and raises OnFinish. Stop kills a running process, waits for that signal and
 * deletes the output file. Both events are raised off the caller's thread.
 */
namespace FreeVideoCutter.Model
{
    using System;
    using System.Diagnostics;
    using System.Threading;
    using System.Text.RegularExpressions;
    using System.IO;

    using Common;

    class FFmpegProgram
    {
        public delegate void DelegateFinish();

        public delegate void DelegateProgress(long percentage);

        /// <summary>
        /// Offset and length are in microseconds, as produced by ProjectCommon.TimeToLong; the
        /// string forms go to ffmpeg unchanged, and only length is read back, for progress.
        /// </summary>
        public struct Setting
        {
            public long offset;
            public long length;
            public string offsetString;
            public string lengthString;
            public string sourceFilename;
            public string destFilename;
        }

        private Setting m_setting;
        private Process m_convertProcess;
        private Regex m_durationRegex = new Regex("Duration: (\\d+:\\d+:\\d+\\.\\d+),", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        private Regex m_progressRegex = new Regex("time=(\\d+:\\d+:\\d+\\.\\d+) bitrate=", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        private Regex m_errorRegex = new Regex("already exists. Overwrite", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        /// <summary>
        /// Total input duration from ffmpeg's header line; it stays zero until a Duration line
        /// parses, and while it is zero no progress is raised.
        /// </summary>
        private TimeSpan m_duration;

        private ManualResetEvent m_processExitEvent;

        public event DelegateProgress OnProgress;
        public event DelegateFinish OnFinish;

        /// <summary>
        /// Whether ffmpeg ended without an error; read once OnFinish has been raised.
        /// </summary>
        public bool Succeeded
        {
            // ExitCode throws if the process has not exited, so this only means something once
            // OnFinish has fired.
            get { return m_convertProcess.ExitCode == 0; }
        }

        public void Start(Setting setting)
        {
            // Reset so that a Duration value from a previous run cannot enable progress before
            // this run reports its own.
            m_duration = TimeSpan.Zero;
            m_setting = setting;
            // Setting is a struct, so m_setting holds a copy that the worker thread reads; Start
            // returns at once.
            Thread t = new Thread(ThreadConvert);
            t.Start();
            t.Priority = ThreadPriority.Lowest;
        }

        void ThreadConvert()
        {
            // Created before the process, so Stop, which waits on it once it sees the process,
            // never finds it missing or still set by an earlier run.
            m_processExitEvent = new ManualResetEvent(false);
            m_convertProcess = new Process();

            m_convertProcess.StartInfo.FileName = "ffmpeg.exe";
            m_convertProcess.StartInfo.Arguments = GetParameter(m_setting);
            // Redirection requires UseShellExecute off; ffmpeg writes its status lines, including
            // Duration and time=, to stderr, which the error handler parses.
            m_convertProcess.StartInfo.UseShellExecute = false;
            m_convertProcess.StartInfo.CreateNoWindow = true;
            m_convertProcess.StartInfo.RedirectStandardOutput = true;
            m_convertProcess.StartInfo.RedirectStandardError = true;
            m_convertProcess.OutputDataReceived += new DataReceivedEventHandler(convertProcess_OutputDataReceived);
            m_convertProcess.ErrorDataReceived += new DataReceivedEventHandler(convertProcess_ErrorDataReceived);

            m_convertProcess.Start();
            // Set after Start, because PriorityClass needs a running process.
            m_convertProcess.PriorityClass = ProcessPriorityClass.Idle;
            m_convertProcess.BeginOutputReadLine();
            m_convertProcess.BeginErrorReadLine();

            // Without a timeout this also waits for the redirected streams to reach their end, so
            // every stderr line has been handled before OnFinish.
            m_convertProcess.WaitForExit();
            m_processExitEvent.Set();

            // Runs on this worker thread, and also after Stop has killed the process.
            FireFinish();
        }

        private string GetParameter(Setting setting)
        {
            // -y overwrites an existing output without asking, -ss before -i seeks in the input,
            // and copy keeps both streams without re-encoding; e.g. 00:01:00.000 and 00:00:30.000
            // cut half a minute starting at the one-minute mark.
            const string paramString = @"-y -ss {0} -t {1} -i ""{2}"" -acodec copy -vcodec copy ""{3}""";

            return string.Format(paramString, setting.offsetString, setting.lengthString,
                            setting.sourceFilename, setting.destFilename);

        }

        public void Stop()
        {
            // Does nothing before the first Start or after ffmpeg has exited, so a finished output
            // file is kept.
            if (m_convertProcess != null && m_convertProcess.HasExited == false)
            {
                m_convertProcess.Kill();
                // Blocks until the worker has left WaitForExit, so ffmpeg is gone before its
                // output is deleted.
                m_processExitEvent.WaitOne();

                if (File.Exists(m_setting.destFilename))
                {
                    SilentFile.Delete(m_setting.destFilename);
                }
            }
        }

        /// <summary>
        /// Stdout lines are discarded; all parsing happens on stderr.
        /// </summary>
        void convertProcess_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
        }

        void convertProcess_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            // Null Data marks the end of the stream; blank lines are skipped too.
            if (string.IsNullOrEmpty(e.Data))
            {
                return;
            }

            Match matchDuration = m_durationRegex.Match(e.Data);
            if (matchDuration.Success)
            {
                string durationString = matchDuration.Groups[1].Value;
                // A failed parse leaves m_duration at zero, which suppresses progress.
                TimeSpan.TryParse(durationString, out m_duration);
            }

            TimeSpan timeProgress = TimeSpan.Zero;
            Match matchProgress = m_progressRegex.Match(e.Data);
            if (matchProgress.Success)
            {
               // The time= value counts output time, so progress is measured against the cut
               // length rather than against m_duration.
               TimeSpan.TryParse(matchProgress.Groups[1].Value, out timeProgress );
                // All must be positive; a zero length would divide by zero.
                if (m_duration.Ticks > 0 && m_setting.length > 0 && timeProgress.Ticks > 0)
                {
                    // Percentage of the cut range, since the time counts from the start of the
                    // output, e.g. 30 s of a 120 s range gives 25. The length is in microseconds,
                    // ten ticks each.
                    long percentage = timeProgress.Ticks * 100 / (m_setting.length * 10);
                    FireProgress(percentage);
                }
            }
        }

        void FireProgress(long percentage)
        {
            if (OnProgress != null)
            {
                OnProgress(percentage);
            }
        }

        void FireFinish()
        {
            if (OnFinish != null)
            {
                OnFinish();
            }
        }
    }
}
