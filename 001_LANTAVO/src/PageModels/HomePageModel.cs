/*
 * Loads the current user, that user's current week and the week's current seance from the
 * StoreManager stores each time the page appears, and shows their names in upper case. If no user
 * or no week is found, it shows an alert instead. The `user` and `week` fields filled there are
 * read later by the commands, so those commands depend on an appearance having completed.
 * GoCommand builds one tab per seance of the week, each with a numbered exercise list, and opens
 * the week detail page on the tab of the current seance.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LANTAVO.Models;
using LANTAVO.Models.DataObjects;
using Xamarin.Forms;
using Tab = LANTAVO.Models.Tab;

namespace LANTAVO.PageModels
{
    public class HomePageModel : PageModels.Base.BasePageModel
    {
		private string _userName;
		/// <summary>
		/// Set on each appearance and passed as init data to the menu; it is null before the lookup
		/// finishes or when no user exists.
		/// </summary>
		private User user;

		public string UserName
		{
			get => _userName;
			set
			{
				// The ordinal comparison skips the change notification when the text is identical,
				// so bindings are not refreshed for nothing.
				if (string.Equals(_userName, value, StringComparison.Ordinal))
				{
					return;
				}
				_userName = value;
				RaisePropertyChanged(nameof(UserName));
			}
		}

		private string _weekName;

		public string WeekName
		{
			get => _weekName;
			set
			{
				if (string.Equals(_weekName, value, StringComparison.Ordinal))
				{
					return;
				}
				_weekName = value;
				RaisePropertyChanged(nameof(WeekName));
			}
		}

		private string _seanceName;

		public string SeanceName
		{
			get => _seanceName;
			set
			{
				if (string.Equals(_seanceName, value, StringComparison.Ordinal))
				{
					return;
				}
				_seanceName = value;
				RaisePropertyChanged(nameof(SeanceName));
			}
		}

		/// <summary>
		/// Set on each appearance and read by GoCommand; null when the user has no current week.
		/// </summary>
		private Week week;

		/// <summary>
		/// async void, so the caller does not wait. IsLoading stays true across all three store
		/// calls and both alert paths.
		/// </summary>
		protected override async void ViewIsAppearing(object sender, EventArgs e)
		{
			base.ViewIsAppearing(sender, e);

			IsLoading = true;

			user = await StoreManager.UserStore.GetCurrentUserAsync();

			if (user != null) {
				UserName = user.Name.ToUpper();

				week = await StoreManager.WeekStore.GetCurrentWeekByUserIdAsync(user.Id);

				if (week != null) {

					WeekName = week.Name.ToUpper();

					Seance seance = await StoreManager.SeanceStore.GetCurrentSeanceByWeekIdAsync(week.Id);

					if(seance != null) {
						SeanceName = seance.Name.ToUpper();
					} else {
						// Clears the label when the week has no current seance, so a name from an
						// earlier appearance does not linger.
						SeanceName = "";
					}

				} else
				{
					// On this path WeekName and SeanceName keep whatever values they held before.
					await CoreMethods.DisplayAlert("Erreur", "Aucune semaine enregistrée, veuillez contacter votre administrateur ", "Ok");
				}
			}
			else {
				await CoreMethods.DisplayAlert("Erreur", "Pas d'utilisateur trouvé, veuillez contacter votre administrateur", "Ok");
			}

            IsLoading = false;
		}

		/// <summary>
		/// The property builds a new Command on each read. It passes `user`, which may still be
		/// null, to the menu.
		/// </summary>
		public Command MenuCommand => new Command(async () => {
            await CoreMethods.PushPageModel<MenuPageModel >(user, false, false);
		});

		public Command GoCommand => new Command(async () => {

            IsLoading = true;

            if (week != null) {

                var seances = await StoreManager.SeanceStore.GetSeancesByWeekIdAsync(week.Id);

                // Stays 0 when the week has no seances or none matches the current seance.
                var selectedIndex = 0;

                var tabs = new List<Tab>();
				if (seances != null && seances.Any()) {
                    var currentSeance = await StoreManager.SeanceStore.GetCurrentSeanceByWeekIdAsync(week.Id);

                    // Counts the tabs added so far, so it always equals the index of the tab added
                    // in this pass.
                    var i = 0;
					foreach (var seance in seances) {
						var exercises = await StoreManager.ExerciseStore.GetItemsBySeanceIdAsync(seance.Id);
						var exerciseList = new List<Exercise>(exercises);
						ObservableCollection<SeanceExerciseListModel> seanceExerciseList;

						if (exerciseList != null && exerciseList.Any()) {
							seanceExerciseList = new ObservableCollection<SeanceExerciseListModel>();

							// Index is 1-based: exercises at j = 0, 1, 2 are shown as 1, 2, 3.
							for (int j = 0; j < exercises.Count(); j++) {
								seanceExerciseList.Add(new SeanceExerciseListModel
								{
									Exercise = exerciseList[j],
									Index = j+1
								});
							}


						}
						else {
							seanceExerciseList = new ObservableCollection<SeanceExerciseListModel>();
						}

                        tabs.Add(new Tab {
                            TabName = seance.Name,
							Model = new PageModels.WeekDetailPageModel(),
							WeekExerciseList  = seanceExerciseList
						});

                        // For example, with seances A, B, C and current seance B, selectedIndex
                        // becomes 1 and that tab opens first.
                        if(currentSeance != null && seance.Id == currentSeance.Id) {
                            selectedIndex = i;
                        }

                        i++;
					}

				}

                // Week, tabs and selected index, in that order, become the init data of
                // WeekDetailPageModel.
                var tuple = new Tuple<Week, List<Tab>, int>(week, tabs, selectedIndex);

                await CoreMethods.PushPageModel<WeekDetailPageModel >(tuple, false, false);
			}
			else {

				await CoreMethods.DisplayAlert("Erreur", "Aucune semaine enregistrée, veuillez contacter votre administrateur ", "Ok");
			}

            IsLoading = false;

		});
	}


}
