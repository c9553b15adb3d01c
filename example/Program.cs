/*
 * Logs through the ILogger interface and directly on a Logger: info with and without a user, a
 * warning, and a caught exception.
 */
using System;
using LoggerL;

class Program
{
    static void Main(string[] args)
    {
        ILogger log = new Logger();
        log.Info("started");
        new Logger().Info("started", "bob");
        log.Warning("careful");
        try
        {
            throw new InvalidOperationException("order failed");
        }
        catch (Exception ex)
        {
            log.Error(ex);
        }
    }
}
