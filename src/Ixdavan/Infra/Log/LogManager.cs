using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Ixdavan.Infra.Log
{
    public static class LogManager
    {
        /// <summary>
        /// Names the logger after the class whose code calls this, usually from a static field.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Logger GetCurrentClassLogger()
        {
            return new Logger(new StackFrame(1, false).GetMethod().DeclaringType.FullName);
        }
    }
}
