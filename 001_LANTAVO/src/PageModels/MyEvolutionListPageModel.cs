using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using LANTAVO.Models.DataObjects;
using LANTAVO.PageModels.Base;
using Xamarin.Forms;

namespace LANTAVO.PageModels
{
	/// <summary>
	/// This lists one row per measurement kind, showing the latest value or a zero placeholder when
	/// none exists.
	/// </summary>
	public class MyEvolutionListPageModel : PageModels.Base.BasePageModel
	{
		private ObservableCollection<Evolution> _evolutionList;

		public ObservableCollection<Evolution> EvolutionList
		{
			get => _evolutionList;
			set
			{
				if (Equals(_evolutionList, value))
				{
					return;
				}

				_evolutionList = value;
				RaisePropertyChanged(nameof(EvolutionList));
			}
		}

		User user;

		public async override void Init(object initData)
		{
			base.Init(initData);

			if (initData is User)
				user = (User)initData;
			
			await LoadData();
		}

		private async Task LoadData()
		{
			// The subscription is dropped on every load. SubUnsub then re-adds it for the opened
			// detail page, so at most one reload handler exists.
			MessagingCenter.Unsubscribe<MyEvolutionDetailPageModel>(this, "ReloadCollection");

			if (user != null)
			{

				var mesureList = new List<Evolution>();

                // The rows follow the declaration order of EvolutionKind, one per value.
                var kinds = Enum.GetValues(typeof(EvolutionKind));

                for (int i = 0; i < kinds.Length; i++){

					var kind = (EvolutionKind)kinds.GetValue(i);

					var evolution = await StoreManager.EvolutionStore.GetLastMeasurementByUserIdAndKindAsync(user.Id, kind.ToString());

					if (evolution != null)
					{
						evolution.Kind = evolution.Kind.ToUpper();
						mesureList.Add(evolution);
					}
					else {

						// A kind with no stored value gets an unsaved zero row. Weight uses kgs
						// and every other kind uses cms, so the detail page still has a unit and a
						// user id.
						if (kind.ToString().ToLower() == "poids")
						{
							evolution = new Evolution
							{
								Kind = kind.ToString().ToUpper(),
								Measurement = 0,
								MeasurementUnit = "kgs",
								UserId = user.Id
							};
						}
						else
						{
							evolution = new Evolution
							{
								Kind = kind.ToString().ToUpper(),
								Measurement = 0,
								MeasurementUnit = "cms",
								UserId = user.Id
							};
						}

						mesureList.Add(evolution);
					}

				}

				if (mesureList != null && mesureList.Any())
					EvolutionList = new ObservableCollection<Evolution>(mesureList);
				else
					EvolutionList = new ObservableCollection<Evolution>();
			}
			else {

                EvolutionList = new ObservableCollection<Evolution>();
			}
		}

		public Command SelectedItemCommand => new Command<Evolution>(async (obj) => {
            await CoreMethods.PushPageModel<MyEvolutionDetailPageModel >(obj, false, false);

			// The subscription is made after the detail page is pushed. It reloads this list when
			// the detail page reports an add or a delete.
			SubUnsub();

		});

		void SubUnsub()
		{
			// LoadData unsubscribes as it starts, so the handler subscribes again once it has
			// reloaded: each add or delete on the open detail page reloads the list. A subscription
			// left from an earlier detail page is dropped first, so one handler exists.
			MessagingCenter.Unsubscribe<MyEvolutionDetailPageModel>(this, "ReloadCollection");
			MessagingCenter.Subscribe<MyEvolutionDetailPageModel>(this, "ReloadCollection", async (obj) =>
			{
				await LoadData();
				SubUnsub();
			});
		}
	}
}
