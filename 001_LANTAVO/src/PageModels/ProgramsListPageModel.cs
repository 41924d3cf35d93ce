/*
 * Lists a user's training weeks and, when one is picked, builds one tab per seance of that week
 * with numbered exercises before opening WeekDetailPageModel. Init loads the weeks through the
 * week store. Selection loads the week's seances, the current seance, and each seance's exercises
 * one at a time. It then passes the week, the tabs and the index of the current seance as one
 * Tuple, the form WeekDetailPageModel.Init unpacks.
 */
using LANTAVO.Models;
using LANTAVO.Models.DataObjects;
using LANTAVO.PageModels.Base;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace LANTAVO.PageModels
{
    public class ProgramsListPageModel : BasePageModel
    {
        User user;
        ObservableCollection<Week> weeksList;
        public ObservableCollection<Week> WeeksList
        {
            get { return weeksList; }
            set
            {
                if (Equals(weeksList, value))
                    return;

                weeksList = value;

                RaisePropertyChanged(nameof(WeeksList));
            }
        }

        /// <summary>
        /// Declared async void; WeeksList is assigned after the store call, and is an empty
        /// collection when there is no user or no weeks.
        /// </summary>
        public override async void Init(object initData)
        {
            base.Init(initData);

            if (initData is User)
            {
                user = (User)initData;
            }

            if (user != null)
            {
                var result = await StoreManager.WeekStore.GetWeeksByUserIdAsync(user.Id);

                if (result != null && result.Any())
                {
                    WeeksList = new ObservableCollection<Week>(result);
                }
                else
                {
                    WeeksList = new ObservableCollection<Week>();
                }
            }
            else
            {
                WeeksList = new ObservableCollection<Week>();
            }
        }

        public Xamarin.Forms.Command SelectedItemCommand
        {
            get
            {
                // IsLoading is raised for the whole build, which awaits one exercise query per
                // seance before navigating.
                return new Xamarin.Forms.Command<Week>(async (obj) =>
                {
                    IsLoading = true;
                    var seances = await StoreManager.SeanceStore.GetSeancesByWeekIdAsync(obj.Id);
                    int selectedIndex = 0;
                    List<Tab> tabs = new List<Tab>();
                    if (seances != null && seances.Any())
                    {
                        // The current seance is needed to choose which tab opens first.
                        var currentSeance = await StoreManager.SeanceStore.GetCurrentSeanceByWeekIdAsync(obj.Id);
                        int j = 0;
                        foreach (var item in seances)
                        {
                            var exercises = await StoreManager.ExerciseStore.GetItemsBySeanceIdAsync(item.Id);
                            List<Exercise> exerciseList = new List<Exercise>(exercises);
                            ObservableCollection<SeanceExerciseListModel> seanceExerciseList;
                            if (exerciseList != null && exerciseList.Any())
                            {
                                seanceExerciseList = new ObservableCollection<SeanceExerciseListModel>();

                                // Numbering starts at 1, so the first exercise is shown as "1. …".
                                for (int i = 0; i < exercises.Count(); i++)
                                {
                                    seanceExerciseList.Add(new SeanceExerciseListModel { Exercise = exerciseList[i], Index = i + 1});
                                }
                            }
                            else
                            {
                                seanceExerciseList = new ObservableCollection<SeanceExerciseListModel>();
                            }

                            tabs.Add(new Tab { TabName = item.Name, WeekExerciseList = seanceExerciseList});

                            // The selected index is the position of the current seance in the
                            // seance order: for seances A, B, C with B current it is 1; with no
                            // match it stays 0.
                            if(item.Id == currentSeance.Id)
                            {
                                selectedIndex = j;
                            }

                            j++;
                        }
                    }

                    // The Tuple's item types and order must match the pattern in
                    // WeekDetailPageModel.Init, or the page ignores the data; it is pushed
                    // non-modally without animation.
                    var paramData = new System.Tuple<Week, List<Tab>, int>(obj, tabs, selectedIndex);
                    await CoreMethods.PushPageModel<WeekDetailPageModel>(paramData, false, false);

                    IsLoading = false;
                });
            }
        }
    }
}
