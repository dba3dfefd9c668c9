// Plain stand-in for the maker's SailPlay library (separate, not served): it only reports to the iikoFront log.
using System;
using System.Collections.Generic;

namespace SailPlay
{
    public static class PluginContext
    {
        public static void Initialize()
        {
        }
    }

    public static class Main
    {
        public static void Run(Stack<IDisposable> subscriptions, string projectName, string releaseType, string releaseVersion)
        {
            Resto.Front.Api.PluginContext.Log.Info($"SailPlay started: {projectName} {releaseVersion} {releaseType}");
            subscriptions.Push(new Subscription());
        }

        public static void Stop()
        {
            Resto.Front.Api.PluginContext.Log.Info("SailPlay stopped.");
        }

        private sealed class Subscription : IDisposable
        {
            public void Dispose()
            {
                Resto.Front.Api.PluginContext.Log.Info("SailPlay subscription disposed.");
            }
        }
    }
}
