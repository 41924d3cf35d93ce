/*
 * View model for a rest-time countdown pop-up. The constructor seeds the remaining seconds and the
 * hh:mm:ss display, then starts Timer. Timer ticks once a second, decrementing Seconds and
 * updating SecondsToDisplay until it reaches zero. On iOS the ticking runs inside a
 * background-mode task obtained through DependencyService, and on Android it runs directly; on any
 * other platform no countdown starts.
 */
using System;
using LANTAVO.Helpers;
using LANTAVO.PageModels.Base;
using Xamarin.Forms;

namespace LANTAVO.PopUps
{
    public class RestTimePopUpModel : BasePageModel
    {
        /// <summary>
        /// Remaining seconds, decremented by the timer callback on each tick.
        /// </summary>
        int Seconds;
        string secondsToDisplay;
        public string SecondsToDisplay
        {
            get => secondsToDisplay;
            set
            {
                if (string.Equals(secondsToDisplay, value, StringComparison.Ordinal))
                    return;

                secondsToDisplay = value;
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// Initial duration, used only to size how long the surrounding task is awaited.
        /// </summary>
        int MaxSeconds;
        public RestTimePopUpModel() { }

        public RestTimePopUpModel(int timerSecond)
        {
            // For zero or a negative value, Seconds stays 0 and the display stays null; the timer
            // still starts but its first tick returns false and stops.
            if (timerSecond > 0)
            {
                Seconds = timerSecond;
                TimeSpan t = TimeSpan.FromSeconds(Seconds);
                // For example, 90 gives "00:01:30"; hh is the hours component only, so days are
                // dropped.
                SecondsToDisplay = t.ToString(@"hh\:mm\:ss");
                MaxSeconds = timerSecond;
            }
            Timer();
        }

        /// <summary>
        /// Async void and started from the constructor without being awaited, so the constructor
        /// returns before any tick.
        /// </summary>
        private async void Timer()
        {
            if (Device.RuntimePlatform == "iOS")
            {
                await DependencyService.Get<IBackgroundMode>().RunCodeInBackgroundMode(async () =>
                {
                    Device.StartTimer(TimeSpan.FromSeconds(1), () =>
                    {
                        // Once Seconds reaches zero the callback returns false, which ends the
                        // repeating timer.
                        if (Seconds > 0)
                        {
                            Seconds -= 1;
                            TimeSpan t = TimeSpan.FromSeconds(Seconds);
                            SecondsToDisplay = t.ToString(@"hh\:mm\:ss");
                            return true; // True = Repeat again, False = Stop the timer         
                        }
                        return false;
                    });
                    // Keeps the background task alive one second past the countdown, for example
                    // 90 seconds gives 91000 ms.
                    await System.Threading.Tasks.Task.Delay(MaxSeconds * 1000 + 1000);
                }, "MyBackgroundTaskName");
            }
            else if (Device.RuntimePlatform == "Android")
            {
                Device.StartTimer(TimeSpan.FromSeconds(1), () =>
                {
                    if (Seconds > 0)
                    {
                        Seconds -= 1;
                        TimeSpan t = TimeSpan.FromSeconds(Seconds);
                        SecondsToDisplay = t.ToString(@"hh\:mm\:ss");
                        return true; // True = Repeat again, False = Stop the timer         
                    }
                    return false;
                });
                // Nothing follows this delay, so on Android it has no effect on the ticking.
                await System.Threading.Tasks.Task.Delay(MaxSeconds * 1000 + 1000);
            }
        }

        public Command Close
        {
            get => new Command(async () =>
             {
                 await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync(true);
             });
        }

    }
}
