// Stand-in for the host framework's error helpers (DRAVEVIO.Robotics.Dcl), which can't be had.
using System;

namespace DRAVEVIO.Robotics.Dcl {
    public class GeneralException : Exception {
    }

    /// <summary>
    /// Reports a caught exception on standard error and returns, so the caller goes on.
    /// </summary>
    public static class ExceptionHelp {
        public static void GenerateException(object sender, string place, Exception exc) {
            Report(sender, place, exc);
        }

        public static void HandleException(object sender, string place, Exception exc) {
            Report(sender, place, exc);
        }

        public static void ReThrowException(object sender, string place, GeneralException exc) {
            throw exc;
        }

        private static void Report(object sender, string place, Exception exc) {
            Console.Error.WriteLine("{0}.{1}: {2}", sender == null ? "?" : sender.GetType().Name, place, exc);
        }
    }
}
