/*
 * Shows one exercise from a session list. Init takes a SeanceExerciseListModel, copies its display
 * name and Exercise into bindable properties, and shows the footer only while the exercise is not
 * done. It also points an embedded video at the exercise's video id. The commands open a rest-time
 * popup, push the rating page with the stored list item, or pop back to the previous page.
 */
using System;
using Rg.Plugins.Popup.Services;
using LANTAVO.PageModels.Base;
using LANTAVO.Models;
using LANTAVO.Models.DataObjects;
using LANTAVO.PopUps;
using Xamarin.Forms;

namespace LANTAVO.PageModels
{
    public class ExerciseDetailPageModel : BasePageModel
    {
        /// <summary>
        /// Set only in Init and forwarded unchanged by FinishCommand, so the rating page receives
        /// the item this page was opened with.
        /// </summary>
        private SeanceExerciseListModel _seanceExerciseListModel;
        private string _titleExercise;
        private Exercise _exercise;
        private bool _isFooterVisible;
        private WebViewSource _url;

        public string TitleExercise
        {
            get { return _titleExercise; }
            set
            {
                if (string.Equals(_titleExercise, value, StringComparison.Ordinal))
                    return;

                _titleExercise = value;
                RaisePropertyChanged();
            }
        }

        public Exercise Exercise
        {
            get { return _exercise; }
            set
            {
                if (Equals(_exercise, value))
                    return;

                _exercise = value;
                RaisePropertyChanged();
            }
        }

        public bool IsFooterVisible
        {
            get { return _isFooterVisible; }
            set
            {
                if (_isFooterVisible == value)
                    return;

                _isFooterVisible = value;

                RaisePropertyChanged();
            }
        }

        public WebViewSource Url
        {
            get { return _url; }
            set
            {
                if (Equals(_url, value))
                    return;

                _url = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// initData must be a SeanceExerciseListModel whose Exercise is set, since Exercise.IsDone
        /// and Exercise.MovementVideo are read after the type check whatever initData is.
        /// </summary>
        public override void Init(object initData)
        {
            base.Init(initData);
            if (initData is SeanceExerciseListModel)
            {
                _seanceExerciseListModel = (SeanceExerciseListModel)initData;
                TitleExercise = _seanceExerciseListModel.DisplayName;
                Exercise = _seanceExerciseListModel.Exercise;
            }

            // The footer is shown only for exercises not yet marked done.
            if (Exercise.IsDone)
            {
                IsFooterVisible = false;
            }
            else
            {
                IsFooterVisible = true;
            }
            
            Url = "https://www.youtube.com/embed/" + Exercise.MovementVideo + "?rel=0&autoplay=1";
        }

        public Command RestTimePopUpCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // The popup model is built from Exercise.RestTime, and any popups already open
                    // are closed first, so only this rest timer is left on the popup stack.
                    var popup_context = new RestTimePopUpModel(Exercise.RestTime);
                    if (PopupNavigation.Instance.PopupStack.Count > 0)
                    {
                        await PopupNavigation.Instance.PopAllAsync();
                    }

                    await PopupNavigation.Instance.PushAsync(new RestTimePopUp() { BindingContext = popup_context });

                });
            }
        }

        public Command FinishCommand
        {
            get
            {
                // The lambda's parameter is ignored; the list item stored by Init is passed on
                // instead.
                return new Command<SeanceExerciseListModel>(async (obj) =>
                {
                    await CoreMethods.PushPageModel<ExerciseRatingPageModel>(_seanceExerciseListModel, false, false);
                });
            }
        }

        public Command BackButtonCommand
        {
            get
            {
                return new Command(async () =>
                {
                    await CoreMethods.PopPageModel();
                });
            }
        }
    }
}
