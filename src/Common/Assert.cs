using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using TELRAVIK.Wia.CommonCode;

namespace TELRAVIK.Bib.Common
{
    /// <summary>
    /// Code for defensive programming.
    /// There are two c# functions already made for this, but they can only be
    /// used in the package they are defined and they only pop up an error to
    /// the user. We don't want to be overly dependent on users doing the right
    /// thing with error messages, hence the extra defensive programming.
    /// </summary>
    public static class Assert
    {
        /// <summary>
        /// Logs unconditionally; use this for code paths that should never be reached.
        /// </summary>
        public static void AssertMessage(string message, params object[] args)
        {
            AssertInternal(false, StringUtils.FormatInternal(message, args));
        }

        public static void AssertTrue(bool value, string message = "Condition Is False", params object[] args)
        {
            AssertInternal(value, StringUtils.FormatInternal(message, args));
        }

        public static void AssertNotNull(object value, string message = "Value Is Null", params object[] args)
        {
            AssertInternal(value != null, StringUtils.FormatInternal(message, args));
        }

        /// <summary>
        /// Guards code that switches over every value of an enum, so adding a value without
        /// updating the callers gets logged.
        /// </summary>
        public static void AssertAssumedEnumValueCount(Type enumType, int assumedEnumCount)
        {
            // A non-enum type is a caller bug, so it throws instead of only logging.
            if (!enumType.IsEnum)
            {
                throw new ArgumentException("The supplied Type is not an Enum type.", "enumType");
            }
            int actualValueCount = Enum.GetValues(enumType).Length;
            AssertInternal(actualValueCount == assumedEnumCount, StringUtils.FormatInternal("The number of values in Enum [{0}] is [{1}], not the assumed number [{2}]", enumType, actualValueCount, assumedEnumCount));
        }
        
        /// <summary>
        /// If the assert fails write it out to the log. If we are in design time
        /// no sense writing to log because the log path won't exist. Plus designtime
        /// asserts would be useless because there's no data.
        /// </summary>
        /// <param name="value">Boolean to assert is false</param>
        /// <param name="message">Message to include in the log</param>
        private static void AssertInternal(bool value, string message)
        {
            // Skipped at design time because the log path is not there yet; a false assert never
            // throws or shows UI, it only logs.
            if (!Program.IsDesignTime && !value)
            {
                // Any failure to write the log is swallowed so that an assert can never crash the
                // caller.
                try
                {
                    using (StreamWriter sw = File.AppendText(Application.CommonAppDataPath + Path.DirectorySeparatorChar + "errors.log"))
                    {
                        sw.WriteLine(StringUtils.FormatInternal("{0}: {1}", DateTime.Now, message));
                        // Passing true captures file and line info, which is available only when
                        // symbols are present.
                        StackTrace st = new StackTrace(true);

                        foreach (StackFrame sframe in st.GetFrames())
                        {
                            sw.WriteLine(StringUtils.FormatInternal("\t{0} in {1} [{2}, {3}]", sframe.GetMethod(), sframe.GetFileName(), sframe.GetFileLineNumber(), sframe.GetFileColumnNumber()));
                        }
                    }
                }
                catch
                {
                }
            }
        }
    }
}
