/*
 * Backs a popup where the user enters one measurement, of a given kind and unit, for a user on a
 * chosen date. The tuple constructor stores the kind, unit and user id and builds the prompt text.
 * AddValueCommand then validates the entered text and rejects a second value for the same day. It
 * then inserts the record, raises ItemAdded and closes the popup. Validation problems are shown
 * through ErrorToDisplay instead of closing.
 */
using System;
using LANTAVO.Models.DataObjects;
using LANTAVO.PageModels.Base;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace LANTAVO.PopUps
{
    public class AddDataInEvolutionDetailPopUpModel : BasePageModel
    {
        /// <summary>
        /// Set only by the tuple constructor; the parameterless constructor leaves all three null.
        /// </summary>
        private string _evoKind,  _evoUnit, userId;
        private string dataText;
        private string errorToDisplay;

        public delegate void EventHandler();

        public AddDataInEvolutionDetailPopUpModel()
        {
        }

        public AddDataInEvolutionDetailPopUpModel(Tuple<string,string,string> tupleInit)
        {
            _evoKind = tupleInit.Item1.ToLower();
            _evoUnit = tupleInit.Item2.ToLower();
            userId = tupleInit.Item3;
            // Kind and unit are already lowercased, so ("Epaule", "CM", "u1") matches epaule and
            // gives "Veuiller ajouter un tour d'epaule en cm".
            if (_evoKind == EvolutionKind.poids.ToString())
            {
                DataText = "Veuiller ajouter un " + _evoKind + " en " + _evoUnit;
            }
            else if(_evoKind == EvolutionKind.epaule.ToString())
            {
                DataText = "Veuiller ajouter un tour d'" + _evoKind + " en " + _evoUnit;
            }
            else
            {
                DataText = "Veuiller ajouter un tour de " + _evoKind + " en " + _evoUnit;
            }
        }

        public string DataText { 
            get => dataText; 
            set 
            {
                // The equality guard skips PropertyChanged when the value is unchanged; the other
                // properties follow the same pattern.
                if (dataText == value) return;
                dataText = value;
                RaisePropertyChanged(nameof(DataText));
            } 
        }
        public string ErrorToDisplay
        {
            get => errorToDisplay;
            set
            {
                if (errorToDisplay == value) return;
                errorToDisplay = value;
                RaisePropertyChanged(nameof(ErrorToDisplay));
            }
        }

        /// <summary>
        /// Date starts at the current time of day, while MaxDate is today at midnight, both taken
        /// when the model is created.
        /// </summary>
        DateTime _date = DateTime.Now;
        DateTime _maxDate = DateTime.Now.Date;

        public DateTime Date
        {
            get => _date; 
            set
            {
                if (_date == value) return;
                _date = value;
                RaisePropertyChanged(nameof(Date));
            }
        }

        public DateTime MaxDate 
        {
            get => _maxDate; 
            set
            {
                if (_maxDate == value) return;
                _maxDate = value;
                RaisePropertyChanged(nameof(MaxDate));
            } 
        }

        /// <summary>
        /// Raised after a successful insert and before the popup is closed.
        /// </summary>
        public event EventHandler ItemAdded;

        /// <summary>
        /// Each read builds a new Command that removes the topmost popup.
        /// </summary>
        public Command Close => new Command(
            async () =>
            {
                await PopupNavigation.Instance.PopAsync();
            });

        public Command AddValueCommand
        {
            get
            {
                // The parameter carries the entered text and the chosen date.
                return new Command<Tuple<string,DateTime>>(async (value) =>
                {
                    var input = value.Item1;

                    if (string.IsNullOrEmpty(input))
                    {
                        ErrorToDisplay = "Pas de mesure entrée";
                    }
                    else
                    {
                        // Unparsable text such as "abc" becomes null, while "0" or "-3" parse but
                        // fail the positive check below.
                        double? doubleValue = Double.TryParse(input, out var parsedValue) ? parsedValue : (double?)null;
                        DateTime measurementDate = value.Item2;

                        if (doubleValue != null && doubleValue > 0)
                        {
                            // Looks for an existing value for this user and kind on the chosen
                            // date; if one exists, the popup stays open with an error and nothing
                            // is inserted.
                            var checkEvolution = await StoreManager.EvolutionStore.VerifyMeasurementByUserIdAndKindAndDateAsync(userId, _evoKind.ToLower(), measurementDate);
                            if (checkEvolution) 
                            {
                                ErrorToDisplay = "Il existe déjà une valeur pour ce jour."; 
                                return;
                            }

                            Evolution evoToInsert = new Evolution { UserId = userId, Measurement = (double)doubleValue, MeasurementUnit = _evoUnit, Kind = _evoKind.ToLower(), MeasurementDate = measurementDate };
                            await StoreManager.EvolutionStore.InsertAsync(evoToInsert);
                            ItemAdded();
                            // The popup closes only after the insert and the event have completed.
                            await PopupNavigation.Instance.PopAsync();
                        }
                        else
                        {
                            ErrorToDisplay = "La mesure entrée est invalide.";
                        }
                    }
                });
            }
        }
    }
}
