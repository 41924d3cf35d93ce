/*
 * Holds one seance tab of a week: its name, its numbered exercises, and a command that opens an
 * exercise detail page through the owning WeekDetailPageModel.
 */
using System.Collections.ObjectModel;

namespace LANTAVO.Models
{
    public class Tab
    {
        public Tab()
        {

        }
        public string TabName { get; set; }

        public PageModels.WeekDetailPageModel Model { get; set; }
        public Xamarin.Forms.Command ExerciseSelected
        {
            get
            {
                // A new command is built on each read; while Model is null, invoking it does
                // nothing.
                return new Xamarin.Forms.Command(obj =>
                {
                    Model?.CoreMethods.PushPageModel<PageModels.ExerciseDetailPageModel>(obj, false, true);
                });
            }
        }

        public ObservableCollection<SeanceExerciseListModel> WeekExerciseList { get; set; } = new ObservableCollection<SeanceExerciseListModel>();

    }
}
