/*
 * Shows a user's recommended daily macronutrients and advice text, then opens the food
 * equivalences page for the row the user picks. Init takes the User, loads that user's Nutrition
 * from the store and turns it into three rows. The loaded Nutrition is kept in a field and
 * attached to the chosen row only at selection, so NutritionalEquivalencesPageModel receives both
 * the row's Kind text and the figures it needs.
 */
using LANTAVO.Models;
using LANTAVO.Models.DataObjects;
using LANTAVO.PageModels.Base;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace LANTAVO.PageModels
{
    public class MyNutritionPageModel : BasePageModel
    {
        ObservableCollection<MyNutritionListModel> myNutritionList;
        string adviceText;
        HtmlWebViewSource adviceTextWebView;
        User user;
        Nutrition nutrition;

        public ObservableCollection<MyNutritionListModel> MyNutritionList
        {
            get { return myNutritionList; }
            set
            {
                if (Equals(myNutritionList, value))
                    return;

                myNutritionList = value;

                RaisePropertyChanged(nameof(MyNutritionList));
            }
        }

        public string AdviceText
        {
            get { return adviceText; }
            set
            {
                if (string.Equals(adviceText, value, System.StringComparison.Ordinal))
                    return;

                adviceText = value;

                RaisePropertyChanged(nameof(AdviceText));
            }
        }
        public HtmlWebViewSource AdviceTextWebView
        {
            get { return adviceTextWebView; }
            set
            {
                if (Equals(adviceTextWebView, value))
                    return;

                adviceTextWebView = value;

                RaisePropertyChanged(nameof(AdviceTextWebView));
            }
        }

        /// <summary>
        /// Declared async void, so callers cannot await it; the list is filled once the store call
        /// completes. A non-User argument leaves user unchanged, which is null on a new instance,
        /// and the page then shows an empty list.
        /// </summary>
        public override async void Init(object initData)
        {
            base.Init(initData);

            if(initData is User)
            {
                user = (User)initData;
            }

            if (user != null)
            {
                nutrition = await StoreManager.NutritionStore.GetNutritionByUserIdAsync(user.Id);

                if (nutrition != null)
                {

                    // Rows come in the order proteins, carbohydrates, lipids; Kind is the
                    // upper-cased enum name that the equivalences page matches on, and a
                    // RecommendedProtein of 150 gives MeasureMent "150 GRS".
                    var myList = new MyNutritionListModel[] {
                    new MyNutritionListModel{ IconSource = "iconproteines.png", Kind = NutritionKind.proteines.ToString().ToUpper(), UserId = user.Id, MeasureMent = nutrition.RecommendedProtein.ToString() + " GRS" },
                    new MyNutritionListModel{ IconSource = "iconglu.png", Kind = NutritionKind.glucides.ToString().ToUpper(), UserId = user.Id, MeasureMent = nutrition.RecommendedCarbohydrate.ToString() + " GRS" },
                    new MyNutritionListModel{ IconSource = "iconlipides.png", Kind = NutritionKind.lipides.ToString().ToUpper(), UserId = user.Id, MeasureMent = nutrition.RecommendedLipid.ToString() + " GRS" }, };

                    // Assigning a new collection through the property raises a single change
                    // notification for the whole list.
                    MyNutritionList = new ObservableCollection<MyNutritionListModel>(myList);
                    AdviceText = nutrition.Advise;
                    // The same advice text is given both as plain text and as HTML for a web view.
                    AdviceTextWebView = new HtmlWebViewSource();
                    AdviceTextWebView.Html = nutrition.Advise;
                }
                else
                {
                    MyNutritionList = new ObservableCollection<MyNutritionListModel>();
                }
            }
            else
            {
                // An empty, non-null list lets bindings show nothing instead of getting null.
                MyNutritionList = new ObservableCollection<MyNutritionListModel>();
            }

        }

       

        public Command SelectedItemCommand
        {
            get
            {
                // Typed as Command of MyNutritionListModel, so the parameter is the tapped row.
                return new Command<MyNutritionListModel>(async obj =>
                {
                    // Rows are built without their Nutrition, so it is attached here before
                    // navigating; the equivalences page reads the recommended values from it.
                    obj.Nutrition = nutrition;
                    await CoreMethods.PushPageModel<NutritionalEquivalencesPageModel>(obj, false, true);
                });
            }
        }

    }
}
