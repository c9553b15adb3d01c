using System;
using System.Diagnostics;
using System.Reflection;
using log4net;
using log4net.Config;

namespace LoggerL
{
    public class Logger : ILogger
    {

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

            MethodBase m = new StackFrame(1).GetMethod();
            string inform = m.DeclaringType.FullName + "." + m.Name + "(";

            foreach (ParameterInfo p in m.GetParameters())
            {
                inform += p.ParameterType.Name + " " + p.Name + ", ";

            }

            if (inform.EndsWith(", "))
            {
                inform = inform.Substring(0, inform.Length - 2);
            }
            inform += ") " + msg;
            
            if (user.Length > 0)
            {
                log4net.LogicalThreadContext.Properties["user"] = user;
            }
            log.Info(inform);
            
        }

        public void Error(Exception ex)
        {
            Error(ex, string.Empty);
        }
        public void Error(Exception ex, string user = "")
        {
            MethodBase m = new StackFrame(1).GetMethod();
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

            inform += ")";
            if (user.Length > 0)
            {
                log4net.LogicalThreadContext.Properties["user"] = user;
            }
            log.Error(inform, ex);
        }
        public void Warning(string message = "")
        {

            MethodBase m = new StackFrame(1).GetMethod();
            string inform = m.DeclaringType.FullName + "." + m.Name + "(";

            foreach (ParameterInfo p in m.GetParameters())
            {
                inform += p.ParameterType.Name + " " + p.Name + ", ";

            }

            if (inform.EndsWith(", "))
            {
                inform = inform.Substring(0, inform.Length - 2);
            }
            inform += ")" + message;

            inform += ")";
            log.Warn(inform);
        }
    }
}
