/*
 * Records how hard a finished exercise felt and saves the result. Init stores the
 * SeanceExerciseListModel, sets three smiley images to their off state and hides the footer.
 * ImageCommand, given a tapped image source, lights that smiley, records the matching hardness
 * level, prefills a comment and shows the footer. ContinueCommand saves the comment and done flag,
 * then cascades completion upward: the session is marked done once all its exercises are finished,
 * and the week once all its sessions are. Init must run first, because both commands dereference
 * the stored item.
 */
using System;
using Plugin.Settings;
using LANTAVO.PageModels.Base;
using LANTAVO.Models;
using LANTAVO.Models.DataObjects;
using LANTAVO.Views;
using Xamarin.Forms;

namespace LANTAVO.PageModels
{
    public class ExerciseRatingPageModel : BasePageModel
    {
        private SeanceExerciseListModel _seanceExerciseListModel;
        private ImageSource _imageEasy;
        private ImageSource _imageMedium;
        private ImageSource _imageHard;
        private string _textComment;
        private bool _isFooterVisible;

        public ImageSource ImageEasy
        {
            get { return _imageEasy; }
            set
            {
                if (Equals(_imageEasy, value))
                    return;

                _imageEasy = value;
                // Each image setter also raises a change for ImageCommand, so bindings read that
                // property again and receive a freshly built Command.
                RaisePropertyChanged("ImageCommand");
                RaisePropertyChanged();
            }
        }

        public ImageSource ImageMedium
        {
            get { return _imageMedium; }
            set
            {
                if (Equals(_imageMedium, value))
                    return;

                _imageMedium = value;
                RaisePropertyChanged("ImageCommand");
                RaisePropertyChanged();
            }
        }

        public ImageSource ImageHard
        {
            get { return _imageHard; }
            set
            {
                if (Equals(_imageHard, value))
                    return;

                _imageHard = value;
                RaisePropertyChanged("ImageCommand");
                RaisePropertyChanged();
            }
        }

        public string TextComment
        {
            get { return _textComment; }
            set
            {
                if (string.Equals(_textComment, value, StringComparison.Ordinal))
                    return;

                _textComment = value;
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

        public override void Init(object initData)
        {
            base.Init(initData);
            if (initData is SeanceExerciseListModel)
            {
                _seanceExerciseListModel = (SeanceExerciseListModel)initData;
                // Each string literal converts implicitly to a new file image source.
                // ImageCommand's reference comparison relies on these instances, so the view must
                // pass back the object it got from the binding.
                ImageEasy = "smileyeasyoff.png";
                ImageMedium = "smileymediumoff.png";
                ImageHard = "smileyhardoff.png";
                IsFooterVisible = false;
            }
        }

        public Command ContinueCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // The loading flag and the hidden footer stay in place while the saves run.
                    IsLoading = true;
                    IsFooterVisible = false;
                    // The detail page is removed first, so the PopPageModel at the end returns
                    // past it rather than to the exercise just rated.
                    CoreMethods.RemoveFromNavigation<ExerciseDetailPageModel>();
                    _seanceExerciseListModel.Exercise.Commentary = TextComment;
                    _seanceExerciseListModel.Exercise.IsDone = true;
                    // Each step is awaited in order: the exercise update runs before the session
                    // check, and the session update before the week check. Each check therefore
                    // runs after the level below it has been written.
                    await StoreManager.ExerciseStore.UpdateAsync(_seanceExerciseListModel.Exercise);
                    if (await StoreManager.ExerciseStore.IsAllExercisesFinishedAsync(_seanceExerciseListModel.Exercise.SeanceId))
                    {
                        Seance seance = await StoreManager.SeanceStore.GetItemAsync(_seanceExerciseListModel.Exercise.SeanceId);
                        if (seance != null)
                        {
                            seance.IsDone = true;
                            // The week check runs only when the session update returns true. A
                            // null session or week ends the cascade without an error.
                            if (await StoreManager.SeanceStore.UpdateAsync(seance))
                            {
                                if (await StoreManager.SeanceStore.IsAllSeancesFinishedAsync(seance.WeekId))
                                {
                                    Week week = await StoreManager.WeekStore.GetItemAsync(seance.WeekId);
                                    if (week != null)
                                    {
                                        week.IsDone = true;
                                        await StoreManager.WeekStore.UpdateAsync(week);
                                    }
                                }
                            }
                        }
                    }

                    await CoreMethods.PopPageModel();
                    IsLoading = false;
                });
            }
        }

        /// <summary>
        /// The parameter is compared by reference with the three current sources. For example,
        /// passing the current ImageMedium turns that smiley on and the other two off, sets
        /// HardnessLevel to the text "medium", and replaces TextComment, overwriting any typed
        /// text. An object matching none of the three changes nothing except showing the footer.
        /// </summary>
        public Command ImageCommand
        {
            get
            {
                return new Command((obj) =>
                {
                    var source_image = obj as ImageSource;
                    if (source_image == ImageEasy)
                    {
                        ImageEasy = "smileyeasyon.png";
                        ImageMedium = "smileymediumoff.png";
                        ImageHard = "smileyhardoff.png";
                        _seanceExerciseListModel.Exercise.HardnessLevel = HardnessLevelEnum.facile.ToString();
                        TextComment = "Je n’ai pas réellement forcé, on peut augmenter le poids et les répétitions";
                    }
                    else if (source_image == ImageMedium)
                    {
                        ImageEasy = "smileyeasyoff.png";
                        ImageMedium = "smileymediumon.png";
                        ImageHard = "smileyhardoff.png";
                        _seanceExerciseListModel.Exercise.HardnessLevel = HardnessLevelEnum.medium.ToString();
                        TextComment = "J’ai forcé mais j’ai un peu de marge";
                    }
                    else if (source_image == ImageHard)
                    {
                        ImageEasy = "smileyeasyoff.png";
                        ImageMedium = "smileymediumoff.png";
                        ImageHard = "smileyhardon.png";
                        _seanceExerciseListModel.Exercise.HardnessLevel = HardnessLevelEnum.difficile.ToString();
                        TextComment = "C’était dur je suis à ma limite de faire plus";
                    }
                    IsFooterVisible = true;
                });

            }
        }
    }
}
