namespace Common
{
    using System;
    using System.IO;

    /// <summary>
    /// File operations that swallow the file system's errors.
    /// </summary>
    static class SilentFile
    {
        public static void Delete(string filename)
        {
            try
            {
                File.Delete(filename);
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }
}
