/*
 * Walks a signed-in member through training with the device commands. The route runs from the home
 * page's current week and session, through the week page's tabs and carousel and an exercise's
 * detail with its rest countdown pop-up, to the rating that marks the exercise done. Each test
 * starts on fresh sample data through Run.Start, so writes to the stores in one test do not reach
 * another. Some tests read the stores afterwards to check what the rating saved. One test swaps
 * the page model's navigation for PushRecorder to see which page model a tap pushes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using CarouselView.FormsPlugin.Abstractions;
using FreshMvvm;
using LANTAVO.Models;
using LANTAVO.Controls;
using LANTAVO.PageModels;
using LANTAVO.Pages;
using LANTAVO.PopUps;
using StandInDevice;
using Xamarin.Forms;
using Xunit;

namespace LANTAVO.Tests
{
    public class TrainingTests
    {
        [Fact]
        public void J5_HomeShowsTheCurrentWeekAndSessionAndGoOpensIt()
        {
            var screen = Run.Start("user-a");
            // Carriage returns are removed so the check holds whatever line endings the screen
            // text uses.
            Assert.Contains("BIENVENUE\nJULIE MARTIN\nSEMAINE 2\nSÉANCE 2 - BAS DU CORPS", screen.Replace("\r", ""));

            Run.Do("tap go.png");
            var week = Run.Model<WeekDetailPageModel>();
            Assert.Equal("SEMAINE 2", week.Title);
            Assert.Equal(3, week.Tabs.Count);
            // SelectedIndex counts from zero, so 1 is the second of the week's three session tabs,
            // the current session.
            Assert.Equal(1, week.SelectedIndex);

            // A member without any week gets an error alert instead of the home content.
            screen = Run.Start("user-b");
            Assert.Contains("[alert Erreur: Aucune semaine enregistrée", screen);
        }

        [Fact]
        public void J6_TabsAndCarouselShowTheSessionsAndOpenAnExercise()
        {
            Run.Start("user-a");
            var screen = Run.Do("tap go.png");
            Assert.Contains("- 1. Squat\n- 2. Soulevé de terre roumain\n- 3. Fentes marchées", screen.Replace("\r", ""));

            // Tapping the third tab moves the carousel to position 2; finished exercises carry "|
            // Terminé".
            screen = Run.Do("tap Séance 3 - Full body");
            Assert.Contains("- 1. Tractions assistées | Terminé\n- 2. Pompes\n", screen.Replace("\r", ""));
            Assert.Equal(2, Run.Find<CarouselViewControl>().Position);

            // Each right swipe goes back one session, and the tab slider follows the carousel:
            // from 2 to 1, then two more swipes end at 0 because there is nothing before the first
            // session.
            Run.Do("swipe right");
            Assert.Equal(1, Run.Find<TabSlider>().SelectedIndex);
            Assert.Contains("- 1. Développé couché | Terminé", Run.Do("swipe right", "swipe right"));
            Assert.Equal(0, Run.Find<TabSlider>().SelectedIndex);

            Run.Do("tap 2. Rowing barre");
            Assert.Equal("2. Rowing barre", Run.Page.Title);

            Run.Do("back");
            // DispatchProxy.Create builds an IPageModelCoreMethods whose every call goes to
            // PushRecorder.Invoke, so after the swap the tap records the pushed page model instead
            // of navigating.
            var navigation = DispatchProxy.Create<IPageModelCoreMethods, PushRecorder>();
            Run.Model<WeekDetailPageModel>().CoreMethods = navigation;
            Run.Do("tap 1. Développé couché");
            // The cast passes through object because the proxy's static type is the interface, not
            // PushRecorder.
            Assert.IsType<SeanceExerciseListModel>(Assert.Single(((PushRecorder)(object)navigation).Pushed));
        }

        /// <summary>
        /// Page-model navigation that only records what is pushed.
        /// </summary>
        public class PushRecorder : DispatchProxy
        {
            /// <summary>
            /// Holds the first argument of each call, in call order.
            /// </summary>
            public List<object> Pushed { get; } = new List<object>();

            /// <summary>
            /// Records the first argument whatever method was called, and returns a completed task
            /// so that awaited navigation finishes at once.
            /// </summary>
            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                Pushed.Add(args[0]);
                return Task.CompletedTask;
            }
        }

        [Fact]
        public void J7_ExerciseDetailAndItsRestCountdown()
        {
            Run.Start("user-a");
            var screen = Run.Do("tap go.png", "tap Séance 3 - Full body", "tap 2. Pompes");
            Assert.StartsWith("# 2. Pompes", screen);
            Assert.Contains("[web https://www.youtube.com/embed/_JjYFyQiHV7?rel=0&autoplay=1]", screen);
            Assert.Contains("X 3\nREPETITION(S)\nX 15\nPOIDS\n0 KGS\nREPOS", screen.Replace("\r", ""));
            Assert.Contains("60 SEC", screen);
            Assert.Contains("Coudes à 45°", screen);
            Assert.Contains("TERMINER", screen);

            // REPOS opens a pop-up counting down from 60 seconds, shown as 00:01:00; after just
            // over a second, Run.Do runs the due tick and the screen ends with 00:00:59.
            screen = Run.Do("tap REPOS");
            Assert.EndsWith("00:01:00", screen);
            Thread.Sleep(1100);
            Assert.EndsWith("00:00:59", Run.Do());
            Run.Do("tap closeBlackIcon.png");
            Assert.Null(Run.Popup);

            // The already finished Tractions assistées shows no TERMINER button.
            Assert.DoesNotContain("TERMINER", Run.Do("back", "tap 1. Tractions assistées"));
        }

        [Fact]
        public void TheRestCountdownStopsAtZero()
        {
            Run.Start();
            // The countdown model is built directly with 2 seconds; over three waits of about 1.05
            // s, each followed by Run.Do to run due ticks, it goes 2, 1, 0 and then stays at
            // 00:00:00.
            var rest = new RestTimePopUpModel(2);
            Assert.Equal("00:00:02", rest.SecondsToDisplay);
            for (int second = 0; second < 3; second++)
            {
                Thread.Sleep(1050);
                Run.Do();
            }
            Assert.Equal("00:00:00", rest.SecondsToDisplay);
        }

        [Fact]
        public async Task J8_RatingSavesTheExerciseDoneAndReturnsToTheWeek()
        {
            Run.Start("user-a");
            // Until a smiley is chosen the CONTINUER button is not shown.
            Run.Do("tap go.png", "tap 1. Squat", "tap TERMINER");
            Assert.DoesNotContain("CONTINUER", Run.Do());

            // Tapping the medium smiley switches its image to the "on" version and shows that
            // level's text, which is later saved as the commentary.
            var screen = Run.Do("tap smileymediumoff.png");
            Assert.Contains("[image smileymediumon.png]", screen);
            Assert.Contains("J’ai forcé mais j’ai un peu de marge", screen);
            screen = Run.Do("tap CONTINUER");

            Assert.Contains("- 1. Squat | Terminé", screen);
            Assert.IsType<WeekDetailPage>(Run.Page);
            // After CONTINUER the exercise detail page is gone from the stack and the week page is
            // shown.
            Assert.DoesNotContain(Application.Current.MainPage.Navigation.NavigationStack, page => page is ExerciseDetailPage);

            var stores = Run.Stores;
            var exercise = await stores.ExerciseStore.GetItemAsync("exercise-a-2-2-1");
            Assert.True(exercise.IsDone);
            Assert.Equal("medium", exercise.HardnessLevel);
            Assert.Equal("J’ai forcé mais j’ai un peu de marge", exercise.Commentary);
            // The session's other exercises are still open, so seance-a-2-2 stays not done.
            Assert.False((await stores.SeanceStore.GetItemAsync("seance-a-2-2")).IsDone);
        }

        [Fact]
        public async Task RatingTheLastExerciseOfAWeekMarksTheSessionAndTheWeekDone()
        {
            Run.Start("user-a");
            var stores = Run.Stores;
            // Marks session 2's three exercises and the session done, and one exercise of session
            // 3, so that Gainage planche is the exercise left to rate.
            foreach (var id in new[] { "exercise-a-2-2-1", "exercise-a-2-2-2", "exercise-a-2-2-3", "exercise-a-2-3-2" })
            {
                var exercise = await stores.ExerciseStore.GetItemAsync(id);
                exercise.IsDone = true;
                await stores.ExerciseStore.UpdateAsync(exercise);
            }
            var seance = await stores.SeanceStore.GetItemAsync("seance-a-2-2");
            seance.IsDone = true;
            await stores.SeanceStore.UpdateAsync(seance);

            Run.Do("tap go.png");
            // With session 2 done, the week page opens on index 2, the third session.
            Assert.Equal(2, Run.Model<WeekDetailPageModel>().SelectedIndex);
            Run.Do("tap 3. Gainage planche", "tap TERMINER", "tap smileyhardoff.png", "tap CONTINUER");

            // Rating that last exercise marks seance-a-2-3 done and, with it, week-a-2.
            Assert.True((await stores.SeanceStore.GetItemAsync("seance-a-2-3")).IsDone);
            Assert.True((await stores.WeekStore.GetItemAsync("week-a-2")).IsDone);
        }
    }
}
