/*
 * Writes log4net entries prefixed with the calling method's signature. Each method walks the stack
 * trace to the first frame outside Logger, builds "Type.Method(Type name, ...)" from it and
 * appends the message. Info and Error can also store a user name in log4net's logical-thread
 * context first. All instances share one static log4net logger that the constructor sets.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using log4net;
using log4net.Config;

namespace LoggerL
{
    public class Logger : ILogger
    {

        /// <summary>
        /// Shared by all instances; each constructor call assigns it again.
        /// </summary>
        private static ILog log;

        public Logger()
        {
            log = LogManager.GetLogger(typeof(Logger));
            XmlConfigurator.Configure();
        }
        public void Info(string msg = "")
        {
            Info(msg, string.Empty);
        }
        public void Info(string msg = "", string user = "")
        {

            // The first frame not declared in Logger is the caller, so frames from the overload
            // chaining are skipped.
            MethodBase m = Array.Find(new StackTrace().GetFrames(), f => f.GetMethod().DeclaringType != typeof(Logger)).GetMethod();
            string inform = m.DeclaringType.FullName + "." + m.Name + "(";

            foreach (ParameterInfo p in m.GetParameters())
            {
                // Uses short type names, so a caller Foo.Bar(int id, string name) gives
                // "Foo.Bar(Int32 id, String name, " before trimming.
                inform += p.ParameterType.Name + " " + p.Name + ", ";

            }

            // Trims only when a parameter was written; a parameterless caller stays "Foo.Bar(".
            if (inform.EndsWith(", "))
            {
                inform = inform.Substring(0, inform.Length - 2);
            }
            inform += ") " + msg;
            
            // An empty user leaves any value already in the context unchanged.
            if (user.Length > 0)
            {
                LogicalThreadContext.Properties["user"] = user;
            }
            log.Info(inform);
            
        }

        public void Error(Exception ex)
        {
            Error(ex, string.Empty);
        }
        public void Error(Exception ex, string user = "")
        {
            MethodBase m = Array.Find(new StackTrace().GetFrames(), f => f.GetMethod().DeclaringType != typeof(Logger)).GetMethod();
            string inform = m.DeclaringType.FullName + "." + m.Name + "(";

            foreach (ParameterInfo p in m.GetParameters())
            {
                inform += p.ParameterType.Name + " " + p.Name + ", ";

            }

            if (inform.EndsWith(", "))
            {
                inform = inform.Substring(0, inform.Length - 2);
            }
            inform += ")";

            if (user.Length > 0)
            {
                LogicalThreadContext.Properties["user"] = user;
            }
            // The message holds only the caller signature; the exception is passed to log4net
            // separately.
            log.Error(inform, ex);
        }
        public void Warning(string message = "")
        {

            MethodBase m = Array.Find(new StackTrace().GetFrames(), f => f.GetMethod().DeclaringType != typeof(Logger)).GetMethod();
            string inform = m.DeclaringType.FullName + "." + m.Name + "(";

            foreach (ParameterInfo p in m.GetParameters())
            {
                inform += p.ParameterType.Name + " " + p.Name + ", ";

            }

            if (inform.EndsWith(", "))
            {
                inform = inform.Substring(0, inform.Length - 2);
            }
            inform += ") " + message;

            log.Warn(inform);
        }
    }
}
