/*
 * Shows one measurement kind for one user: a chart of its stats, a header with the latest value,
 * and its history. Init takes the Evolution passed in, derives the title and user id from it, then
 * loads the chart, the header texts and the history. Both the add popup and DeleteItem reload the
 * chart and history and replace `evolution` with the first history entry. Both also send
 * "ReloadCollection" through MessagingCenter so that a subscribed list page can refresh. Every
 * loader reads the `evolution` and `userId` fields, so these must be set by Init first.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using LANTAVO.Models.DataObjects;
using LANTAVO.PageModels.Base;
using LANTAVO.PopUps;
using Xamarin.Forms;
using LANTAVO.DataStore.Implementation.Stores;

namespace LANTAVO.PageModels
{
	public class MyEvolutionDetailPageModel : BasePageModel
	{
		/// <summary>
		/// Supplies the kind, unit and displayed value. After an add or a delete it is replaced by
		/// the first entry of the refreshed history.
		/// </summary>
		private Evolution evolution;
		private string userId;
		/// <summary>
		/// Holds the model of the last opened add popup. Its ItemAdded handler removes itself after
		/// the first call.
		/// </summary>
		private AddDataInEvolutionDetailPopUpModel popup_context;

		private string _title;

		public string Title
		{
			get => _title;
			set
			{
				if (string.Equals(_title, value, StringComparison.Ordinal))
				{
					return;
				}
				_title = value;
				RaisePropertyChanged(nameof(Title));
			}
		}

		private string _actualMessage;

		public string ActualMessage
		{
			get => _actualMessage;
			set
			{
				if (string.Equals(_actualMessage, value, StringComparison.Ordinal))
				{
					return;
				}
				_actualMessage = value;
				RaisePropertyChanged(nameof(ActualMessage));
			}
		}

		private string _mesureMessage;

		public string MesureMessage
		{
			get => _mesureMessage;
			set
			{
				if (string.Equals(_mesureMessage, value, StringComparison.Ordinal))
				{
					return;
				}
				_mesureMessage = value;
				RaisePropertyChanged(nameof(MesureMessage));
			}
		}

		private ObservableCollection<MeasurementStat> _chart;

		public ObservableCollection<MeasurementStat> Chart
		{
			get => _chart;
			set
			{
				// Collections compare by reference here, so assigning a new collection always
				// raises the notification.
				if (Equals(_chart, value))
				{
					return;
				}
				_chart = value;
				RaisePropertyChanged(nameof(Chart));
			}
		}

		private ObservableCollection<Evolution> _historyList;

		public ObservableCollection<Evolution> HistoryList
		{
			get => _historyList;
			set
			{
				if (Equals(_historyList, value))
				{
					return;
				}
				_historyList = value;
				RaisePropertyChanged(nameof(HistoryList));
			}
		}

		/// <summary>
		/// Both bounds are derived from the stats in LoadChart and are left unchanged when there
		/// are no stats.
		/// </summary>
		private double maxMeasurement;

		public double MaxMeasurement
		{
			get => maxMeasurement;
			set
			{
				if (maxMeasurement == value)
				{
					return;
				}
				maxMeasurement = value;
				RaisePropertyChanged(nameof(MaxMeasurement));
			}
		}

		private double minMeasurement;

		public double MinMeasurement
		{
			get => minMeasurement;
			set
			{
				if (minMeasurement == value)
				{
					return;
				}
				minMeasurement = value;
				RaisePropertyChanged(nameof(MinMeasurement));
			}
		}

		public async override void Init(object initData)
		{
			base.Init(initData);

			if (initData is Evolution)
			{
				// The kind gives the title with its first letter raised, e.g. "poids" becomes
				// "Poids".
				evolution = (Evolution)initData;
				Title = UppercaseFirst(evolution.Kind);
				userId = evolution.UserId;
			}

			// The chart loads first, the header texts are set synchronously, then the history
			// loads.
			await LoadChart();
			LoadActual();
			await LoadHistoryList();
		}

		async Task LoadChart()
		{
			var chartData = await StoreManager.EvolutionStore.GetMeasurementStatsByUserIdAndKindAsync(userId, evolution.Kind);

			if (chartData != null && chartData.Any())
			{
				// For example, measurements 70.5, 72 and 74 give Max 75 and Min 69.5. A minimum of
				// 0.8 or exactly 1 is kept as is, so the lower bound is never pushed below 0 this
				// way.
				MaxMeasurement = chartData.Max(t => t.Measurement) + 1;
				MinMeasurement = chartData.Min(t => t.Measurement);

				if (MinMeasurement > 1)
				{
					MinMeasurement = MinMeasurement - 1;
				}

				Chart = new ObservableCollection<MeasurementStat>(chartData);
			}
			else
			{
				// An empty collection replaces null data, so bindings always get a list.
				Chart = new ObservableCollection<MeasurementStat>();
			}
		}

		void LoadActual()
		{
			// The lowered kind is compared with the enum member name. For example "Epaule" gives
			// "TOUR D' EPAULE", "Poids" gives "POIDS", and any other kind K gives "TOUR DE K".
			if (evolution.Kind.ToLower() == EvolutionKind.poids.ToString())
			{
				ActualMessage = evolution.Kind.ToUpper();
			}
			else if (evolution.Kind.ToLower() == EvolutionKind.epaule.ToString())
			{
				ActualMessage = "TOUR D' " + evolution.Kind.ToUpper();
			}
			else
			{
				ActualMessage = "TOUR DE " + evolution.Kind.ToUpper();
			}

			MesureMessage = evolution.Mesure;
		}

		async Task LoadHistoryList()
		{
			var data = await StoreManager.EvolutionStore.GetMeasurementHistoryByUserIdAndKindAsync(userId, evolution.Kind);

			if (data != null && data.Any())
			{
				HistoryList = new ObservableCollection<Evolution>(data);
			}
			else
			{
				HistoryList = new ObservableCollection<Evolution>();
			}
		}

		/// <summary>
		/// Null or empty input gives an empty string; "abc" gives "Abc".
		/// </summary>
		static string UppercaseFirst(string s)
		{
			// Check for empty string.
			if (string.IsNullOrEmpty(s))
			{
				return string.Empty;
			}
			// Return char and concat substring.
			return char.ToUpper(s[0]) + s.Substring(1);
		}

		public Command AddPopUp => new Command(async () => {
			
			// Kind, unit and user id are passed to the popup in that order.
			var objdata = new Tuple<string,string,string>(evolution.Kind, evolution.MeasurementUnit, userId);

			popup_context = new AddDataInEvolutionDetailPopUpModel(objdata);

			// The handler is hooked on each opening and unhooks itself once an item has been
			// added.
			popup_context.ItemAdded += Popup_Context_ItemAdded;

			var view = new AddDataInEvolutionDetailPopUp { BindingContext = popup_context };
			await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(view, true);

		});

        public Command DeleteItem => new Command<Evolution>(async (obj) => {

            // RemoveAsync reports success as a bool. On false nothing is reloaded, but the reload
            // message is still sent.
            var response = await StoreManager.EvolutionStore.RemoveAsync(obj);

			if (response){

                await CoreMethods.DisplayAlert("Succès", "La valeur a bien été supprimée.", "Ok");

				await LoadChart();

				var returnEvolution = await StoreManager.EvolutionStore.GetMeasurementHistoryByUserIdAndKindAsync(userId, evolution.Kind);
				if(returnEvolution != null && returnEvolution.Any()){
					evolution = returnEvolution.First();
				}

				await LoadHistoryList();

				// The header value comes from the first remaining history entry and becomes empty
				// when no entry is left.
				if(HistoryList != null && HistoryList.Any()){

					var evo = HistoryList.First();
					MesureMessage = evo.Mesure;
				}
				else {
                    MesureMessage = "";
				}

			}

			// Sent after every delete attempt, successful or not, so listeners refresh each time.
			MessagingCenter.Send<MyEvolutionDetailPageModel>(this, "ReloadCollection");

		});

		/// <summary>
		/// Runs after the popup adds a value. It refreshes in a fixed order: chart, current
		/// evolution, header texts, history, then the reload message.
		/// </summary>
		private async void Popup_Context_ItemAdded()
		{

			await LoadChart();

			var returnEvolution = await StoreManager.EvolutionStore.GetMeasurementHistoryByUserIdAndKindAsync(userId, evolution.Kind);
			if(returnEvolution != null && returnEvolution.Any()){
				evolution = returnEvolution.First();
			}

			LoadActual();

			await LoadHistoryList();

			MessagingCenter.Send<MyEvolutionDetailPageModel>(this, "ReloadCollection");

			// Unhooking means this popup model triggers at most one refresh; the next popup
			// opening hooks a fresh one.
			popup_context.ItemAdded -= Popup_Context_ItemAdded;

		}


	}
}
