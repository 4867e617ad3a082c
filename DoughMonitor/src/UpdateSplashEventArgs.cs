/*
 * Event data carrying one SplashScreen.LoadingState, fixed when the arguments are made.
 */
using System;

namespace DoughMonitor
{
    public class UpdateSplashEventArgs : EventArgs
    {
        public SplashScreen.LoadingState LoadingState { get; private set; }

        public UpdateSplashEventArgs(SplashScreen.LoadingState loadingState)
        {
            LoadingState = loadingState;
        }
    }
}
