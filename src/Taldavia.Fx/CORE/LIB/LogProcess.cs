/*
 * Appends one formatted line per call to a per-day log file under the application folder, and
 * serializes writes inside the process through a single static lock.
 */
using System;
using System.IO;

namespace Taldavia.Fx.CORE.LIB
{
    public static class LogProcess
    {
        private static readonly object logLock = new object();

        /// <summary>
        /// 애플리케이션 로그 : 실행 폴더의 Log/yyyyMMdd.log 에 한 줄 추가
        /// </summary>
        public static void AplLogWrite(string name, int level, string tag, string message)
        {
            string logDir = Path.Combine(AppContext.BaseDirectory, "Log");
            lock(logLock)
            {
                // Runs on every write inside the lock, so a removed Log folder is recreated; it
                // does nothing when the folder already exists.
                Directory.CreateDirectory(logDir);
                // Line layout is time to milliseconds, [LV<level>], tag, name, " : ", message;
                // e.g. level 5 with tag [ERROR] gives "... [LV5] [ERROR] name : message".
                File.AppendAllText(Path.Combine(logDir, DateTime.Now.ToString("yyyyMMdd") + ".log"),
                    string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [LV{1}] {2} {3} : {4}{5}", DateTime.Now, level, tag, name, message, Environment.NewLine));
            }
        }
    }
}
